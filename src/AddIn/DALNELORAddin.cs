/*
 * Hosts a Word COM add-in and passes the ribbon callbacks on to the settings, license, checking,
 * editing and layout helpers. Word supplies the application object in OnConnection, and the ribbon
 * and task-pane factory through their own callbacks. These are kept in fields that the handlers
 * null-check before use. The scan and auto-correct handlers follow one sequence: license gate,
 * active-document guard, screen updating off, a DocumentChecker scan, highlighting and an appended
 * report, then screen updating restored in finally blocks. Auto-correction wraps its edits in one
 * custom undo record, so the undo button can reverse them with a single step. Option changes go
 * through AppSettings and are followed by a ribbon invalidation, so Office re-reads the getter
 * callbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Word = Microsoft.Office.Interop.Word;

using StringTables;

namespace DALNELOR.TheThucVanBan
{
    /// <summary>
    /// The ProgId, ComVisible and Guid attributes let Office create the class through COM.
    /// IDTExtensibility2 supplies the load and unload callbacks, IRibbonExtensibility the ribbon
    /// XML, and ICustomTaskPaneConsumer the factory used to build the docked sample pane.
    /// </summary>
    [ProgId("DALNELOR.TheThucVanBan.WordAddin.Offline")]
    [ComVisible(true)]
    [Guid("B5E7C812-3D4F-4E89-9A1D-6C2E4F8B7A10")]
    public class DALNELORAddin : IDTExtensibility2, IRibbonExtensibility, ICustomTaskPaneConsumer
    {
        public const string VERSION = "6.0.0 Online";
        public const string AUTHOR = "Thông Tin đại diện: Trần Minh Khoa.";
        public const string CONTACT = "Liên hệ: support@example.com | Website: https://tools.example";

        /// <summary>
        /// Set by an 'as' cast in OnConnection, so it is null when the host object is not a Word
        /// application; it is cleared again in OnDisconnection.
        /// </summary>
        private Word.Application _wordApp;
        /// <summary>
        /// Handed over in OnRibbonLoad; calling Invalidate on it makes Office call the getter
        /// callbacks such as GetStandardMainLabel again, which is how label, image and checkbox
        /// state follow setting changes.
        /// </summary>
        private IRibbonUI _ribbon;
        /// <summary>
        /// Stays null until Office calls CTPFactoryAvailable; while null, OnXemMauND30Clicked goes
        /// straight to the SidePaneForm fallback.
        /// </summary>
        private ICTPFactory _ctpFactory;
        /// <summary>
        /// Created lazily on the first sample-pane click and reused afterwards; later clicks only
        /// flip its visibility.
        /// </summary>
        private CustomTaskPane _sampleTaskPane;

        // Cache settings at startup
        private bool _checkRuler;
        /// <summary>
        /// Filled in OnConnection and refreshed after the settings form closes with OK; the scan
        /// handlers read AppSettings directly instead of these copies.
        /// </summary>
        private int _rulerTolerancePct;

        // ═══════════════════════════════════════════
        // LIFECYCLE
        // ═══════════════════════════════════════════

        public void OnConnection(object Application, ext_ConnectMode ConnectMode,
            object AddInInst, ref Array custom)
        {
            // The 'as' cast returns null instead of throwing when Application is not Word, so the
            // handlers' null checks cover that case.
            _wordApp = Application as Word.Application;

            _checkRuler = AppSettings.CheckRulerLines();
            _rulerTolerancePct = AppSettings.RulerTolerancePct();

            AppSettings.EnsureLoaded();

            // The outer catch keeps any failure in dialog initialisation or in queueing the work
            // item from escaping OnConnection.
            try
            {
                AboutDialog.Initialize();
                // The environment check runs once on a thread-pool thread, and its outputs are
                // discarded. The inner catch matters because an unhandled exception on a
                // thread-pool thread ends the whole host process.
                System.Threading.ThreadPool.QueueUserWorkItem(state =>
                {
                    try
                    {
                        string message, user, key;
                        ActivationChecks.TryGetEnvironmentInfo(out message, out user, out key);
                    }
                    catch { }
                });
            }
            catch { }
        }

        /// <summary>
        /// Only the Word and ribbon references are dropped; the task-pane factory and any created
        /// pane stay in their fields.
        /// </summary>
        public void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
        {
            _wordApp = null;
            _ribbon = null;
        }

        public void OnAddInsUpdate(ref Array custom) { }
        public void OnStartupComplete(ref Array custom) { }
        public void OnBeginShutdown(ref Array custom) { }

        public void CTPFactoryAvailable(ICTPFactory CTPFactoryInst)
        {
            _ctpFactory = CTPFactoryInst;
        }

        // ═══════════════════════════════════════════
        // RIBBON XML
        // ═══════════════════════════════════════════

        public string GetCustomUI(string RibbonID)
        {
            // The same XML is returned whatever RibbonID Office asks for.
            return StringTable.RibbonXml();
        }

        public void OnRibbonLoad(IRibbonUI ribbonUI)
        {
            _ribbon = ribbonUI;
        }

        /// <summary>
        /// Maps the mode to the dropdown position: index 1 means the HD05 mode is on and index 0
        /// means it is off, matching the reverse mapping in OnStandardIndexChanged.
        /// </summary>
        public int GetSelectedStandardIndex(IRibbonControl control)
        {
            return AppSettings.IsHd05() ? 1 : 0;
        }

        /// <summary>
        /// Only index 1 turns the mode on; any other index, not just 0, turns it off. The choice is
        /// saved, the ribbon is invalidated, and the new label is shown on the status bar and in a
        /// message box.
        /// </summary>
        public void OnStandardIndexChanged(IRibbonControl control, string selectedId, int selectedIndex)
        {
            AppSettings.StandardMode(selectedIndex == 1 ? Toggle.On : Toggle.Off);
            AppSettings.SaveStandardMode();
            
            // _ribbon is null until OnRibbonLoad has run, so invalidation is skipped before then.
            if (_ribbon != null)
            {
                _ribbon.Invalidate();
            }

            // Hiển thị trạng thái trên thanh trạng thái và thông báo
            string stdStr = AppSettings.StandardLabel();
            if (_wordApp != null)
            {
                _wordApp.StatusBar = StringTable.StatusBarPrefix() + stdStr + StringTable.StatusBarSuffix();
            }
            MessageBox.Show(StringTable.StandardChanged() + stdStr, StringTable.TitleAddin(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The label names the action that leaves the current mode: while HD05 is on it offers the
        /// switch to the old mode, and while off it offers the new one.
        /// </summary>
        public string GetStandardMainLabel(IRibbonControl control)
        {
            return AppSettings.IsHd05() ? StringTable.ActionSwitchToOld() : StringTable.ActionSwitchToNew();
        }

        public string GetStandardMainImage(IRibbonControl control)
        {
            return AppSettings.IsHd05() ? StringTable.IconSwitchOff() : StringTable.IconSwitchOn();
        }

        /// <summary>
        /// Same follow-up as OnStandardIndexChanged (save, invalidate, status bar, message), but
        /// the mode is flipped from its current state and a different message text and title are
        /// used.
        /// </summary>
        public void OnToggleStandardClicked(IRibbonControl control)
        {
            // Toggle: nếu đang bật sẽ tắt, nếu đang tắt sẽ bật
            if (AppSettings.IsHd05())
                AppSettings.StandardMode(Toggle.Off);
            else
                AppSettings.StandardMode(Toggle.On);
            
            AppSettings.SaveStandardMode();
            
            if (_ribbon != null)
            {
                _ribbon.Invalidate();
            }

            // Hiển thị trạng thái trên thanh trạng thái và thông báo
            string stdStr = AppSettings.StandardLabel();
            if (_wordApp != null)
            {
                _wordApp.StatusBar = StringTable.StatusBarPrefix() + stdStr + StringTable.StatusBarSuffix();
            }
            MessageBox.Show(StringTable.StandardChangedToggled() + stdStr, StringTable.TitleStandardToggled(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void OnXemBangHD05Clicked(IRibbonControl control)
        {
            try
            {
                string dllPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string xlsxPath = Path.Combine(dllPath, StringTable.PathHd05Folder(), StringTable.FileNameHd05());

                // Fallback: check parent path just in case client dlls are stored in TheThucVanBan root instead of HD05 subfolder
                if (!File.Exists(xlsxPath))
                {
                    var parentDir = Path.GetDirectoryName(dllPath);
                    // GetDirectoryName returns null when the DLL directory is a drive root, so the
                    // parent lookup is skipped and the first path stays in xlsxPath.
                    if (!string.IsNullOrEmpty(parentDir))
                    {
                        xlsxPath = Path.Combine(parentDir, StringTable.PathHd05Folder(), StringTable.FileNameHd05());
                    }
                }

                if (File.Exists(xlsxPath))
                {
                    // Process.Start with a file path goes through the shell, so the file opens in
                    // whatever program is associated with its extension.
                    System.Diagnostics.Process.Start(xlsxPath);
                }
                else
                {
                    System.Diagnostics.Process.Start(StringTable.BackupUrl());
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported with the exception text, including when no program is
                // registered to open the file or URL.
                MessageBox.Show(StringTable.ErrorOpenHd05() + ex.Message,
                    StringTable.TitleError(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Note that CheckLicense returning true is the blocking case: its message is shown and the
        /// scan does not run. After that, a key is required, or failing that a valid trial.
        /// </summary>
        public void OnSoatLoiClicked(IRibbonControl control)
        {
            string liveMessage;
            if (AboutDialog.CheckLicense(out liveMessage))
            {
                MessageBox.Show(liveMessage, StringTable.TitleKeyRequired(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string regMsg;
            string regUser;
            string regKey;
            string trialMsg;
            string trialUser;
            string trialKey;
            bool isKeyActive = ActivationChecks.TryGetSystemInfo(out regMsg, out regUser, out regKey);
            // The && short-circuits, so the trial check runs only when the key check failed; the
            // trial outputs are never read.
            bool isTrialActive = !isKeyActive && ActivationChecks.TryGetEnvironmentInfo(out trialMsg, out trialUser, out trialKey);
            if (!isKeyActive && !isTrialActive)
            {
                // The message text comes from the key check (regMsg), not from the trial check,
                // and the machine id is added so it can be quoted when activating.
                MessageBox.Show(StringTable.LicenseInvalid() + regMsg + StringTable.LicenseMachineIdPrefix() + ActivationChecks.GetMachineId() + StringTable.LicensePromptHd05(),
                    StringTable.TitleInvalidLicense(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Documents.Count is zero when Word has no open document, and ActiveDocument would
            // throw in that state.
            if (_wordApp == null || _wordApp.Documents.Count == 0)
            {
                MessageBox.Show(StringTable.NoDocumentForCheck(),
                    StringTable.TitleNoDocument(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Document doc = _wordApp.ActiveDocument;
            string std = AppSettings.StandardLabel();
            _wordApp.StatusBar = string.Format(StringTable.StatusBarScanning(), std);

            // Remove old highlights first
            DocumentChecker.ClearHighlights(doc);

            // Defaults to true, so if reading ScreenUpdating throws, the finally block switches
            // updating back on rather than leaving it off.
            bool oldScreenUpdating = true;
            try { oldScreenUpdating = _wordApp.ScreenUpdating; _wordApp.ScreenUpdating = false; } catch {}

            int highlightedCount = 0;
            List<Record> findings = null;
            try
            {
                // Both ruler options are read fresh from AppSettings here, so a change made on the
                // ribbon takes effect on the next scan.
                findings = DocumentChecker.Check(doc, AppSettings.CheckRulerLines(), AppSettings.RulerTolerancePct());
                // DoEvents pumps pending window messages between the long COM calls so Word's
                // window keeps repainting and responding.
                System.Windows.Forms.Application.DoEvents();

                // The number of highlighted findings can differ from findings.Count, and both are
                // shown in the final message.
                highlightedCount = DocumentChecker.HighlightFindings(doc, findings);
                System.Windows.Forms.Application.DoEvents();

                // A report is added to the document only when something was found, so a clean
                // document is left unchanged apart from cleared highlights.
                if (findings.Count > 0)
                {
                    DocumentChecker.AppendReport(doc, findings);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            finally
            {
                // Screen updating is restored even if the scan throws; the exception then carries
                // on past this method.
                try { _wordApp.ScreenUpdating = oldScreenUpdating; } catch {}
            }

            _wordApp.StatusBar = StringTable.StatusBarReady();

            if (findings.Count == 0)
            {
                MessageBox.Show(string.Format(StringTable.StandardInfo(), std),
                    StringTable.SuccessPrefix() + std + StringTable.Pass(),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Format arguments are {0} the standard label, {1} the number of findings and {2} the
            // number highlighted; for example, 7 findings with 5 marked give 7 and 5.
            string msg = string.Format(
                StringTable.StandardFixed(),
                std, findings.Count, highlightedCount);

            MessageBox.Show(msg, StringTable.FixedPrefix() + std + StringTable.Pass(),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shares the license and document gate with OnSoatLoiClicked. It then scans, lets the user
        /// pick findings in SelectionDialog, applies the chosen edits inside one undo record, and
        /// rescans so only the remaining problems stay highlighted and reported.
        /// </summary>
        public void OnTuDongSuaClicked(IRibbonControl control)
        {
            string liveMessage;
            if (AboutDialog.CheckLicense(out liveMessage))
            {
                MessageBox.Show(liveMessage, StringTable.TitleKeyRequired(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string regMsg;
            string regUser;
            string regKey;
            string trialMsg;
            string trialUser;
            string trialKey;
            bool isKeyActive = ActivationChecks.TryGetSystemInfo(out regMsg, out regUser, out regKey);
            bool isTrialActive = !isKeyActive && ActivationChecks.TryGetEnvironmentInfo(out trialMsg, out trialUser, out trialKey);
            if (!isKeyActive && !isTrialActive)
            {
                MessageBox.Show(StringTable.LicenseInvalid() + regMsg + StringTable.LicenseMachineIdPrefix() + ActivationChecks.GetMachineId() + StringTable.LicensePromptHd05(),
                    StringTable.TitleInvalidLicense(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (_wordApp == null || _wordApp.Documents.Count == 0)
            {
                MessageBox.Show(StringTable.AutoFixDescription(),
                    StringTable.TitleNoDocument(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Document doc = _wordApp.ActiveDocument;
            string std = AppSettings.StandardLabel();
            _wordApp.StatusBar = string.Format(StringTable.StatusBarScanningAutoFix(), std);

            bool oldScreenUpdating = true;
            try { oldScreenUpdating = _wordApp.ScreenUpdating; _wordApp.ScreenUpdating = false; } catch {}

            List<Record> findings;

            try
            {
                // Unlike OnSoatLoiClicked, old highlights are not cleared before this first scan;
                // they are cleared only after edits are applied.
                findings = DocumentChecker.Check(doc, AppSettings.CheckRulerLines(), AppSettings.RulerTolerancePct());
                System.Windows.Forms.Application.DoEvents();
            }
            finally
            {
                try { _wordApp.ScreenUpdating = oldScreenUpdating; } catch {}
            }

            // Both null and empty count as a clean document, so nothing is shown in the dialog.
            if (findings == null || findings.Count == 0)
            {
                _wordApp.StatusBar = StringTable.StatusBarReady();
                MessageBox.Show(string.Format(StringTable.AutoFixNoErrors(), std),
                    StringTable.TitleNoErrors(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            _wordApp.StatusBar = StringTable.StatusBarReady();

            // Show reporting dialog
            var report = new SelectionDialog(findings);
            // The finally at the end disposes the dialog on every path, including the early return
            // when nothing was selected.
            try
            {
                // Đưa cửa sổ báo cáo về Word là cửa sổ cha
                IntPtr hWnd = IntPtr.Zero;
                // ActiveWindow or Hwnd can throw through COM; in that case hWnd stays zero and the
                // dialog is shown without an owner.
                try
                {
                    if (_wordApp != null && _wordApp.ActiveWindow != null)
                    {
                        hWnd = new IntPtr(_wordApp.ActiveWindow.Hwnd);
                    }
                }
                catch { }

                // Passing Word's window as owner keeps the modal dialog in front of Word rather
                // than behind it.
                DialogResult dlgResult = (hWnd != IntPtr.Zero)
                    ? report.ShowDialog(new WindowHandleWrapper(hWnd))
                    : report.ShowDialog();

                if (dlgResult == DialogResult.OK)
                {
                    // An OK with no selection ends here without opening an undo record or touching
                    // the document.
                    if (report.GetSelectedItems() == null || report.GetSelectedItems().Count == 0)
                        return;

                    // Bắt đầu gom nhóm Word Undo's Custom Record
                    Word.UndoRecord undoRecord = null;
                    try
                    {
                        // If the undo record cannot be obtained or started, the edits still run,
                        // but each one is then a separate undo step, and the single-step undo
                        // button no longer covers them all.
                        undoRecord = _wordApp.UndoRecord;
                        undoRecord.StartCustomRecord(StringTable.UndoRecordName());
                    }
                    catch { }

                    _wordApp.StatusBar = StringTable.StatusBarCommit();
                    int fixedCount = 0;

                    bool screenUpdatingBeforeCommit = true;
                    try { screenUpdatingBeforeCommit = _wordApp.ScreenUpdating; _wordApp.ScreenUpdating = false; } catch {}

                    try
                    {
                        // The selected category is passed along with the items; the returned count
                        // is shown against the number selected, so some selected items may not be
                        // applied.
                        fixedCount = DocumentEditor.FixErrors(doc, report.GetSelectedItems(), report.GetSelectedCategory());
                        System.Windows.Forms.Application.DoEvents();
                        
                        // Highlights are cleared and the document rescanned after editing, so only
                        // problems still present are marked and listed in a new report.
                        DocumentChecker.ClearHighlights(doc);
                        System.Windows.Forms.Application.DoEvents();
                        // Rehighlight (để highlight lại lỗi sai còn sót lại)
                        List<Record> remainingFindings = DocumentChecker.Check(doc, AppSettings.CheckRulerLines(), AppSettings.RulerTolerancePct());
                        System.Windows.Forms.Application.DoEvents();
                        if (remainingFindings.Count > 0)
                        {
                            DocumentChecker.HighlightFindings(doc, remainingFindings);
                            System.Windows.Forms.Application.DoEvents();
                            DocumentChecker.AppendReport(doc, remainingFindings);
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    finally
                    {
                        // The order matters: screen updating and the status bar are restored
                        // first, then the custom undo record is closed. Because this sits in a
                        // finally, the record is closed even when an edit throws.
                        try { _wordApp.ScreenUpdating = screenUpdatingBeforeCommit; } catch {}
                        _wordApp.StatusBar = StringTable.StatusBarReady();
                        
                        // Đóng gói nhóm Undo
                        try { if (undoRecord != null) undoRecord.EndCustomRecord(); } catch {}
                    }

                    // Arguments are {0} edits applied, {1} items selected and {2} the standard
                    // label; for example, 4 of 6 selected items applied gives 4 and 6.
                    MessageBox.Show(
                        string.Format(StringTable.AutoFixSuccess(), fixedCount, report.GetSelectedItems().Count, std),
                        StringTable.SuccessTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            finally
            {
                report.Dispose();
            }
        }

        /// <summary>
        /// Undoes exactly one step, which matches the single custom record opened by
        /// OnTuDongSuaClicked. If the user has edited since, or the record could not be opened,
        /// that one step is whatever sits on top of Word's undo stack instead.
        /// </summary>
        public void OnHoanTacSuaClicked(IRibbonControl control)
        {
            if (_wordApp == null || _wordApp.Documents.Count == 0)
            {
                MessageBox.Show(StringTable.UndoDescription(),
                    StringTable.TitleNoDocument(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Document doc = _wordApp.ActiveDocument;

            try
            {
                // Exactly one custom record per AutoFix, so one undo completely restores the text.
                object steps = 1;
                doc.Undo(ref steps);
                
                // Highlights are removed after the undo, whatever step the undo reversed.
                DocumentChecker.ClearHighlights(doc);
                _wordApp.StatusBar = StringTable.UndoStatus();

                MessageBox.Show(StringTable.UndoSuccess(),
                    StringTable.UndoTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(StringTable.UndoFail() + ex.Message,
                    StringTable.TitleUndoError(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// On OK the cached ruler fields are refreshed and the whole ribbon is invalidated, so the
        /// checkbox and tolerance box re-read their values.
        /// </summary>
        public void OnCauHinhClicked(IRibbonControl control)
        {
            using (var cfgForm = new SettingsForm())
            {
                if (cfgForm.ShowDialog() == DialogResult.OK)
                {
                    _checkRuler = AppSettings.CheckRulerLines();
                    _rulerTolerancePct = AppSettings.RulerTolerancePct();
                    
                    if (_ribbon != null)
                    {
                        _ribbon.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// getPressed callback for the ruler checkbox; it reads the live setting each time Office
        /// asks.
        /// </summary>
        public bool GetKiemTraDuongKe(IRibbonControl control)
        {
            return AppSettings.CheckRulerLines();
        }

        /// <summary>
        /// Both ruler options are saved together even though only the checkbox changed; only this
        /// control is invalidated, not the whole ribbon.
        /// </summary>
        public void OnToggleKiemTraDuongKe(IRibbonControl control, bool pressed)
        {
            AppSettings.CheckRulerLines(pressed);
            AppSettings.SaveRulerCheckOptions(AppSettings.CheckRulerLines(), AppSettings.RulerTolerancePct());
            if (_ribbon != null)
            {
                _ribbon.InvalidateControl(StringTable.ControlIdKiemTraDuongKe());
            }
            if (_wordApp != null)
            {
                _wordApp.StatusBar = pressed ? StringTable.RulerCheckOn() : StringTable.RulerCheckOff();
            }
        }

        public string GetDuongKeSaiSo(IRibbonControl control)
        {
            return AppSettings.RulerTolerancePct().ToString();
        }

        /// <summary>
        /// Accepts only whole numbers from 0 to 100; anything else, such as "150" or "abc", leaves
        /// the stored value alone. The control is invalidated either way, so GetDuongKeSaiSo
        /// redraws the box with the stored value and discards the rejected text.
        /// </summary>
        public void OnDuongKeSaiSoChanged(IRibbonControl control, string text)
        {
            int val;
            if (int.TryParse(text, out val) && val >= 0 && val <= 100)
            {
                AppSettings.RulerTolerancePct(val);
                AppSettings.SaveRulerCheckOptions(AppSettings.CheckRulerLines(), AppSettings.RulerTolerancePct());
            }
            if (_ribbon != null)
            {
                _ribbon.InvalidateControl(StringTable.ControlIdDuongKeSaiSo());
            }
        }

        // ═══════════════════════════════════════════
        // CHÈN BẢNG PHỤ - BẮT ĐẦU/CUỐI
        // ═══════════════════════════════════════════

        public void OnChenBangDauClicked(IRibbonControl control)
        {
            // The orientation argument is passed through unchanged: null for this button and the
            // Auto variant, false and true for the two variants below.
            WordLayoutHelper.FormatHeaderTable(_wordApp, null);
        }

        public void OnChenBangDauAutoClicked(IRibbonControl control)
        {
            WordLayoutHelper.FormatHeaderTable(_wordApp, null);
        }

        public void OnChenBangDauDocClicked(IRibbonControl control)
        {
            WordLayoutHelper.FormatHeaderTable(_wordApp, false);
        }

        public void OnChenBangDauNgangClicked(IRibbonControl control)
        {
            WordLayoutHelper.FormatHeaderTable(_wordApp, true);
        }

        public void OnChenBangCuoiClicked(IRibbonControl control)
        {
            // Same pattern as the header-table buttons, but calling FormatInfoTable.
            WordLayoutHelper.FormatInfoTable(_wordApp, null);
        }

        public void OnChenCuoiAutoClicked(IRibbonControl control)
        {
            WordLayoutHelper.FormatInfoTable(_wordApp, null);
        }

        public void OnChenCuoiDocClicked(IRibbonControl control)
        {
            WordLayoutHelper.FormatInfoTable(_wordApp, false);
        }

        public void OnChenCuoiNgangClicked(IRibbonControl control)
        {
            WordLayoutHelper.FormatInfoTable(_wordApp, true);
        }


        /// <summary>
        /// The first click creates the pane docked on the right at width 650 and passes Word to the
        /// hosted viewer. Later clicks flip its visibility. If there is no factory, or creation
        /// throws, control falls through to the SidePaneForm window.
        /// </summary>
        public void OnXemMauND30Clicked(IRibbonControl control)
        {
            // Mở bằng Custom Task Pane (mở sang bên phải như sidebar, KHÔNG popup ra giữa màn hình)
            try
            {
                if (_sampleTaskPane == null && _ctpFactory != null)
                {
                    try
                    {
                        _sampleTaskPane = _ctpFactory.CreateCTP(StringTable.SampleViewerProgId(), StringTable.TaskPaneTitle(), Type.Missing);
                        _sampleTaskPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionRight;
                        _sampleTaskPane.Visible = true;
                        // Setting Width can throw through COM; the pane is kept even when the
                        // width is not applied.
                        try { _sampleTaskPane.Width = 650; } catch { }
                        // The hosted control is reached through ContentControl; if it is not a
                        // SampleViewerControl, the pane still opens but the viewer is not given
                        // Word.
                        var viewer = _sampleTaskPane.ContentControl as SampleViewerControl;
                        if (viewer != null)
                            viewer.SetWordApp(_wordApp);
                        // Returning here keeps the first click from also running the toggle below,
                        // which would hide the pane that was just shown.
                        return;
                    }
                    catch { _sampleTaskPane = null; }
                }
                if (_sampleTaskPane != null)
                {
                    // The width is reapplied each time the pane becomes visible, in case the user
                    // resized it while it was shown.
                    _sampleTaskPane.Visible = !_sampleTaskPane.Visible;
                    if (_sampleTaskPane.Visible)
                    {
                        try { _sampleTaskPane.Width = 650; } catch { }
                    }
                    return;
                }
            }
            catch { }
            // fallback nếu Task Pane không khả dụng
            SidePaneForm.ToggleWindow(_wordApp);
        }

        // ═══════════════════════════════════════════
        // SOÁT CHÍNH TẢ (Spell Check)
        // ═══════════════════════════════════════════

        public void OnSoatChinhTaClicked(IRibbonControl control)
        {
            if (_wordApp == null || _wordApp.Documents.Count == 0)
            {
                MessageBox.Show(StringTable.SpellCheckNoDocument(),
                    StringTable.TitleNoDocument(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Document doc = _wordApp.ActiveDocument;
            _wordApp.StatusBar = StringTable.SpellCheckRunning();

            bool oldScreenUpdating = true;
            // The old value is read before the try, so the finally block restores it even if
            // switching updating off fails.
            try { oldScreenUpdating = _wordApp.ScreenUpdating; } catch {}
            var spellFindings = new List<Record>();

            try
            {
                try { _wordApp.ScreenUpdating = false; } catch {}
                // The progress callback writes each message to the status bar and pumps messages.
                // Its own catch keeps a failed status update from stopping the scan.
                SpellCheckService.ScanDocument(doc, spellFindings, delegate (string msg){ try { _wordApp.StatusBar = msg; System.Windows.Forms.Application.DoEvents(); } catch {}});
                System.Windows.Forms.Application.DoEvents();
                // Spelling findings are only highlighted; earlier highlights are not cleared and
                // no report is appended.
                DocumentChecker.HighlightFindings(doc, spellFindings);
                System.Windows.Forms.Application.DoEvents();
            }
            finally
            {
                try { _wordApp.ScreenUpdating = oldScreenUpdating; } catch {}
                // The status bar is reset in the finally, so it does not stay on a progress
                // message after an exception.
                _wordApp.StatusBar = StringTable.StatusBarReady();
            }

            if (spellFindings.Count == 0)
            {
                MessageBox.Show(StringTable.SpellCheckSuccess(),
                    StringTable.SpellCheckTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            MessageBox.Show(
                string.Format(StringTable.SpellCheckFoundErrors(), spellFindings.Count),
                StringTable.SpellCheckResultTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void OnXoaDanhDauClicked(IRibbonControl control)
        {
            // With no document this returns silently, unlike the other handlers, which show a
            // warning.
            if (_wordApp == null || _wordApp.Documents.Count == 0) return;
            DocumentChecker.ClearHighlights(_wordApp.ActiveDocument);
            MessageBox.Show(StringTable.RemoveHighlightsSuccess(),
                StringTable.TitleNoDocument(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // ═══════════════════════════════════════════
        // KÍCH HOẠT & HELP
        // ═══════════════════════════════════════════

        public void OnKichHoatClicked(IRibbonControl control)
        {
            // The activation dialog's result is not used; the using block disposes the form after
            // it closes.
            using (var form = new ActivateForm())
            {
                form.ShowDialog();
            }
        }

        public void OnUpdateClicked(IRibbonControl control)
        {
            AboutDialog.ShowAbout();
        }

        public void OnThongTinClicked(IRibbonControl control)
        {
            // The text is built entirely from StringTable entries, with version, author and
            // contact as format arguments {0}, {1} and {2}.
            string info = string.Format(
                StringTable.InfoDescription(),
                StringTable.VersionText(), StringTable.AuthorText(), StringTable.ContactText());

            MessageBox.Show(info, StringTable.InfoTitle(),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// IWin32Window wrapper cho HWND Word - dùng để đưa dialog về cửa sổ Word.
    /// </summary>
    public class WindowHandleWrapper : System.Windows.Forms.IWin32Window
    {
        /// <summary>
        /// Stores the handle as given; the wrapper neither checks nor releases it, and only serves
        /// as an owner for ShowDialog.
        /// </summary>
        private System.IntPtr _handle;

        public WindowHandleWrapper(System.IntPtr handle)
        {
            _handle = handle;
        }

        public System.IntPtr Handle
        {
            get { return _handle; }
        }
    }
}
