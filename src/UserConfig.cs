using System;
using Microsoft.Win32;

namespace DALNELOR.TheThucVanBan
{
    /// <summary>
    /// Lưu và đọc cấu hình người dùng với cơ chế Lưu trữ bền vững (Persistent Store)
    /// - Registry HKCU\Software\DALNELOR_TheThucVanBan\Settings
    /// - DÙNG CHUNG cho TẤT CẢ chế độ (Silent, Popup, Chọn Thủ Công)
    /// - Cho phép tùy chỉnh lề TRÊN, DƯỚI, TRÁI, PHẢI giữa một khoảng đo an toàn
    /// </summary>
    public static class UserConfig
    {
        /// <summary>
        /// Stored under HKCU, so each Windows user has separate settings.
        /// </summary>
        private const string REG_KEY = @"Software\DALNELOR_TheThucVanBan\Settings";

        // Điểm/mm/cm thay đổi đơn vị
        public const float MM_TO_PT = 2.83465f;  // 1mm ≈ 2.83465 points

        // Khoảng lề tối thiểu & tối đa hợp lệ (để chống nhập sai/phá form)
        public const float TOP_MIN     = 2.0f;
        /// <summary>
        /// Bounds are inclusive cm values with one decimal. An in-range value therefore stays in
        /// range after Save rounds it to one decimal, so 2.46 is written as "2.5".
        /// </summary>
        public const float TOP_MAX     = 2.5f;

        public const float BOTTOM_MIN  = 2.0f;
        public const float BOTTOM_MAX  = 2.5f;

        public const float LEFT_MIN    = 3.0f;
        public const float LEFT_MAX    = 3.5f;

        public const float RIGHT_MIN   = 1.5f;
        public const float RIGHT_MAX   = 2.0f;

        // Mặc định theo Nghị định 30 (Trên 2, Dưới 2, Trái 3, Phải 2)
        public const float DEFAULT_TOP    = 2.0f;
        /// <summary>
        /// Every default lies inside its range, so ResetToDefault always passes validation.
        /// </summary>
        public const float DEFAULT_BOTTOM = 2.0f;
        public const float DEFAULT_LEFT   = 3.0f;
        public const float DEFAULT_RIGHT  = 2.0f;

        private static bool  _loaded   = false;

        private static float _topCm    = DEFAULT_TOP;
        private static float _bottomCm = DEFAULT_BOTTOM;
        private static float _leftCm   = DEFAULT_LEFT;
        private static float _rightCm  = DEFAULT_RIGHT;
        /// <summary>
        /// Keeps this value when the registry has no UseCustomMargins entry.
        /// </summary>
        private static bool  _useCustomMargins = true;   // MẶC ĐỊNH TRUE để áp dụng lề tùy chỉnh ngay

        /// <summary>Lề Trên (cm)</summary>
        public static float TopMarginCm
        {
            get { EnsureLoaded(); return _topCm; }
            // Loading before assigning stops a later first read from overwriting this value with
            // registry data. Setters neither validate nor persist; only Save writes to the
            // registry.
            set { EnsureLoaded(); _topCm = value; }
        }

        /// <summary>Lề Dưới (cm)</summary>
        public static float BottomMarginCm
        {
            get { EnsureLoaded(); return _bottomCm; }
            set { EnsureLoaded(); _bottomCm = value; }
        }

        /// <summary>Lề Trái (cm)</summary>
        public static float LeftMarginCm
        {
            get { EnsureLoaded(); return _leftCm; }
            set { EnsureLoaded(); _leftCm = value; }
        }

        /// <summary>Lề Phải (cm)</summary>
        public static float RightMarginCm
        {
            get { EnsureLoaded(); return _rightCm; }
            set { EnsureLoaded(); _rightCm = value; }
        }

        /// <summary>Cho phép ghi đè lề tự động tính toán bằng lề cấu hình này</summary>
        public static bool UseCustomMargins
        {
            get { EnsureLoaded(); return _useCustomMargins; }
            set { EnsureLoaded(); _useCustomMargins = value; }
        }

        // Chuyển đổi sang đơn vị mm và pt để các class xử lý lề sử dụng dễ dàng
        public static float TopMarginMm    => TopMarginCm    * 10f;
        public static float BottomMarginMm => BottomMarginCm * 10f;
        public static float LeftMarginMm   => LeftMarginCm   * 10f;
        public static float RightMarginMm  => RightMarginCm  * 10f;

        public static float TopMarginPt    => TopMarginMm    * MM_TO_PT;
        public static float BottomMarginPt => BottomMarginMm * MM_TO_PT;
        public static float LeftMarginPt   => LeftMarginMm   * MM_TO_PT;
        public static float RightMarginPt  => RightMarginMm  * MM_TO_PT;

        // ── Đảm bảo dữ liệu được nạp từ Registry (chỉ chạy một lần mỗi lượt chạy) ──
        public static void EnsureLoaded()
        {
            // Only the first call reaches the registry, because Load marks the data loaded even
            // when reading fails.
            if (!_loaded) Load();
        }

        // ── Đọc cấu hình từ Registry ──────────────────────────────────────
        public static void Load()
        {
            try
            {
                // If the key is missing, every field keeps its current value.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REG_KEY))
                {
                    if (key != null)
                    {
                        // Vì file DLL tích hợp XML Deployment có thể bị conflict Culture (phân cách thập phân)
                        // ta nạp dưới dạng String rồi parse với InvariantCulture để chặn sai số dấu phẩy (ví dụ 2,50 trở thành 250)
                        string tStr = key.GetValue("MarginTop_cm") as string;
                        // A value of another registry type becomes null here. TryParse then fails
                        // and the default is used, the same as for a value outside its range.
                        string bStr = key.GetValue("MarginBottom_cm") as string;
                        string lStr = key.GetValue("MarginLeft_cm") as string;
                        string rStr = key.GetValue("MarginRight_cm") as string;
                        object useObj = key.GetValue("UseCustomMargins");

                        float tVal, bVal, lVal, rVal;

                        // Top
                        if (float.TryParse(tStr, System.Globalization.NumberStyles.Float, 
                            System.Globalization.CultureInfo.InvariantCulture, out tVal) && tVal >= TOP_MIN && tVal <= TOP_MAX)
                        {
                            _topCm = tVal;
                        }
                        else
                        {
                            _topCm = DEFAULT_TOP;
                        }

                        // Bottom
                        if (float.TryParse(bStr, System.Globalization.NumberStyles.Float, 
                            System.Globalization.CultureInfo.InvariantCulture, out bVal) && bVal >= BOTTOM_MIN && bVal <= BOTTOM_MAX)
                        {
                            _bottomCm = bVal;
                        }
                        else
                        {
                            _bottomCm = DEFAULT_BOTTOM;
                        }

                        // Left
                        if (float.TryParse(lStr, System.Globalization.NumberStyles.Float, 
                            System.Globalization.CultureInfo.InvariantCulture, out lVal) && lVal >= LEFT_MIN && lVal <= LEFT_MAX)
                        {
                            _leftCm = lVal;
                        }
                        else
                        {
                            _leftCm = DEFAULT_LEFT;
                        }

                        // Right
                        if (float.TryParse(rStr, System.Globalization.NumberStyles.Float, 
                            System.Globalization.CultureInfo.InvariantCulture, out rVal) && rVal >= RIGHT_MIN && rVal <= RIGHT_MAX)
                        {
                            _rightCm = rVal;
                        }
                        else
                        {
                            _rightCm = DEFAULT_RIGHT;
                        }

                        if (useObj != null)
                        {
                            // A DWORD comes back as int. A non-numeric value throws into the catch
                            // below after the margins have already been assigned.
                            _useCustomMargins = Convert.ToInt32(useObj) != 0;
                        }
                    }
                }
            }
            catch
            {
                // Nếu có lỗi quyền thao tác Registry, máy chạy bình thường với cấu hình mặc định
            }
            finally
            {
                // Set in finally so a failed read is not repeated on every property access.
                _loaded = true;
            }
        }

        // ── Ghi cấu hình vào Registry bền vững ──────────────────────────
        public static bool Save(float top, float bottom, float left, float right, bool useCustom, out string errorMsg)
        {
            // Validation comes first, so an out-of-range value reaches neither the registry nor
            // memory.
            if (!ValidateMargins(top, bottom, left, right, out errorMsg))
            {
                return false;
            }

            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REG_KEY))
                {
                    if (key != null)
                    {
                        // Ghi vào Registry dưới dạng string sử dụng InvariantCulture để chặn lỗi dấu phẩy thập phân
                        key.SetValue("MarginTop_cm",    top.ToString("F1", System.Globalization.CultureInfo.InvariantCulture));
                        key.SetValue("MarginBottom_cm", bottom.ToString("F1", System.Globalization.CultureInfo.InvariantCulture));
                        key.SetValue("MarginLeft_cm",   left.ToString("F1", System.Globalization.CultureInfo.InvariantCulture));
                        key.SetValue("MarginRight_cm",  right.ToString("F1", System.Globalization.CultureInfo.InvariantCulture));
                        key.SetValue("UseCustomMargins", useCustom ? 1 : 0);
                    }
                }

                // Lưu thành công, cập nhật giá trị RAM
                _topCm = top;
                _bottomCm = bottom;
                _leftCm = left;
                _rightCm = right;
                _useCustomMargins = useCustom;
                _loaded = true;

                errorMsg = null;
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = "Lỗi khi lưu cấu hình vào Registry: " + ex.Message;
                return false;
            }
        }

        // ── Khôi phục mặc định ngay lập tức ──────────────────────────────
        public static void ResetToDefault()
        {
            string err;
            // The error is ignored because the defaults always validate, so only a registry
            // failure can fail here. In that case memory keeps its old values.
            Save(DEFAULT_TOP, DEFAULT_BOTTOM, DEFAULT_LEFT, DEFAULT_RIGHT, true, out err);
        }

        // ── Kiểm tra tính hợp lệ của lề ─────────────────────────────────
        public static bool ValidateMargins(float top, float bottom, float left, float right, out string errorMsg)
        {
            // Checks run in the order top, bottom, left, right, and only the first failing margin
            // is reported.
            if (top < TOP_MIN || top > TOP_MAX)
            {
                errorMsg = string.Format("Lề Trên ({0:F1} cm) không hợp lệ!\nQuy định Nghị định 30: từ {1:F1} cm đến {2:F1} cm.", top, TOP_MIN, TOP_MAX);
                return false;
            }
            if (bottom < BOTTOM_MIN || bottom > BOTTOM_MAX)
            {
                errorMsg = string.Format("Lề Dưới ({0:F1} cm) không hợp lệ!\nQuy định Nghị định 30: từ {1:F1} cm đến {2:F1} cm.", bottom, BOTTOM_MIN, BOTTOM_MAX);
                return false;
            }
            if (left < LEFT_MIN || left > LEFT_MAX)
            {
                errorMsg = string.Format("Lề Trái ({0:F1} cm) không hợp lệ!\nQuy định Nghị định 30: từ {1:F1} cm đến {2:F1} cm.", left, LEFT_MIN, LEFT_MAX);
                return false;
            }
            if (right < RIGHT_MIN || right > RIGHT_MAX)
            {
                errorMsg = string.Format("Lề Phải ({0:F1} cm) không hợp lệ!\nQuy định Nghị định 30: từ {1:F1} cm đến {2:F1} cm.", right, RIGHT_MIN, RIGHT_MAX);
                return false;
            }

            errorMsg = null;
            return true;
        }
    }
}
