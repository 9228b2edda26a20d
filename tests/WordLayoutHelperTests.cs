/*
 * Each test starts its own Word Application through COM interop, builds a blank or opened
 * document, calls one WordLayoutHelper insert method and reads back tables, paragraphs, fonts and
 * shapes to check the result. xUnit makes a new instance for each test, so the constructor's
 * settings reset runs before each one and a mode switched on in one test does not carry into the
 * next. Text passes every range through DocumentChecker.CleanText before strings are compared.
 */
using System.Linq;
using System.Windows.Forms;
using DALNELOR.TheThucVanBan;
using Microsoft.Office.Interop.Word;
using Xunit;
using Application = Microsoft.Office.Interop.Word.Application;

namespace TheThucVanBan.Tests
{
    /// <summary>Chèn bảng đầu và bảng cuối văn bản (WordLayoutHelper) như ribbon gọi: tự động, dọc, ngang.</summary>
    public class WordLayoutHelperTests
    {
        public WordLayoutHelperTests() { Ui.ResetStoredSettings(); }

        private static string Text(Range r) { return DocumentChecker.CleanText(r.Text); }

        /// <summary>
        /// Returns the Application rather than the Document; tests reach the new document through
        /// ActiveDocument.
        /// </summary>
        private static Application Blank(bool landscape)
        {
            var app = new Application();
            Document doc = app.Documents.Add();
            if (landscape) doc.PageSetup.Orientation = WdOrientation.wdOrientLandscape;
            return app;
        }

        /// <summary>
        /// Each row fixes one column width and passes zero for the other, which is then expected to
        /// be the content width minus the fixed one. Row one, portrait with asked null, expects
        /// column 1 to be 198.2 and column 2 to be content minus 198.2. Rows two and three both fix
        /// column 2 at 388.34705, so landscape with asked null and portrait with asked true are
        /// expected to give the same right column.
        /// </summary>
        [Theory]
        [InlineData(false, null, 198.2f, 0f)]
        [InlineData(true, null, 0f, 388.34705f)]
        [InlineData(false, true, 0f, 388.34705f)]
        public void HeaderTableTakesItsWidthsAndTexts(bool landscape, bool? asked, float left, float right)
        {
            Application app = Blank(landscape);
            Assert.True(WordLayoutHelper.FormatHeaderTable(app, asked));
            Document doc = app.ActiveDocument;
            Table t = doc.Tables[1];
            // The content width is the page width minus both margins, so the two columns together
            // are expected to fill it exactly.
            float content = doc.PageSetup.PageWidth - doc.PageSetup.LeftMargin - doc.PageSetup.RightMargin;
            // The precision argument 2 compares the widths rounded to two decimal places, which
            // absorbs float error from Word's point units.
            Assert.Equal(left > 0 ? left : content - right, t.Columns[1].Width, 2);
            Assert.Equal(right > 0 ? right : content - left, t.Columns[2].Width, 2);

            // In the issuer cell, paragraph 1 is expected to be plain and paragraph 3 bold at 12
            // pt.
            Paragraphs issuer = t.Cell(1, 1).Range.Paragraphs;
            Assert.Equal(0, issuer[1].Range.Font.Bold);
            Assert.NotEqual(0, issuer[3].Range.Font.Bold);
            Assert.Equal(12f, issuer[3].Range.Font.Size);
            Assert.StartsWith("Số:", Text(t.Cell(2, 1).Range));
            Paragraphs motto = t.Cell(1, 2).Range.Paragraphs;
            Assert.Equal("CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM", Text(motto[1].Range));
            Assert.Equal("Độc lập - Tự do - Hạnh phúc", Text(motto[2].Range));
            Assert.Equal(13f, motto[2].Range.Font.Size);
            Assert.NotEqual(0, motto[2].Range.Font.Bold);
            Range date = t.Cell(2, 2).Range;
            Assert.Contains("ngày", Text(date));
            Assert.NotEqual(0, date.Font.Italic);

            // Đường kẻ dưới tiêu ngữ dài bằng dòng chữ tiêu ngữ.
            float x1, x2, width;
            Assert.True(DocumentChecker.TryGetTextBounds(motto[2], out x1, out x2, out width));
            // Single throws unless exactly one shape is anchored at the start of the motto's
            // second line. The count check below then allows just one other shape in the document.
            Shape line = doc.Shapes.Cast<Shape>().Single(s => s.Anchor.Start == motto[2].Range.Start);
            Assert.Equal(width, line.Width, 2);
            Assert.Equal(2, doc.Shapes.Count);
        }

        [Fact]
        public void Hd05GivesItsHeaderVariant()
        {
            // With StandardMode on and asked false, the header is expected to use the party
            // heading instead of the state motto.
            AppSettings.StandardMode(Toggle.On);
            Application app = Blank(false);
            Assert.True(WordLayoutHelper.FormatHeaderTable(app, false));
            string text = app.ActiveDocument.Content.Text;
            Assert.Contains("ĐẢNG CỘNG SẢN VIỆT NAM", text);
            Assert.DoesNotContain("CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM", text);

            // Bảng cuối HD05 qua chính lệnh chèn: nơi nhận qua được quy tắc NN04 của bộ soát.
            Assert.True(WordLayoutHelper.FormatInfoTable(app));
            Assert.Contains("Văn phòng Đảng ủy", app.ActiveDocument.Content.Text);
            // Each check result is reduced to its Code(), and NN04 must not be among them.
            Assert.DoesNotContain("NN04", DocumentChecker.Check(app.ActiveDocument).Select(r => r.Code()));
        }

        [Fact]
        public void SignatureTableKeepsItsConfiguredSizes()
        {
            Application app = Blank(false);
            // The sizes 15, 16, 10 and 9 are asserted as the right cell's first and last
            // paragraphs, then the left cell's first and second paragraphs.
            Assert.True(WordLayoutHelper.InsertSignatureTable(app, "Phòng Kỹ thuật", "ĐẢNG BỘ CÔNG TY", "Tổ an toàn", 15f, 16f, 10f, 9f));
            Table t = app.ActiveDocument.Tables[1];
            Paragraphs left = t.Cell(1, 1).Range.Paragraphs, right = t.Cell(1, 2).Range.Paragraphs;
            Assert.Equal(10f, left[1].Range.Font.Size);
            Assert.Equal(9f, left[2].Range.Font.Size);
            Assert.Equal(15f, right[1].Range.Font.Size);
            Assert.Equal(16f, right[right.Count].Range.Font.Size);
        }

        [Fact]
        public void DocumentHeadingIsTwoLinesBeforeTheCursor()
        {
            Application app = Blank(false);
            Document doc = app.ActiveDocument;
            doc.Content.InsertAfter("Đoạn một.");
            // A collapsed selection at offset 0 puts the heading ahead of the existing text, which
            // must end up as paragraph 3.
            doc.Range(0, 0).Select();
            Assert.True(WordLayoutHelper.InsertDocumentHeading(app));
            Assert.Equal("TÊN LOẠI VĂN BẢN", Text(doc.Paragraphs[1].Range));
            Assert.Equal(13f, doc.Paragraphs[2].Range.Font.Size);
            Assert.Equal("Đoạn một.", Text(doc.Paragraphs[3].Range));
        }

        [Fact]
        public void InfoTableHoldsRecipientsAndSignature()
        {
            var app = new Application();
            Document doc = Docs.Open("congvan_dung.docx", app);
            // Selects the last position before the final paragraph mark. The expected count of 3
            // means the fixture holds two tables beforehand, so the inserted one is Tables[3].
            doc.Range(doc.Content.End - 1, doc.Content.End - 1).Select();
            Assert.True(WordLayoutHelper.FormatInfoTable(app));
            Assert.Equal(3, doc.Tables.Count);
            Table t = doc.Tables[3];
            Assert.StartsWith("Nơi nhận:", Text(t.Cell(1, 1).Range));
            Assert.NotEqual(0, t.Cell(1, 1).Range.Paragraphs[1].Range.Font.Italic);
            Paragraphs sign = t.Cell(1, 2).Range.Paragraphs;
            Assert.Equal("KT. GIÁM ĐỐC", Text(sign[1].Range));
            Assert.NotEqual(0, sign[1].Range.Font.Bold);
            Assert.NotEqual(0, sign[2].Range.Font.Bold);
            // The last paragraph of the signature cell is expected to hold the signer's name.
            Assert.Equal("Nguyễn Văn A", Text(sign[sign.Count].Range));
        }

        [Fact]
        public void WithoutDocumentBothWarnAndReturnFalse()
        {
            // No document is added, so both helpers run without an active document. Ui.Answer
            // confirms each dialog with OK, and the count of 2 expects one warning from each call.
            var app = new Application();
            bool header = true, info = true;
            var shown = Ui.Answer(DialogResult.OK, () => { header = WordLayoutHelper.FormatHeaderTable(app); info = WordLayoutHelper.FormatInfoTable(app); });
            Assert.False(header);
            Assert.False(info);
            Assert.Equal(2, shown.Count);
        }
    }
}
