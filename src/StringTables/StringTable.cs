namespace StringTables
{
    /// <summary>Bảng chuỗi dùng chung của add-in (mỗi tên là một chuỗi, ở mọi nơi dùng).</summary>
    public static class StringTable
    {
        public static string A() { return ""; }
        public static string C() { return "STT"; }
        public static string D() { return "Mã lỗi"; }
        public static string r() { return "CQ04"; }
        public static string ao() { return "P03"; }
        public static string aP() { return "P03B"; }
        public static string BZ() { return "DG05"; }
        public static string bT() { return "CT01_QH"; }
        public static string Cv() { return "GIÁM ĐỐC"; }
        public static string Cw() { return "CHỦ TỊCH"; }
        public static string ci() { return "TỔNG CÔNG TY ĐIỆN LỰC MIỀN BẮC"; }
        public static string cP() { return "CÔNG TY ĐIỆN LỰC NINH BÌNH"; }
        public static string cS() { return "TẬP ĐOÀN ĐIỆN LỰC VIỆT NAM"; }
        public static string ct() { return "EVNNPC"; }
        public static string DG() { return "Nơi nhận"; }
        public static string DL() { return "N06"; }
        public static string DX() { return "CC02"; }
        public static string Dy() { return "CC03"; }
        public static string EB() { return "PHÓ GIÁM ĐỐC"; }
        public static string Ed() { return "BÍ THƯ"; }
        public static string EE() { return "PHÓ BÍ THƯ"; }
        public static string Ee() { return "CHÁNH VĂN PHÒNG"; }
        public static string EF() { return "ỦY VIÊN"; }
        public static string Ek() { return "Người ký"; }
        public static string FF() { return "UBND"; }
        public static string FJ() { return "EVN"; }
        public static string Fj() { return "DALNELOR"; }
        public static string FW() { return "căn cứ"; }
        public static string FX() { return "nơi nhận"; }
        public static string ff() { return "ST01"; }
        public static string fq() { return "phụ lục"; }
        public static string gb() { return "Thông báo"; }
        public static string gy() { return "..."; }
        public static string gZ() { return "CT"; }
        public static string Iw() { return "cơ quan"; }
        public static string IX() { return "đường kẻ"; }
        public static string Ix() { return "QH07"; }
        public static string IY() { return "tiêu ngữ"; }
        public static string Iy() { return "lấn lề"; }
        public static string iA() { return "NN"; }
        public static string ia() { return "KG"; }
        public static string iB() { return "VV"; }
        public static string ib() { return "DVV"; }
        public static string iC() { return "DTY"; }
        public static string ic() { return "DTL"; }
        public static string iD() { return "TL"; }
        public static string id() { return "trích yếu"; }
        public static string iE() { return "QD"; }
        public static string ie() { return "PL"; }
        public static string iF() { return "KY"; }
        public static string @if() { return "KV"; }
        public static string iG() { return "DKY"; }
        public static string ig() { return "trang trống"; }
        public static string iH() { return "trang trắng"; }
        public static string ih() { return "DALNELOR - Cấu hình căn lề cá nhân"; }
        public static string iI() { return "Segoe UI"; }
        public static string ii() { return "CẤU HÌNH CĂN LỀ TRANG CÁ NHÂN"; }
        public static string iJ() { return "Thiết lập kích thước lề theo Nghị định 30/2020/NĐ-CP cho Soát lỗi & Sửa lỗi"; }
        public static string ij() { return "Chung"; }
        public static string iK() { return "Cơ quan (ND30)"; }
        public static string ik() { return "Cơ quan (HD05)"; }
        public static string iL() { return "Lưu Cấu Hình"; }
        public static string il() { return "Khôi phục mặc định"; }
        public static string iM() { return "Đóng"; }
        public static string im() { return "  Chuẩn thể thức văn bản áp dụng  "; }
        public static string iN() { return "Nghị định 30/2020/NĐ-CP (văn bản hành chính) - lề tùy chỉnh"; }
        public static string @in() { return "Hướng dẫn 05 - HD05 (văn bản của Đảng) - lề cố định 2 - 2 - 3 - 1.5 cm"; }
        public static string iO() { return "  Khoảng cách căn lề trang (đơn vị: cm)  "; }
        public static string io() { return "Lề Trên (Top):"; }
        public static string iP() { return "Quy định: 2.0 đến 2.5 cm"; }
        public static string ip() { return "Lề Dưới (Bottom):"; }
        public static string iQ() { return "Lề Trái (Left):"; }
        public static string iq() { return "Quy định: 3.0 đến 3.5 cm"; }
        public static string iR() { return "Lề Phải (Right):"; }
        public static string ir() { return "Quy định: 1.5 đến 2.0 cm"; }
        public static string iS() { return "Chuẩn 2 - 2 - 3 - 2 cm (Mặc định)"; }
        public static string @is() { return "Mẫu 2 - 2 - 3 - 1.5 cm (Tiết kiệm)"; }
        public static string iT() { return "  Kiểm tra đường kẻ dưới Tiêu ngữ và tên cơ quan  "; }
        public static string it() { return "Kiểm tra độ dài, vị trí đường kẻ khi Soát lỗi thể thức"; }
        public static string iU() { return "Sai số cho phép khi đo đường kẻ:"; }
        public static string iu() { return "%"; }
        public static string iV() { return "  Cỡ chữ nội dung văn bản  "; }
        public static string iv() { return "Cỡ chữ mặc định:"; }
        public static string iW() { return "pt (Nghị định 30: cỡ chữ nội dung từ 13 đến 14)"; }
        public static string iw() { return "  Lề trang theo HD05 - cố định (đơn vị: cm)  "; }
        public static string iX() { return "HD05: lề phải cố định 1.5 cm"; }
        public static string ix() { return "Chuẩn HD05 dùng lề cố định: Trên 2 - Dưới 2 - Trái 3 - Phải 1.5 cm."; }
        public static string iY() { return "  Khoảng cách căn lề trang theo ND30 (đơn vị: cm)  "; }
        public static string iy() { return "Chọn mẫu cơ quan:"; }
        public static string iZ() { return "Tên hiển thị:"; }
        public static string iz() { return "Tên cơ quan ban hành:"; }
        public static string JA() { return "pt"; }
        public static string Ja() { return "Cơ quan chủ quản:"; }
        public static string JB() { return "Địa danh:"; }
        public static string Jb() { return "Chữ viết tắt tên cơ quan:"; }
        public static string JC() { return "Cơ quan chủ quản in hoa, đứng, không đậm; tên cơ quan ban hành in hoa, đứng, đậm. Địa danh dùng cho dòng \"..., ngày ... tháng ... năm ...\"; chữ viết tắt dùng cho dòng \"Số: .../...\"."; }
        public static string Jc() { return "Tên cấp ủy, cơ quan ban hành:"; }
        public static string JD() { return "Tên cấp ủy cấp trên:"; }
        public static string Jd() { return "Địa điểm ban hành:"; }
        public static string JE() { return "Theo HD05: dòng \"ĐẢNG CỘNG SẢN VIỆT NAM\" in hoa, đậm, cỡ 15; tên cấp ủy cấp trên in hoa, không đậm; tên cơ quan ban hành in hoa, đậm, bên dưới có dấu sao (*)."; }
        public static string Je() { return "Chọn mẫu người ký:"; }
        public static string JF() { return "Quyền hạn, chức vụ:"; }
        public static string Jf() { return "Chức vụ người ký:"; }
        public static string JG() { return "Họ và tên người ký:"; }
        public static string Jg() { return "Quyền hạn, chức vụ người ký in hoa, đậm (KT., TM., TL., TUQ. hoặc K/T, T/M, T/L theo HD05); họ tên người ký in thường, đậm, cách chức vụ 6 - 7 dòng trống."; }
        public static string JH() { return "Chọn mẫu nơi nhận:"; }
        public static string Jh() { return "Tên mẫu nơi nhận:"; }
        public static string JI() { return "Danh sách nơi nhận:"; }
        public static string Ji() { return "Cỡ chữ danh sách:"; }
        public static string JJ() { return "Chữ \"Nơi nhận:\" in nghiêng, đậm, cỡ 12; mỗi nơi nhận một dòng, bắt đầu bằng gạch đầu dòng \"-\", kết thúc bằng dấu \";\"; dòng cuối là \"- Lưu: VT, ...\"."; }
        public static string Jj() { return "{0}. {1}"; }
        public static string JK() { return "ĐÃ LƯU THÀNH CÔNG CẤU HÌNH CÁ NHÂN!\n\nTính năng 'Soát Lỗi Thể Thức' và 'Tự Động Sửa Lỗi' từ nay sẽ chạy chính xác theo cấu hình bạn đã chọn."; }
        public static string Jk() { return "DALNELOR - Cấu hình cá nhân"; }
        public static string JL() { return "Không lưu được cấu hình:\n"; }
        public static string Jl() { return "Lỗi lưu cấu hình"; }
        public static string JM() { return "Khôi phục toàn bộ cấu hình (lề trang, mẫu cơ quan, người ký, nơi nhận) về mặc định?"; }
        public static string Jm() { return "Xác nhận khôi phục"; }
        public static string JN() { return "Đã khôi phục cấu hình mặc định!"; }
        public static string Jn() { return "P0"; }
        public static string JO() { return "F0"; }
        public static string Jo() { return "lề"; }
        public static string JP() { return "font"; }
        public static string Jp() { return "khổ giấy"; }
        public static string JQ() { return "P02B"; }
        public static string Jq() { return "tràn"; }
        public static string JR() { return "DQH"; }
        public static string Jr() { return "DCQ"; }
        public static string JS() { return "DSK"; }
        public static string Js() { return "N0"; }
        public static string JT() { return "QH"; }
        public static string Jt() { return "quốc hiệu"; }
        public static string JU() { return "CQ"; }
        public static string Ju() { return "đơn vị ban hành"; }
        public static string JV() { return "evnnpc"; }
        public static string Jv() { return "SK"; }
        public static string JW() { return "G0"; }
        public static string Jw() { return "DD"; }
        public static string JX() { return "số ký hiệu"; }
        public static string Jx() { return "ngày tháng"; }
        public static string JY() { return "TY"; }
        public static string Jy() { return "CC"; }
        public static string JZ() { return "CK"; }
        public static string Jz() { return "chữ ký"; }
        public static string jA() { return "ký tên"; }
        public static string ja() { return "chức vụ"; }
        public static string jB() { return "quyền hạn"; }
        public static string jb() { return "KT"; }
        public static string jC() { return "DK"; }
        public static string jc() { return "dấu kết thúc"; }
        public static string jD() { return "kết thúc văn bản"; }
        public static string jd() { return "ND"; }
        public static string jE() { return "CD"; }
        public static string je() { return "căn đều"; }
        public static string jF() { return "thụt đầu dòng"; }
        public static string jf() { return "SP"; }
        public static string jG() { return "WS"; }
        public static string jg() { return "SPACE"; }
        public static string jH() { return "khoảng trắng"; }
        public static string jh() { return "dấu cách"; }
        public static string jI() { return "chính tả"; }
        public static string ji() { return "quyết định"; }
        public static string jJ() { return "TR"; }
        public static string jj() { return "P06"; }
        public static string jK() { return "trang thừa"; }
        public static string jk() { return "DALNELOR - Tùy Chọn Sửa Lỗi Thể Thức (Chuẩn {0})"; }
        public static string jL() { return "DANH SÁCH LỖI THỂ THỨC TÌM THẤY TRONG VĂN BẢN ({0} LỖI) - CHUẨN {1}"; }
        public static string jl() { return "Tích chọn các mã lỗi bạn muốn tự động sửa (Khớp theo Bảng tổng hợp lỗi bên văn bản):"; }
        public static string jM() { return "Hủy Bỏ"; }
        public static string jm() { return "🔧 Sửa Lỗi Đã Chọn"; }
        public static string jN() { return "✔ Chọn tất cả"; }
        public static string jn() { return "✘ Bỏ chọn tất cả"; }
        public static string jO() { return "Mô tả lỗi thể thức"; }
        public static string jo() { return "Nội dung thực tế trong văn bản"; }
        public static string jP() { return "Đã chọn: {0} / {1} lỗi"; }
        public static string jp() { return "Vui lòng tích chọn ít nhất 1 lỗi để sửa!"; }
        public static string ph() { return "TỔNG CÔNG TY\rĐIỆN LỰC MIỀN BẮC"; }
        public static string pn() { return "Nguyễn Văn A"; }
        public static string QB() { return "DALNELOR_TheThucVanBan"; }
        public static string Qb() { return "ThietLapMau.json"; }
        public static string QC() { return "Trần Văn Hùng"; }
        public static string Qc() { return "Phạm Văn Long"; }
        public static string QD() { return "Lê Minh Tuấn"; }
        public static string Qd() { return "Đỗ Quang Huy"; }
        public static string QE() { return "Vũ Văn Thắng"; }
        public static string Qe() { return "Hoàng Văn Nam"; }
        public static string QF() { return "Bùi Đức Thành"; }
        public static string Qf() { return "Ông "; }
        public static string QG() { return "ND30_CQ_CongTyDienLucNinhBinh"; }
        public static string Qg() { return "Công ty Điện lực Ninh Bình (thuộc Tổng công ty Điện lực miền Bắc)"; }
        public static string QH() { return "Ninh Bình"; }
        public static string Qh() { return "ND30_CQ_TongCongTyDienLucMienBac"; }
        public static string QI() { return "Tổng công ty Điện lực miền Bắc (thuộc Tập đoàn Điện lực Việt Nam)"; }
        public static string Qi() { return "Hà Nội"; }
        public static string QJ() { return "ND30_CQ_TapDoanDienLucVietNam"; }
        public static string Qj() { return "Tập đoàn Điện lực Việt Nam (không có cơ quan chủ quản)"; }
        public static string QK() { return "ND30_CQ_BoCongThuong"; }
        public static string Qk() { return "Bộ Công Thương (không có cơ quan chủ quản)"; }
        public static string QL() { return "BỘ CÔNG THƯƠNG"; }
        public static string Ql() { return "BCT"; }
        public static string QM() { return "ND30_CQ_CucDieuTietDienLuc"; }
        public static string Qm() { return "Cục Điều tiết điện lực (thuộc Bộ Công Thương)"; }
        public static string QN() { return "CỤC ĐIỀU TIẾT ĐIỆN LỰC"; }
        public static string Qn() { return "ĐTĐL"; }
        public static string QO() { return "ND30_CQ_SoTaiChinh"; }
        public static string Qo() { return "Sở Tài chính (thuộc Ủy ban nhân dân tỉnh)"; }
        public static string QP() { return "ỦY BAN NHÂN DÂN TỈNH ..."; }
        public static string Qp() { return "SỞ TÀI CHÍNH"; }
        public static string QQ() { return "STC"; }
        public static string Qq() { return "ND30_CQ_UBNDXa"; }
        public static string QR() { return "Ủy ban nhân dân xã"; }
        public static string Qr() { return "ỦY BAN NHÂN DÂN XÃ ..."; }
        public static string QS() { return "ND30_CQ_UBNDPhuong"; }
        public static string Qs() { return "Ủy ban nhân dân phường"; }
        public static string QT() { return "ỦY BAN NHÂN DÂN PHƯỜNG ..."; }
        public static string Qt() { return "ND30_CQ_BanQuanLyKhuCongNghiep"; }
        public static string QU() { return "Ban Quản lý các khu công nghiệp (thuộc Ủy ban nhân dân tỉnh)"; }
        public static string Qu() { return "BAN QUẢN LÝ CÁC KHU CÔNG NGHIỆP"; }
        public static string QV() { return "BQLKCN"; }
        public static string Qv() { return "HD05_CQ_DangUyXa"; }
        public static string QW() { return "Đảng ủy xã (thuộc Đảng bộ tỉnh)"; }
        public static string Qw() { return "ĐẢNG BỘ TỈNH ..."; }
        public static string QX() { return "ĐẢNG ỦY XÃ ..."; }
        public static string Qx() { return "ĐU"; }
        public static string QY() { return "HD05_CQ_DangUyKhoi"; }
        public static string Qy() { return "Đảng ủy Khối các cơ quan tỉnh"; }
        public static string QZ() { return "ĐẢNG ỦY KHỐI CÁC CƠ QUAN TỈNH"; }
        public static string Qz() { return "ĐUK"; }
        public static string qA() { return "HD05_CQ_DangUyPhuong"; }
        public static string qa() { return "Đảng ủy phường (thuộc Đảng bộ tỉnh)"; }
        public static string qB() { return "ĐẢNG ỦY PHƯỜNG ..."; }
        public static string qb() { return "HD05_CQ_ChiBo"; }
        public static string qC() { return "Chi bộ (thuộc Đảng ủy phường)"; }
        public static string qc() { return "CHI BỘ ..."; }
        public static string qD() { return "CB"; }
        public static string qd() { return "ND30_KY_GiamDoc"; }
        public static string qE() { return "Giám đốc ký trực tiếp - Nguyễn Văn A"; }
        public static string qe() { return "Người đứng đầu ký trực tiếp"; }
        public static string qF() { return "ND30_KY_KTGiamDoc"; }
        public static string qf() { return "Phó Giám đốc ký thay Giám đốc - Nguyễn Văn A"; }
        public static string qG() { return "KT. GIÁM ĐỐC\rPHÓ GIÁM ĐỐC"; }
        public static string qg() { return "Cấp phó ký thay (KT.) người đứng đầu"; }
        public static string qH() { return "ND30_KY_TongGiamDoc"; }
        public static string qh() { return "Tổng Giám đốc ký trực tiếp - Nguyễn Văn A"; }
        public static string qI() { return "TỔNG GIÁM ĐỐC"; }
        public static string qi() { return "Người đứng đầu Tổng công ty, Tập đoàn ký trực tiếp"; }
        public static string qJ() { return "ND30_KY_BoTruong"; }
        public static string qj() { return "Bộ trưởng ký trực tiếp - Nguyễn Văn A"; }
        public static string qK() { return "BỘ TRƯỞNG"; }
        public static string qk() { return "Người đứng đầu Bộ ký trực tiếp"; }
        public static string qL() { return "ND30_KY_KTTongGiamDoc"; }
        public static string ql() { return "Phó Tổng Giám đốc ký thay Tổng Giám đốc - Nguyễn Văn A"; }
        public static string qM() { return "KT. TỔNG GIÁM ĐỐC\rPHÓ TỔNG GIÁM ĐỐC"; }
        public static string qm() { return "PHÓ TỔNG GIÁM ĐỐC"; }
        public static string qN() { return "Cấp phó ký thay (KT.) Tổng Giám đốc"; }
        public static string qn() { return "ND30_KY_CucTruong"; }
        public static string qO() { return "Cục trưởng ký trực tiếp - Nguyễn Văn A"; }
        public static string qo() { return "CỤC TRƯỞNG"; }
        public static string qP() { return "Người đứng đầu Cục ký trực tiếp"; }
        public static string qp() { return "ND30_KY_GiamDocSo"; }
        public static string qQ() { return "Giám đốc Sở ký trực tiếp - Nguyễn Văn A"; }
        public static string qq() { return "Người đứng đầu Sở ký trực tiếp"; }
        public static string qR() { return "ND30_KY_TMUyBanNhanDan"; }
        public static string qr() { return "Chủ tịch ký thay mặt Ủy ban nhân dân - Nguyễn Văn A"; }
        public static string qS() { return "TM. ỦY BAN NHÂN DÂN\rCHỦ TỊCH"; }
        public static string qs() { return "Ký thay mặt (TM.) tập thể lãnh đạo"; }
        public static string qT() { return "HD05_KY_TMDangUy_BiThu"; }
        public static string qt() { return "Bí thư ký thay mặt Đảng ủy - Nguyễn Văn A"; }
        public static string qU() { return "T/M ĐẢNG ỦY\rBÍ THƯ"; }
        public static string qu() { return "HD05: Bí thư ký thay mặt (T/M) cấp ủy"; }
        public static string qV() { return "HD05_KY_TMDangUy_PhoBiThu"; }
        public static string qv() { return "Phó Bí thư ký thay mặt Đảng ủy - Nguyễn Văn A"; }
        public static string qW() { return "T/M ĐẢNG ỦY\rPHÓ BÍ THƯ"; }
        public static string qw() { return "HD05: Phó Bí thư ký thay mặt (T/M) cấp ủy"; }
        public static string qX() { return "HD05_KY_TMBanThuongVu_UyVien"; }
        public static string qx() { return "Ủy viên Ban Thường vụ ký thay mặt - Nguyễn Văn A"; }
        public static string qY() { return "T/M BAN THƯỜNG VỤ\rỦY VIÊN"; }
        public static string qy() { return "HD05: Ủy viên Ban Thường vụ ký thay mặt (T/M)"; }
        public static string qZ() { return "HD05_KY_TLBanThuongVu_ChanhVanPhong"; }
        public static string qz() { return "Chánh Văn phòng ký thừa lệnh Ban Thường vụ - Nguyễn Văn A"; }
        public static string RA() { return "T/L BAN THƯỜNG VỤ\rCHÁNH VĂN PHÒNG"; }
        public static string Ra() { return "HD05: Ký thừa lệnh (T/L)"; }
        public static string RB() { return "HD05_KY_TLBanThuongVu_TruongBanToChuc"; }
        public static string Rb() { return "Trưởng Ban Tổ chức ký thừa lệnh Ban Thường vụ - Nguyễn Văn A"; }
        public static string RC() { return "T/L BAN THƯỜNG VỤ\rTRƯỞNG BAN TỔ CHỨC"; }
        public static string Rc() { return "TRƯỞNG BAN TỔ CHỨC"; }
        public static string RD() { return "HD05: Trưởng ban tham mưu ký thừa lệnh (T/L)"; }
        public static string Rd() { return "HD05_KY_TUQBanThuongVu_ChanhVanPhong"; }
        public static string RE() { return "Chánh Văn phòng ký thừa ủy quyền Ban Thường vụ - Nguyễn Văn A"; }
        public static string Re() { return "T/UQ BAN THƯỜNG VỤ\rCHÁNH VĂN PHÒNG"; }
        public static string RF() { return "HD05: Ký thừa ủy quyền (T/UQ)"; }
        public static string Rf() { return "ND30_NN_CongVan"; }
        public static string RG() { return "Công văn gửi đơn vị (ND30)"; }
        public static string Rg() { return "- Như trên;\r\n- Giám đốc Công ty (để b/c);\r\n- Các Phó Giám đốc Công ty;\r\n- Lưu: VT, ..."; }
        public static string RH() { return "ND30_NN_QuyetDinh"; }
        public static string Rh() { return "Quyết định (ND30)"; }
        public static string RI() { return "- Như Điều 3;\r\n- Giám đốc Công ty (để b/c);\r\n- Lưu: VT, TCNS."; }
        public static string Ri() { return "ND30_NN_BaoCaoCapTren"; }
        public static string RJ() { return "Báo cáo, tờ trình gửi cấp trên (ND30)"; }
        public static string Rj() { return "- Như trên;\r\n- Ban Tổng Giám đốc Tổng công ty (để b/c);\r\n- Lưu: VT, ..."; }
        public static string RK() { return "ND30_NN_ThongBao"; }
        public static string Rk() { return "Thông báo nội bộ (ND30)"; }
        public static string RL() { return "- Ban Giám đốc Công ty;\r\n- Các phòng, ban, đơn vị trực thuộc;\r\n- Lưu: VT, ..."; }
        public static string Rl() { return "HD05_NN_DangUy"; }
        public static string RM() { return "Văn bản của Đảng ủy (HD05)"; }
        public static string Rm() { return "- Ban Thường vụ Tỉnh ủy (để báo cáo),\r\n- Các chi bộ trực thuộc,\r\n- Lưu Văn phòng Đảng ủy."; }
        public static string RN() { return "HD05_NN_ChiBo"; }
        public static string Rn() { return "Văn bản của Chi bộ (HD05)"; }
        public static string RO() { return "- Đảng ủy phường (để báo cáo),\r\n- Đảng viên trong chi bộ,\r\n- Lưu Chi bộ."; }

        public static string AboutCaption() { return "Giới thiệu - DALNELOR Thể thức văn bản"; }
        public static string AboutText() { return "DALNELOR - Thể thức văn bản (phiên bản 6.0.0)\n\nKiểm tra và tự động sửa lỗi thể thức, kỹ thuật trình bày văn bản theo Nghị định 30/2020/NĐ-CP (ND30) và Hướng dẫn HD05 (văn bản của Đảng).\n\nBản Offline chạy trực tiếp trong Microsoft Word."; }
        public static string AlternateFontName() { return "HD05"; }
        public static string AutoSaveValueName() { return "CheckRulerLines"; }
        public static string BottomMarginRangeError() { return "Lề Dưới ({0:F1} cm) không hợp lệ!\nQuy định Nghị định 30: từ {1:F1} cm đến {2:F1} cm."; }
        public static string BottomMarginValueName() { return "MarginBottom_cm"; }
        public static string FontSizeValueName() { return "FontSize_pt"; }
        public static string LeftMarginRangeError() { return "Lề Trái ({0:F1} cm) không hợp lệ!\nQuy định Nghị định 30: từ {1:F1} cm đến {2:F1} cm."; }
        public static string LeftMarginValueName() { return "MarginLeft_cm"; }
        public static string LicenseMessage() { return "Bản Offline không cần kiểm tra bản quyền trực tuyến."; }
        public static string ModeValueName() { return "StandardMode"; }
        public static string NumberFormat() { return "F1"; }
        public static string OpacityValueName() { return "RulerTolerancePct"; }
        public static string PrimaryFontName() { return "ND30"; }
        public static string RightMarginRangeError() { return "Lề Phải ({0:F1} cm) không hợp lệ!\nQuy định Nghị định 30: từ {1:F1} cm đến {2:F1} cm."; }
        public static string RightMarginValueName() { return "MarginRight_cm"; }
        public static string SaveErrorPrefix() { return "Lỗi khi lưu cấu hình vào Registry: "; }
        public static string SettingsKeyPath() { return "Software\\DALNELOR_TheThucVanBan\\Settings"; }
        public static string ShowBorderValueName() { return "UseCustomMargins"; }
        public static string TopMarginRangeError() { return "Lề Trên ({0:F1} cm) không hợp lệ!\nQuy định Nghị định 30: từ {1:F1} cm đến {2:F1} cm."; }
        public static string TopMarginValueName() { return "MarginTop_cm"; }
    }
}
