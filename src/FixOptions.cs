using System;

namespace DALNELOR.TheThucVanBan
{
    // ══════════════════════════════════════════════════════════════════════
    // CỜ TUỲ CHỌN ĐỊNH DẠNG (FixOptions)
    // ══════════════════════════════════════════════════════════════════════
    [Flags]
    public enum FixOptions
    {
        /// <summary>
        /// Each option owns one bit, so options combine with | and are tested with &amp; or
        /// HasFlag. A new option must take the next unused shift.
        /// </summary>
        None                = 0,
        PageSetup           = 1 << 0,  // Khổ giấy + lề
        NoiNhan             = 1 << 1,  // Nơi nhận
        QuocHieuTieuNgu     = 1 << 2,  // Quốc hiệu + Tiêu ngữ
        TenCoQuan           = 1 << 3,  // Tên cơ quan
        SoNgayThang         = 1 << 4,  // Số ngày tháng
        TrichYeu            = 1 << 5,  // Trích yếu
        CanCu               = 1 << 6,  // Căn cứ
        DauKetThuc          = 1 << 7,  // Dấu kết thúc
        ChuKyBangKy         = 1 << 8,  // Chữ ký
        KhoangTrangThua     = 1 << 9,  // Khoảng trắng thừa
        BangTranLe          = 1 << 10, // Bảng tràn lề
        CanDeuJustify       = 1 << 11, // Căn đều Justify
        ChinhTa             = 1 << 12, // Lỗi Chính tả
        QuyetDinhPhuLuc     = 1 << 13, // Phụ lục Quyết định
        XoaTrangTrang      = 1 << 14, // Xoá trang trắng
        DuongKe            = 1 << 15, // Đường kẻ
        /// <summary>
        /// All sets every bit, including unused ones, so it also turns on any option added later.
        /// </summary>
        All                 = ~0,

    }
}
