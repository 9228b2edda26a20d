/*
 * Tests call DocumentChecker on sample documents and on documents built in place, and assert the
 * returned records by code, expected and actual value, or type. The last test follows the add-in's
 * flow on one document: check, highlight, append the report twice, then clear. Clearing must
 * restore the text from before the report.
 */
using System.Collections.Generic;
using System.Linq;
using DALNELOR.TheThucVanBan;
using Microsoft.Office.Interop.Word;
using Xunit;
using Record = DALNELOR.TheThucVanBan.Record;

namespace TheThucVanBan.Tests
{
    /// <summary>Soát lỗi thể thức: Check, HighlightFindings, AppendReport, ClearHighlights như add-in gọi.</summary>
    public class DocumentCheckerTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so stored settings such as HD05 mode are
        /// reset before every test.
        /// </summary>
        public DocumentCheckerTests() { Ui.ResetStoredSettings(); }

        /// <summary>
        /// Builds one string per record, e.g. "F01 | Times New Roman | Arial", so a whole record is
        /// compared at once.
        /// </summary>
        private static string Row(Record r) { return r.Code() + " | " + r.Expected() + " | " + r.Actual(); }

        [Fact]
        public void FaultyDocumentGivesEachRuleItsRecord()
        {
            List<Record> found = DocumentChecker.Check(Docs.Open("congvan_sai.docx"));
            string[] rows = found.Select(Row).ToArray();
            Assert.Contains("P02 | 30.0mm | 25.0mm (lệch 5.0mm)", rows);
            Assert.Contains("P04 | 20.0mm | 15.0mm (lệch 5.0mm)", rows);
            Assert.Contains("QH02 | 12 - 13pt | 11pt", rows);
            Assert.Contains("QH08 | Độc lập - Tự do - Hạnh phúc | Độc lập - Tự do - Hạnh Phúc", rows);
            Assert.Contains("SK05 | In nghiêng | Không in nghiêng", rows);
            Assert.Contains(found, r => r.Code() == "CQ02" && r.Type() == "HEADER");
            Assert.Contains("F01 | Times New Roman | Arial", rows);
            Assert.Contains("CT01 | xử lý | sử lý", rows);
            // Eight matches the eight assertions above, so any further record from the faulty
            // sample fails the test. The correct sample must give none.
            Assert.Equal(8, found.Count);

            Assert.Empty(DocumentChecker.Check(Docs.Open("congvan_dung.docx")));
        }

        [Fact]
        public void Hd05ModeChecksHd05Margins()
        {
            // Under HD05 the correct sample fails on margins: expected 15.0mm, actual 20.0mm, so
            // P03B reports a 5.0mm deviation.
            AppSettings.StandardMode(Toggle.On);
            List<Record> found = DocumentChecker.Check(Docs.Open("congvan_dung.docx"));
            Assert.Contains("P03B | 15.0mm | 20.0mm (lệch 5.0mm)", found.Select(Row));
            Assert.Contains(found, r => r.Code() == "DQH00");
        }

        [Fact]
        public void LongDocumentWithoutPageNumbersIsReported()
        {
            Document doc = Docs.Open("congvan_dung.docx");
            Range end = doc.Content;
            // A page break and text at the end make a second page. ST01 appears then, and it goes
            // once page numbers are added to the first section's primary header.
            end.Collapse(WdCollapseDirection.wdCollapseEnd);
            end.InsertBreak(WdBreakType.wdPageBreak);
            end.InsertAfter("Phụ lục kèm theo.");
            Assert.Contains(DocumentChecker.Check(doc), r => r.Code() == "ST01");
            doc.Sections[1].Headers[1].PageNumbers.Add();
            Assert.DoesNotContain(DocumentChecker.Check(doc), r => r.Code() == "ST01");
        }

        [Fact]
        public void DecisionTitleIsNotTakenForTheCommandLine()
        {
            Document doc = new Application().Documents.Add();
            doc.Content.InsertAfter("QUYẾT ĐỊNH\rVề việc ban hành quy chế\rCăn cứ Luật Điện lực;\rQUYẾT ĐỊNH\rĐiều 1. Ban hành quy chế.");
            doc.Paragraphs[2].Range.Font.Bold = 1;
            List<Record> found = DocumentChecker.Check(doc);
            Assert.Single(found, r => r.Code() == "QD10" && r.Type() == "TEXT");
            // Trích yếu "Về việc" dưới tên loại văn bản in đậm: không phải trích yếu công văn
            Assert.DoesNotContain(found, r => r.Code() == "VV02");
            // End - 1 is just before paragraph 4's mark, so the colon follows the second "QUYẾT
            // ĐỊNH" and QD10 is no longer reported.
            doc.Range(doc.Paragraphs[4].Range.End - 1, doc.Paragraphs[4].Range.End - 1).InsertAfter(":");
            Assert.DoesNotContain(DocumentChecker.Check(doc), r => r.Code() == "QD10");
        }

        [Fact]
        public void StuckSigningAuthorityIsReportedOnce()
        {
            Document doc = new Application().Documents.Add();
            doc.Content.InsertAfter("Nội dung.\rKT.GIÁM ĐỐC\rPHÓ GIÁM ĐỐC");
            Assert.Single(DocumentChecker.Check(doc), r => r.Code() == "KY09");
        }

        [Fact]
        public void LongIssuerNameLineCanBeRightLength()
        {
            var app = new Application();
            app.Documents.Add();
            WordLayoutHelper.FormatHeaderTable(app);
            Document doc = app.ActiveDocument;
            Range issuer = doc.Tables[1].Cell(1, 1).Range.Paragraphs[3].Range;
            doc.Range(issuer.Start, issuer.End - 1).Text = "CÔNG TY TRÁCH NHIỆM HỮU HẠN MỘT THÀNH VIÊN ĐIỆN LỰC NINH BÌNH";
            doc.Shapes[1].Width = 82f;
            Assert.DoesNotContain(DocumentChecker.Check(doc, true, 5), r => r.Code() == "CQ04");
        }

        [Fact]
        public void HighlightReportAndClear()
        {
            Document doc = Docs.Open("congvan_sai.docx");
            doc.Tables[1].Cell(1, 2).Range.Paragraphs[1].Range.Font.Bold = 0;
            List<Record> found = DocumentChecker.Check(doc);
            Range body = doc.Content;
            body.Collapse(WdCollapseDirection.wdCollapseEnd);
            // InsertAfter widens body over the repeated national title added after the check, and
            // that text must stay unhighlighted.
            body.InsertAfter("CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM");
            string original = doc.Content.Text;

            // QH02 và QH03 cùng chỉ dòng Quốc hiệu: tô và đếm một lần, chỉ trong bảng đầu.
            int count = DocumentChecker.HighlightFindings(doc, found);
            Assert.True(count >= 5);
            // A second run without QH03 must return the same count as the first run with it.
            Assert.Equal(DocumentChecker.HighlightFindings(doc, found.Where(r => r.Code() != "QH03").ToList()), count);
            Assert.Equal(WdColorIndex.wdNoHighlight, body.HighlightColorIndex);
            Range slip = doc.Content;
            Assert.True(slip.Find.Execute("sử lý"));
            Assert.Equal(WdColorIndex.wdYellow, slip.HighlightColorIndex);

            // The report is the third table, after a page break and the heading "BẢNG TỔNG HỢP
            // LỖI". It has a header row plus one row per record. Row found.Count + 1 holds CT01,
            // and the table ends on page 2.
            DocumentChecker.AppendReport(doc, found);
            Assert.Equal(3, doc.Tables.Count);
            Table report = doc.Tables[3];
            Assert.True(DocumentChecker.IsReportTable(report));
            Assert.Equal(found.Count + 1, report.Rows.Count);
            Assert.Equal("CT01", DocumentChecker.CleanText(report.Cell(found.Count + 1, 2).Range.Text));
            Assert.Contains("\fBẢNG TỔNG HỢP LỖI", doc.Content.Text);
            Assert.True(DocumentChecker.IsInReportArea(report.Range));
            Assert.Equal(2, (int)report.Range.get_Information(WdInformation.wdActiveEndPageNumber));

            // Appending again must not add another report table.
            DocumentChecker.AppendReport(doc, found);
            Assert.Equal(3, doc.Tables.Count);

            // Clearing removes the report table, its page and all highlights, leaving the text
            // exactly as captured before the report.
            DocumentChecker.ClearHighlights(doc);
            Assert.Equal(2, doc.Tables.Count);
            Assert.Equal(original, doc.Content.Text);
            Assert.Equal(WdColorIndex.wdNoHighlight, doc.Content.HighlightColorIndex);
        }
    }
}
