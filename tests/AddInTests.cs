/*
 * Exercises each ribbon command end to end. Every test opens a sample document into an Word
 * Application, builds a Ribbon wrapper around it and invokes callbacks by control id and attribute
 * name. Message boxes are answered and captured through Ui.Answer. The licence-guarded commands
 * are expected to refuse. Two helpers drive the checking and auto-fix work behind that guard with
 * the same sequence of calls the callbacks make. The other tests cover standard switching, ruler
 * settings, spell check, table insertion, task panes, activation and the info dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DALNELOR.TheThucVanBan;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using StringTables;
using Xunit;
using Application = Microsoft.Office.Interop.Word.Application;
using Record = DALNELOR.TheThucVanBan.Record;

namespace TheThucVanBan.Tests
{
    /// <summary>Mỗi lệnh của ribbon: add-in nối vào stand-in của Word, gọi callback mà ribbon XML ghi.</summary>
    public class AddInTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own Application
        /// and a fresh settings reset from the constructor.
        /// </summary>
        private readonly Application app = new Application();

        public AddInTests() { Ui.ResetStoredSettings(); }

        /// <summary>
        /// Passing null opens no sample, for tests that create their own document first.
        /// </summary>
        private Ribbon Start(string docx = "congvan_sai.docx")
        {
            if (docx != null) Docs.Open(docx, app);
            return new Ribbon(app);
        }

        [Fact]
        public void RibbonXmlNamesEveryCallbackWithOfficeSignature()
        {
            Ribbon ribbon = Start();
            Type control = typeof(IRibbonControl);
            // Maps each callback attribute to the parameter types Office requires. get* attributes
            // are keyed by name alone, and the others by element and attribute, such as
            // "button/onAction".
            var expected = new Dictionary<string, Type[]>
            {
                { "button/onAction", new[] { control } }, { "checkBox/onAction", new[] { control, typeof(bool) } },
                { "dropDown/onAction", new[] { control, typeof(string), typeof(int) } }, { "editBox/onChange", new[] { control, typeof(string) } },
                { "getLabel", new[] { control } }, { "getImage", new[] { control } }, { "getPressed", new[] { control } },
                { "getText", new[] { control } }, { "getSelectedItemIndex", new[] { control } }, { "customUI/onLoad", new[] { typeof(IRibbonUI) } }
            };
            var named = new HashSet<string>();
            foreach (XAttribute attribute in ribbon.Xml.Descendants().Attributes())
            {
                string key = attribute.Name.LocalName.StartsWith("get") ? attribute.Name.LocalName : attribute.Parent.Name.LocalName + "/" + attribute.Name.LocalName;
                if (!expected.ContainsKey(key)) continue;
                // GetMethod with exact parameter types fails when a named callback is missing or
                // has the wrong signature.
                var method = typeof(DALNELORAddin).GetMethod(attribute.Value, expected[key]);
                Assert.True(method != null, key + " " + attribute.Value);
                named.Add(attribute.Value);
            }
            var callbacks = typeof(DALNELORAddin).GetMethods().Where(m => m.DeclaringType == typeof(DALNELORAddin) && m.GetParameters().Length > 0
                && (m.GetParameters()[0].ParameterType == control || m.GetParameters()[0].ParameterType == typeof(IRibbonUI))).Select(m => m.Name);
            // The set of callbacks the XML names must equal the public methods declared on
            // DALNELORAddin that take IRibbonControl or IRibbonUI first. This catches both
            // dangling XML names and callbacks no control uses.
            Assert.Equal(callbacks.OrderBy(n => n), named.OrderBy(n => n));
            Assert.Equal("chkKiemTraDuongKe", (string)ribbon.Control(StringTable.ControlIdKiemTraDuongKe()).Attribute("id"));
            Assert.Equal("editBox", ribbon.Control(StringTable.ControlIdDuongKeSaiSo()).Name.LocalName);
        }

        [Fact]
        public void StandardSwitchThroughDropDownAndButton()
        {
            Ribbon ribbon = Start();
            // Dropdown index 1 selects HD05. Reloading from the registry proves the choice was
            // stored, not only held in memory.
            List<string> shown = Ui.Answer(DialogResult.OK, () => ribbon.Call("ddChuan", "onAction", "itemHD05", 1));
            AppSettings.LoadFromRegistry();
            Assert.True(AppSettings.IsHd05());
            Assert.Contains("HD05", shown.Single());
            Assert.Contains("HD05", app.StatusBar);
            Assert.Equal(1, ribbon.Invalidations);
            Assert.Equal(1, ribbon.Call("ddChuan", "getSelectedItemIndex"));
            Assert.Equal(StringTable.ActionSwitchToOld(), ribbon.Call("btnDoiChuan", "getLabel"));
            Assert.Equal(StringTable.IconSwitchOff(), ribbon.Call("btnDoiChuan", "getImage"));

            // The switch button toggles back to ND30. The dropdown index and the button label
            // follow.
            shown = Ui.Answer(DialogResult.OK, () => ribbon.Call("btnDoiChuan", "onAction"));
            AppSettings.LoadFromRegistry();
            Assert.False(AppSettings.IsHd05());
            Assert.Contains("ND30", shown.Single());
            Assert.Equal(StringTable.ActionSwitchToNew(), ribbon.Call("btnDoiChuan", "getLabel"));
            Assert.Equal(0, ribbon.Call("ddChuan", "getSelectedItemIndex"));
        }

        [Fact]
        public void RulerCheckToggleAndTolerance()
        {
            Ribbon ribbon = Start();
            ribbon.Call(StringTable.ControlIdKiemTraDuongKe(), "onAction", true);
            Assert.Equal(StringTable.RulerCheckOn(), app.StatusBar);
            // "35" must be kept, while "150" and "abc" must leave it unchanged, as getText still
            // returns "35" afterwards.
            ribbon.Call(StringTable.ControlIdDuongKeSaiSo(), "onChange", "35");
            ribbon.Call(StringTable.ControlIdDuongKeSaiSo(), "onChange", "150");
            ribbon.Call(StringTable.ControlIdDuongKeSaiSo(), "onChange", "abc");
            AppSettings.LoadFromRegistry();
            Assert.Equal(true, ribbon.Call(StringTable.ControlIdKiemTraDuongKe(), "getPressed"));
            Assert.Equal("35", ribbon.Call(StringTable.ControlIdDuongKeSaiSo(), "getText"));
            Assert.Equal(4, ribbon.Invalidations);
        }

        [Theory]
        [InlineData("btnSoatLoi")]
        [InlineData("btnTuDongSua")]
        public void CheckAndAutoFixAreRefusedByTheLicence(string id)
        {
            Ribbon ribbon = Start();
            string before = app.ActiveDocument.Content.Text;
            // Each command must show exactly one message: titled as an invalid licence and naming
            // this machine's id. Neither the text nor the highlighting may change.
            List<string> shown = Ui.Answer(DialogResult.OK, () => ribbon.Call(id, "onAction"));
            Assert.Contains(ActivationChecks.GetMachineId(), shown.Single());
            Assert.StartsWith(StringTable.TitleInvalidLicense(), shown.Single());
            Assert.Equal(before, app.ActiveDocument.Content.Text);
            Assert.Equal(WdColorIndex.wdNoHighlight, app.ActiveDocument.Content.HighlightColorIndex);
        }

        // Phần việc sau kiểm tra bản quyền, chạy đúng như OnSoatLoiClicked chạy.
        private static List<Record> CheckAsTheCallback(Document doc)
        {
            // Same order as the callback: old highlights cleared, check run with the ruler
            // settings, findings highlighted, and a report appended only when something was found.
            DocumentChecker.ClearHighlights(doc);
            List<Record> findings = DocumentChecker.Check(doc, AppSettings.CheckRulerLines(), AppSettings.RulerTolerancePct());
            DocumentChecker.HighlightFindings(doc, findings);
            if (findings.Count > 0) DocumentChecker.AppendReport(doc, findings);
            return findings;
        }

        // Phần việc sau kiểm tra bản quyền, chạy đúng như OnTuDongSuaClicked chạy (hộp chọn lỗi: chọn tất cả).
        private int AutoFixAsTheCallback(Document doc)
        {
            List<Record> findings = DocumentChecker.Check(doc, AppSettings.CheckRulerLines(), AppSettings.RulerTolerancePct());
            var report = new SelectionDialog(findings);
            // The selection dialog is accepted by clicking its AcceptButton, so every finding
            // stays selected.
            Ui.Answer(DialogResult.OK, () => report.ShowDialog(), form => ((Button)form.AcceptButton).PerformClick());
            // The custom undo record wraps both the fixes and the re-check, so a single undo
            // reverts all of them.
            app.UndoRecord.StartCustomRecord(StringTable.UndoRecordName());
            int fixedCount = DocumentEditor.FixErrors(doc, report.GetSelectedItems(), report.GetSelectedCategory());
            DocumentChecker.ClearHighlights(doc);
            CheckAsTheCallback(doc);
            app.UndoRecord.EndCustomRecord();
            return fixedCount;
        }

        [Fact]
        public void CheckBehindTheLicenceHighlightsAndReports()
        {
            Start();
            Document doc = app.ActiveDocument;
            List<Record> findings = CheckAsTheCallback(doc);
            Assert.Equal(8, findings.Count);
            // The sample holds two tables, as the count after auto-fix shows. The third is the
            // report, with one row per finding plus a heading row.
            Assert.Equal(3, doc.Tables.Count);
            Assert.Equal(findings.Count + 1, doc.Tables[3].Rows.Count);
            // A correct document yields no findings, so no report is appended.
            Assert.Empty(CheckAsTheCallback(Docs.Open("congvan_dung.docx", app)));
        }

        [Fact]
        public void AutoFixBehindTheLicenceThenUndoRestores()
        {
            Ribbon ribbon = Start();
            Document doc = app.ActiveDocument;
            string before = doc.Content.Text;
            Assert.Equal(8, AutoFixAsTheCallback(doc));
            Assert.Empty(DocumentChecker.Check(doc));
            // With no findings left, the re-check appends no report, so only the two original
            // tables remain.
            Assert.Equal(2, doc.Tables.Count);

            // Undo must restore the original text and highlighting and bring back all 8 findings.
            List<string> shown = Ui.Answer(DialogResult.OK, () => ribbon.Call("btnHoanTacSua", "onAction"));
            Assert.Contains(StringTable.UndoSuccess(), shown.Single());
            Assert.Equal(before, doc.Content.Text);
            Assert.Equal(WdColorIndex.wdNoHighlight, doc.Content.HighlightColorIndex);
            Assert.Equal(8, DocumentChecker.Check(doc).Count);
        }

        [Fact]
        public void RemoveMarksClearsHighlightsAndReport()
        {
            Ribbon ribbon = Start();
            Document doc = app.ActiveDocument;
            string before = doc.Content.Text;
            Range coloured = doc.Content;
            Assert.True(coloured.Find.Execute("Trân trọng"));
            // A user font colour is set before checking, to prove that removing marks clears
            // highlights and the report without resetting colours.
            coloured.Font.Color = WdColor.wdColorDarkBlue;
            CheckAsTheCallback(doc);
            List<string> shown = Ui.Answer(DialogResult.OK, () => ribbon.Call("btnXoaDanhDau", "onAction"));
            Assert.Contains(StringTable.RemoveHighlightsSuccess(), shown.Single());
            Assert.Equal(before, doc.Content.Text);
            Assert.Equal(WdColorIndex.wdNoHighlight, doc.Content.HighlightColorIndex);
            Assert.Equal(WdColor.wdColorDarkBlue, coloured.Font.Color);
        }

        [Fact]
        public void SpellCheckHighlightsAndCounts()
        {
            Ribbon ribbon = Start();
            List<string> shown = Ui.Answer(DialogResult.OK, () => ribbon.Call("btnSoatChinhTa", "onAction"));
            // The sample contains exactly one spelling error, and the slip found must be
            // highlighted yellow.
            Assert.Contains(string.Format(StringTable.SpellCheckFoundErrors(), 1), shown.Single());
            Range slip = app.ActiveDocument.Content;
            Assert.True(slip.Find.Execute("sử lý"));
            Assert.Equal(WdColorIndex.wdYellow, slip.HighlightColorIndex);
            Assert.Equal(StringTable.StatusBarReady(), app.StatusBar);

            app.Documents.Add().Content.InsertAfter("Báo cáo còn sơ sài.");
            shown = Ui.Answer(DialogResult.OK, () => ribbon.Call("btnSoatChinhTa", "onAction"));
            Assert.Contains(StringTable.SpellCheckSuccess(), shown.Single());

            // Cùng một lỗi ở cùng một cột trên hai dòng: báo cả hai.
            app.Documents.Add().Content.InsertAfter("Phải sử lý ngay.\rPhải sử lý ngay.");
            // Two identical lines give the same error at the same column. Both must be counted.
            shown = Ui.Answer(DialogResult.OK, () => ribbon.Call("btnSoatChinhTa", "onAction"));
            Assert.Contains(string.Format(StringTable.SpellCheckFoundErrors(), 2), shown.Single());
        }

        [Theory]
        [InlineData("btnChenBangDau", 2)] [InlineData("btnChenBangDauAuto", 2)] [InlineData("btnChenBangDauDoc", 2)] [InlineData("btnChenBangDauNgang", 2)]
        [InlineData("btnChenBangCuoi", 1)] [InlineData("btnChenCuoiAuto", 1)] [InlineData("btnChenCuoiDoc", 1)] [InlineData("btnChenCuoiNgang", 1)]
        public void InsertCommandsReachWordLayoutHelper(string id, int rows)
        {
            // Each insert command runs on a blank document. Header variants must create one
            // two-row table, footer variants a one-row table.
            app.Documents.Add();
            Start(null).Call(id, "onAction");
            Assert.Equal(1, app.ActiveDocument.Tables.Count);
            Assert.Equal(rows, app.ActiveDocument.Tables[1].Rows.Count);
        }

        [Fact]
        public void SettingsCommandOpensSettingsForm()
        {
            Ribbon ribbon = Start();
            List<string> shown = Ui.Answer(DialogResult.Cancel, () => ribbon.Call("btnCauHinh", "onAction"));
            // Ui.Answer records each window as title, '|', text. Here the settings form gives
            // StringTable.ih() with nothing after the bar.
            Assert.Equal(StringTable.ih() + "|", shown.Single());
        }

        [Fact]
        public void SamplesShowInTaskPaneAndToggle()
        {
            Ribbon ribbon = Start();
            ribbon.Call("btnXemMauND30", "onAction");
            CustomTaskPane pane = ribbon.Panes.Panes.Single();
            Assert.IsType<SampleViewerControl>(pane.ContentControl);
            Assert.True(pane.Visible);
            Assert.Equal(MsoCTPDockPosition.msoCTPDockPositionRight, pane.DockPosition);
            // Phóng to: trang xem trước cũ được giải phóng, không chỉ gỡ khỏi panel.
            Control page = Ui.Get<Panel>(pane.ContentControl, "previewPanel").Controls[0];
            Ui.Get<Button>(pane.ContentControl, "btnZoomIn").PerformClick();
            Assert.True(page.IsDisposed);
            // Repeated calls toggle the same pane's visibility and never create a second pane.
            ribbon.Call("btnXemMauND30", "onAction");
            Assert.False(pane.Visible);
            ribbon.Call("btnXemMauND30", "onAction");
            Assert.True(pane.Visible);
            Assert.Single(ribbon.Panes.Panes);

            // A Ribbon built with false as its second argument shows the samples in a
            // SidePaneForm; the next call closes it.
            Ribbon noPanes = new Ribbon(app, false);
            noPanes.Call("btnXemMauND30", "onAction");
            Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<SidePaneForm>());
            noPanes.Call("btnXemMauND30", "onAction");
            Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<SidePaneForm>());
        }

        [Fact]
        public void Hd05TableErrorIsShown()
        {
            Ribbon ribbon = Start();
            string path = Environment.GetEnvironmentVariable("PATH");
            List<string> shown;
            try
            {
                // Pointing PATH at a missing directory makes opening the HD05 table fail. The
                // finally block restores PATH for later tests.
                Environment.SetEnvironmentVariable("PATH", "/nonexistent");
                shown = Ui.Answer(DialogResult.OK, () => ribbon.Call("btnXemBangHD05", "onAction"));
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
            Assert.StartsWith(StringTable.TitleError() + "|" + StringTable.ErrorOpenHd05(), shown.Single());
        }

        [Fact]
        public void ActivationRefusesEmptyFieldAndAnyKey()
        {
            Ribbon ribbon = Start();
            string machineId = null;
            // The form callback reads the machine-id box and submits with empty fields, which
            // gives the first message. It then fills user and key, submits again for the refusal,
            // and closes the form.
            List<string> shown = Ui.Answer(DialogResult.OK, () => ribbon.Call("btnKichHoat", "onAction"), form =>
            {
                var boxes = form.Controls.OfType<TextBox>().ToList();
                machineId = boxes[0].Text;
                ((Button)form.AcceptButton).PerformClick();
                boxes[1].Text = "Nguyễn Văn A";
                boxes[2].Text = "ABCD-EFGH-1234";
                ((Button)form.AcceptButton).PerformClick();
                form.Close();
            });
            Assert.Equal(ActivationChecks.GetMachineId(), machineId);
            Assert.Equal(2, shown.Count);
            Assert.Contains(StringTable.ActivateEmptyField(), shown[0]);
            Assert.StartsWith(StringTable.TitleInvalidLicense(), shown[1]);
            string message, user, key;
            // The refused activation must store nothing, so reading the saved licence fails and
            // the user stays empty.
            Assert.False(ActivationChecks.TryGetSystemInfo(out message, out user, out key));
            Assert.Equal("", user);
        }

        [Fact]
        public void UpdateAndInfoShowVersion()
        {
            Ribbon ribbon = Start();
            // The update command must show exactly one message. The info message must include
            // version, author and contact text.
            Assert.Single(Ui.Answer(DialogResult.OK, () => ribbon.Call("btnCapNhat", "onAction")));
            string info = Ui.Answer(DialogResult.OK, () => ribbon.Call("btnThongTin", "onAction")).Single();
            Assert.Contains(StringTable.VersionText(), info);
            Assert.Contains(StringTable.AuthorText(), info);
            Assert.Contains(StringTable.ContactText(), info);
        }
    }
}
