/*
 * A fixed-size dialog for editing four personal page margins in centimetres. The constructor first
 * builds the controls, then fills the four boxes from UserConfig. The preset buttons overwrite all
 * four boxes at once. Saving validates the values with UserConfig.ValidateMargins and then
 * persists them with UserConfig.Save. Any validation or save failure keeps the dialog open and
 * shows the message in the red error label, which is cleared again whenever a value changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DALNELOR.TheThucVanBan
{
    public class FormCauHinhCaNhan : Form
    {
        private NumericUpDown numTop;
        private NumericUpDown numBottom;
        private NumericUpDown numLeft;
        private NumericUpDown numRight;
        private Button btnPresetDefault;
        private Button btnPresetCompact;
        private Button btnSave;
        private Button btnCancel;
        private Label lblError;

        public FormCauHinhCaNhan()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the four NumericUpDown fields are null
            // until they are created there.
            LoadCurrentConfig();
        }

        private void InitializeComponent()
        {
            this.Text = "DALNELOR - Cấu hình căn lề cá nhân";
            this.Size = new Size(570, 525);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular);
            this.BackColor = Color.White;

            // Header
            Panel pnlHeader = new Panel();
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.Height = 94;
            pnlHeader.BackColor = Color.FromArgb(16, 110, 190);

            Label lblTitle = new Label();
            lblTitle.Text = "CẤU HÌNH CĂN LỀ TRANG CÁ NHÂN";
            lblTitle.Font = new Font("Segoe UI", 12, FontStyle.Bold);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(18, 12);
            lblTitle.AutoSize = true;
            pnlHeader.Controls.Add(lblTitle);

            Label lblSub = new Label();
            lblSub.Text = "Thiết lập kích thước lề theo Nghị định 30/2020/NĐ-CP cho Soát lỗi & Sửa lỗi";
            lblSub.Font = new Font("Segoe UI", 9);
            lblSub.ForeColor = Color.FromArgb(230, 240, 255);
            lblSub.Location = new Point(19, 44);
            lblSub.Size = new Size(520, 42);
            lblSub.AutoSize = false;
            pnlHeader.Controls.Add(lblSub);
            this.Controls.Add(pnlHeader);

            // GroupBox lề
            GroupBox gbMargins = new GroupBox();
            gbMargins.Text = "  Khoảng cách căn lề trang (đơn vị: cm)  ";
            gbMargins.Font = new Font("Segoe UI", 9.5F, FontStyle.Bold);
            gbMargins.Location = new Point(20, 104);
            gbMargins.Size = new Size(515, 190);
            gbMargins.ForeColor = Color.FromArgb(30, 30, 30);
            this.Controls.Add(gbMargins);

            int rowY = 32;
            int rowH = 36;
            int lblX = 22;
            int numX = 150;
            int hintX = 265;

            // Dòng 1: Top
            Label lblTop = new Label();
            lblTop.Text = "Lề Trên (Top):";
            lblTop.Location = new Point(lblX, rowY);
            lblTop.AutoSize = true;
            lblTop.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular);
            gbMargins.Controls.Add(lblTop);

            numTop = CreateNumericBox(2.0F, 2.5F, 2.0M, new Point(numX, rowY - 3));
            gbMargins.Controls.Add(numTop);

            Label hintTop = new Label();
            hintTop.Text = "Quy định: 2.0 đến 2.5 cm";
            hintTop.ForeColor = Color.DimGray;
            hintTop.Location = new Point(hintX, rowY);
            hintTop.AutoSize = true;
            hintTop.Font = new Font("Segoe UI", 9, FontStyle.Italic);
            gbMargins.Controls.Add(hintTop);

            // Dòng 2: Bottom
            Label lblBottom = new Label();
            lblBottom.Text = "Lề Dưới (Bottom):";
            lblBottom.Location = new Point(lblX, rowY + rowH);
            lblBottom.AutoSize = true;
            lblBottom.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular);
            gbMargins.Controls.Add(lblBottom);

            numBottom = CreateNumericBox(2.0F, 2.5F, 2.0M, new Point(numX, rowY + rowH - 3));
            gbMargins.Controls.Add(numBottom);

            Label hintBottom = new Label();
            hintBottom.Text = "Quy định: 2.0 đến 2.5 cm";
            hintBottom.ForeColor = Color.DimGray;
            hintBottom.Location = new Point(hintX, rowY + rowH);
            hintBottom.AutoSize = true;
            hintBottom.Font = new Font("Segoe UI", 9, FontStyle.Italic);
            gbMargins.Controls.Add(hintBottom);

            // Dòng 3: Left
            Label lblLeft = new Label();
            lblLeft.Text = "Lề Trái (Left):";
            lblLeft.Location = new Point(lblX, rowY + rowH * 2);
            lblLeft.AutoSize = true;
            lblLeft.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular);
            gbMargins.Controls.Add(lblLeft);

            numLeft = CreateNumericBox(3.0F, 3.5F, 3.0M, new Point(numX, rowY + rowH * 2 - 3));
            gbMargins.Controls.Add(numLeft);

            Label hintLeft = new Label();
            hintLeft.Text = "Quy định: 3.0 đến 3.5 cm";
            hintLeft.ForeColor = Color.DimGray;
            hintLeft.Location = new Point(hintX, rowY + rowH * 2);
            hintLeft.AutoSize = true;
            hintLeft.Font = new Font("Segoe UI", 9, FontStyle.Italic);
            gbMargins.Controls.Add(hintLeft);

            // Dòng 4: Right
            Label lblRight = new Label();
            lblRight.Text = "Lề Phải (Right):";
            lblRight.Location = new Point(lblX, rowY + rowH * 3);
            lblRight.AutoSize = true;
            lblRight.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular);
            gbMargins.Controls.Add(lblRight);

            numRight = CreateNumericBox(1.5F, 2.0F, 2.0M, new Point(numX, rowY + rowH * 3 - 3));
            gbMargins.Controls.Add(numRight);

            Label hintRight = new Label();
            hintRight.Text = "Quy định: 1.5 đến 2.0 cm";
            hintRight.ForeColor = Color.DimGray;
            hintRight.Location = new Point(hintX, rowY + rowH * 3);
            hintRight.AutoSize = true;
            hintRight.Font = new Font("Segoe UI", 9, FontStyle.Italic);
            gbMargins.Controls.Add(hintRight);

            // Preset buttons
            Label lblPreset = new Label();
            lblPreset.Text = "Mẫu chuẩn chọn nhanh:";
            lblPreset.Location = new Point(22, 298);
            lblPreset.AutoSize = true;
            lblPreset.Font = new Font("Segoe UI", 9, FontStyle.Bold);
            lblPreset.ForeColor = Color.FromArgb(60, 60, 60);
            this.Controls.Add(lblPreset);

            btnPresetDefault = new Button();
            btnPresetDefault.Text = "Chuẩn 2 - 2 - 3 - 2 cm (Mặc định)";
            btnPresetDefault.Location = new Point(20, 320);
            btnPresetDefault.Size = new Size(250, 32);
            btnPresetDefault.BackColor = Color.FromArgb(243, 245, 248);
            btnPresetDefault.FlatStyle = FlatStyle.Flat;
            btnPresetDefault.Font = new Font("Segoe UI", 9);
            btnPresetDefault.FlatAppearance.BorderColor = Color.FromArgb(200, 210, 220);
            btnPresetDefault.Click += (s, e) => ApplyPreset(2.0F, 2.0F, 3.0F, 2.0F);
            this.Controls.Add(btnPresetDefault);

            btnPresetCompact = new Button();
            btnPresetCompact.Text = "Mẫu 2 - 2 - 3 - 1.5 cm (Tiết kiệm)";
            btnPresetCompact.Location = new Point(285, 320);
            btnPresetCompact.Size = new Size(250, 32);
            btnPresetCompact.BackColor = Color.FromArgb(243, 245, 248);
            btnPresetCompact.FlatStyle = FlatStyle.Flat;
            btnPresetCompact.Font = new Font("Segoe UI", 9);
            btnPresetCompact.FlatAppearance.BorderColor = Color.FromArgb(200, 210, 220);
            btnPresetCompact.Click += (s, e) => ApplyPreset(2.0F, 2.0F, 3.0F, 1.5F);
            this.Controls.Add(btnPresetCompact);

            // Lỗi hiển thị
            lblError = new Label();
            lblError.ForeColor = Color.Crimson;
            lblError.Location = new Point(22, 358);
            lblError.Size = new Size(515, 36);
            lblError.Font = new Font("Segoe UI", 8.5F, FontStyle.Bold);
            lblError.Text = "";
            this.Controls.Add(lblError);

            // Footer
            Panel pnlFooter = new Panel();
            pnlFooter.Dock = DockStyle.Bottom;
            pnlFooter.Height = 52;
            pnlFooter.BackColor = Color.FromArgb(245, 247, 250);

            btnSave = new Button();
            btnSave.Text = "Lưu Cấu Hình";
            btnSave.Size = new Size(130, 34);
            btnSave.Location = new Point(285, 9);
            btnSave.BackColor = Color.FromArgb(16, 110, 190);
            btnSave.ForeColor = Color.White;
            btnSave.FlatStyle = FlatStyle.Flat;
            btnSave.Font = new Font("Segoe UI", 9.5F, FontStyle.Bold);
            btnSave.Cursor = Cursors.Hand;
            btnSave.FlatAppearance.BorderSize = 0;
            btnSave.Click += BtnSave_Click;
            pnlFooter.Controls.Add(btnSave);

            btnCancel = new Button();
            btnCancel.Text = "Đóng";
            btnCancel.Size = new Size(100, 34);
            btnCancel.Location = new Point(435, 9);
            btnCancel.BackColor = Color.FromArgb(225, 230, 235);
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new Font("Segoe UI", 9.5F);
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.FlatAppearance.BorderColor = Color.FromArgb(190, 200, 210);
            btnCancel.Click += (s, e) => { this.DialogResult = DialogResult.Cancel; this.Close(); };
            pnlFooter.Controls.Add(btnCancel);

            this.Controls.Add(pnlFooter);

            this.AcceptButton = btnSave;
            this.CancelButton = btnCancel;
        }

        /// <summary>
        /// The accepted range of every box is fixed at 0.0 to 10.0 in 0.1 steps, so values outside
        /// the regulation ranges can be entered and are only rejected by ValidateMargins on save.
        /// </summary>
        private NumericUpDown CreateNumericBox(float min, float max, decimal defaultVal, Point loc)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.DecimalPlaces = 1;
            nud.Increment = 0.1M;
            nud.Minimum = 0.0M;
            nud.Maximum = 10.0M;
            // The default is set before the ValueChanged handler is attached, so building the box
            // does not touch the error label.
            nud.Value = defaultVal;
            nud.Size = new Size(95, 26);
            nud.Location = loc;
            nud.Font = new Font("Segoe UI", 10, FontStyle.Bold);
            nud.TextAlign = HorizontalAlignment.Center;
            // The lambda reads the lblError field when the event fires, not when it is attached.
            // The field is assigned later in InitializeComponent, before any value can change.
            nud.ValueChanged += (s, e) => { lblError.Text = ""; };
            return nud;
        }

        private void LoadCurrentConfig()
        {
            UserConfig.EnsureLoaded();
            // If a stored margin is outside 0 to 10, setting Value throws
            // ArgumentOutOfRangeException, which propagates out of the constructor.
            numTop.Value = (decimal)UserConfig.TopMarginCm;
            numBottom.Value = (decimal)UserConfig.BottomMarginCm;
            numLeft.Value = (decimal)UserConfig.LeftMarginCm;
            numRight.Value = (decimal)UserConfig.RightMarginCm;
        }

        private void ApplyPreset(float top, float bottom, float left, float right)
        {
            numTop.Value = (decimal)top;
            numBottom.Value = (decimal)bottom;
            numLeft.Value = (decimal)left;
            numRight.Value = (decimal)right;
            lblError.Text = "";
        }

        /// <summary>
        /// Decimal values are converted to float, for example 2.5M becomes 2.5f. A validation
        /// failure returns before Save is attempted, so invalid values are never persisted.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            float tempTop = (float)numTop.Value;
            float tempBottom = (float)numBottom.Value;
            float tempLeft = (float)numLeft.Value;
            float tempRight = (float)numRight.Value;

            string errorMsg;
            if (!UserConfig.ValidateMargins(tempTop, tempBottom, tempLeft, tempRight, out errorMsg))
            {
                lblError.Text = errorMsg;
                MessageBox.Show(errorMsg, "Kích thước căn lề không hợp lệ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!UserConfig.Save(tempTop, tempBottom, tempLeft, tempRight, true, out errorMsg))
            {
                lblError.Text = errorMsg;
                MessageBox.Show(errorMsg, "Lỗi lưu cấu hình", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show(
                string.Format("ĐÃ LƯU THÀNH CÔNG CẤU HÌNH CĂN LỀ CÁ NHÂN!\n\n" +
                              "• Lề Trên:  {0:F1} cm\n" +
                              "• Lề Dưới:  {1:F1} cm\n" +
                              "• Lề Trái:  {2:F1} cm\n" +
                              "• Lề Phải:  {3:F1} cm\n\n" +
                              "Tính năng 'Soát Lỗi Thể Thức' và 'Tự Động Sửa Lỗi' từ nay sẽ chạy chính xác theo kích thước bạn đã chọn.",
                              tempTop, tempBottom, tempLeft, tempRight),
                "DALNELOR - Cấu hình cá nhân", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // OK lets the caller tell a successful save apart from the Cancel result set by the
            // close button.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
