/*
 * Builds and runs a modal settings dialog: the constructor lays out five tab pages of controls,
 * then LoadValues copies the current AppSettings values and the four LayoutStore lists into them.
 * On the margins tab, checking hd05Radio locks the four margin inputs to the AppSettings defaults
 * with MinRightMargin on the right, while nd30Radio unlocks them and reloads the saved margins.
 * Each of the other four tabs pairs a drop-down list with edit fields; a combo's index is used
 * directly as an index into the matching LayoutStore list, and choosing an entry copies that
 * entry's texts and sizes into the fields. Saving writes the mode, margin, ruler and font settings
 * to AppSettings, writes the fields back into the entry selected in each combo, then calls
 * LayoutStore.SaveSettings; reset restores defaults and refills the lists.
 */
using StringTables;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DALNELOR.TheThucVanBan
{
    /// <summary>
    /// Control fields are created by InitializeComponent and the Build...Tab methods during
    /// construction; handlers that can be reached while building (OnModeChanged, SetMarginsEnabled,
    /// OnMarginValueChanged) test the fields created later for null.
    /// </summary>
    public class SettingsForm : Form
    {
        private TabControl tabControl;
        /// <summary>
        /// Both radios sit in the same GroupBox, so checking one unchecks the other; both raise
        /// OnModeChanged, and only hd05Radio.Checked is read to decide the mode.
        /// </summary>
        private RadioButton nd30Radio, hd05Radio;
        private NumericUpDown topMarginInput, bottomMarginInput, leftMarginInput, rightMarginInput; // top, bottom, left, right
        /// <summary>
        /// Kept as a field, unlike the other margin hint labels, because the mode switch replaces
        /// its text.
        /// </summary>
        private Label rightMarginHintLabel;
        /// <summary>
        /// Kept as a field so its title can change with the mode.
        /// </summary>
        private GroupBox marginGroup;
        private Button defaultMarginsButton, minimumMarginsButton;
        private CheckBox checkRulerCheckBox;
        /// <summary>
        /// Whole-number tolerance from 0 to 100, editable only while checkRulerCheckBox is checked.
        /// </summary>
        private NumericUpDown rulerToleranceInput;
        private NumericUpDown fontSizeInput;
        /// <summary>
        /// Status line at the foot of the margins tab; any margin change resets it to
        /// StringTable.A(), so OnModeChanged sets it only after changing the margins.
        /// </summary>
        private Label statusLabel;
        /// <summary>
        /// Each of the four combos lists one LayoutStore collection in its own order; the combo's
        /// SelectedIndex is the list index used by its selection handler and by OnSaveClick, so the
        /// two stay aligned only while the list is not changed after FillCombos.
        /// </summary>
        private ComboBox headerFooterCombo;
        private TextBox subtitleBox, headerTextBox;
        private NumericUpDown headerSizeInput;
        private TextBox authorBox;
        private NumericUpDown titleSizeInput;
        private TextBox footerTextBox;
        private NumericUpDown footerSizeInput;
        private TextBox notesBox;
        private NumericUpDown notesSizeInput;
        private ComboBox captionCombo;
        private TextBox labelBox, summaryBox;
        private NumericUpDown summarySizeInput;
        private TextBox tagBox;
        private NumericUpDown captionSizeInput;
        private TextBox remarkBox;
        private NumericUpDown remarkSizeInput;
        private TextBox commentBox;
        private NumericUpDown commentSizeInput;
        private ComboBox itemCombo;
        private TextBox descriptionBox, categoryBox;
        /// <summary>
        /// weightInput, rankInput and priorityInput are built by CreateSizeInput, so they share its
        /// 6–72 range and 0.5 step.
        /// </summary>
        private NumericUpDown weightInput;
        private TextBox codeBox;
        private NumericUpDown rankInput;
        private TextBox groupTextBox;
        private NumericUpDown priorityInput;
        private ComboBox groupInfoCombo;
        private TextBox headingBox;
        private NumericUpDown headingSizeInput;
        private TextBox contentBox;
        private NumericUpDown contentSizeInput;
        /// <summary>
        /// The three buttons sit in the bottom panel; saveButton and closeButton are also the
        /// form's AcceptButton and CancelButton, so Enter saves and Escape closes.
        /// </summary>
        private Button saveButton, resetButton, closeButton;

        /// <summary>
        /// Order matters: LoadValues reads and writes the control fields, and the radio and combo
        /// events it raises touch other controls, so every control must already exist from
        /// InitializeComponent.
        /// </summary>
        public SettingsForm()
        {
            InitializeComponent();
            LoadValues();
        }

        /// <summary>
        /// Lays out the form in fixed pixels: AutoScaleMode.None keeps the 760 by 600 client area
        /// and all coordinates unscaled. The header panel docks at the top with height 70; the tab
        /// control is placed at y = 80 with height 455, ending at 535, which leaves 10 pixels above
        /// the 55-pixel bottom panel starting at 545. Each tab builder runs before its page is
        /// added and creates the control fields that LoadValues later fills. UseMnemonic = false on
        /// the header labels makes an ampersand in their text show literally.
        /// </summary>
        private void InitializeComponent()
        {
            Text               = StringTable.ih();
            ClientSize         = new Size(760, 600);
            StartPosition      = FormStartPosition.CenterScreen;
            FormBorderStyle    = FormBorderStyle.FixedDialog;
            MaximizeBox        = false;
            MinimizeBox        = false;
            ShowIcon           = false;
            AutoScaleMode      = AutoScaleMode.None;
            Font               = new Font(StringTable.iI(), 9.5f, FontStyle.Regular);
            BackColor          = Color.White;

            Panel panel = new Panel
            {
                Dock      = DockStyle.Top,
                Height    = 70,
                BackColor = Color.FromArgb(16, 110, 190)
            };
            Label label = new Label
            {
                Text      = StringTable.ii(),
                UseMnemonic  = false,
                Font      = new Font(StringTable.iI(), 12f, FontStyle.Bold),
                ForeColor = Color.White,
                Location  = new Point(18, 12),
                AutoSize  = true
            };
            Label label2 = new Label
            {
                Text      = StringTable.iJ(),
                UseMnemonic  = false,
                Font      = new Font(StringTable.iI(), 9.25f, FontStyle.Regular),
                ForeColor = Color.FromArgb(230, 240, 255),
                Location  = new Point(18, 38),
                AutoSize  = true
            };
            panel.Controls.Add(label);
            panel.Controls.Add(label2);
            Controls.Add(panel);

            tabControl = new TabControl
            {
                Location = new Point(15, 80),
                Size     = new Size(726, 455),
                Font     = new Font(StringTable.iI(), 9.5f, FontStyle.Regular)
            };

            TabPage marginsTab = new TabPage(StringTable.ij());
            BuildMarginsTab(marginsTab);
            tabControl.TabPages.Add(marginsTab);
            TabPage headerFooterTab = new TabPage(StringTable.iK());
            BuildHeaderFooterTab(headerFooterTab);
            tabControl.TabPages.Add(headerFooterTab);
            TabPage captionTab = new TabPage(StringTable.ik());
            BuildCaptionTab(captionTab);
            tabControl.TabPages.Add(captionTab);
            TabPage itemTab = new TabPage(StringTable.Ek());
            BuildItemTab(itemTab);
            tabControl.TabPages.Add(itemTab);
            TabPage groupTab = new TabPage(StringTable.DG());
            BuildGroupTab(groupTab);
            tabControl.TabPages.Add(groupTab);

            Controls.Add(tabControl);

            Panel panel2 = new Panel
            {
                Dock      = DockStyle.Bottom,
                Height    = 55,
                BackColor = Color.FromArgb(245, 247, 250)
            };
            saveButton = new Button
            {
                Text      = StringTable.iL(),
                Size      = new Size(140, 36),
                Location  = new Point(310, 9),
                BackColor = Color.FromArgb(40, 140, 30),
                ForeColor = Color.White,
                FlatStyle = FlatStyle.Flat,
                Font      = new Font(StringTable.iI(), 9.5f, FontStyle.Bold),
                Cursor    = Cursors.Hand
            };
            saveButton.FlatAppearance.BorderSize = 0;
            saveButton.Click += OnSaveClick;

            resetButton = new Button
            {
                Text      = StringTable.il(),
                Size      = new Size(155, 36),
                Location  = new Point(465, 9),
                BackColor = Color.FromArgb(240, 242, 245),
                FlatStyle = FlatStyle.Flat,
                Font      = new Font(StringTable.iI(), 9.5f),
                Cursor    = Cursors.Hand
            };
            resetButton.FlatAppearance.BorderColor = Color.FromArgb(190, 200, 210);
            resetButton.Click += OnResetClick;

            closeButton = new Button
            {
                Text      = StringTable.iM(),
                Size      = new Size(95, 36),
                Location  = new Point(635, 9),
                BackColor = Color.FromArgb(225, 230, 235),
                FlatStyle = FlatStyle.Flat,
                Font      = new Font(StringTable.iI(), 9.5f),
                Cursor    = Cursors.Hand
            };
            closeButton.FlatAppearance.BorderColor = Color.FromArgb(190, 200, 210);
            closeButton.Click += OnCloseClick;

            panel2.Controls.Add(saveButton);
            panel2.Controls.Add(resetButton);
            panel2.Controls.Add(closeButton);
            Controls.Add(panel2);

            AcceptButton = saveButton;
            CancelButton = closeButton;
        }

        /// <summary>
        /// Stacks four group boxes (mode radios, editable margins, ruler checking, font size) and
        /// then the status line at y = 426, just below the font box that ends at 370 + 52 = 422.
        /// Margin rows are 30 pixels apart, each with a caption at x = 20, an input at x = 135 and
        /// a hint at x = 245.
        /// </summary>
        private void BuildMarginsTab(TabPage page)
        {
            page.BackColor = Color.White;

            GroupBox groupBox = new GroupBox
            {
                Text      = StringTable.im(),
                Font      = new Font(StringTable.iI(), 9.5f, FontStyle.Bold),
                Location  = new Point(15, 12),
                Size      = new Size(615, 80),
                ForeColor = Color.FromArgb(16, 54, 115)
            };
            // Checked is set in the initializer before OnModeChanged is attached, so building the
            // form raises no mode change; nd30 is the starting state that LoadValues changes from.
            nd30Radio = new RadioButton
            {
                Text      = StringTable.iN(),
                Location  = new Point(20, 22),
                Size      = new Size(570, 24),
                Font      = new Font(StringTable.iI(), 9.5f, FontStyle.Regular),
                ForeColor = Color.FromArgb(30, 30, 30),
                Checked   = true
            };
            // Attached before marginGroup and the margin inputs are created; no radio changes
            // state until LoadValues runs, after all of them exist.
            nd30Radio.CheckedChanged += OnModeChanged;

            hd05Radio = new RadioButton
            {
                Text      = StringTable.@in(),
                Location  = new Point(20, 48),
                Size      = new Size(570, 24),
                Font      = new Font(StringTable.iI(), 9.5f, FontStyle.Regular),
                ForeColor = Color.FromArgb(30, 30, 30)
            };
            // Sharing the handler means one switch raises CheckedChanged twice, once for the radio
            // being unchecked and once for the one being checked; each run sets the controls only
            // from hd05Radio.Checked at that moment.
            hd05Radio.CheckedChanged += OnModeChanged;

            groupBox.Controls.Add(nd30Radio);
            groupBox.Controls.Add(hd05Radio);
            page.Controls.Add(groupBox);

            // Its first title, StringTable.iO(), is replaced by LoadValues with the title for the
            // stored mode.
            marginGroup = new GroupBox
            {
                Text      = StringTable.iO(),
                Font      = new Font(StringTable.iI(), 9.5f, FontStyle.Bold),
                Location  = new Point(15, 100),
                Size      = new Size(615, 180),
                ForeColor = Color.FromArgb(16, 54, 115)
            };

            Label label = new Label
            {
                Text      = StringTable.io(),
                Location  = new Point(20, 26),
                Size      = new Size(110, 22),
                Font      = new Font(StringTable.iI(), 9.5f),
                ForeColor = Color.Black
            };
            // Starts at 2.0 until LoadValues replaces it with the saved margin or the hd05
            // default.
            topMarginInput = CreateMarginInput(2.0f, 2.5f, 2.0m, new Point(135, 23));
            Label label2 = new Label
            {
                Text      = StringTable.iP(),
                Location  = new Point(245, 26),
                Size      = new Size(350, 22),
                ForeColor = Color.DimGray
            };

            Label label3 = new Label
            {
                Text      = StringTable.ip(),
                Location  = new Point(20, 56),
                Size      = new Size(110, 22),
                Font      = new Font(StringTable.iI(), 9.5f),
                ForeColor = Color.Black
            };
            bottomMarginInput = CreateMarginInput(2.0f, 2.5f, 2.0m, new Point(135, 53));
            Label label4 = new Label
            {
                Text      = StringTable.iP(),
                Location  = new Point(245, 56),
                Size      = new Size(350, 22),
                ForeColor = Color.DimGray
            };

            Label label5 = new Label
            {
                Text      = StringTable.iQ(),
                Location  = new Point(20, 86),
                Size      = new Size(110, 22),
                Font      = new Font(StringTable.iI(), 9.5f),
                ForeColor = Color.Black
            };
            leftMarginInput = CreateMarginInput(3.0f, 3.5f, 3.0m, new Point(135, 83));
            Label label6 = new Label
            {
                Text      = StringTable.iq(),
                Location  = new Point(245, 86),
                Size      = new Size(350, 22),
                ForeColor = Color.DimGray
            };

            Label label7 = new Label
            {
                Text      = StringTable.iR(),
                Location  = new Point(20, 116),
                Size      = new Size(110, 22),
                Font      = new Font(StringTable.iI(), 9.5f),
                ForeColor = Color.Black
            };
            // Only this row's hint is a field, because only the right margin differs between the
            // two modes.
            rightMarginInput = CreateMarginInput(1.5f, 2.0f, 2.0m, new Point(135, 113));
            rightMarginHintLabel = new Label
            {
                Text      = StringTable.ir(),
                Location  = new Point(245, 116),
                Size      = new Size(350, 22),
                ForeColor = Color.DimGray
            };

            defaultMarginsButton = new Button
            {
                Text      = StringTable.iS(),
                Size      = new Size(230, 28),
                Location  = new Point(20, 144),
                BackColor = Color.FromArgb(240, 245, 255),
                ForeColor = Color.FromArgb(16, 54, 115),
                FlatStyle = FlatStyle.Flat,
                Font      = new Font(StringTable.iI(), 9.0f),
                Cursor    = Cursors.Hand
            };
            defaultMarginsButton.FlatAppearance.BorderColor = Color.FromArgb(180, 205, 240);
            // Fills DefaultTopMargin, DefaultBottomMargin, DefaultLeftMargin and
            // DefaultRightMargin; the minimum button differs only in using MinRightMargin for the
            // right side.
            defaultMarginsButton.Click += OnDefaultMarginsClick;

            minimumMarginsButton = new Button
            {
                Text      = StringTable.@is(),
                Size      = new Size(240, 28),
                Location  = new Point(260, 144),
                BackColor = Color.FromArgb(255, 245, 245),
                ForeColor = Color.FromArgb(160, 20, 20),
                FlatStyle = FlatStyle.Flat,
                Font      = new Font(StringTable.iI(), 9.0f),
                Cursor    = Cursors.Hand
            };
            minimumMarginsButton.FlatAppearance.BorderColor = Color.FromArgb(240, 180, 180);
            minimumMarginsButton.Click += OnMinimumMarginsClick;

            marginGroup.Controls.Add(label);
            marginGroup.Controls.Add(topMarginInput);
            marginGroup.Controls.Add(label2);
            marginGroup.Controls.Add(label3);
            marginGroup.Controls.Add(bottomMarginInput);
            marginGroup.Controls.Add(label4);
            marginGroup.Controls.Add(label5);
            marginGroup.Controls.Add(leftMarginInput);
            marginGroup.Controls.Add(label6);
            marginGroup.Controls.Add(label7);
            marginGroup.Controls.Add(rightMarginInput);
            marginGroup.Controls.Add(rightMarginHintLabel);
            marginGroup.Controls.Add(defaultMarginsButton);
            marginGroup.Controls.Add(minimumMarginsButton);
            page.Controls.Add(marginGroup);

            GroupBox groupBox2 = new GroupBox
            {
                Text      = StringTable.iT(),
                Font      = new Font(StringTable.iI(), 9.5f, FontStyle.Bold),
                Location  = new Point(15, 290),
                Size      = new Size(615, 75),
                ForeColor = Color.FromArgb(16, 54, 115)
            };
            // Starts unchecked with rulerToleranceInput disabled to match; OnCheckRulerChanged
            // keeps the two in step afterwards.
            checkRulerCheckBox = new CheckBox
            {
                Text      = StringTable.it(),
                Location  = new Point(20, 22),
                Size      = new Size(570, 24),
                Font      = new Font(StringTable.iI(), 9.5f, FontStyle.Regular),
                ForeColor = Color.FromArgb(30, 30, 30),
                Checked   = false
            };
            checkRulerCheckBox.CheckedChanged += OnCheckRulerChanged;

            Label label8 = new Label
            {
                Text      = StringTable.iU(),
                Location  = new Point(20, 48),
                Size      = new Size(260, 22),
                Font      = new Font(StringTable.iI(), 9.5f, FontStyle.Regular),
                ForeColor = Color.FromArgb(60, 60, 60)
            };
            // Default NumericUpDown precision (no decimal places, step 1); OnSaveClick stores the
            // value with an int cast.
            rulerToleranceInput = new NumericUpDown
            {
                Minimum   = 0m,
                Maximum   = 100m,
                Value     = 0m,
                Location  = new Point(285, 46),
                Size      = new Size(65, 25),
                Font      = new Font(StringTable.iI(), 9.5f, FontStyle.Bold),
                TextAlign = HorizontalAlignment.Center,
                Enabled   = false
            };
            Label label9 = new Label
            {
                Text      = StringTable.iu(),
                Location  = new Point(355, 48),
                Size      = new Size(25, 22),
                ForeColor = Color.FromArgb(60, 60, 60)
            };
            groupBox2.Controls.Add(checkRulerCheckBox);
            groupBox2.Controls.Add(label8);
            groupBox2.Controls.Add(rulerToleranceInput);
            groupBox2.Controls.Add(label9);
            page.Controls.Add(groupBox2);

            GroupBox groupBox3 = new GroupBox
            {
                Text      = StringTable.iV(),
                Font      = new Font(StringTable.iI(), 9.5f, FontStyle.Bold),
                Location  = new Point(15, 370),
                Size      = new Size(615, 52),
                ForeColor = Color.FromArgb(16, 54, 115)
            };
            Label label10 = new Label
            {
                Text      = StringTable.iv(),
                Location  = new Point(20, 20),
                Size      = new Size(130, 22),
                Font      = new Font(StringTable.iI(), 9.5f, FontStyle.Regular),
                ForeColor = Color.Black
            };
            // Accepts 8 to 24 in steps of 0.5 and starts at 13.0, the same value LoadValues and
            // OnResetClick use as the fallback size.
            fontSizeInput = new NumericUpDown
            {
                Minimum    = 8m,
                Maximum    = 24m,
                DecimalPlaces = 1,
                Increment = 0.5m,
                Value     = 13.0m,
                Location  = new Point(155, 18),
                Size      = new Size(65, 25),
                Font      = new Font(StringTable.iI(), 9.5f, FontStyle.Bold),
                TextAlign = HorizontalAlignment.Center
            };
            Label label11 = new Label
            {
                Text      = StringTable.iW(),
                Location  = new Point(225, 20),
                Size      = new Size(385, 22),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };
            groupBox3.Controls.Add(label10);
            groupBox3.Controls.Add(fontSizeInput);
            groupBox3.Controls.Add(label11);
            page.Controls.Add(groupBox3);

            // Created last on the page, after the margin inputs, which is why OnMarginValueChanged
            // tests it for null.
            statusLabel = new Label
            {
                ForeColor = Color.FromArgb(16, 54, 115),
                Location  = new Point(18, 426),
                Size      = new Size(610, 25),
                Font      = new Font(StringTable.iI(), 9.0f, FontStyle.Italic),
                Text      = StringTable.A()
            };
            page.Controls.Add(statusLabel);
        }

        /// <summary>
        /// Gives each margin input the same 0–10 range in 0.1 steps with one decimal place. Minimum
        /// and Maximum are assigned before Value in the initializer, so value is checked against
        /// 0–10, and NumericUpDown throws ArgumentOutOfRangeException for anything outside it.
        /// </summary>
        private NumericUpDown CreateMarginInput(float minimum, float maximum, decimal value, Point location)
        {
            NumericUpDown numericUpDown = new NumericUpDown
            {
                DecimalPlaces = 1,
                Increment     = 0.1m,
                Minimum       = 0.0m,
                Maximum       = 10.0m,
                Value         = value,
                Size          = new Size(95, 25),
                Location      = location,
                Font          = new Font(StringTable.iI(), 9.5f, FontStyle.Bold),
                TextAlign     = HorizontalAlignment.Center
            };
            // Attached after the initial Value is set, so creating the input raises nothing; later
            // changes from typing, the spin buttons, SetMargins or LoadValues all run the handler.
            numericUpDown.ValueChanged += OnMarginValueChanged;
            return numericUpDown;
        }

        /// <summary>
        /// Builds the size inputs of the four list tabs: 6 to 72 in 0.5 steps with one decimal
        /// place. A value of zero or less is replaced by 12.0, so CreateSizeInput(0m, point) starts
        /// at 12.0; a positive value must still lie within 6–72 or setting Value throws. No
        /// ValueChanged handler is attached, so size edits never touch the status label.
        /// </summary>
        private NumericUpDown CreateSizeInput(decimal value, Point location)
        {
            return new NumericUpDown
            {
                DecimalPlaces = 1,
                Increment     = 0.5m,
                Minimum       = 6.0m,
                Maximum       = 72.0m,
                Value         = ((value > 0m) ? value : 12.0m),
                Size          = new Size(58, 25),
                Location      = location,
                Font          = new Font(StringTable.iI(), 9.5f, FontStyle.Bold),
                TextAlign     = HorizontalAlignment.Center
            };
        }

        /// <summary>
        /// Converts each float to decimal and assigns it to its input; every assignment that
        /// changes a value raises OnMarginValueChanged, so one call can reset the status label up
        /// to four times. Each value must fit the inputs' 0–10 range.
        /// </summary>
        private void SetMargins(float top, float bottom, float left, float right)
        {
            topMarginInput.Value = (decimal)top;
            bottomMarginInput.Value = (decimal)bottom;
            leftMarginInput.Value = (decimal)left;
            rightMarginInput.Value = (decimal)right;
        }

        /// <summary>
        /// In hd05 mode the margins are forced to the default top, bottom and left values with
        /// MinRightMargin on the right, and the inputs and preset buttons are disabled, so
        /// OnSaveClick later stores exactly these values. Switching back re-enables them and
        /// reloads the saved margins from AppSettings, dropping anything typed before the switch.
        /// </summary>
        private void OnModeChanged(object sender, EventArgs e)
        {
            if (hd05Radio.Checked)
            {
                if (marginGroup != null)
                {
                    marginGroup.Text = StringTable.iw();
                }
                // Runs before the status text is set below, because SetMargins raises
                // OnMarginValueChanged, which would otherwise overwrite that text with
                // StringTable.A().
                SetMargins(AppSettings.DefaultTopMargin, AppSettings.DefaultBottomMargin, AppSettings.DefaultLeftMargin, AppSettings.MinRightMargin);
                SetMarginsEnabled(false);
                rightMarginHintLabel.Text     = StringTable.iX();
                statusLabel.Text     = StringTable.ix();
            }
            else
            {
                if (marginGroup != null)
                {
                    marginGroup.Text = StringTable.iY();
                }
                SetMarginsEnabled(enabled: true);
                rightMarginHintLabel.Text     = StringTable.ir();
                statusLabel.Text     = StringTable.A();
                // These reads come from the AppSettings getters, not from the inputs' earlier
                // values; the ValueChanged events they raise leave the status at StringTable.A(),
                // as just set.
                topMarginInput.Value    = (decimal)AppSettings.TopMargin();
                bottomMarginInput.Value    = (decimal)AppSettings.BottomMargin();
                leftMarginInput.Value    = (decimal)AppSettings.LeftMargin();
                rightMarginInput.Value    = (decimal)AppSettings.RightMargin();
            }
        }

        /// <summary>
        /// The preset buttons are tested for null while the inputs are not; both callers run only
        /// after BuildMarginsTab has created all six controls.
        /// </summary>
        private void SetMarginsEnabled(bool enabled)
        {
            topMarginInput.Enabled = enabled;
            bottomMarginInput.Enabled = enabled;
            leftMarginInput.Enabled = enabled;
            rightMarginInput.Enabled = enabled;
            if (defaultMarginsButton != null) defaultMarginsButton.Enabled = enabled;
            if (minimumMarginsButton != null) minimumMarginsButton.Enabled = enabled;
        }

        /// <summary>
        /// Lays out a selector row and five text rows 40 pixels apart; four rows carry a size input
        /// at x = 615 with a unit label at x = 676, and a 45-pixel-high hint closes the page. The
        /// text fields start empty and are filled only when OnHeaderFooterSelected runs for a
        /// selection.
        /// </summary>
        private void BuildHeaderFooterTab(TabPage page)
        {
            page.BackColor = Color.White;

            Label label = new Label
            {
                Text      = StringTable.iy(),
                Location  = new Point(20, 20),
                AutoSize  = true,
                Font      = new Font(StringTable.iI(), 9.5f)
            };
            // DropDownList stops the user typing into the combo, so SelectedIndex is either an
            // entry index or -1.
            headerFooterCombo = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location      = new Point(210, 18),
                Size          = new Size(490, 25)
            };
            headerFooterCombo.SelectedIndexChanged += OnHeaderFooterSelected;

            Label label2 = new Label
            {
                Text      = StringTable.iZ(),
                Location  = new Point(20, 60),
                AutoSize  = true
            };
            // Subtitle is also the name shown in this entry's combo text, but the combo text is
            // not rebuilt when this box changes.
            subtitleBox = new TextBox
            {
                Location = new Point(210, 58),
                Size     = new Size(490, 25)
            };

            Label label3 = new Label
            {
                Text      = StringTable.iz(),
                Location  = new Point(20, 100),
                AutoSize  = true
            };
            headerTextBox = new TextBox
            {
                Location = new Point(210, 98),
                Size     = new Size(395, 25)
            };
            // The starting sizes 12, 12, 13 and 12 here match the fallbacks OnHeaderFooterSelected
            // uses for non-positive stored sizes.
            headerSizeInput = CreateSizeInput(12.0m, new Point(615, 98));
            Label label4 = new Label
            {
                Text      = StringTable.JA(),
                Location  = new Point(676, 101),
                Size      = new Size(24, 20),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            Label label5 = new Label
            {
                Text      = StringTable.Ja(),
                Location  = new Point(20, 140),
                AutoSize  = true
            };
            authorBox = new TextBox
            {
                Location = new Point(210, 138),
                Size     = new Size(395, 25)
            };
            titleSizeInput = CreateSizeInput(12.0m, new Point(615, 138));
            Label label6 = new Label
            {
                Text      = StringTable.JA(),
                Location  = new Point(676, 141),
                Size      = new Size(24, 20),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            Label label7 = new Label
            {
                Text      = StringTable.JB(),
                Location  = new Point(20, 180),
                AutoSize  = true
            };
            footerTextBox = new TextBox
            {
                Location = new Point(210, 178),
                Size     = new Size(395, 25)
            };
            footerSizeInput = CreateSizeInput(13.0m, new Point(615, 178));
            Label label8 = new Label
            {
                Text      = StringTable.JA(),
                Location  = new Point(676, 181),
                Size      = new Size(24, 20),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            Label label9 = new Label
            {
                Text      = StringTable.Jb(),
                Location  = new Point(20, 220),
                AutoSize  = true
            };
            notesBox = new TextBox
            {
                Location = new Point(210, 218),
                Size     = new Size(395, 25)
            };
            notesSizeInput = CreateSizeInput(12.0m, new Point(615, 218));
            Label label10 = new Label
            {
                Text      = StringTable.JA(),
                Location  = new Point(676, 221),
                Size      = new Size(24, 20),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            Label label11 = new Label
            {
                Text      = StringTable.JC(),
                Location  = new Point(20, 270),
                Size      = new Size(680, 45),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            page.Controls.Add(label);
            page.Controls.Add(headerFooterCombo);
            page.Controls.Add(label2);
            page.Controls.Add(subtitleBox);
            page.Controls.Add(label3);
            page.Controls.Add(headerTextBox);
            page.Controls.Add(headerSizeInput);
            page.Controls.Add(label4);
            page.Controls.Add(label5);
            page.Controls.Add(authorBox);
            page.Controls.Add(titleSizeInput);
            page.Controls.Add(label6);
            page.Controls.Add(label7);
            page.Controls.Add(footerTextBox);
            page.Controls.Add(footerSizeInput);
            page.Controls.Add(label8);
            page.Controls.Add(label9);
            page.Controls.Add(notesBox);
            page.Controls.Add(notesSizeInput);
            page.Controls.Add(label10);
            page.Controls.Add(label11);
        }

        /// <summary>
        /// The range test also rejects -1, which the combo reports with nothing selected, and any
        /// index past the list's end; the fields then keep their previous contents. Null texts
        /// become StringTable.A() and non-positive sizes take the inputs' defaults, so HeaderSize 0
        /// shows 12 and FooterSize -1 shows 13. A positive stored size must fit the inputs' 6–72
        /// range.
        /// </summary>
        private void OnHeaderFooterSelected(object sender, EventArgs e)
        {
            int selectedIndex = headerFooterCombo.SelectedIndex;
            if (selectedIndex >= 0 && selectedIndex < LayoutStore.Instance().HeaderFooters.Count)
            {
                // Choosing another entry overwrites whatever was typed for the previous one; only
                // the entry selected when Save is clicked is written back.
                HeaderFooterSettings settings = LayoutStore.Instance().HeaderFooters[selectedIndex];
                subtitleBox.Text = settings.Subtitle ?? StringTable.A();
                headerTextBox.Text = settings.HeaderText ?? StringTable.A();
                headerSizeInput.Value = (decimal)((settings.HeaderSize > 0f) ? settings.HeaderSize : 12f);
                authorBox.Text = settings.Author ?? StringTable.A();
                titleSizeInput.Value = (decimal)((settings.TitleSize > 0f) ? settings.TitleSize : 12f);
                footerTextBox.Text = settings.FooterText ?? StringTable.A();
                footerSizeInput.Value = (decimal)((settings.FooterSize > 0f) ? settings.FooterSize : 13f);
                notesBox.Text = settings.Notes ?? StringTable.A();
                notesSizeInput.Value = (decimal)((settings.NotesSize > 0f) ? settings.NotesSize : 12f);
            }
        }

        /// <summary>
        /// Same layout as the header and footer tab, reusing its selector and first-row captions;
        /// the starting sizes 14, 14, 13 and 13 match OnCaptionSelected's fallbacks.
        /// </summary>
        private void BuildCaptionTab(TabPage page)
        {
            page.BackColor = Color.White;

            Label label = new Label
            {
                Text     = StringTable.iy(),
                Location = new Point(20, 20),
                AutoSize = true
            };
            captionCombo = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location      = new Point(210, 18),
                Size          = new Size(490, 25)
            };
            captionCombo.SelectedIndexChanged += OnCaptionSelected;

            Label label2 = new Label
            {
                Text     = StringTable.iZ(),
                Location = new Point(20, 60),
                AutoSize = true
            };
            labelBox = new TextBox
            {
                Location = new Point(210, 58),
                Size     = new Size(490, 25)
            };
            Label label3 = new Label
            {
                Text     = StringTable.Jc(),
                Location = new Point(20, 100),
                AutoSize = true
            };
            summaryBox = new TextBox
            {
                Location = new Point(210, 98),
                Size     = new Size(395, 25)
            };
            summarySizeInput = CreateSizeInput(14.0m, new Point(615, 98));
            Label label4 = new Label
            {
                Text      = StringTable.JA(),
                Location  = new Point(676, 101),
                Size      = new Size(24, 20),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            Label label5 = new Label
            {
                Text     = StringTable.JD(),
                Location = new Point(20, 140),
                AutoSize = true
            };
            tagBox = new TextBox
            {
                Location = new Point(210, 138),
                Size     = new Size(395, 25)
            };
            captionSizeInput = CreateSizeInput(14.0m, new Point(615, 138));
            Label label6 = new Label
            {
                Text      = StringTable.JA(),
                Location  = new Point(676, 141),
                Size      = new Size(24, 20),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            Label label7 = new Label
            {
                Text     = StringTable.Jd(),
                Location = new Point(20, 180),
                AutoSize = true
            };
            remarkBox = new TextBox
            {
                Location = new Point(210, 178),
                Size     = new Size(395, 25)
            };
            remarkSizeInput = CreateSizeInput(13.0m, new Point(615, 178));
            Label label8 = new Label
            {
                Text      = StringTable.JA(),
                Location  = new Point(676, 181),
                Size      = new Size(24, 20),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            Label label9 = new Label
            {
                Text     = StringTable.Jb(),
                Location = new Point(20, 220),
                AutoSize = true
            };
            commentBox = new TextBox
            {
                Location = new Point(210, 218),
                Size     = new Size(395, 25)
            };
            commentSizeInput = CreateSizeInput(13.0m, new Point(615, 218));
            Label label10 = new Label
            {
                Text      = StringTable.JA(),
                Location  = new Point(676, 221),
                Size      = new Size(24, 20),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            Label label11 = new Label
            {
                Text      = StringTable.JE(),
                Location  = new Point(20, 270),
                Size      = new Size(680, 45),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            page.Controls.Add(label);
            page.Controls.Add(captionCombo);
            page.Controls.Add(label2);
            page.Controls.Add(labelBox);
            page.Controls.Add(label3);
            page.Controls.Add(summaryBox);
            page.Controls.Add(summarySizeInput);
            page.Controls.Add(label4);
            page.Controls.Add(label5);
            page.Controls.Add(tagBox);
            page.Controls.Add(captionSizeInput);
            page.Controls.Add(label6);
            page.Controls.Add(label7);
            page.Controls.Add(remarkBox);
            page.Controls.Add(remarkSizeInput);
            page.Controls.Add(label8);
            page.Controls.Add(label9);
            page.Controls.Add(commentBox);
            page.Controls.Add(commentSizeInput);
            page.Controls.Add(label10);
            page.Controls.Add(label11);
        }

        /// <summary>
        /// Mirrors OnHeaderFooterSelected for the caption list: the index is checked against the
        /// current count, null strings become StringTable.A(), and sizes of zero or less show as 14
        /// for summary and caption and 13 for remark and comment.
        /// </summary>
        private void OnCaptionSelected(object sender, EventArgs e)
        {
            int selectedIndex = captionCombo.SelectedIndex;
            if (selectedIndex >= 0 && selectedIndex < LayoutStore.Instance().Captions.Count)
            {
                CaptionSettings settings = LayoutStore.Instance().Captions[selectedIndex];
                labelBox.Text = settings.Label ?? StringTable.A();
                summaryBox.Text = settings.Summary ?? StringTable.A();
                summarySizeInput.Value = (decimal)((settings.SummarySize > 0f) ? settings.SummarySize : 14f);
                tagBox.Text = settings.Tag ?? StringTable.A();
                captionSizeInput.Value = (decimal)((settings.CaptionSize > 0f) ? settings.CaptionSize : 14f);
                remarkBox.Text = settings.Remark ?? StringTable.A();
                remarkSizeInput.Value = (decimal)((settings.RemarkSize > 0f) ? settings.RemarkSize : 13f);
                commentBox.Text = settings.Comment ?? StringTable.A();
                commentSizeInput.Value = (decimal)((settings.CommentSize > 0f) ? settings.CommentSize : 13f);
            }
        }

        /// <summary>
        /// Same row layout with three text-and-size rows, so the hint sits higher at y = 230; all
        /// three numeric inputs start at 14, matching OnItemSelected's fallback.
        /// </summary>
        private void BuildItemTab(TabPage page)
        {
            page.BackColor = Color.White;

            Label label = new Label
            {
                Text     = StringTable.Je(),
                Location = new Point(20, 20),
                AutoSize = true
            };
            itemCombo = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location      = new Point(210, 18),
                Size          = new Size(490, 25)
            };
            itemCombo.SelectedIndexChanged += OnItemSelected;

            Label label2 = new Label
            {
                Text     = StringTable.iZ(),
                Location = new Point(20, 60),
                AutoSize = true
            };
            descriptionBox = new TextBox
            {
                Location = new Point(210, 58),
                Size     = new Size(490, 25)
            };
            Label label3 = new Label
            {
                Text     = StringTable.JF(),
                Location = new Point(20, 100),
                AutoSize = true
            };
            categoryBox = new TextBox
            {
                Location = new Point(210, 98),
                Size     = new Size(395, 25)
            };
            weightInput = CreateSizeInput(14.0m, new Point(615, 98));
            Label label4 = new Label
            {
                Text      = StringTable.JA(),
                Location  = new Point(676, 101),
                Size      = new Size(24, 20),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            Label label5 = new Label
            {
                Text     = StringTable.Jf(),
                Location = new Point(20, 140),
                AutoSize = true
            };
            codeBox = new TextBox
            {
                Location = new Point(210, 138),
                Size     = new Size(395, 25)
            };
            rankInput = CreateSizeInput(14.0m, new Point(615, 138));
            Label label6 = new Label
            {
                Text      = StringTable.JA(),
                Location  = new Point(676, 141),
                Size      = new Size(24, 20),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            Label label7 = new Label
            {
                Text     = StringTable.JG(),
                Location = new Point(20, 180),
                AutoSize = true
            };
            groupTextBox = new TextBox
            {
                Location = new Point(210, 178),
                Size     = new Size(395, 25)
            };
            priorityInput = CreateSizeInput(14.0m, new Point(615, 178));
            Label label8 = new Label
            {
                Text      = StringTable.JA(),
                Location  = new Point(676, 181),
                Size      = new Size(24, 20),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            Label label9 = new Label
            {
                Text      = StringTable.Jg(),
                Location  = new Point(20, 230),
                Size      = new Size(680, 45),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            page.Controls.Add(label);
            page.Controls.Add(itemCombo);
            page.Controls.Add(label2);
            page.Controls.Add(descriptionBox);
            page.Controls.Add(label3);
            page.Controls.Add(categoryBox);
            page.Controls.Add(weightInput);
            page.Controls.Add(label4);
            page.Controls.Add(label5);
            page.Controls.Add(codeBox);
            page.Controls.Add(rankInput);
            page.Controls.Add(label6);
            page.Controls.Add(label7);
            page.Controls.Add(groupTextBox);
            page.Controls.Add(priorityInput);
            page.Controls.Add(label8);
            page.Controls.Add(label9);
        }

        /// <summary>
        /// Weight, Rank and Priority of zero or less show as 14, and each shown value must fit the
        /// 6–72 range these inputs share.
        /// </summary>
        private void OnItemSelected(object sender, EventArgs e)
        {
            int selectedIndex = itemCombo.SelectedIndex;
            if (selectedIndex >= 0 && selectedIndex < LayoutStore.Instance().Items.Count)
            {
                ItemSettings item = LayoutStore.Instance().Items[selectedIndex];
                descriptionBox.Text = item.Description ?? StringTable.A();
                categoryBox.Text = item.Category ?? StringTable.A();
                weightInput.Value = (decimal)((item.Weight > 0f) ? item.Weight : 14f);
                codeBox.Text = item.Code ?? StringTable.A();
                rankInput.Value = (decimal)((item.Rank > 0f) ? item.Rank : 14f);
                groupTextBox.Text = item.Group ?? StringTable.A();
                priorityInput.Value = (decimal)((item.Priority > 0f) ? item.Priority : 14f);
            }
        }

        /// <summary>
        /// One heading row with its own size input, then a 205-pixel multiline content box with a
        /// vertical scroll bar, and the content size input placed under it at y = 315.
        /// </summary>
        private void BuildGroupTab(TabPage page)
        {
            page.BackColor = Color.White;

            Label label = new Label
            {
                Text     = StringTable.JH(),
                Location = new Point(20, 20),
                AutoSize = true
            };
            groupInfoCombo = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location      = new Point(210, 18),
                Size          = new Size(490, 25)
            };
            groupInfoCombo.SelectedIndexChanged += OnGroupSelected;

            Label label2 = new Label
            {
                Text     = StringTable.Jh(),
                Location = new Point(20, 60),
                AutoSize = true
            };
            headingBox = new TextBox
            {
                Location = new Point(210, 58),
                Size     = new Size(395, 25)
            };
            // Starting sizes 12 for the heading and 11 for the content match OnGroupSelected's
            // fallbacks.
            headingSizeInput = CreateSizeInput(12.0m, new Point(615, 58));
            Label label3 = new Label
            {
                Text      = StringTable.JA(),
                Location  = new Point(676, 61),
                Size      = new Size(24, 20),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            Label label4 = new Label
            {
                Text     = StringTable.JI(),
                Location = new Point(20, 100),
                AutoSize = true
            };
            // Its text is saved without Trim, so leading and trailing spaces and line breaks are
            // kept, unlike the other text fields.
            contentBox = new TextBox
            {
                Location   = new Point(210, 98),
                Size       = new Size(490, 205),
                Multiline  = true,
                ScrollBars = ScrollBars.Vertical,
                Font       = new Font(StringTable.iI(), 9.5f)
            };

            Label label5 = new Label
            {
                Text     = StringTable.Ji(),
                Location = new Point(20, 318),
                AutoSize = true,
                Font     = new Font(StringTable.iI(), 9.5f)
            };
            contentSizeInput = CreateSizeInput(11.0m, new Point(210, 315));
            Label label6 = new Label
            {
                Text      = StringTable.JA(),
                Location  = new Point(272, 318),
                Size      = new Size(24, 20),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            Label label7 = new Label
            {
                Text      = StringTable.JJ(),
                Location  = new Point(20, 350),
                Size      = new Size(680, 40),
                ForeColor = Color.DimGray,
                Font      = new Font(StringTable.iI(), 9.0f)
            };

            page.Controls.Add(label);
            page.Controls.Add(groupInfoCombo);
            page.Controls.Add(label2);
            page.Controls.Add(headingBox);
            page.Controls.Add(headingSizeInput);
            page.Controls.Add(label3);
            page.Controls.Add(label4);
            page.Controls.Add(contentBox);
            page.Controls.Add(label5);
            page.Controls.Add(contentSizeInput);
            page.Controls.Add(label6);
            page.Controls.Add(label7);
        }

        /// <summary>
        /// Maps a GroupInfo onto the tab: Label to the heading box, PrimarySize to its size,
        /// Description to the content box and SecondarySize to the content size, with 12 and 11
        /// shown for non-positive sizes.
        /// </summary>
        private void OnGroupSelected(object sender, EventArgs e)
        {
            int selectedIndex = groupInfoCombo.SelectedIndex;
            if (selectedIndex >= 0 && selectedIndex < LayoutStore.Instance().Groups.Count)
            {
                GroupInfo info = LayoutStore.Instance().Groups[selectedIndex];
                headingBox.Text = info.Label ?? StringTable.A();
                headingSizeInput.Value = (decimal)((info.PrimarySize > 0f) ? info.PrimarySize : 12f);
                contentBox.Text = info.Description ?? StringTable.A();
                contentSizeInput.Value = (decimal)((info.SecondarySize > 0f) ? info.SecondarySize : 11f);
            }
        }

        /// <summary>
        /// EnsureLoaded comes first so the AppSettings getters below read stored values. Checking
        /// the radios raises OnModeChanged only when hd05 is stored, because nd30Radio is already
        /// checked from construction; the if block therefore repeats the mode setup so the nd30
        /// case gets its title, enabled inputs and saved margins too. FillCombos runs last.
        /// </summary>
        private void LoadValues()
        {
            AppSettings.EnsureLoaded();

            // When hd05 is stored, unchecking nd30Radio first raises OnModeChanged while hd05Radio
            // is still unchecked, briefly taking the nd30 branch; the next line's change then
            // applies the hd05 branch.
            nd30Radio.Checked = !AppSettings.IsHd05();
            hd05Radio.Checked = AppSettings.IsHd05();

            if (AppSettings.IsHd05())
            {
                marginGroup.Text = StringTable.iw();
                SetMargins(AppSettings.DefaultTopMargin, AppSettings.DefaultBottomMargin, AppSettings.DefaultLeftMargin, AppSettings.MinRightMargin);
                SetMarginsEnabled(false);
                rightMarginHintLabel.Text = StringTable.iX();
            }
            else
            {
                marginGroup.Text = StringTable.iY();
                SetMarginsEnabled(true);
                rightMarginHintLabel.Text   = StringTable.ir();
                topMarginInput.Value  = (decimal)AppSettings.TopMargin();
                bottomMarginInput.Value  = (decimal)AppSettings.BottomMargin();
                leftMarginInput.Value  = (decimal)AppSettings.LeftMargin();
                rightMarginInput.Value  = (decimal)AppSettings.RightMargin();
            }

            // Checking the box raises OnCheckRulerChanged only when the stored value differs from
            // the unchecked start; the explicit Enabled assignment sets the same state in either
            // case.
            checkRulerCheckBox.Checked  = AppSettings.CheckRulerLines();
            // The stored tolerance must lie within the input's 0–100 range.
            rulerToleranceInput.Value    = (decimal)AppSettings.RulerTolerancePct();
            rulerToleranceInput.Enabled  = AppSettings.CheckRulerLines();

            // A stored size of zero or less shows 13.0, while 10.5 is shown as it is; a positive
            // value must fit the input's 8–24 range.
            fontSizeInput.Value    = (decimal)((AppSettings.FontSize() > 0f) ? AppSettings.FontSize() : 13f);

            // Runs last so that selecting each combo's first entry fills the list tabs after the
            // margins tab is set up.
            FillCombos();
        }

        /// <summary>
        /// Rebuilds each combo from its LayoutStore list, passing index + 1 and the entry's name to
        /// string.Format with StringTable.Jj(), so the third entry (index 2) gets 3. Clearing drops
        /// the selection to -1, so setting SelectedIndex to 0 raises the selection handler and
        /// loads the first entry into the fields; an empty list leaves its combo unselected and the
        /// fields unchanged.
        /// </summary>
        private void FillCombos()
        {
            headerFooterCombo.Items.Clear();
            for (int index = 0; index < LayoutStore.Instance().HeaderFooters.Count; index++)
            {
                HeaderFooterSettings settings = LayoutStore.Instance().HeaderFooters[index];
                // Items hold only display text; an entry's position, not its text, links it to the
                // list.
                headerFooterCombo.Items.Add(string.Format(StringTable.Jj(), index + 1, settings.Subtitle));
            }
            if (headerFooterCombo.Items.Count > 0) headerFooterCombo.SelectedIndex = 0;

            captionCombo.Items.Clear();
            for (int index = 0; index < LayoutStore.Instance().Captions.Count; index++)
            {
                CaptionSettings settings = LayoutStore.Instance().Captions[index];
                captionCombo.Items.Add(string.Format(StringTable.Jj(), index + 1, settings.Label));
            }
            if (captionCombo.Items.Count > 0) captionCombo.SelectedIndex = 0;

            itemCombo.Items.Clear();
            for (int index = 0; index < LayoutStore.Instance().Items.Count; index++)
            {
                ItemSettings item = LayoutStore.Instance().Items[index];
                itemCombo.Items.Add(string.Format(StringTable.Jj(), index + 1, item.Description));
            }
            if (itemCombo.Items.Count > 0) itemCombo.SelectedIndex = 0;

            groupInfoCombo.Items.Clear();
            for (int index = 0; index < LayoutStore.Instance().Groups.Count; index++)
            {
                GroupInfo info = LayoutStore.Instance().Groups[index];
                groupInfoCombo.Items.Add(string.Format(StringTable.Jj(), index + 1, info.Label));
            }
            if (groupInfoCombo.Items.Count > 0) groupInfoCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Writes in order: mode, margins and ruler options go to AppSettings and are saved, then
        /// the font size, then each tab's fields are copied into the entry selected in its combo
        /// before LayoutStore.SaveSettings. Any exception skips the remaining steps, shows
        /// StringTable.JL() followed by the exception message, and leaves the dialog open;
        /// assignments already made are not undone.
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {
            try
            {
                // Lưu khuôn khổ
                AppSettings.StandardMode(hd05Radio.Checked ? Toggle.On : Toggle.Off);
                // In hd05 mode these are the locked defaults with MinRightMargin, because
                // OnModeChanged set the inputs to them and disabled editing.
                AppSettings.TopMargin((float)topMarginInput.Value);
                AppSettings.BottomMargin((float)bottomMarginInput.Value);
                AppSettings.LeftMargin((float)leftMarginInput.Value);
                AppSettings.RightMargin((float)rightMarginInput.Value);

                AppSettings.CheckRulerLines(checkRulerCheckBox.Checked);
                AppSettings.RulerTolerancePct((int)rulerToleranceInput.Value);
                // SaveStandardMode and SaveCurrent run only after the mode, margin and ruler
                // values above have all been assigned.
                AppSettings.SaveStandardMode();
                AppSettings.SaveCurrent();

                // Lưu kích thước phông
                AppSettings.SaveFontSize((float)fontSizeInput.Value);

                // A section whose combo has no valid selection, such as one with an empty list, is
                // skipped and its fields are stored nowhere.
                int selectedIndex = headerFooterCombo.SelectedIndex;
                if (selectedIndex >= 0 && selectedIndex < LayoutStore.Instance().HeaderFooters.Count)
                {
                    HeaderFooterSettings settings = LayoutStore.Instance().HeaderFooters[selectedIndex];
                    // Texts are trimmed before storing, and sizes go from the decimal inputs to
                    // float, so 12.5m is stored as 12.5f.
                    settings.Subtitle = subtitleBox.Text.Trim();
                    settings.HeaderText = headerTextBox.Text.Trim();
                    settings.HeaderSize = (float)headerSizeInput.Value;
                    settings.Author = authorBox.Text.Trim();
                    settings.TitleSize = (float)titleSizeInput.Value;
                    settings.FooterText = footerTextBox.Text.Trim();
                    settings.FooterSize = (float)footerSizeInput.Value;
                    settings.Notes = notesBox.Text.Trim();
                    settings.NotesSize = (float)notesSizeInput.Value;
                }

                int selectedIndex2 = captionCombo.SelectedIndex;
                if (selectedIndex2 >= 0 && selectedIndex2 < LayoutStore.Instance().Captions.Count)
                {
                    CaptionSettings caption = LayoutStore.Instance().Captions[selectedIndex2];
                    caption.Label = labelBox.Text.Trim();
                    caption.Summary = summaryBox.Text.Trim();
                    caption.SummarySize = (float)summarySizeInput.Value;
                    caption.Tag = tagBox.Text.Trim();
                    caption.CaptionSize = (float)captionSizeInput.Value;
                    caption.Remark = remarkBox.Text.Trim();
                    caption.RemarkSize = (float)remarkSizeInput.Value;
                    caption.Comment = commentBox.Text.Trim();
                    caption.CommentSize = (float)commentSizeInput.Value;
                }

                int selectedIndex3 = itemCombo.SelectedIndex;
                if (selectedIndex3 >= 0 && selectedIndex3 < LayoutStore.Instance().Items.Count)
                {
                    ItemSettings item = LayoutStore.Instance().Items[selectedIndex3];
                    item.Description = descriptionBox.Text.Trim();
                    item.Category = categoryBox.Text.Trim();
                    item.Weight = (float)weightInput.Value;
                    item.Code = codeBox.Text.Trim();
                    item.Rank = (float)rankInput.Value;
                    item.Group = groupTextBox.Text.Trim();
                    item.Priority = (float)priorityInput.Value;
                }

                int selectedIndex4 = groupInfoCombo.SelectedIndex;
                if (selectedIndex4 >= 0 && selectedIndex4 < LayoutStore.Instance().Groups.Count)
                {
                    GroupInfo info = LayoutStore.Instance().Groups[selectedIndex4];
                    info.Label = headingBox.Text.Trim();
                    info.PrimarySize = (float)headingSizeInput.Value;
                    info.Description = contentBox.Text;
                    info.SecondarySize = (float)contentSizeInput.Value;
                }

                // Writes the LayoutStore lists once all four entries are updated in memory; only
                // after it returns is success reported and the dialog closed with DialogResult.OK.
                LayoutStore.SaveSettings();
                MessageBox.Show(StringTable.JK(), StringTable.Jk(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(StringTable.JL() + ex.Message, StringTable.Jl(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Acts only after the user answers Yes. Resets the layout lists through
        /// LayoutStore.ResetSettings, returns the margins tab to nd30 mode with all four default
        /// margins, ruler checking off, tolerance 0 and font size 13, then reloads the combos. Only
        /// the font size is saved at once; the mode, margins and ruler options reach AppSettings
        /// only if Save is clicked afterwards.
        /// </summary>
        private void OnResetClick(object sender, EventArgs e)
        {
            if (MessageBox.Show(StringTable.JM(), StringTable.Jm(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                LayoutStore.ResetSettings();
                // If hd05 was checked, this raises OnModeChanged, which re-enables the inputs and
                // loads the saved margins; the next line then replaces those with the defaults, so
                // it must stay after this one. If nd30 was already checked no event fires and the
                // controls keep their nd30 state.
                nd30Radio.Checked     = true;
                SetMargins(AppSettings.DefaultTopMargin, AppSettings.DefaultBottomMargin, AppSettings.DefaultLeftMargin, AppSettings.DefaultRightMargin);
                // Unchecking raises OnCheckRulerChanged, which disables the tolerance input.
                checkRulerCheckBox.Checked     = false;
                rulerToleranceInput.Value       = 0m;
                fontSizeInput.Value       = 13.0m;
                AppSettings.SaveFontSize(13f);
                // Refilling selects the first entry of each reset list, so the fields show the
                // reset data rather than what was shown before.
                FillCombos();
                MessageBox.Show(StringTable.JN(), StringTable.gb(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Closes without setting DialogResult, so a caller using ShowDialog receives
        /// DialogResult.Cancel and nothing changed since the last save is written.
        /// </summary>
        private void OnCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Restores the default right margin, unlike OnMinimumMarginsClick; both preset buttons are
        /// disabled in hd05 mode.
        /// </summary>
        private void OnDefaultMarginsClick(object sender, EventArgs e)
        {
            SetMargins(AppSettings.DefaultTopMargin, AppSettings.DefaultBottomMargin, AppSettings.DefaultLeftMargin, AppSettings.DefaultRightMargin);
        }

        /// <summary>
        /// Same as the default preset except the right margin, which takes
        /// AppSettings.MinRightMargin, the value hd05 mode locks in.
        /// </summary>
        private void OnMinimumMarginsClick(object sender, EventArgs e)
        {
            SetMargins(AppSettings.DefaultTopMargin, AppSettings.DefaultBottomMargin, AppSettings.DefaultLeftMargin, AppSettings.MinRightMargin);
        }

        /// <summary>
        /// Tolerance is editable only while ruler checking is on, but OnSaveClick stores the
        /// tolerance value either way.
        /// </summary>
        private void OnCheckRulerChanged(object sender, EventArgs e)
        {
            rulerToleranceInput.Enabled = checkRulerCheckBox.Checked;
        }

        /// <summary>
        /// Resets the status text on every margin change, which also replaces the text
        /// OnModeChanged sets in hd05 mode.
        /// </summary>
        private void OnMarginValueChanged(object sender, EventArgs e)
        {
            if (statusLabel != null)
            {
                statusLabel.Text = StringTable.A();
            }
        }
    }
}
