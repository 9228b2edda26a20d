/*
 * Tests cover SettingsForm and the two stores it writes. AppSettings keeps margins, font size,
 * ruler options and the standard mode in the registry, and LayoutStore keeps layout lists such as
 * headers and groups in a JSON file. Values are reloaded with LoadFromRegistry or LoadSettings to
 * prove they survived saving. Margin tests pin the accepted bounds and show that HD05 overrides
 * the margins without losing the custom ones saved earlier.
 */
using System.Windows.Forms;
using DALNELOR.TheThucVanBan;
using Xunit;

namespace TheThucVanBan.Tests
{
    /// <summary>Cấu hình (SettingsForm) và các quy tắc nó dựa vào: AppSettings, LayoutStore.</summary>
    public class SettingsTests
    {
        /// <summary>
        /// Each test starts from reset registry values and layout file.
        /// </summary>
        public SettingsTests() { Ui.ResetStoredSettings(); }

        [Fact]
        public void SaveKeepsStandardMarginAndPresetAfterReload()
        {
            var form = new SettingsForm();
            form.Show();
            // Margins are entered in centimetres. The header text ends with a space, which the
            // reload below shows was trimmed on save.
            Ui.Get<NumericUpDown>(form, "topMarginInput").Value = 2.4m;
            Ui.Get<ComboBox>(form, "headerFooterCombo").SelectedIndex = 1;
            Ui.Get<TextBox>(form, "headerTextBox").Text = "CÔNG TY ĐIỆN LỰC THÁI BÌNH ";
            Ui.Get<ComboBox>(form, "groupInfoCombo").SelectedIndex = 0;
            Ui.Get<NumericUpDown>(form, "contentSizeInput").Value = 10m;
            Ui.Get<NumericUpDown>(form, "fontSizeInput").Value = 14m;
            // Ui.Answer confirms the single message box shown on save before the form closes with
            // OK.
            var shown = Ui.Answer(DialogResult.OK, () => ((Button)form.AcceptButton).PerformClick());

            Assert.Single(shown);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            AppSettings.LoadFromRegistry();
            LayoutStore.LoadSettings();
            Assert.Equal(2.4f, AppSettings.TopMargin(), 3);
            Assert.Equal(14f, AppSettings.FontSize());
            Assert.Equal("CÔNG TY ĐIỆN LỰC THÁI BÌNH", LayoutStore.Instance().HeaderFooters[1].HeaderText);
            Assert.Equal(10f, LayoutStore.Instance().Groups[0].SecondarySize);

            // Chế độ HD05: lề cố định, ô lề bị khoá; sau khi lưu, chế độ còn nguyên khi đọc lại.
            form = new SettingsForm();
            form.Show();
            // Choosing HD05 locks the margin inputs and sets the right one to 1.5cm. After saving,
            // the mode survives a reload and is labelled "HD05".
            Ui.Get<RadioButton>(form, "hd05Radio").Checked = true;
            Assert.False(Ui.Get<NumericUpDown>(form, "topMarginInput").Enabled);
            Assert.Equal(1.5m, Ui.Get<NumericUpDown>(form, "rightMarginInput").Value);
            Ui.Answer(DialogResult.OK, () => ((Button)form.AcceptButton).PerformClick());
            AppSettings.LoadFromRegistry();
            Assert.True(AppSettings.IsHd05());
            Assert.Equal("HD05", AppSettings.StandardLabel());
        }

        [Fact]
        public void OutOfRangeMarginIsNotStored()
        {
            var form = new SettingsForm();
            form.Show();
            // A 4.0cm left margin is out of range, so the stored value stays 3.0. SaveMargins then
            // rejects a left margin of 3.6 with an error naming it. The comma is swapped for a
            // point because the number may be formatted with a decimal comma.
            Ui.Get<NumericUpDown>(form, "leftMarginInput").Value = 4.0m;
            Ui.Answer(DialogResult.OK, () => ((Button)form.AcceptButton).PerformClick());
            AppSettings.LoadFromRegistry();
            Assert.Equal(3.0f, AppSettings.LeftMargin());

            string error;
            Assert.False(AppSettings.SaveMargins(2f, 2f, 3.6f, 2f, true, out error));
            Assert.Contains("3.6", error.Replace(',', '.'));
        }

        [Fact]
        public void ResetRestoresDefaults()
        {
            // Layout and margins are saved before the form opens, so the reset must undo stored
            // values as well as the font size and HD05 choice made in the form.
            LayoutStore.Instance().HeaderFooters[0].HeaderText = "X";
            LayoutStore.Instance().HeaderFooters.RemoveAt(1);
            LayoutStore.SaveSettings();
            string error;
            Assert.True(AppSettings.SaveMargins(2.5f, 2.5f, 3.5f, 1.5f, true, out error));
            var form = new SettingsForm();
            form.Show();
            Ui.Get<NumericUpDown>(form, "fontSizeInput").Value = 20m;
            Ui.Get<RadioButton>(form, "hd05Radio").Checked = true;
            // Both message boxes are answered Yes. The form then shows 13pt and 2.0cm margins, and
            // both stores hold their defaults again.
            var shown = Ui.Answer(DialogResult.Yes, () => Ui.Get<Button>(form, "resetButton").PerformClick());

            Assert.Equal(2, shown.Count);
            Assert.Equal(13m, Ui.Get<NumericUpDown>(form, "fontSizeInput").Value);
            Assert.Equal(2.0m, Ui.Get<NumericUpDown>(form, "topMarginInput").Value);
            Assert.Equal(2.0m, Ui.Get<NumericUpDown>(form, "rightMarginInput").Value);
            Assert.Equal(13f, AppSettings.FontSize());
            Assert.Equal(LayoutStore.CreateDefaults().HeaderFooters.Count, LayoutStore.Instance().HeaderFooters.Count);
            Assert.NotEqual("X", LayoutStore.Instance().HeaderFooters[0].HeaderText);
        }

        /// <summary>
        /// Valid rows sit at the ends 2.0/2.5 for top and bottom, 3.0/3.5 for left and 1.5/2.0 for
        /// right. Each invalid row steps 0.1 past one of them. A null error goes with success.
        /// </summary>
        [Theory]
        [InlineData(2.0f, 2.0f, 3.0f, 1.5f, true)]
        [InlineData(2.5f, 2.5f, 3.5f, 2.0f, true)]
        [InlineData(1.9f, 2.0f, 3.0f, 2.0f, false)]
        [InlineData(2.0f, 2.6f, 3.0f, 2.0f, false)]
        [InlineData(2.0f, 2.0f, 2.9f, 2.0f, false)]
        [InlineData(2.0f, 2.0f, 3.0f, 2.1f, false)]
        public void ValidateMarginsBounds(float top, float bottom, float left, float right, bool ok)
        {
            string error;
            Assert.Equal(ok, AppSettings.ValidateMargins(top, bottom, left, right, out error));
            Assert.Equal(ok, error == null);
        }

        [Fact]
        public void Hd05OverridesMargins()
        {
            string error;
            Assert.True(AppSettings.SaveMargins(2.5f, 2.5f, 3.5f, 2.0f, false, out error));
            // HD05 forces 2, 2, 3 and 1.5 cm and reports UseCustomMargins as false. Switching it
            // off restores the saved 2.5 top (25mm) and 2.0 right (20mm, compared in points).
            AppSettings.StandardMode(Toggle.On);
            Assert.Equal(new[] { 2f, 2f, 3f, 1.5f }, new[] { AppSettings.TopMargin(), AppSettings.BottomMargin(), AppSettings.LeftMargin(), AppSettings.RightMargin() });
            Assert.False(AppSettings.UseCustomMargins);
            AppSettings.StandardMode(Toggle.Off);
            Assert.Equal(25f, AppSettings.TopMarginMm(), 3);
            Assert.Equal(20f * AppSettings.PointsPerMillimetre, AppSettings.RightMarginPoints, 2);
        }

        [Fact]
        public void RegistryValuesSurviveAndBadOnesFallBack()
        {
            AppSettings.SaveRulerCheckOptions(true, 40);
            AppSettings.SaveFontSize(13.5f);
            AppSettings.StandardMode(Toggle.On);
            // The tolerance set to 0 here is replaced on reload by the stored 40.
            AppSettings.RulerTolerancePct(0);
            AppSettings.LoadFromRegistry();
            Assert.True(AppSettings.CheckRulerLines());
            Assert.Equal(40, AppSettings.RulerTolerancePct());
            Assert.Equal(13.5f, AppSettings.FontSize());
            Assert.Equal(Toggle.On, AppSettings.StandardMode());

            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(StringTables.StringTable.SettingsKeyPath()))
            {
                // A bad top margin and an opacity of 300 are written straight into the key. HD05
                // is turned off before reading the top margin so its fixed margins do not hide the
                // fallback to DefaultTopMargin. The ruler tolerance still reads 40, so one bad
                // value does not discard the others.
                key.SetValue(StringTables.StringTable.TopMarginValueName(), "9.9");
                key.SetValue(StringTables.StringTable.OpacityValueName(), 300);
            }
            AppSettings.LoadFromRegistry();
            AppSettings.StandardMode(Toggle.Off);
            Assert.Equal(AppSettings.DefaultTopMargin, AppSettings.TopMargin());
            Assert.Equal(40, AppSettings.RulerTolerancePct());
        }

        [Fact]
        public void MergeDefaultsAddsWhatSavedFileLacks()
        {
            var saved = new LayoutConfig();
            saved.HeaderFooters.Add(new HeaderFooterSettings { Title = "Riêng", HeaderText = "PHÒNG KỸ THUẬT" });
            saved.Items = null;
            // The saved entry stays first, with the default header/footers after it. Null Items
            // and the other lists end up as long as the defaults.
            LayoutStore.MergeDefaults(saved);
            var defaults = LayoutStore.CreateDefaults();
            Assert.Equal("Riêng", saved.HeaderFooters[0].Title);
            Assert.Equal(defaults.HeaderFooters.Count + 1, saved.HeaderFooters.Count);
            Assert.Equal(defaults.Items.Count, saved.Items.Count);
            Assert.Equal(defaults.Groups.Count, saved.Groups.Count);
            Assert.Equal(defaults.Captions.Count, saved.Captions.Count);

            // File JSON thiếu mục: đọc lại thì được bổ sung và cỡ chữ tối thiểu được đặt.
            string path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), StringTables.StringTable.QB(), StringTables.StringTable.Qb());
            // A file holding one header/footer with only a title loads with TitleSize 12, and its
            // missing groups are filled from the defaults.
            System.IO.File.WriteAllText(path, "{\"HeaderFooters\":[{\"Title\":\"Riêng\"}]}");
            LayoutStore.LoadSettings();
            Assert.Equal(12f, LayoutStore.Instance().HeaderFooters[0].TitleSize);
            Assert.Equal(defaults.Groups.Count, LayoutStore.Instance().Groups.Count);
        }
    }
}
