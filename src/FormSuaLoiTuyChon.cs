/*
 * Shows a dialog that lists detected formatting errors as checkable rows and turns the user's
 * choice into a list of ErrorInfo plus a combined FixOptions value. Building the form fills the
 * list with every row checked. Each later check change recounts the selection and enables or
 * disables the execute button. On execute, each checked row's ErrorInfo is mapped through
 * MapErrorToFixOption and the results are OR-ed together. The caller reads SelectedErrors and
 * SelectedOptions once DialogResult is OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace DALNELOR.TheThucVanBan
{
    public class FormSuaLoiTuyChon : Form
    {
        private ListView lvErrors;
        private Button btnSelectAll;
        private Button btnUnselectAll;
        private Button btnExecute;
        private Button btnCancel;
        private Label lblTitle;
        private Label lblSubtitle;
        private Label lblCount;

        /// <summary>
        /// Both properties stay unset until execute succeeds; cancelling does not set them.
        /// </summary>
        public List<ErrorInfo> SelectedErrors { get; private set; }
        public FixOptions SelectedOptions { get; private set; }

        /// <summary>
        /// A null list gives an empty table and a title count of 0.
        /// </summary>
        public FormSuaLoiTuyChon(List<ErrorInfo> detectedErrors = null)
        {
            InitializeComponent(detectedErrors);
        }

        /// <summary>
        /// Rules are tried in a fixed order and the first hit wins, matching the upper-cased code's
        /// prefix or phrases in the lower-cased description. The order decides the result: code
        /// QH07 returns DuongKe at rule 2 before rule 3 takes QH codes. A CT02 entry from the
        /// spelling checker has a description containing 'chức vụ', so it returns ChuKyBangKy at
        /// rule 9 before rule 13 sees its CT prefix. Null input, or no match, gives None.
        /// </summary>
        public static FixOptions MapErrorToFixOption(ErrorInfo err)
        {
            if (err == null) return FixOptions.None;
            string code = (err.Code ?? "").ToUpper();
            string desc = (err.Desc ?? "").ToLower();

            // 1. Khổ giấy, lề trang, font chữ -> PageSetup
            if (code.StartsWith("P0") || code.StartsWith("F0") || 
                desc.Contains("lề") || desc.Contains("font") || desc.Contains("khổ giấy"))
            {
                // Within the page group, the overflow codes and phrases take precedence over the
                // general PageSetup.
                if (code == "P02B" || code == "P03" || desc.Contains("tràn") || desc.Contains("lấn lề"))
                    return FixOptions.BangTranLe;
                return FixOptions.PageSetup;
            }

            // 2. Đường kẻ dưới tên cơ quan
            if (code.StartsWith("QH07") || code.StartsWith("CQ04") || desc.Contains("đường kẻ"))
                return FixOptions.DuongKe;

            // 3. Quốc hiệu & Tiêu ngữ
            if (code.StartsWith("QH") || code == "CT01_QH" || 
                desc.Contains("quốc hiệu") || desc.Contains("tiêu ngữ"))
                return FixOptions.QuocHieuTieuNgu;

            // 4. Cơ quan, Đơn vị ban hành
            if (code.StartsWith("CQ") || desc.Contains("cơ quan") || 
                desc.Contains("đơn vị ban hành") || desc.Contains("syvefen"))
                return FixOptions.TenCoQuan;

            // 5. Số ký hiệu & Ngày tháng năm
            if (code.StartsWith("SK") || code.StartsWith("G0") || code.StartsWith("DD") || 
                desc.Contains("số ký hiệu") || desc.Contains("ngày tháng"))
                return FixOptions.SoNgayThang;

            // 6. Trích yếu
            if (code.StartsWith("VV") || code.StartsWith("TY") || desc.Contains("trích yếu"))
                return FixOptions.TrichYeu;

            // 7. Căn cứ
            if (code.StartsWith("CC") || desc.Contains("căn cứ"))
                return FixOptions.CanCu;

            // 8. Nơi nhận
            if (code.StartsWith("NN") || desc.Contains("nơi nhận"))
                return FixOptions.NoiNhan;

            // 9. Ký tên, Chức vụ bảng ký & Khối ký cơ quan
            if (code.StartsWith("KY") || code.StartsWith("KV") || code.StartsWith("CK") || 
                desc.Contains("chữ ký") || desc.Contains("ký tên") || 
                desc.Contains("chức vụ") || desc.Contains("quyền hạn"))
                return FixOptions.ChuKyBangKy;

            // 10. Dấu kết thúc văn bản
            if (code.StartsWith("KT") || code.StartsWith("DK") || 
                desc.Contains("dấu kết thúc") || desc.Contains("kết thúc văn bản"))
                return FixOptions.DauKetThuc;

            // 11. Căn lề 2 bên & Thụt đầu dòng
            if (code.StartsWith("ND") || code.StartsWith("CD") || 
                desc.Contains("căn đều") || desc.Contains("thụt đầu dòng"))
                return FixOptions.CanDeuJustify;

            // 12. Khoảng trắng thừa
            if (code.StartsWith("SP") || code.StartsWith("WS") || 
                code.Contains("SPACE") || desc.Contains("khoảng trắng") || desc.Contains("dấu cách"))
                return FixOptions.KhoangTrangThua;

            // 13. Chính tả, Vi chính tả
            if (code.StartsWith("CT") || desc.Contains("chính tả"))
                return FixOptions.ChinhTa;

            // 14. Quyết định, Phụ lục, Tờ trình
            if (code.StartsWith("QD") || code.StartsWith("PL") || code.StartsWith("TL") || 
                desc.Contains("quyết định") || desc.Contains("phụ lục"))
                return FixOptions.QuyetDinhPhuLuc;

            // 15. Trang trống thừa
            if (code.StartsWith("TR") || code == "P06" || 
                desc.Contains("trang trống") || desc.Contains("trang trắng") || desc.Contains("trang thừa"))
                return FixOptions.XoaTrangTrang;

            return FixOptions.None;
        }

        /// <summary>
        /// After the form first appears, it clears TopMost, activates and raises the window, and
        /// focuses the execute button. Exceptions from these calls do not leave OnShown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                this.TopMost = false;
                this.Activate();
                this.BringToFront();
                if (btnExecute != null)
                {
                    btnExecute.Focus();
                }
            }
            catch { }
        }

        /// <summary>
        /// WinForms docks controls from the back of the z-order to the front. So the header (Top)
        /// and bottom bar (Bottom) are placed first, and the list panel, brought to the front,
        /// fills what remains. Rows are added before the ItemChecked handler is attached, so
        /// filling them triggers no recounts. The single UpdateSelectedCount call at the end sets
        /// the initial label and button state.
        /// </summary>
        private void InitializeComponent(List<ErrorInfo> detectedErrors)
        {
            this.Text = "DALNELOR - Tùy Chọn Sửa Lỗi Thể Thức (Bản Offline v5.8.8)";
            this.ClientSize = new Size(820, 520);
            this.MinimumSize = new Size(720, 420);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            this.BackColor = Color.FromArgb(248, 249, 250);

            int totalErrors = detectedErrors != null ? detectedErrors.Count : 0;

            // ===== HEADER PANEL =====
            Panel panelHeader = new Panel();
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Height = 65;
            panelHeader.BackColor = Color.FromArgb(248, 249, 250);

            lblTitle = new Label();
            lblTitle.Text = $"DANH SÁCH LỖI THỂ THỨC TÌM THẤY TRONG VĂN BẢN ({totalErrors} LỖI) - BẢN ONLINE";
            lblTitle.Font = new Font("Segoe UI", 11.5f, FontStyle.Bold);
            lblTitle.ForeColor = Color.FromArgb(16, 54, 115);
            lblTitle.Location = new Point(18, 12);
            lblTitle.AutoSize = true;

            lblSubtitle = new Label();
            lblSubtitle.Text = "Tích chọn các mã lỗi bạn muốn tự động sửa (Khớp theo Bảng tổng hợp lỗi bên văn bản):";
            lblSubtitle.Font = new Font("Segoe UI", 9f, FontStyle.Regular);
            lblSubtitle.ForeColor = Color.FromArgb(100, 116, 139);
            lblSubtitle.Location = new Point(18, 38);
            lblSubtitle.AutoSize = true;

            panelHeader.Controls.Add(lblTitle);
            panelHeader.Controls.Add(lblSubtitle);

            // ===== BOTTOM BAR =====
            Panel panelBottom = new Panel();
            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Height = 56;
            panelBottom.BackColor = Color.FromArgb(248, 249, 250);

            Panel panelButtons = new Panel();
            panelButtons.Dock = DockStyle.Right;
            panelButtons.Width = 320;
            panelButtons.Height = 56;
            panelButtons.BackColor = Color.Transparent;

            btnCancel = new Button();
            btnCancel.Text = "Hủy Bỏ";
            btnCancel.Size = new Size(95, 36);
            btnCancel.Location = new Point(205, 10);
            btnCancel.BackColor = Color.White;
            btnCancel.Font = new Font("Segoe UI", 9.5f, FontStyle.Regular);
            btnCancel.FlatStyle = FlatStyle.System;
            btnCancel.Click += (s, e) => { this.DialogResult = DialogResult.Cancel; this.Close(); };

            btnExecute = new Button();
            btnExecute.Text = "🔧 Sửa Lỗi Đã Chọn";
            btnExecute.Size = new Size(185, 36);
            btnExecute.Location = new Point(10, 10);
            btnExecute.BackColor = Color.FromArgb(13, 110, 253);
            btnExecute.ForeColor = Color.White;
            btnExecute.Font = new Font("Segoe UI", 10f, FontStyle.Bold);
            btnExecute.FlatStyle = FlatStyle.Flat;
            btnExecute.FlatAppearance.BorderSize = 0;
            btnExecute.Cursor = Cursors.Hand;
            btnExecute.Click += BtnExecute_Click;

            panelButtons.Controls.Add(btnCancel);
            panelButtons.Controls.Add(btnExecute);

            Panel panelLeft = new Panel();
            panelLeft.Dock = DockStyle.Fill;
            panelLeft.Height = 56;
            panelLeft.BackColor = Color.Transparent;

            btnSelectAll = new Button();
            btnSelectAll.Text = "✔ Chọn tất cả";
            btnSelectAll.Size = new Size(110, 34);
            btnSelectAll.Location = new Point(18, 11);
            btnSelectAll.BackColor = Color.White;
            btnSelectAll.FlatStyle = FlatStyle.System;
            btnSelectAll.Click += (s, e) => SetAllChecked(true);

            btnUnselectAll = new Button();
            btnUnselectAll.Text = "✘ Bỏ chọn tất cả";
            btnUnselectAll.Size = new Size(115, 34);
            btnUnselectAll.Location = new Point(136, 11);
            btnUnselectAll.BackColor = Color.White;
            btnUnselectAll.FlatStyle = FlatStyle.System;
            btnUnselectAll.Click += (s, e) => SetAllChecked(false);

            lblCount = new Label();
            lblCount.Location = new Point(262, 19);
            lblCount.AutoSize = true;
            lblCount.Font = new Font("Segoe UI", 9.5f, FontStyle.Bold);
            lblCount.ForeColor = Color.FromArgb(22, 101, 52);

            panelLeft.Controls.Add(btnSelectAll);
            panelLeft.Controls.Add(btnUnselectAll);
            panelLeft.Controls.Add(lblCount);

            panelBottom.Controls.Add(panelLeft);
            panelBottom.Controls.Add(panelButtons);

            // ===== LIST PANEL FILL =====
            Panel panelList = new Panel();
            panelList.Dock = DockStyle.Fill;
            panelList.Padding = new Padding(18, 0, 18, 0);

            lvErrors = new ListView();
            lvErrors.Dock = DockStyle.Fill;
            lvErrors.View = View.Details;
            lvErrors.CheckBoxes = true;
            lvErrors.FullRowSelect = true;
            lvErrors.GridLines = true;
            lvErrors.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvErrors.Font = new Font("Segoe UI", 9F, FontStyle.Regular);
            lvErrors.BackColor = Color.White;

            lvErrors.Columns.Add("STT", 50, HorizontalAlignment.Center);
            lvErrors.Columns.Add("Mã lỗi", 90, HorizontalAlignment.Center);
            lvErrors.Columns.Add("Mô tả lỗi thể thức", 350, HorizontalAlignment.Left);
            lvErrors.Columns.Add("Nội dung thực tế trong văn bản", 270, HorizontalAlignment.Left);

            if (detectedErrors != null)
            {
                for (int i = 0; i < detectedErrors.Count; i++)
                {
                    var err = detectedErrors[i];
                    var item = new ListViewItem((i + 1).ToString());
                    item.SubItems.Add(err.Code ?? "");
                    item.SubItems.Add(err.Desc ?? "");
                    
                    string actualContext = !string.IsNullOrEmpty(err.Actual) ? err.Actual : (!string.IsNullOrEmpty(err.Location) ? err.Location : "");
                    item.SubItems.Add(actualContext);
                    
                    item.Tag = err;
                    item.Checked = true;
                    lvErrors.Items.Add(item);
                }
            }
            
            lvErrors.ItemChecked += (s, e) => UpdateSelectedCount();
            panelList.Controls.Add(lvErrors);

            this.Controls.Add(panelList);
            this.Controls.Add(panelBottom);
            this.Controls.Add(panelHeader);

            panelList.BringToFront();

            this.AcceptButton = btnExecute;
            this.CancelButton = btnCancel;

            UpdateSelectedCount();
        }

        /// <summary>
        /// BeginUpdate/EndUpdate suspend repainting for the batch. ItemChecked still fires for each
        /// row whose state changes.
        /// </summary>
        private void SetAllChecked(bool check)
        {
            lvErrors.BeginUpdate();
            foreach (ListViewItem item in lvErrors.Items)
            {
                item.Checked = check;
            }
            lvErrors.EndUpdate();
            UpdateSelectedCount();
        }

        /// <summary>
        /// The execute button stays enabled only while at least one row is checked, and the label
        /// turns red at zero and green otherwise. Example: 3 of 5 rows checked shows 'Đã chọn: 3 /
        /// 5 lỗi'.
        /// </summary>
        private void UpdateSelectedCount()
        {
            int checkedCount = lvErrors.CheckedItems.Count;
            int totalCount = lvErrors.Items.Count;
            lblCount.Text = $"Đã chọn: {checkedCount} / {totalCount} lỗi";
            if (checkedCount == 0)
            {
                lblCount.ForeColor = Color.FromArgb(220, 53, 69);
                btnExecute.Enabled = false;
            }
            else
            {
                lblCount.ForeColor = Color.FromArgb(22, 101, 52);
                btnExecute.Enabled = true;
            }
        }

        /// <summary>
        /// Rows are walked in list order, keeping checked rows whose Tag is an ErrorInfo. For
        /// example, two errors mapping to PageSetup and ChinhTa give PageSetup | ChinhTa. If
        /// nothing qualifies, a warning is shown and the form stays open.
        /// </summary>
        private void BtnExecute_Click(object sender, EventArgs e)
        {
            this.SelectedErrors = new List<ErrorInfo>();
            FixOptions options = FixOptions.None;

            foreach (ListViewItem item in lvErrors.Items)
            {
                var err = item.Tag as ErrorInfo;
                if (item.Checked && err != null)
                {
                    this.SelectedErrors.Add(err);
                    options |= MapErrorToFixOption(err);
                }
            }

            if (this.SelectedErrors.Count == 0)
            {
                MessageBox.Show("Vui lòng tích chọn ít nhất 1 lỗi để sửa!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            this.SelectedOptions = options;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
