/*
 * Tests run check, choose, fix and check again. Records from DocumentChecker, sometimes filtered
 * through SelectionDialog, go to DocumentEditor.FixErrors with a FixOptions set, and its return
 * value is compared with the records passed in. The last test wraps a fix in one custom undo
 * record, so a single Undo must restore both text and margins.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DALNELOR.TheThucVanBan;
using Microsoft.Office.Interop.Word;
using Xunit;
using Record = DALNELOR.TheThucVanBan.Record;

namespace TheThucVanBan.Tests
{
    /// <summary>Tự động sửa lỗi và Hoàn tác: soát, chọn trong SelectionDialog, sửa (DocumentEditor), soát lại.</summary>
    public class DocumentEditorTests
    {
        public DocumentEditorTests() { Ui.ResetStoredSettings(); }

        private static string[] Codes(List<Record> found) { return found.Select(r => r.Code()).ToArray(); }

        [Fact]
        public void SelectedFixesAreGoneAndUnselectedOneRemains()
        {
            Document doc = Docs.Open("congvan_sai.docx");
            List<Record> found = DocumentChecker.Check(doc);
            var dialog = new SelectionDialog(found);
            dialog.Show();
            // Every record but CT01 is checked. The accept button then fixes the selected items
            // and the category that FixErrors receives.
            foreach (ListViewItem item in Ui.Get<ListView>(dialog, "listView").Items)
                item.Checked = ((Record)item.Tag).Code() != "CT01";
            ((Button)dialog.AcceptButton).PerformClick();

            int fixedCount = DocumentEditor.FixErrors(doc, dialog.GetSelectedItems(), dialog.GetSelectedCategory());

            // There is one fix fewer than records, and a re-check finds only CT01, so the
            // unchecked record is untouched. The left margin and the lowercase "phúc" confirm two
            // of the fixes.
            Assert.Equal(found.Count - 1, fixedCount);
            Assert.Equal(new[] { "CT01" }, Codes(DocumentChecker.Check(doc)));
            Assert.Equal(AppSettings.LeftMarginPoints, doc.PageSetup.LeftMargin, 1);
            Assert.Contains("Độc lập - Tự do - Hạnh phúc\r", doc.Content.Text);
        }

        [Fact]
        public void Hd05FixKeepsOneTitleAndReachesALineAnEarlierFixChanged()
        {
            AppSettings.StandardMode(Toggle.On);
            Document doc = Docs.Open("congvan_dung.docx");
            List<Record> found = DocumentChecker.Check(doc);
            // Without HD05 this sample gives no records, so DSK02 and DSK06 come from the mode.
            // The fix must leave a single "ĐẢNG CỘNG SẢN VIỆT NAM" and no motto in the header
            // table.
            Assert.Contains("DSK02", Codes(found));
            Assert.Contains("DSK06", Codes(found));

            DocumentEditor.FixErrors(doc, found, FixOptions.All);

            string header = doc.Tables[1].Range.Text;
            Assert.Single(Regex.Matches(header, "ĐẢNG CỘNG SẢN VIỆT NAM"));
            Assert.DoesNotContain("Độc lập", header);
            Assert.DoesNotContain("DSK06", Codes(DocumentChecker.Check(doc)));
        }

        [Fact]
        public void DecisionFixGivesTheColonToTheCommandLineOnly()
        {
            Document doc = new Microsoft.Office.Interop.Word.Application().Documents.Add();
            doc.Content.InsertAfter("QUYẾT ĐỊNH\rVề việc ban hành quy chế\rCăn cứ Luật Điện lực;\rQUYẾT ĐỊNH\rĐiều 1. Ban hành quy chế.");
            DocumentEditor.FixErrors(doc, DocumentChecker.Check(doc), FixOptions.All);
            // The first "QUYẾT ĐỊNH", the type name, keeps no colon; only the later line gains
            // one.
            Assert.StartsWith("QUYẾT ĐỊNH\r", doc.Content.Text);
            Assert.Contains("\rQUYẾT ĐỊNH:\r", doc.Content.Text);
            Assert.DoesNotContain("QD10", Codes(DocumentChecker.Check(doc)));
        }

        [Fact]
        public void StructureFixesTablesBlankPageSignatureLinesAndPageNumbers()
        {
            Document doc = Docs.Open("congvan_dung.docx");
            doc.Tables[1].Columns[2].Width = 330f;
            doc.Tables[2].Cell(1, 2).Range.Paragraphs[4].Range.Delete();
            doc.Tables[2].Cell(1, 2).Range.Paragraphs[4].Range.Delete();
            Range end = doc.Content;
            end.Collapse(WdCollapseDirection.wdCollapseEnd);
            end.InsertBreak(WdBreakType.wdPageBreak);
            end.InsertAfter("\r\r");
            List<Record> found = DocumentChecker.Check(doc, true);
            // Widening a header column, deleting two lines from the signature cell and adding a
            // page of empty paragraphs produce these six codes, in the order Check returns them.
            Assert.Equal(new[] { "TR01", "P03", "KY04", "ST01", "CQ04_MISS", "QH07_MISS" }, Codes(found));

            // Each record counts as one fix, and the same check afterwards must be empty.
            Assert.Equal(6, DocumentEditor.FixErrors(doc, found, FixOptions.All));
            Assert.Empty(DocumentChecker.Check(doc, true));
        }

        [Fact]
        public void NoneChangesNothing()
        {
            Document doc = Docs.Open("congvan_sai.docx");
            string before = doc.Content.Text;
            List<Record> found = DocumentChecker.Check(doc);
            // FixOptions.None returns 0 and leaves both the text and the number of findings as
            // they were.
            Assert.Equal(0, DocumentEditor.FixErrors(doc, found, FixOptions.None));
            Assert.Equal(before, doc.Content.Text);
            Assert.Equal(found.Count, DocumentChecker.Check(doc).Count);
        }

        [Fact]
        public void UndoAfterFixRestoresTextAndFormats()
        {
            var app = new Microsoft.Office.Interop.Word.Application();
            Document doc = Docs.Open("congvan_sai.docx", app);
            string before = doc.Content.Text;
            int count = DocumentChecker.Check(doc).Count;
            app.UndoRecord.StartCustomRecord("Tự động sửa lỗi");
            DocumentEditor.FixErrors(doc);
            app.UndoRecord.EndCustomRecord();
            Assert.NotEqual(before, doc.Content.Text);

            object steps = 1;
            Assert.True(doc.Undo(ref steps));
            Assert.Equal(before, doc.Content.Text);
            Assert.Equal(count, DocumentChecker.Check(doc).Count);
            // The left margin is back at 25mm, converted with PointsPerMillimetre. This shows the
            // undo step reverts format changes, not only text.
            Assert.Equal(25f * AppSettings.PointsPerMillimetre, doc.PageSetup.LeftMargin, 0);
        }
    }
}
