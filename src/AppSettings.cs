/*
 * Keeps page-margin, standard-mode, ruler-check and font-size settings in static fields that are
 * read lazily from one per-user registry key and written back by the Save methods. Every public
 * getter, and every setter except StandardMode, calls EnsureLoaded first. The first access
 * therefore triggers a single LoadFromRegistry, and any stored value that is unreadable or out of
 * range falls back to a default. Selecting HD05 makes the margin getters return fixed values and
 * hides the custom-margin flag, while the stored fields stay untouched. Margins are held in
 * centimetres and converted to millimetres and then to points.
 */
using System;
using System.Globalization;
using Microsoft.Win32;
using StringTables;

namespace DALNELOR.TheThucVanBan
{
    /// <summary>
    /// Quản lý cấu hình lề, font và cỡ chữ: lưu/đọc Registry HKCU (theo người dùng).
    /// </summary>
    public static class AppSettings
    {
        /// <summary>
        /// Millimetre-to-point factor, 72 points per inch over 25.4 mm. The margin constants below
        /// are centimetres. For top, bottom and left the Default value is the lower bound of the
        /// accepted range. For right it is the upper bound, with MinRightMargin as the lower.
        /// </summary>
        public const float PointsPerMillimetre = 2.83465f;
        public const float DefaultTopMargin = 2.0f;
        public const float MaxTopMargin = 2.5f;
        public const float DefaultBottomMargin = 2.0f;
        public const float MaxBottomMargin = 2.5f;
        public const float DefaultLeftMargin = 3.0f;
        public const float MaxLeftMargin = 3.5f;
        public const float MinRightMargin = 1.5f;
        public const float DefaultRightMargin = 2.0f;
        public const float DefaultHeaderMargin = 2.0f;
        public const float DefaultFooterMargin = 2.0f;
        public const float MaxFooterMargin = 3.0f;
        public const float DefaultSpacing = 2.0f;
        public const float DefaultIndent = 2.0f;
        public const float DefaultLineGap = 2.0f;
        public const float MaxLineGap = 3.0f;
        public const float MinLineGap = 1.5f;

        /// <summary>
        /// Set once a load attempt has finished, successful or not, and also by a successful
        /// SaveMargins; while it is false, the first access through EnsureLoaded reads the
        /// registry.
        /// </summary>
        private static bool loaded = false;
        /// <summary>
        /// These fields hold the stored, un-overridden values; they start at the defaults, which
        /// stay in place when the registry key is absent.
        /// </summary>
        private static float topMargin = DefaultTopMargin;
        private static float bottomMargin = DefaultBottomMargin;
        private static float leftMargin = DefaultLeftMargin;
        private static float rightMargin = DefaultRightMargin;
        private static bool useCustomMargins = true;
        private static Toggle standardMode = Toggle.Off;
        private static bool checkRulerLines = false;
        private static int rulerTolerancePct = 0;                // 0-100
        private static float fontSize = 13.0f;         // pt

        /// <summary>
        /// Like the other plain accessors, both forms force the first registry load, so a value set
        /// before any read is not overwritten afterwards by LoadFromRegistry. Setting only changes
        /// memory; SaveFontSize or SaveMargins persists it.
        /// </summary>
        public static float FontSize() { EnsureLoaded(); return fontSize; }
        public static void FontSize(float value) { EnsureLoaded(); fontSize = value; }

        public static bool CheckRulerLines() { EnsureLoaded(); return checkRulerLines; }
        public static void CheckRulerLines(bool value) { EnsureLoaded(); checkRulerLines = value; }

        /// <summary>Tỷ lệ (0-100%)</summary>
        public static int RulerTolerancePct() { EnsureLoaded(); return rulerTolerancePct; }
        public static void RulerTolerancePct(int value) { EnsureLoaded(); rulerTolerancePct = value; }

        /// <summary>
        /// Chuẩn hiện tại (ND30/HD05) (load từ Registry lần đầu; cache cho lần sau).
        /// Khi đặt giá trị thì ghi Registry ngay.
        /// </summary>
        public static Toggle StandardMode()
        {
                EnsureLoaded();
                return standardMode;
        }

        /// <summary>
        /// Unlike the other setters, this skips EnsureLoaded and writes the value to the registry
        /// at once through StoreStandardMode, which ignores write failures.
        /// </summary>
        public static void StandardMode(Toggle value)
        {
                standardMode = value;
                StoreStandardMode(value);
        }

        /// <summary>
        /// True only for Toggle.On; this check switches the margin getters and UseCustomMargins to
        /// their fixed HD05 results.
        /// </summary>
        public static bool IsHd05()
        {
            return StandardMode() == Toggle.On;
        }

        /// <summary>
        /// Nhãn của chuẩn hiện tại (ND30/HD05).
        /// </summary>
        public static string StandardLabel()
        {
            // Returns a StringTable font name rather than a standard code: the alternate name
            // under HD05, the primary name otherwise.
            return IsHd05() ? StringTable.AlternateFontName() : StringTable.PrimaryFontName();
        }

        /// <summary>
        /// Nếu chuẩn HD05 → 2.0 (bỏ qua cấu hình). Ngược lại → giá trị đã cấu hình.
        /// </summary>
        public static float TopMargin()
        {
                EnsureLoaded();
                return IsHd05() ? DefaultTopMargin : topMargin;
        }

        /// <summary>
        /// Margin setters only change memory and do no range check; SaveMargins is what validates
        /// against the ranges and persists.
        /// </summary>
        public static void TopMargin(float value)
        {
                EnsureLoaded();
                topMargin = value;
        }

        public static float BottomMargin()
        {
                EnsureLoaded();
                return IsHd05() ? DefaultBottomMargin : bottomMargin;
        }

        public static void BottomMargin(float value)
        {
                EnsureLoaded();
                bottomMargin = value;
        }

        public static float LeftMargin()
        {
                EnsureLoaded();
                return IsHd05() ? DefaultLeftMargin : leftMargin;
        }

        public static void LeftMargin(float value)
        {
                EnsureLoaded();
                leftMargin = value;
        }

        public static float RightMargin()
        {
                EnsureLoaded();
                // Under HD05 the right margin is fixed at MinRightMargin (1.5 cm), the low end of
                // its range, whereas top, bottom and left return their Default values.
                return IsHd05() ? MinRightMargin : rightMargin;
        }

        public static void RightMargin(float value)
        {
                EnsureLoaded();
                rightMargin = value;
        }

        /// <summary>
        /// Dùng lề tự cấu hình (luôn tắt ở chuẩn HD05).
        /// </summary>
        public static bool UseCustomMargins
        {
            get
            {
                EnsureLoaded();
                // Reports false under HD05 without changing the stored flag, so switching back to
                // ND30 brings the stored choice back.
                return IsHd05() ? false : useCustomMargins;
            }
            set
            {
                EnsureLoaded();
                useCustomMargins = value;
            }
        }

        /// <summary>
        /// Giá trị lề × 10 (cm → mm).
        /// </summary>
        public static float TopMarginMm()
        {
            return TopMargin() * 10f;
        }

        public static float BottomMarginMm()
        {
            return BottomMargin() * 10f;
        }

        public static float LeftMarginMm()
        {
            return LeftMargin() * 10f;
        }

        public static float RightMarginMm()
        {
            return RightMargin() * 10f;
        }

        /// <summary>
        /// Giá trị lề tính theo points (mm × 2.83465).
        /// </summary>
        public static float TopMarginPoints
        {
            get { return TopMarginMm() * PointsPerMillimetre; }
        }

        public static float BottomMarginPoints
        {
            get { return BottomMarginMm() * PointsPerMillimetre; }
        }

        public static float LeftMarginPoints
        {
            // Example: a left margin of 3.0 cm gives LeftMarginMm 30, and 30 × 2.83465 ≈ 85.04
            // points; under HD05 the same chain starts from the fixed margin values.
            get { return LeftMarginMm() * PointsPerMillimetre; }
        }

        public static float RightMarginPoints
        {
            get { return RightMarginMm() * PointsPerMillimetre; }
        }

        /// <summary>
        /// Đảm bảo giá trị trên RAM đã load từ Registry lần đầu (hoặc default).
        /// Bắt lỗi Registry truy cập → fallback default, KHÔNG crash.
        /// </summary>
        public static void EnsureLoaded()
        {
            // Checks only the flag, so a failed read is not retried; calling LoadFromRegistry
            // directly forces a re-read.
            if (!loaded) LoadFromRegistry();
        }

        /// <summary>
        /// Reads every setting from the per-user key and validates each one separately, so a bad
        /// value for one setting does not discard the others.
        /// </summary>
        public static void LoadFromRegistry()
        {
            try
            {
                // Opened read-only; a missing key leaves every field unchanged, and the finally
                // block still marks the settings as loaded.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(StringTable.SettingsKeyPath()))
                {
                    if (key != null)
                    {
                        // Margins are stored as invariant-culture strings; any margin that is
                        // missing, unparsable or outside its range is replaced with its default
                        // rather than kept.
                        string topText = key.GetValue(StringTable.TopMarginValueName()) as string;
                        string bottomText = key.GetValue(StringTable.BottomMarginValueName()) as string;
                        string leftText = key.GetValue(StringTable.LeftMarginValueName()) as string;
                        string rightText = key.GetValue(StringTable.RightMarginValueName()) as string;
                        object useCustomValue = key.GetValue(StringTable.ShowBorderValueName());
                        float tmp;
                        // Example: a stored top of "2.3" parses to 2.3, which lies within [2.0,
                        // 2.5] and is used; "2.8" or "abc" sets topMargin back to 2.0.
                        if (float.TryParse(topText, NumberStyles.Float, CultureInfo.InvariantCulture, out tmp) && tmp >= DefaultTopMargin && tmp <= MaxTopMargin)
                            topMargin = tmp; else topMargin = DefaultTopMargin;
                        if (float.TryParse(bottomText, NumberStyles.Float, CultureInfo.InvariantCulture, out tmp) && tmp >= DefaultBottomMargin && tmp <= MaxBottomMargin)
                            bottomMargin = tmp; else bottomMargin = DefaultBottomMargin;
                        if (float.TryParse(leftText, NumberStyles.Float, CultureInfo.InvariantCulture, out tmp) && tmp >= DefaultLeftMargin && tmp <= MaxLeftMargin)
                            leftMargin = tmp; else leftMargin = DefaultLeftMargin;
                        // The right range is [MinRightMargin, DefaultRightMargin], that is [1.5,
                        // 2.0], so a stored 1.8 is kept and 2.2 resets to 2.0.
                        if (float.TryParse(rightText, NumberStyles.Float, CultureInfo.InvariantCulture, out tmp) && tmp >= MinRightMargin && tmp <= DefaultRightMargin)
                            rightMargin = tmp; else rightMargin = DefaultRightMargin;
                        // The custom-margin flag is stored under the name from
                        // ShowBorderValueName, and any nonzero number means true. A missing value
                        // keeps the current flag. A value that Convert.ToInt32 cannot handle
                        // throws to the outer catch, which keeps the fields already assigned above
                        // and skips the rest.
                        if (useCustomValue != null)
                            useCustomMargins = Convert.ToInt32(useCustomValue) != 0;
                        object modeValue = key.GetValue(StringTable.ModeValueName());
                        if (modeValue != null)
                        {
                            // Only a stored 1 selects HD05; 0, any other number, or a value that
                            // cannot be converted selects ND30.
                            try { int storedMode = Convert.ToInt32(modeValue);
                                standardMode = storedMode == 1 ? Toggle.On : Toggle.Off;
                            } catch { standardMode = Toggle.Off; }
                        }
                        // The ruler-check flag and tolerance use the names from AutoSaveValueName
                        // and OpacityValueName. The tolerance is parsed from its text form, so a
                        // DWord and a string both work. A tolerance outside 0-100 leaves the
                        // current percentage.
                        object checkRulerValue = key.GetValue(StringTable.AutoSaveValueName());
                        if (checkRulerValue != null) checkRulerLines = Convert.ToInt32(checkRulerValue) != 0;
                        object toleranceValue = key.GetValue(StringTable.OpacityValueName());
                        int tolerance;
                        if (toleranceValue != null && int.TryParse(toleranceValue.ToString(), out tolerance) && tolerance >= 0 && tolerance <= 100) rulerTolerancePct = tolerance;
                        // Font size is parsed from text with the invariant culture and accepted
                        // only within 8-30 pt; otherwise the 13 pt initial value or an earlier
                        // value stays.
                        object fontSizeValue = key.GetValue(StringTable.FontSizeValueName());
                        float size;
                        if (fontSizeValue != null && float.TryParse(fontSizeValue.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out size) && size >= 8f && size <= 30f)
                            fontSize = size;
                    }
                }
            }
            catch
            {
                // Giữ nguyên giá trị hiện có khi không đọc được Registry
            }
            finally
            {
                loaded = true; // Đánh dấu 1 lần để tránh retry liên tục
            }
        }

        /// <summary>
        /// Ghi chuẩn hiện tại xuống Registry HKCU.
        /// </summary>
        public static void SaveStandardMode()
        {
            // Writes the in-memory mode, which is still the initial Off if nothing has been loaded
            // or set yet.
            StoreStandardMode(standardMode);
        }

        /// <summary>
        /// Ghi riêng giá trị chuẩn xuống Registry.
        /// </summary>
        public static void StoreStandardMode(Toggle value)
        {
            try
            {
                // CreateSubKey opens the key for writing and creates it when absent. The mode is
                // written as a DWord equal to the enum value, 0 or 1, which is what
                // LoadFromRegistry expects.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(StringTable.SettingsKeyPath()))
                {
                    if (key != null)
                        key.SetValue(StringTable.ModeValueName(), (int)value, RegistryValueKind.DWord);
                }
            }
            catch
            {
                // Silently ignore Registry write error
            }
        }

        /// <summary>
        /// Updates memory first and then writes both values as DWords, so the in-memory options
        /// change even when the write fails. The percent is not range-checked here, although a load
        /// accepts only 0-100.
        /// </summary>
        public static void SaveRulerCheckOptions(bool enabled, int percent)
        {
            checkRulerLines = enabled;
            rulerTolerancePct = percent;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(StringTable.SettingsKeyPath()))
                {
                    if (key != null)
                    {
                        key.SetValue(StringTable.AutoSaveValueName(), enabled ? 1 : 0, RegistryValueKind.DWord);
                        key.SetValue(StringTable.OpacityValueName(), percent, RegistryValueKind.DWord);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Ghi riêng cỡ chữ xuống Registry.
        /// </summary>
        public static void SaveFontSize(float value)
        {
            // Stored as a string formatted with StringTable.NumberFormat in the invariant culture,
            // the form LoadFromRegistry parses; memory is updated even if the write fails.
            fontSize = value;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(StringTable.SettingsKeyPath()))
                {
                    if (key != null)
                        key.SetValue(StringTable.FontSizeValueName(), value.ToString(StringTable.NumberFormat(), CultureInfo.InvariantCulture));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Validate + ghi Registry. Trả false nếu validation fail hoặc Registry write fail.
        /// </summary>
        public static bool SaveMargins(float top, float bottom, float left, float right, bool useCustom, out string error)
        {
            // Validation runs before any write, so an invalid margin leaves both the registry and
            // memory untouched and returns the range message.
            if (!ValidateMargins(top, bottom, left, right, out error))
                return false;

            try
            {
                // Besides the margins, this writes the ruler options and font size currently in
                // memory, so one call persists the whole set. The standard mode is the exception:
                // only StoreStandardMode writes it.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(StringTable.SettingsKeyPath()))
                {
                    if (key != null)
                    {
                        key.SetValue(StringTable.TopMarginValueName(), top.ToString(StringTable.NumberFormat(), CultureInfo.InvariantCulture));
                        key.SetValue(StringTable.BottomMarginValueName(), bottom.ToString(StringTable.NumberFormat(), CultureInfo.InvariantCulture));
                        key.SetValue(StringTable.LeftMarginValueName(), left.ToString(StringTable.NumberFormat(), CultureInfo.InvariantCulture));
                        key.SetValue(StringTable.RightMarginValueName(), right.ToString(StringTable.NumberFormat(), CultureInfo.InvariantCulture));
                        // Written without an explicit kind; an int passed to SetValue is stored as
                        // a DWord, which the load reads back through Convert.ToInt32.
                        key.SetValue(StringTable.ShowBorderValueName(), useCustom ? 1 : 0);
                        key.SetValue(StringTable.AutoSaveValueName(), checkRulerLines ? 1 : 0, RegistryValueKind.DWord);
                        key.SetValue(StringTable.OpacityValueName(), rulerTolerancePct, RegistryValueKind.DWord);
                        key.SetValue(StringTable.FontSizeValueName(), fontSize.ToString(StringTable.NumberFormat(), CultureInfo.InvariantCulture));
                    }
                }
                // Memory is updated only after the writes succeed, and loaded is set so that a
                // later EnsureLoaded does not replace these values with a registry read. If the
                // key came back null, nothing is written, yet the new values are still kept and
                // true is returned.
                topMargin = top;
                bottomMargin = bottom;
                leftMargin = left;
                rightMargin = right;
                useCustomMargins = useCustom;
                loaded = true;
                error = null;
                return true;
            }
            catch (Exception ex)
            {
                // Any registry exception becomes a false result whose message is the save-error
                // prefix followed by the exception text; the fields keep their previous values.
                error = StringTable.SaveErrorPrefix() + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Ghi giá trị hiện tại xuống Registry.
        /// </summary>
        public static void SaveCurrent()
        {
            // Loads first so that, on a fresh start, the stored values are written back rather
            // than the initial defaults. The raw fields are saved, not the HD05-substituted getter
            // results, and any error is discarded.
            EnsureLoaded();
            string tmp;
            SaveMargins(topMargin, bottomMargin, leftMargin, rightMargin, useCustomMargins, out tmp);
        }

        /// <summary>
        /// Khôi phục giá trị default xuống Registry.
        /// </summary>
        public static void ResetDefaults()
        {
            string tmp;
            // The defaults sit on the edges of their ranges and so pass ValidateMargins. Custom
            // margins are switched on, and the ruler and font values currently in memory are
            // written alongside.
            SaveMargins(DefaultTopMargin, DefaultBottomMargin, DefaultLeftMargin, DefaultRightMargin, true, out tmp);
        }

        /// <summary>
        /// Validate giá trị lề. Trả false nếu fail, lý do trong out.
        /// Range params:
        ///   top      ∈ [2.0, 2.5]
        ///   bottom   ∈ [2.0, 2.5]
        ///   left     ∈ [3.0, 3.5]
        ///   right    ∈ [1.5, 2.0]
        /// </summary>
        public static bool ValidateMargins(float top, float bottom, float left, float right, out string error)
        {
            // Checks run in the order top, bottom, left, right and stop at the first failure, so
            // only one message is reported. Each message receives the rejected value, then the
            // lower and the upper bound. Example: a top of 2.7 fails with (2.7, 2.0, 2.5). Bounds
            // are inclusive, so 2.0 and 2.5 both pass.
            if (top < DefaultTopMargin || top > MaxTopMargin) 
            {
                error = string.Format(StringTable.TopMarginRangeError(), top, DefaultTopMargin, MaxTopMargin);
                return false;
            }
            if (bottom < DefaultBottomMargin || bottom > MaxBottomMargin) 
            {
                error = string.Format(StringTable.BottomMarginRangeError(), bottom, DefaultBottomMargin, MaxBottomMargin);
                return false;
            }
            if (left < DefaultLeftMargin || left > MaxLeftMargin) 
            {
                error = string.Format(StringTable.LeftMarginRangeError(), left, DefaultLeftMargin, MaxLeftMargin);
                return false;
            }
            if (right < MinRightMargin || right > DefaultRightMargin) 
            {
                error = string.Format(StringTable.RightMarginRangeError(), right, MinRightMargin, DefaultRightMargin);
                return false;
            }
            error = null;
            return true;
        }

    }

    /// <summary>
    /// Settable text and size properties with no defaults or logic: strings start as null and sizes
    /// as 0 until assigned.
    /// </summary>
    public class HeaderFooterSettings
    {
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string Author { get; set; }
        public float TitleSize { get; set; }
        public string HeaderText { get; set; }
        public float HeaderSize { get; set; }
        public string FooterText { get; set; }
        public float FooterSize { get; set; }
        public string Notes { get; set; }
        public float NotesSize { get; set; }
    }

    /// <summary>
    /// Same shape as HeaderFooterSettings: plain text and size properties with no validation.
    /// </summary>
    public class CaptionSettings
    {
        public string Caption { get; set; }
        public string Label { get; set; }
        public string Tag { get; set; }
        public float CaptionSize { get; set; }
        public string Summary { get; set; }
        public float SummarySize { get; set; }
        public string Remark { get; set; }
        public float RemarkSize { get; set; }
        public string Comment { get; set; }
        public float CommentSize { get; set; }
    }

    /// <summary>
    /// Plain property bag; the float members start at 0 and the strings at null.
    /// </summary>
    public class ItemSettings
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public float Weight { get; set; }
        public string Code { get; set; }
        public float Rank { get; set; }
        public string Group { get; set; }
        public float Priority { get; set; }
        public string Extra { get; set; }
    }

    /// <summary>Chế độ tiêu chuẩn: Off = ND30, On = HD05 (giá trị ghi Registry).</summary>
    public enum Toggle
    {
        /// <summary>
        /// These numbers are what StoreStandardMode writes; LoadFromRegistry maps a stored 1 to On
        /// and every other value to Off.
        /// </summary>
        Off = 0,
        On = 1
    }
}
