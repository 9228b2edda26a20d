using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using StringTables;

namespace DALNELOR.TheThucVanBan
{
    /// <summary>
    /// Standalone form gắn phía phải cửa sổ Word.
    /// </summary>
    public class SidePaneForm : Form
    {
        /// <summary>
        /// The one form managed by ToggleWindow. Both ToggleWindow and OnFormClosing reset it to
        /// null, so the next toggle builds a fresh form.
        /// </summary>
        private static SidePaneForm _instance;
        private Microsoft.Office.Interop.Word.Application wordApp;
        private DALNELOR.TheThucVanBan.SampleViewerControl viewer;
        private Timer syncTimer;

        public SidePaneForm(Microsoft.Office.Interop.Word.Application app)
        {
            wordApp = app;
            InitializeBase(app);
            SetupControl(app);
            // Places the form before it is first shown. StartPosition is Manual, so Show keeps
            // this location instead of choosing its own.
            SyncLayout();

            // Timer đồng bộ vị trí/kích thước panel theo cửa sổ Word (250ms)
            syncTimer = new Timer();
            // The form follows Word by polling. Every 250 ms a tick re-reads Word's window
            // rectangle and moves the form if needed.
            syncTimer.Interval = 250;
            syncTimer.Tick += OnSyncTimerTick;
            syncTimer.Start();
        }

        private void InitializeBase(Microsoft.Office.Interop.Word.Application app)
        {
            this.Text = StringTable.Ss();
            this.Size = new Size(650, 780);
            this.StartPosition = FormStartPosition.Manual;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.BackColor = Color.White;
        }

        private void SetupControl(Microsoft.Office.Interop.Word.Application app)
        {
            viewer = new DALNELOR.TheThucVanBan.SampleViewerControl();
            viewer.SetWordApp(app);
            viewer.Dock = DockStyle.Fill;
            this.Controls.Add(viewer);

            this.FormClosing += OnFormClosing;
        }

        private void SyncLayout()
        {
            try
            {
                // ActiveWindow is null when no document window exists. Any COM error from here on
                // is swallowed below, and the next tick tries again.
                if (wordApp == null || wordApp.ActiveWindow == null) return;
                IntPtr wordHwnd = new IntPtr(wordApp.ActiveWindow.Hwnd);
                // A handle that no longer names a live window is skipped rather than measured.
                if (!IsWindow(wordHwnd)) return;

                if (GetWindowRect(wordHwnd, out NativeRect wordRect))
                {
                    int wordHeight = wordRect.Bottom - wordRect.Top;
                    int currentWidth = this.Width;

                    // Desired properties: Docked to the right of Word, full height
                    int newHeight = wordHeight - 60;
                    // Height is Word's height minus 60 px, with a floor of 400. A Word window 1000
                    // px tall gives 940; one 420 px tall gives 400.
                    if (newHeight < 400) newHeight = 400;

                    // The form's right edge sits 10 px inside Word's right edge, and its top sits
                    // 40 px below Word's top. For example, Word spanning x 100–1500 with a 650 px
                    // form gives newX 840.
                    int newX = wordRect.Right - currentWidth - 10;
                    int newY = wordRect.Top + 40;

                    // If the form would start within 200 px of Word's left edge, it is placed
                    // flush with Word's right edge instead. For Word spanning 0–800 this gives
                    // 140, then 150, and 150 is accepted even though it is still under 200.
                    if (newX < wordRect.Left + 200)
                    {
                        newX = wordRect.Right - currentWidth;
                    }

                    // Only update if there is a visible change to prevent recursive refresh loop (UI zig-zag)
                    if (Math.Abs(this.Location.X - newX) > 8 ||
                        Math.Abs(this.Location.Y - newY) > 8 ||
                        Math.Abs(this.Height - newHeight) > 15)
                    {
                        this.Location = new Point(newX, newY);
                        // Only position and height are forced. A width the user sets is kept and
                        // feeds the next X computation.
                        this.Height = newHeight;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The returned rectangle is in screen pixels, the same units as Location for a top-level
        /// form.
        /// </summary>
        [DllImport("user32.dll")] private static extern bool GetWindowRect(IntPtr hWnd, out NativeRect r);
        [DllImport("user32.dll")] private static extern bool IsWindow(IntPtr hWnd);
        [StructLayout(LayoutKind.Sequential)] private struct NativeRect { public int Left, Top, Right, Bottom; }

        /// <summary>
        /// Hiển thị/ẩn cửa sổ Form tách riêng.
        ///
        /// Luồng hoạt động:
        /// - Nếu form đã tồn tại và đang hiển thị => Đóng lại.
        /// - Nếu form đã tồn tại nhưng đang ẩn => Phục hồi và hiển thị.
        /// - Nếu chưa tồn tại => Tạo mới, show và gắn vào bên phải Word.
        /// </summary>
        public static void ToggleWindow(Microsoft.Office.Interop.Word.Application app)
        {
            // === ĐÃ CÓ FORM TỒN TẠI ===
            if (_instance != null && !_instance.IsDisposed)
            {
                if (_instance.Visible)
                {
                    // Form đang hiển thị => Đóng lại
                    _instance.Close();
                    _instance = null;
                }
                else
                {
                    // Form tồn tại nhưng bị ẩn => Mở lại
                    _instance.Visible = true;
                    _instance.BringToFront();
                }
                return;
            }

            // === CHƯA TỒN TẠI => TẠO MỚI ===
            _instance = new SidePaneForm(app);
            try
            {
                if (app != null && app.ActiveWindow != null)
                {
                    // With Word's active window as owner, the form stays above that window.
                    _instance.Show(new WindowHandleWrapper(new System.IntPtr(app.ActiveWindow.Hwnd)));
                }
                else
                {
                    _instance.Show();
                }
            }
            catch
            {
                // If getting Word's handle or the owned Show throws, the form is shown without an
                // owner.
                _instance.Show();
            }
            _instance.BringToFront();
        }

        private void OnSyncTimerTick(object sender, EventArgs e)
        {
            SyncLayout();
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (syncTimer != null)
            {
                // The timer is stopped and released first, so no further tick repositions a form
                // that is closing.
                syncTimer.Stop();
                syncTimer.Dispose();
                syncTimer = null;
            }
            _instance = null;
        }
    }
}
