/*
 * Shows a modal checklist of records, all ticked at first, and on confirmation returns the ticked
 * records together with one combined fix category. The constructor builds every control through
 * BuildLayout and stores each Record in the Tag of its list item. The check boxes and the
 * select/deselect buttons all lead to UpdateCountLabel, which keeps the counter and the OK
 * button's enabled state in step with the ticks. OkButton_Click collects the ticked records, ORs
 * together the category that the static ClassifyItem gives each one, and closes with
 * DialogResult.OK; callers then read GetSelectedItems and GetSelectedCategory. ClassifyItem can
 * also be called without creating a dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using StringTables;
 
 
namespace DALNELOR.TheThucVanBan
{
    public class SelectionDialog : Form
    {
        /// <summary>
        /// Created once in BuildLayout. UpdateCountLabel reads listView, countLabel and okButton,
        /// so it must not run before BuildLayout has assigned them.
        /// </summary>
        private ListView listView; private Button selectAllButton, deselectAllButton, okButton, cancelButton; private Label titleLabel, hintLabel, countLabel;
        /// <summary>
        /// Stays null until OK has been clicked at least once, so a caller that gets Cancel back
        /// should not expect a list here. A click with nothing ticked leaves it as a fresh empty
        /// list.
        /// </summary>
        public List<Record> GetSelectedItems() { return selectedItems; } private void SetSelectedItems(List<Record> items) { selectedItems = items; } private List<Record> selectedItems;
        /// <summary>
        /// Holds the enum's default value until a successful OK click; an OK click with nothing
        /// ticked does not change it.
        /// </summary>
        public FixOptions GetSelectedCategory() { return selectedCategory; } private void SetSelectedCategory(FixOptions category) { selectedCategory = category; } private FixOptions selectedCategory;

        /// <summary>
        /// A null or empty records argument gives an empty list, 0 in the title count and a
        /// disabled OK button, so the dialog can then only be cancelled.
        /// </summary>
        public SelectionDialog(List<Record> records = null)
        {
            this.BuildLayout(records);
        }
        /// <summary>
        /// Maps one record to a single category by testing rules in a fixed order, and the first
        /// rule that matches wins, so moving a line changes results. For example, a code that
        /// matches both the Jn prefix and the JQ value returns BangTranLe from the nested check
        /// before the PageSetup fallback or any later rule is reached. Records that match nothing,
        /// and null records, give FixOptions.None.
        /// </summary>
        public static FixOptions ClassifyItem(Record record)
        {
            if (record == null) return FixOptions.None;
            // The code is upper-cased and the description lower-cased, using the current culture,
            // so prefix and substring matches succeed only when the table entries are in the same
            // case.
            string code = (record.Code() ?? StringTable.A());
            code = code.ToUpper();
            string text = (record.Desc() ?? StringTable.A());
            text = text.ToLower();
            // Records in this group get a second, narrower test: specific codes or description
            // words pick BangTranLe, and all others in the group are PageSetup.
            if (code.StartsWith(StringTable.Jn()) || code.StartsWith(StringTable.JO()) || text.Contains(StringTable.Jo()) || text.Contains(StringTable.JP()) || text.Contains(StringTable.Jp()))
            {
                if (code == StringTable.JQ() || code == StringTable.ao() || text.Contains(StringTable.Jq()) || text.Contains(StringTable.Iy())) return FixOptions.BangTranLe;
                return FixOptions.PageSetup;
            }
            if (code.StartsWith(StringTable.Ix()) || code.StartsWith(StringTable.r()) || text.Contains(StringTable.IX())) return FixOptions.DuongKe;
            // Exact-match and prefix rules on the code come before the broader rules further down
            // that also search the description. A record is therefore classified by its code
            // first, when it can be.
            if (code == StringTable.aP()) return FixOptions.PageSetup;
            if (code.StartsWith(StringTable.JR())) return FixOptions.QuocHieuTieuNgu;
            if (code.StartsWith(StringTable.Jr())) return FixOptions.TenCoQuan;
            if (code.StartsWith(StringTable.JS()) || code == StringTable.BZ()) return FixOptions.SoNgayThang;
            if (code.StartsWith(StringTable.ib()) || code.StartsWith(StringTable.ic()) || code.StartsWith(StringTable.iC())) return FixOptions.TrichYeu;
            if (code.StartsWith(StringTable.Js())) return FixOptions.CanDeuJustify;
            if (code == StringTable.DX() || code == StringTable.Dy()) return FixOptions.CanCu;
            if (code == StringTable.DL()) return FixOptions.CanDeuJustify;
            if (code.StartsWith(StringTable.ia())) return FixOptions.NoiNhan;
            if (code.StartsWith(StringTable.iG())) return FixOptions.ChuKyBangKy;
            if (code == StringTable.ff()) return FixOptions.PageSetup;
            if (code.StartsWith(StringTable.JT()) || code == StringTable.bT() || text.Contains(StringTable.Jt()) || text.Contains(StringTable.IY())) return FixOptions.QuocHieuTieuNgu;
            if (code.StartsWith(StringTable.JU()) || text.Contains(StringTable.Iw()) || text.Contains(StringTable.Ju()) || text.Contains(StringTable.JV())) return FixOptions.TenCoQuan;
            if (code.StartsWith(StringTable.Jv()) || code.StartsWith(StringTable.JW()) || code.StartsWith(StringTable.Jw()) || text.Contains(StringTable.JX()) || text.Contains(StringTable.Jx())) return FixOptions.SoNgayThang;
            if (code.StartsWith(StringTable.iB()) || code.StartsWith(StringTable.JY()) || text.Contains(StringTable.id())) return FixOptions.TrichYeu;
            if (code.StartsWith(StringTable.Jy()) || text.Contains(StringTable.FW())) return FixOptions.CanCu;
            if (code.StartsWith(StringTable.iA()) || text.Contains(StringTable.FX())) return FixOptions.NoiNhan;
            if (code.StartsWith(StringTable.iF()) || code.StartsWith(StringTable.@if()) || code.StartsWith(StringTable.JZ()) || text.Contains(StringTable.Jz()) || text.Contains(StringTable.jA()) || text.Contains(StringTable.ja()) || text.Contains(StringTable.jB())) return FixOptions.ChuKyBangKy;
            if (code.StartsWith(StringTable.jb()) || code.StartsWith(StringTable.jC()) || text.Contains(StringTable.jc()) || text.Contains(StringTable.jD())) return FixOptions.DauKetThuc;
            if (code.StartsWith(StringTable.jd()) || code.StartsWith(StringTable.jE()) || text.Contains(StringTable.je()) || text.Contains(StringTable.jF())) return FixOptions.CanDeuJustify;
            // Unlike its neighbours, this rule also matches the jg value anywhere inside the code,
            // not only at its start.
            if (code.StartsWith(StringTable.jf()) || code.StartsWith(StringTable.jG()) || code.Contains(StringTable.jg()) || text.Contains(StringTable.jH()) || text.Contains(StringTable.jh())) return FixOptions.KhoangTrangThua;
            if (code.StartsWith(StringTable.gZ()) || text.Contains(StringTable.jI())) return FixOptions.ChinhTa;
            if (code.StartsWith(StringTable.iE()) || code.StartsWith(StringTable.ie()) || code.StartsWith(StringTable.iD()) || text.Contains(StringTable.ji()) || text.Contains(StringTable.fq())) return FixOptions.QuyetDinhPhuLuc;
            if (code.StartsWith(StringTable.jJ()) || code == StringTable.jj() || text.Contains(StringTable.ig()) || text.Contains(StringTable.iH()) || text.Contains(StringTable.jK())) return FixOptions.XoaTrangTrang;
            return FixOptions.None;
        }
        /// <summary>
        /// Once the window is visible, it turns off TopMost, activates and raises itself, and moves
        /// focus to OK. Any exception here is swallowed, so a failure at this point never stops the
        /// dialog from showing.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try { TopMost = false; Activate(); this.BringToFront(); if (okButton != null) okButton.Focus(); } catch { }
        }
 
 
 
 
        /// <summary>
        /// Builds a header with the title and hint, a footer with the toggle buttons, counter, OK
        /// and Cancel, and a list area that fills the rest. It then fills the list and sets the
        /// first counter text.
        /// </summary>
        private void BuildLayout(List<Record> records)
        {
            this.Text = string.Format(StringTable.jk(), AppSettings.StandardLabel());
            this.ClientSize = new Size(820, 520);
            this.MinimumSize = new Size(720, 420);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Font = new Font(StringTable.iI(), 9F, FontStyle.Regular);
            this.BackColor = Color.FromArgb(248, 249, 250);
            // Computed once for the title, which shows the count of records passed in rather than
            // the count ticked.
            int count = records != null ? records.Count : 0;
            Panel headerPanel = new Panel();
            headerPanel.Dock = DockStyle.Top;
            headerPanel.Height = 65;
            headerPanel.BackColor = Color.FromArgb(248, 249, 250);
            titleLabel = new Label();
            titleLabel.Text = string.Format(StringTable.jL(), count, AppSettings.StandardLabel().ToUpper());
            titleLabel.Font = new Font(StringTable.iI(), 11.5F, FontStyle.Bold);
            titleLabel.ForeColor = Color.FromArgb(16, 54, 115);
            titleLabel.Location = new Point(18, 12);
            titleLabel.AutoSize = true;
            hintLabel = new Label();
            hintLabel.Text = StringTable.jl();
            hintLabel.Font = new Font(StringTable.iI(), 9F, FontStyle.Regular);
            hintLabel.ForeColor = Color.FromArgb(100, 116, 139);
            hintLabel.Location = new Point(18, 38);
            hintLabel.AutoSize = true;
            headerPanel.Controls.Add(titleLabel);
            headerPanel.Controls.Add(hintLabel);
            Panel footerPanel = new Panel();
            footerPanel.Dock = DockStyle.Bottom;
            footerPanel.Height = 56;
            footerPanel.BackColor = Color.FromArgb(248, 249, 250);
            // Docked right with a fixed width of 320. OK sits at x 10 and Cancel at x 205 inside
            // it, so both keep their place when the window is resized.
            Panel buttonPanel = new Panel();
            buttonPanel.Dock = DockStyle.Right;
            buttonPanel.Width = 320;
            buttonPanel.Height = 56;
            buttonPanel.BackColor = Color.Transparent;
            cancelButton = new Button();
            cancelButton.Text = StringTable.jM();
            cancelButton.Size = new Size(95, 36);
            cancelButton.Location = new Point(205, 10);
            cancelButton.BackColor = Color.White;
            cancelButton.Font = new Font(StringTable.iI(), 9.5F, FontStyle.Regular);
            cancelButton.FlatStyle = FlatStyle.System;
            cancelButton.Click += new EventHandler(this.CancelButton_Click);
            okButton = new Button();
            okButton.Text = StringTable.jm();
            okButton.Size = new Size(185, 36);
            okButton.Location = new Point(10, 10);
            okButton.BackColor = Color.FromArgb(13, 110, 253);
            okButton.ForeColor = Color.White;
            okButton.Font = new Font(StringTable.iI(), 10F, FontStyle.Bold);
            okButton.FlatStyle = FlatStyle.Flat;
            okButton.FlatAppearance.BorderSize = 0;
            okButton.Cursor = Cursors.Hand;
            okButton.Click += new EventHandler(this.OkButton_Click);
            buttonPanel.Controls.Add(cancelButton);
            buttonPanel.Controls.Add(okButton);
            // Fills whatever footer width the right-docked button panel leaves, so the toggle
            // buttons and the counter stay anchored at the left.
            Panel togglePanel = new Panel();
            togglePanel.Dock = DockStyle.Fill;
            togglePanel.Height = 56;
            togglePanel.BackColor = Color.Transparent;
            selectAllButton = new Button();
            selectAllButton.Text = StringTable.jN();
            selectAllButton.Size = new Size(110, 34);
            selectAllButton.Location = new Point(18, 11);
            selectAllButton.BackColor = Color.White;
            selectAllButton.FlatStyle = FlatStyle.System;
            selectAllButton.Click += new EventHandler(this.SelectAllButton_Click);
            deselectAllButton = new Button();
            deselectAllButton.Text = StringTable.jn();
            deselectAllButton.Size = new Size(115, 34);
            deselectAllButton.Location = new Point(136, 11);
            deselectAllButton.BackColor = Color.White;
            deselectAllButton.FlatStyle = FlatStyle.System;
            deselectAllButton.Click += new EventHandler(this.DeselectAllButton_Click);
            countLabel = new Label();
            countLabel.Location = new Point(262, 19);
            countLabel.AutoSize = true;
            countLabel.Font = new Font(StringTable.iI(), 9.5F, FontStyle.Bold);
            countLabel.ForeColor = Color.FromArgb(22, 101, 52);
            togglePanel.Controls.Add(selectAllButton);
            togglePanel.Controls.Add(deselectAllButton);
            togglePanel.Controls.Add(countLabel);
            footerPanel.Controls.Add(togglePanel);
            footerPanel.Controls.Add(buttonPanel);
            Panel listPanel = new Panel();
            listPanel.Dock = DockStyle.Fill;
            listPanel.Padding = new Padding(18, 0, 18, 0);
            listView = new ListView();
            listView.Dock = DockStyle.Fill;
            listView.View = View.Details;
            listView.CheckBoxes = true;
            listView.FullRowSelect = true;
            listView.GridLines = true;
            listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listView.Font = new Font(StringTable.iI(), 9F, FontStyle.Regular);
            listView.BackColor = Color.White;
            // Four columns: the row number, the code, the description, and a detail column filled
            // from Actual() or Location().
            listView.Columns.Add(StringTable.C(), 50, HorizontalAlignment.Center);
            listView.Columns.Add(StringTable.D(), 90, HorizontalAlignment.Center);
            listView.Columns.Add(StringTable.jO(), 350, HorizontalAlignment.Left);
            listView.Columns.Add(StringTable.jo(), 270, HorizontalAlignment.Left);
            if (records != null)
            {
                for (int i = 0; i < records.Count; i++)
                {
                    Record record = records[i];
                    // The first column is a 1-based position, so the third record shows as 3. It
                    // is not taken from any value stored in the record.
                    ListViewItem item = new ListViewItem((i + 1).ToString());
                    item.SubItems.Add(record.Code() ?? StringTable.A());
                    item.SubItems.Add(record.Desc() ?? StringTable.A());
                    // Prefers Actual(); if that is null or empty it uses Location(); if both are
                    // empty it uses StringTable.A().
                    string detail = !string.IsNullOrEmpty(record.Actual()) ? record.Actual() : (!string.IsNullOrEmpty(record.Location()) ? record.Location() : StringTable.A());
                    item.SubItems.Add(detail);
                    // The Tag is the only link from a row back to its Record, and OkButton_Click
                    // reads it to build the result.
                    item.Tag = record;
                    item.Checked = true;
                    listView.Items.Add(item);
                }
            }
            // Subscribed only after the loop, so the initial ticks do not pass through the
            // handler; the single UpdateCountLabel call at the end sets the counter instead.
            listView.ItemChecked += new ItemCheckedEventHandler(this.ListView_ItemChecked);
            listPanel.Controls.Add(listView);
            this.Controls.Add(listPanel);
            this.Controls.Add(footerPanel);
            this.Controls.Add(headerPanel);
            // WinForms docks controls in reverse z-order. Bringing the Fill panel to the front
            // makes it dock last, so it takes only the space the header and footer leave instead
            // of sitting under them.
            listPanel.BringToFront();
            // Enter triggers OK and Esc triggers Cancel, through the same click handlers as the
            // mouse.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            this.UpdateCountLabel();
        }
        /// <summary>
        /// BeginUpdate/EndUpdate only hold back repainting. Each Checked change still raises
        /// ItemChecked, so the counter is refreshed per item and then once more at the end.
        /// </summary>
        private void SetAllChecked(bool isChecked)
        {
            listView.BeginUpdate();
            foreach (ListViewItem item in listView.Items) { item.Checked = isChecked; }
            listView.EndUpdate();
            this.UpdateCountLabel();
        }
        /// <summary>
        /// Writes the ticked and total counts into the jP format, for example 3 and 5 for three
        /// ticked rows out of five. With zero ticked, the label is shown in red and OK is disabled;
        /// otherwise the label is green and OK is enabled.
        /// </summary>
        private void UpdateCountLabel()
        {
            int checkedCount = listView.CheckedItems.Count;
            int totalCount = listView.Items.Count;
            countLabel.Text = string.Format(StringTable.jP(), checkedCount, totalCount);
            if (checkedCount == 0)
            {
                countLabel.ForeColor = Color.FromArgb(220, 53, 69);
                okButton.Enabled = false;
            }
            else
            {
                countLabel.ForeColor = Color.FromArgb(22, 101, 52);
                okButton.Enabled = true;
            }
        }
        private void OkButton_Click(object sender, EventArgs e)
        {
            // Rebuilds the result from scratch on each click, so a list from an earlier attempt is
            // never carried over.
            this.SetSelectedItems(new List<Record>());
            FixOptions category = FixOptions.None;
            foreach (ListViewItem item in listView.Items)
            {
                Record record = item.Tag as Record;
                // Rows whose Tag is not a Record are skipped. Categories are combined with bitwise
                // OR; for example, one PageSetup record and one DuongKe record give a value with
                // both flags set.
                if (item.Checked && record != null) { this.GetSelectedItems().Add(record); category |= ClassifyItem(record); }
            }
            // A second guard next to the disabled OK button: it shows a warning and keeps the
            // dialog open, leaving DialogResult and the stored category unchanged.
            if (this.GetSelectedItems().Count == 0)
            {
                MessageBox.Show(StringTable.jp(), StringTable.gb(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            this.SetSelectedCategory(category);
            // Setting DialogResult before Close is what makes ShowDialog return OK to the caller.
            DialogResult = DialogResult.OK;
            Close();
        }
        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void SelectAllButton_Click(object sender, EventArgs e)
        {
            this.SetAllChecked(true);
        }
        private void DeselectAllButton_Click(object sender, EventArgs e)
        {
            this.SetAllChecked(false);
        }
        /// <summary>
        /// Runs on every tick or untick, including each one made by SetAllChecked, so the counter
        /// and OK button always match the list.
        /// </summary>
        private void ListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            this.UpdateCountLabel();
        }
    }
}
