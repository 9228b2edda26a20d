/*
 * Holds the add-in's fixed text as parameterless static methods on one static class, each
 * returning string literals: rule codes with their Vietnamese error, expected and actual messages,
 * composite-format templates, regular-expression patterns and pattern fragments, Word boilerplate
 * for inserted tables, settings names, embedded-resource names, dialog captions and the ribbon
 * markup. No member takes input or reads or writes state, so calls can come in any order. Many
 * names differ only in letter case (A and a, IW and iW), and C# treats those as separate members.
 * Templates and patterns take effect only once handed to String.Format or Regex, and several
 * strings form a complete message only when joined with their neighbours.
 */
namespace StringTables
{
    /// <summary>Bảng chuỗi dùng chung của add-in (mỗi tên là một chuỗi, ở mọi nơi dùng).</summary>
    public static class StringTable
    {
        public static string A() { return ""; }
        /// <summary>
        /// Carriage return is the paragraph mark in text read from a Word range, so splitting such
        /// text on it yields paragraphs; the multi-paragraph templates further down (PV, PX, pD,
        /// pc) separate their paragraphs with this same character.
        /// </summary>
        public static string a() { return "\r"; }
        public static string B() { return " "; }
        /// <summary>
        /// BEL, character 7, which Word places after the paragraph mark at the end of a table
        /// cell's text; cell text therefore ends in \r followed by this character, and both have to
        /// be trimmed before the cell content equals a plain phrase such as C() or BA().
        /// </summary>
        public static string b() { return "\a"; }
        /// <summary>
        /// Short column headings (order number, code, error code); gw, gX and gx further down
        /// supply the description, expected-value and actual-value headings in the same style.
        /// </summary>
        public static string C() { return "STT"; }
        public static string c() { return "Mã"; }
        public static string D() { return "Mã lỗi"; }
        public static string d() { return "DALNELOR_BANG_LOI"; }
        /// <summary>
        /// Same words as gu(), which adds a trailing paragraph mark; an ordinal comparison of this
        /// value with raw paragraph text only succeeds after that mark has been trimmed from the
        /// paragraph.
        /// </summary>
        public static string E() { return "BẢNG TỔNG HỢP LỖI"; }
        public static string e() { return "Ngày kiểm tra:"; }
        public static string F() { return "Chú thích màu:"; }
        /// <summary>
        /// Two of the three phrases of the motto spelled in full by Cc(); because they contain no
        /// hyphen, a Contains test with them finds the motto whether or not spaces surround the
        /// hyphens, for example in both 'Độc lập-Tự do' and 'Độc lập - Tự do'.
        /// </summary>
        public static string f() { return "Độc lập"; }
        public static string G() { return "Hạnh phúc"; }
        /// <summary>
        /// Ordinal comparison tells 'Số:' from 'SỐ:', so both casings are listed; Ch() and bk() add
        /// the forms with a space before the colon, and BL() and Bl() give the colon-less forms of
        /// the hyphen-first number style.
        /// </summary>
        public static string g() { return "Số:"; }
        public static string H() { return "SỐ:"; }
        /// <summary>
        /// Lowercase form of the subject prefix; Dg() is 'V/v' and FB() is 'V/V'. An ordinal
        /// Contains test with one casing does not match the other two, so three separate values are
        /// needed to tell apart the three cases the VV messages describe.
        /// </summary>
        public static string h() { return "v/v"; }
        public static string I() { return "TRÍCH YẾU"; }
        public static string i() { return "SKIP"; }
        /// <summary>
        /// Rule codes share a stem and add a suffix per case: r() 'CQ04' is the length code, U()
        /// 'CQ04_VT' the position code, ac() 'CQ04_MISS' the missing-line code and this one the
        /// wrong-row code. A StartsWith test on r() matches all four, while an equality test on r()
        /// matches only the length code.
        /// </summary>
        public static string J() { return "CQ04_ROW"; }
        public static string j() { return "Đường kẻ cơ quan đặt sai vị trí (nằm ở dòng Số ký hiệu)"; }
        public static string K() { return "Đường kẻ phải nằm ở ô (1,1) dưới tên cơ quan ban hành"; }
        /// <summary>
        /// One unnamed format item for the row: String.Format(k(), 2) gives 'Đang nằm ở ô (2,1) đè
        /// vào dòng Số ký hiệu'. The column is written into the text as 1, so only the row is
        /// supplied; m() has the same shape with column 2.
        /// </summary>
        public static string k() { return "Đang nằm ở ô ({0},1) đè vào dòng Số ký hiệu"; }
        /// <summary>
        /// QH07_ROW, X() 'QH07_LEN', aB() 'QH07_VT' and ae() 'QH07_MISS' all start with Ix()
        /// 'QH07'; unlike the CQ04 family, no code equals the bare stem, so an equality test on
        /// Ix() matches none of them while StartsWith matches the whole family.
        /// </summary>
        public static string L() { return "QH07_ROW"; }
        public static string l() { return "Đường kẻ Tiêu ngữ đặt sai vị trí (nằm ở dòng Địa danh, ngày tháng)"; }
        public static string M() { return "Đường kẻ phải nằm ở ô (1,2) dưới dòng Tiêu ngữ"; }
        public static string m() { return "Đang nằm ở ô ({0},2)"; }
        public static string N() { return "Đường kẻ phải nằm dưới tên cơ quan ban hành"; }
        public static string n() { return "Đang nằm ở dòng Số ký hiệu"; }
        /// <summary>
        /// Uppercase words that occur in national-title and organization lines; under ordinal
        /// comparison a Contains test with them is case-sensitive, so 'CÔNG TY' is found in an
        /// all-caps heading but not in 'Công ty'.
        /// </summary>
        public static string O() { return "VIỆT NAM"; }
        public static string o() { return "ỦY BAN"; }
        public static string P() { return "CÔNG TY"; }
        public static string p() { return "TẬP ĐOÀN"; }
        /// <summary>
        /// The trailing space limits a Contains match to the word followed by a space: 'BỘ CÔNG
        /// THƯƠNG' contains 'BỘ ', while a line ending in 'ĐẢNG BỘ' or a word such as 'BỘI' does
        /// not. q() works the same way for 'SỞ '.
        /// </summary>
        public static string Q() { return "BỘ "; }
        public static string q() { return "SỞ "; }
        /// <summary>
        /// Three items: the lower and upper length bounds in points, rounded to whole numbers by
        /// F0, and the tolerance as given. String.Format(R(), 49.6, 75.2, 10) yields '... khoảng
        /// 50-75pt, sai số 10%)'. The '~0.4' in the text is fixed wording, not a format item.
        /// </summary>
        public static string R() { return "Dài 1/3 - 1/2 cơ quan (~0.4, khoảng {0:F0}-{1:F0}pt, sai số {2}%)"; }
        public static string r() { return "CQ04"; }
        public static string S() { return "Đường kẻ dưới Tên cơ quan sai độ dài"; }
        /// <summary>
        /// Length in whole points plus a reason taken from T() or t(): String.Format(s(), 42.3,
        /// T()) gives 'Dài 42pt (&lt; 1/3 cơ quan)'.
        /// </summary>
        public static string s() { return "Dài {0:F0}pt ({1})"; }
        public static string T() { return "< 1/3 cơ quan"; }
        public static string t() { return "> 1/2 cơ quan"; }
        public static string U() { return "CQ04_VT"; }
        public static string u() { return "Đường kẻ dưới Tên cơ quan sai vị trí"; }
        /// <summary>
        /// V() takes the expected left offset, v() the actual offset and the difference:
        /// String.Format(v(), 120.4, 8.6) gives 'Left=120pt (lệch 9pt)', since F0 rounds to whole
        /// points.
        /// </summary>
        public static string V() { return "Căn giữa tên cơ quan (Left≈{0:F0}pt)"; }
        public static string v() { return "Left={0:F0}pt (lệch {1:F0}pt)"; }
        /// <summary>
        /// Takes a font size, an expected length and a tolerance: String.Format(W(), 13, 150.44, 5)
        /// gives 'Dài bằng tiêu ngữ font 13 (~150.4pt, sai số 5%)' under a culture whose decimal
        /// separator is a period; under vi-VN, which uses a comma, the length prints as 150,4.
        /// </summary>
        public static string W() { return "Dài bằng tiêu ngữ font {0:F0} (~{1:F1}pt, sai số {2}%)"; }
        public static string w() { return "Dài bằng tiêu ngữ (~{0:F1}pt, từ đầu Đ đến hết c)"; }
        public static string X() { return "QH07_LEN"; }
        public static string x() { return "Đường kẻ dưới Tiêu ngữ sai độ dài"; }
        /// <summary>
        /// Same shape as s() but with one decimal and a reason from y() (too short) or Z() (too
        /// long): String.Format(Y(), 98.26, y()) gives 'Dài 98.3pt (quá ngắn so với chữ)' with a
        /// period separator.
        /// </summary>
        public static string Y() { return "Dài {0:F1}pt ({1})"; }
        public static string y() { return "quá ngắn so với chữ"; }
        public static string Z() { return "quá dài, thò ra ngoài chữ"; }
        /// <summary>
        /// Two offsets, for the start and the end of the motto: String.Format(z(), 1.24, -0.5)
        /// gives 'Lệch đầu Đ 1.2pt, lệch đuôi c -0.5pt'. aA() and aa() report one end each, with
        /// the measured and expected positions as their second and third items.
        /// </summary>
        public static string z() { return "Lệch đầu Đ {0:F1}pt, lệch đuôi c {1:F1}pt"; }
        public static string aA() { return "Lệch đầu Đ {0:F1}pt (Left={1:F1}pt vs chuẩn {2:F1}pt)"; }
        public static string aa() { return "Lệch đuôi c {0:F1}pt (kết thúc={1:F1}pt vs chuẩn {2:F1}pt)"; }
        public static string aB() { return "QH07_VT"; }
        public static string ab() { return "Đường kẻ dưới Tiêu ngữ sai vị trí"; }
        public static string aC() { return "Thẳng đầu chữ Đ (Left≈{0:F1}pt) và kết thúc ở chữ c"; }
        /// <summary>
        /// Missing-line findings use the same four-part layout as the rest of the table: a code
        /// (ac), a description (aD), an expected-value text (ad) and an actual-value text (aE);
        /// ae() to aG() repeat it for the motto line, where af() carries the expected length as a
        /// one-decimal item.
        /// </summary>
        public static string ac() { return "CQ04_MISS"; }
        public static string aD() { return "Thiếu đường kẻ dưới Tên cơ quan ban hành"; }
        public static string ad() { return "Có đường kẻ dài 1/3 - 1/2 tên cơ quan, căn giữa ô (1,1)"; }
        public static string aE() { return "Chưa có đường kẻ dưới tên cơ quan ban hành"; }
        public static string ae() { return "QH07_MISS"; }
        public static string aF() { return "Thiếu đường kẻ dưới Tiêu ngữ"; }
        public static string af() { return "Có đường kẻ dài bằng tiêu ngữ (~{0:F1}pt)"; }
        public static string aG() { return "Chưa có đường kẻ dưới dòng Tiêu ngữ"; }
        /// <summary>
        /// Starts with a space so it can follow a description directly: 'Sai lề trái' +
        /// String.Format(ag(), 2) reads 'Sai lề trái (Phần 2)'.
        /// </summary>
        public static string ag() { return " (Phần {0})"; }
        /// <summary>
        /// The two standard labels. aH() spells NĐ30 with the letter Đ, while PrimaryFontName()
        /// near the end returns ND30 with a plain D; the two are different strings under ordinal
        /// comparison, so a label taken from one source does not equal one taken from the other.
        /// </summary>
        public static string aH() { return "NĐ30"; }
        public static string ah() { return "HD05"; }
        public static string aI() { return "P01"; }
        public static string ai() { return "Sai khổ giấy"; }
        /// <summary>
        /// aJ() begins with a space, opens a parenthesis and ends with 'theo ' to await a standard
        /// label; aj() closes it. ai() + aJ() + aH() + aj() reads 'Sai khổ giấy (phải là A4 dọc
        /// 210x297mm hoặc A4 ngang 297x210mm theo NĐ30)'.
        /// </summary>
        public static string aJ() { return " (phải là A4 dọc 210x297mm hoặc A4 ngang 297x210mm theo "; }
        public static string aj() { return ")"; }
        public static string aK() { return "A4 (210 x 297mm hoặc 297 x 210mm)"; }
        /// <summary>
        /// Width and height rounded to whole millimetres: String.Format(ak(), 209.9, 297.04) gives
        /// '210 x 297mm', so a measured size a fraction off still prints with the figures of aK().
        /// </summary>
        public static string ak() { return "{0:F0} x {1:F0}mm"; }
        public static string aL() { return "Khổ giấy"; }
        public static string al() { return "P02"; }
        public static string aM() { return "Sai lề trái"; }
        /// <summary>
        /// am() starts with a space and takes the expected margin with one decimal plus a standard
        /// label; an() takes the measured margin and the deviation, so String.Format(an(), 31.2,
        /// 1.2) gives '31.2mm (lệch 1.2mm)' with a period separator, while aN() prints the measured
        /// value alone.
        /// </summary>
        public static string am() { return " (chuẩn {0:F1}mm theo {1})"; }
        public static string aN() { return "{0:F1}mm"; }
        public static string an() { return "{0:F1}mm (lệch {1:F1}mm)"; }
        public static string aO() { return "Lề trang"; }
        /// <summary>
        /// 'P03' is a prefix of aP()'s 'P03B', just as al()'s 'P02' is a prefix of JQ()'s 'P02B'; a
        /// StartsWith test on the shorter code also selects the B variant, while an equality test
        /// keeps them apart.
        /// </summary>
        public static string ao() { return "P03"; }
        public static string aP() { return "P03B"; }
        public static string ap() { return "Sai lề phải"; }
        public static string aQ() { return "P04"; }
        public static string aq() { return "Sai lề trên"; }
        public static string aR() { return "P05"; }
        public static string ar() { return "Sai lề dưới"; }
        /// <summary>
        /// Line feed, then tab and form feed below. In text read from Word, character 12 stands for
        /// a manual page break or a section break.
        /// </summary>
        public static string aS() { return "\n"; }
        public static string @as() { return "\t"; }
        public static string aT() { return "\f"; }
        public static string at() { return "TR01"; }
        public static string aU() { return "Trang cuối là trang trống (thừa trang trắng sau bảng nơi nhận, ký tên)"; }
        public static string au() { return "Không có trang trắng thừa"; }
        /// <summary>
        /// One item, the page number: String.Format(aV(), 4) gives 'Trang 4 bị trống'.
        /// </summary>
        public static string aV() { return "Trang {0} bị trống"; }
        public static string av() { return "Trang cuối"; }
        public static string aW() { return "khổ dọc"; }
        public static string aw() { return "khổ ngang"; }
        /// <summary>
        /// aX() numbers a table label, so String.Format(aX(), 2) gives 'Bảng 2', while ax() is a
        /// fixed label for the first table. ay() takes such a label and a page, so
        /// String.Format(ay(), 'Bảng 2', 3) reads 'Bảng 2 bị lấn lề phải trên trang 3'.
        /// </summary>
        public static string aX() { return "Bảng {0}"; }
        public static string ax() { return "Bảng Quốc hiệu/Cơ quan (Bảng 1)"; }
        public static string aY() { return "TABLE"; }
        public static string ay() { return "{0} bị lấn lề phải trên trang {1}"; }
        /// <summary>
        /// F2 keeps two decimals in centimetres: String.Format(az(), 16.534, 0.534) gives 'Rộng
        /// 16.53cm (vượt 0.53cm)' with a period separator; aZ() takes the allowed width and a
        /// free-text second item.
        /// </summary>
        public static string aZ() { return "Rộng tối đa {0:F2}cm ({1})"; }
        public static string az() { return "Rộng {0:F2}cm (vượt {1:F2}cm)"; }
        /// <summary>
        /// Header phrase of the party-document standard; the codes DQH00 to DQH04 (Bn, BB, BC, Bf,
        /// BK) belong with it, and JR() 'DQH' is their common prefix.
        /// </summary>
        public static string BA() { return "ĐẢNG CỘNG SẢN VIỆT NAM"; }
        public static string Ba() { return "HEADER"; }
        public static string BB() { return "DQH01"; }
        public static string Bb() { return "Tiêu đề 'ĐẢNG CỘNG SẢN VIỆT NAM' viết sai (phải in hoa, đúng chính tả)"; }
        public static string BC() { return "DQH02"; }
        public static string Bc() { return "Cỡ chữ tiêu đề 'ĐẢNG CỘNG SẢN VIỆT NAM' chưa chuẩn (phải 15pt)"; }
        public static string BD() { return "15pt"; }
        /// <summary>
        /// No format specifier, so the value prints in its default form: 15 gives '15pt' and 14.5
        /// gives '14.5pt', or '14,5pt' under a culture with a comma separator.
        /// </summary>
        public static string Bd() { return "{0}pt"; }
        public static string BE() { return "Tiêu đề 'ĐẢNG CỘNG SẢN VIỆT NAM' phải in đậm"; }
        public static string Be() { return "In đậm, đứng"; }
        public static string BF() { return "Không in đậm"; }
        public static string Bf() { return "DQH03"; }
        public static string BG() { return "Tiêu đề 'ĐẢNG CỘNG SẢN VIỆT NAM' chưa có gạch chân bên dưới"; }
        public static string Bg() { return "Có gạch chân dưới tiêu đề"; }
        public static string BH() { return "Chưa có gạch chân"; }
        public static string Bh() { return "XÃ HỘI CHỦ NGHĨA VIỆT NAM"; }
        /// <summary>
        /// BI() and Bi() differ only in where the grave accent sits (on the O in HÒA, on the A in
        /// HOÀ); these are different code points, so an ordinal search for one never finds the
        /// other, and bs(), bU() and bu() repeat the split for the full national title.
        /// </summary>
        public static string BI() { return "CỘNG HÒA"; }
        public static string Bi() { return "CỘNG HOÀ"; }
        public static string BJ() { return "ĐỘC LẬP"; }
        public static string Bj() { return "HẠNH PHÚC"; }
        public static string BK() { return "DQH04"; }
        public static string Bk() { return "Văn bản Đảng không dùng Quốc hiệu, Tiêu ngữ (phải là 'ĐẢNG CỘNG SẢN VIỆT NAM')"; }
        /// <summary>
        /// Hyphen-first party numbers put the type abbreviation between a hyphen and a slash, as
        /// bL() shows; BM(), Bm() and BN() are those infixes for three types, so 'Số 01-NQ/ĐU'
        /// contains BM() while the slash-first '01/NQ-ĐU' does not.
        /// </summary>
        public static string BL() { return "Số"; }
        public static string Bl() { return "SỐ"; }
        public static string BM() { return "-NQ/"; }
        public static string Bm() { return "-CV/"; }
        public static string BN() { return "-TB/"; }
        public static string Bn() { return "DQH00"; }
        public static string BO() { return "Thiếu tiêu đề 'ĐẢNG CỘNG SẢN VIỆT NAM'"; }
        public static string Bo() { return "Không tìm thấy"; }
        public static string BP() { return "DSK01"; }
        public static string Bp() { return "Thiếu Số ký hiệu văn bản ('Số ...-.../...')"; }
        public static string BQ() { return "Có dòng 'Số ...-.../...'"; }
        public static string Bq() { return "Không tìm thấy 'Số'"; }
        public static string BR() { return "ngày"; }
        public static string Br() { return "tháng"; }
        public static string BS() { return "năm"; }
        /// <summary>
        /// Captures a single-digit day between 'ngày' and 'tháng': 'ngày 5 tháng' yields group 1 =
        /// '5', while 'ngày 05 tháng' and 'ngày 15 tháng' fail because exactly one digit must be
        /// followed by whitespace. Bu() is the padded prefix, so 'ngày 5' becomes 'ngày 05'.
        /// </summary>
        public static string Bs() { return "ngày\\s+(\\d)\\s+tháng"; }
        public static string BT() { return "SK02"; }
        /// <summary>
        /// Bt() ends inside an open quote, so the message is complete only once the digit and BU()
        /// are appended: Bt() + '5' + BU() ends '(phải là 'ngày 05')'. BW() is built the same way
        /// for the month and also closes with BU().
        /// </summary>
        public static string Bt() { return "Ngày < 10 thiếu số 0 đứng trước (phải là 'ngày 0"; }
        public static string BU() { return "')"; }
        public static string Bu() { return "ngày 0"; }
        /// <summary>
        /// Matches only months 1 and 2 written with one digit: 'tháng 2 năm' captures '2', while
        /// 'tháng 12 năm' fails because after 'tháng ' the class takes '1' and then needs
        /// whitespace but finds '2'. Months 3 to 9 lie outside the class [12]; Bw() is the padded
        /// prefix.
        /// </summary>
        public static string BV() { return "tháng\\s+([12])\\s+năm"; }
        public static string Bv() { return "SK03"; }
        public static string BW() { return "Tháng 1, 2 thiếu số 0 đứng trước (phải là 'tháng 0"; }
        public static string Bw() { return "tháng 0"; }
        public static string BX() { return "SK05"; }
        public static string Bx() { return "Địa danh, ngày tháng phải in nghiêng toàn bộ"; }
        public static string BY() { return "In nghiêng"; }
        public static string By() { return "Không in nghiêng"; }
        public static string BZ() { return "DG05"; }
        public static string Bz() { return "Cỡ chữ ngày tháng chưa chuẩn (phải 14pt)"; }
        public static string bA() { return "14pt"; }
        public static string ba() { return "SK07"; }
        public static string bB() { return "Địa danh, ngày tháng chưa căn lề phải (hoặc căn giữa)"; }
        public static string bb() { return "Căn lề phải"; }
        public static string bC() { return "Chưa căn phải"; }
        /// <summary>
        /// A star and two underline-like runs; bE() is three en dashes (U+2013), which an ordinal
        /// search for three hyphen-minus characters does not find. Pn() and PO() further down give
        /// the closed and spaced triple-star forms.
        /// </summary>
        public static string bc() { return "*"; }
        public static string bD() { return "về việc"; }
        public static string bd() { return "___"; }
        public static string bE() { return "–––"; }
        public static string be() { return "Tên cơ quan ban hành"; }
        public static string bF() { return "DCQ03"; }
        public static string bf() { return "Thiếu dấu sao (*) dưới tên cơ quan ban hành"; }
        public static string bG() { return "Không có dấu *"; }
        public static string bg() { return "DCQ02"; }
        public static string bH() { return "Tên cơ quan ban hành văn bản Đảng phải in đậm"; }
        public static string bh() { return "Chữ in hoa, đứng, đậm"; }
        public static string bI() { return "DCQ01"; }
        public static string bi() { return "Cỡ chữ tên cơ quan ban hành sai (phải 14pt)"; }
        public static string bJ() { return "Tên cơ quan cấp trên không được in đậm (phải in hoa, đứng)"; }
        public static string bj() { return "Chữ in hoa, đứng, không đậm"; }
        public static string bK() { return "Cỡ chữ tên cơ quan cấp trên sai (phải 14pt)"; }
        /// <summary>
        /// bk() is the number word with a space before the colon; bL() and bl() state that party
        /// numbers take no colon at all, so g(), H() and bk() each spell a form that bL()'s message
        /// rejects.
        /// </summary>
        public static string bk() { return "Số :"; }
        public static string bL() { return "Số ký hiệu văn bản Đảng không có dấu hai chấm (phải là 'Số 01-NQ/ĐU')"; }
        public static string bl() { return "Số ...-.../... (không có dấu :)"; }
        /// <summary>
        /// Captures number, type and issuer from the slash-first layout, and bm() arranges three
        /// values in the hyphen-first layout: for '12/NQ-ĐU' the groups are '12', 'NQ' and 'ĐU',
        /// and formatting bm() with them in order gives '12-NQ/ĐU'. The letter classes accept only
        /// A to Z and Đ.
        /// </summary>
        public static string bM() { return "(\\d+)/([A-ZĐ]+)-([A-ZĐ]+)"; }
        public static string bm() { return "{0}-{1}/{2}"; }
        public static string bN() { return "DSK02"; }
        /// <summary>
        /// Ends after an opening quote; appending the corrected number and then BU() closes the
        /// message, for example bn() + '12-NQ/ĐU' + BU().
        /// </summary>
        public static string bn() { return "Số ký hiệu văn bản Đảng sai quy cách (phải là '"; }
        /// <summary>
        /// Matches 'Số', whitespace, one digit and a hyphen: 'Số 5-NQ' captures '5', while 'Số
        /// 05-NQ' fails because the digit must be followed directly by the hyphen. bp() is the
        /// padded prefix, turning 'Số 5' into 'Số 05'.
        /// </summary>
        public static string bO() { return "Số\\s+(\\d)-"; }
        public static string bo() { return "DSK03"; }
        public static string bP() { return "Số văn bản < 10 thiếu số 0 đứng trước (phải là 'Số 0"; }
        public static string bp() { return "Số 0"; }
        public static string bQ() { return "DSK06"; }
        public static string bq() { return "Cỡ chữ số hiệu sai (phải 14pt)"; }
        public static string bR() { return "Số ký hiệu văn bản Đảng phải in đứng, không đậm"; }
        public static string br() { return "In thường, đứng"; }
        public static string bS() { return "Đang in nghiêng hoặc in đậm"; }
        /// <summary>
        /// Spaces on both sides restrict a Contains match to the standalone word: ' HOÀ ' is found
        /// in 'CỘNG HOÀ XÃ HỘI' but not at the very end of a line.
        /// </summary>
        public static string bs() { return " HOÀ "; }
        public static string bT() { return "CT01_QH"; }
        public static string bt() { return "Quốc hiệu sai chính tả (phải dùng 'HÒA' thay vì 'HOÀ' theo chuẩn Nhà nước)"; }
        public static string bU() { return "CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM"; }
        public static string bu() { return "CỘNG HOÀ XÃ HỘI CHỦ NGHĨA VIỆT NAM"; }
        public static string bV() { return "QH01"; }
        public static string bv() { return "Quốc hiệu phải viết in hoa toàn bộ"; }
        public static string bW() { return "QH02"; }
        public static string bw() { return "Cỡ chữ Quốc hiệu chưa chuẩn (phải 12-13pt)"; }
        public static string bX() { return "12 - 13pt"; }
        public static string bx() { return "QH03"; }
        public static string bY() { return "Quốc hiệu phải in đậm"; }
        /// <summary>
        /// Hyphen fragments with no space on the inner side: 'Độc lập-Tự do-Hạnh phúc' contains
        /// by(), bZ(), bz() and CA(), while the spaced motto of Cc() contains none of them. Ca()
        /// and CB() cover the opposite case, two spaces beside a hyphen.
        /// </summary>
        public static string by() { return "Độc lập-"; }
        public static string bZ() { return "-Tự do"; }
        public static string bz() { return "Tự do-"; }
        public static string CA() { return "-Hạnh phúc"; }
        public static string Ca() { return "-  "; }
        public static string CB() { return "  -"; }
        public static string Cb() { return "QH04"; }
        public static string CC() { return "Tiêu ngữ thiếu khoảng trắng quanh dấu gạch nối (phải là 'Độc lập - Tự do - Hạnh phúc')"; }
        public static string Cc() { return "Độc lập - Tự do - Hạnh phúc"; }
        public static string CD() { return "QH08"; }
        public static string Cd() { return "Tiêu ngữ sai quy cách chữ hoa/thường hoặc dấu nối"; }
        public static string CE() { return "TN02"; }
        public static string Ce() { return "Cỡ chữ Tiêu ngữ chưa chuẩn (phải 13-14pt)"; }
        public static string CF() { return "13 - 14pt"; }
        public static string Cf() { return "TN03"; }
        public static string CG() { return "Tiêu ngữ phải in đậm"; }
        public static string Cg() { return "SK06"; }
        public static string CH() { return "Cỡ chữ số hiệu sai (phải 12-13pt)"; }
        public static string Ch() { return "SỐ :"; }
        public static string CI() { return "QH00"; }
        public static string Ci() { return "Thiếu Quốc hiệu"; }
        public static string CJ() { return "TN00"; }
        public static string Cj() { return "Thiếu Tiêu ngữ"; }
        public static string CK() { return "SK01"; }
        public static string Ck() { return "Thiếu Số ký hiệu văn bản ('Số: .../...')"; }
        public static string CL() { return "Có dòng 'Số: .../...'"; }
        public static string Cl() { return "Không tìm thấy 'Số:'"; }
        public static string CM() { return "G05"; }
        public static string Cm() { return "Cỡ chữ ngày tháng chưa chuẩn (phải 13-14pt)"; }
        public static string CN() { return "CQ02"; }
        public static string Cn() { return "Tên cơ quan ban hành phải in đậm"; }
        public static string CO() { return "Chữ in hoa, đậm, đứng"; }
        public static string Co() { return "G02"; }
        public static string CP() { return "Cỡ chữ cơ quan ban hành sai (phải 12-13pt)"; }
        public static string Cp() { return "CQ01"; }
        public static string CQ() { return "Tên cơ quan chủ quản không được in đậm (phải in thường, đứng)"; }
        public static string Cq() { return "G01"; }
        public static string CR() { return "Cỡ chữ cơ quan chủ quản sai (phải 12-13pt)"; }
        public static string Cr() { return "Căn cứ"; }
        /// <summary>
        /// Anchored at the start of the input; the lazy cancu group takes the shortest text from
        /// 'Căn cứ' to a '.' or ';' that is followed by whitespace and then one of the listed
        /// lead-ins, or by a capital letter with a colon later on the same line. For 'Căn cứ Luật
        /// X; Xét đề nghị' cancu is 'Căn cứ Luật X' and delim is ';'. Without such a follower after
        /// the punctuation there is no match.
        /// </summary>
        public static string CS() { return "^(?<cancu>Căn cứ[\\s\\S]+?)(?<delim>[\\.;])\\s+(?<rest>(?:Sau khi|Để|Thực hiện|Theo đó|Nhằm|Xét|Nay|Công ty|Tổng công ty|Ban|Kính đề nghị|Đề nghị|Chúng tôi|[A-ZÀ-Ỹ][^\\r\\n]*[:]))"; }
        /// <summary>
        /// Cs() and Cu() return the exact group names declared in CS(); looking up Match.Groups
        /// with a misspelt name yields an unsuccessful empty group rather than an exception, so a
        /// typo here shows up only as missing text.
        /// </summary>
        public static string Cs() { return "cancu"; }
        public static string CT() { return "TP"; }
        public static string Ct() { return "GS"; }
        public static string CU() { return "TS"; }
        public static string Cu() { return "delim"; }
        public static string CV() { return ":"; }
        public static string Cv() { return "GIÁM ĐỐC"; }
        public static string CW() { return "TRƯỞNG PHÒNG"; }
        public static string Cw() { return "CHỦ TỊCH"; }
        public static string CX() { return "TRƯỞNG BAN"; }
        public static string Cx() { return "ĐỘI TRƯỞNG"; }
        public static string CY() { return "NƠI NHẬN"; }
        /// <summary>
        /// Dotted authority prefixes; the slash forms K/T, T/L, T/M and T/UQ are at Eg(), EH(),
        /// Eh() and EG(), and Jg() names both families as accepted, so a search for one family
        /// alone misses signature blocks written in the other.
        /// </summary>
        public static string Cy() { return "KT."; }
        public static string CZ() { return "TL."; }
        public static string Cz() { return "TM."; }
        /// <summary>
        /// cA() is a prefix of ca(), so a StartsWith test on cA() accepts both the title line and
        /// the command line 'QUYẾT ĐỊNH:'; only an exact comparison or a check for the trailing
        /// colon tells them apart. GD() likewise begins with cE().
        /// </summary>
        public static string cA() { return "QUYẾT ĐỊNH"; }
        public static string ca() { return "QUYẾT ĐỊNH:"; }
        public static string cB() { return "TỜ TRÌNH"; }
        public static string cb() { return "BÁO CÁO"; }
        public static string cC() { return "THÔNG BÁO"; }
        public static string cc() { return "CHỈ THỊ"; }
        public static string cD() { return "KẾ HOẠCH"; }
        public static string cd() { return "PHƯƠNG ÁN"; }
        public static string cE() { return "BIÊN BẢN"; }
        public static string ce() { return "QUY CHẾ"; }
        public static string cF() { return "QUY ĐỊNH"; }
        public static string cf() { return "HƯỚNG DẪN"; }
        public static string cG() { return "CHƯƠNG TRÌNH"; }
        public static string cg() { return "ĐỀ ÁN"; }
        public static string cH() { return "miền bắc"; }
        /// <summary>
        /// Organization-name checks come as a lowercase key, a pattern, the expected spelling, the
        /// all-caps spelling, a code and a message (cH to cK, ck to cN, cn to cQ, cq to cT). In
        /// each pattern \s+ joins the words, so extra spaces or a line break inside the name still
        /// match, and group 1 captures the name as written.
        /// </summary>
        public static string ch() { return "\\b(tổng\\s+công\\s+ty\\s+điện\\s+lực\\s+miền\\s+bắc)\\b"; }
        public static string cI() { return "Tổng công ty Điện lực miền Bắc"; }
        public static string ci() { return "TỔNG CÔNG TY ĐIỆN LỰC MIỀN BẮC"; }
        public static string cJ() { return "TEXT"; }
        public static string cj() { return "CQ05"; }
        public static string cK() { return "Tên Tổng công ty sai chữ hoa/thường (chữ 'Bắc' phải viết hoa)"; }
        public static string ck() { return "công thương"; }
        public static string cL() { return "\\b(sở\\s+công\\s+thương)\\b"; }
        public static string cl() { return "Sở Công Thương"; }
        public static string cM() { return "SỞ CÔNG THƯƠNG"; }
        public static string cm() { return "CQ05b"; }
        public static string cN() { return "Tên Sở sai chữ hoa/thường (phải là 'Sở Công Thương')"; }
        public static string cn() { return "ninh bình"; }
        public static string cO() { return "\\b(công\\s+ty\\s+điện\\s+lực\\s+ninh\\s+bình)\\b"; }
        public static string co() { return "Công ty Điện lực Ninh Bình"; }
        public static string cP() { return "CÔNG TY ĐIỆN LỰC NINH BÌNH"; }
        public static string cp() { return "CQ05c"; }
        public static string cQ() { return "Tên Công ty sai chữ hoa/thường (phải là 'Công ty Điện lực Ninh Bình')"; }
        public static string cq() { return "việt nam"; }
        public static string cR() { return "\\b(tập\\s+đoàn\\s+điện\\s+lực\\s+việt\\s+nam)\\b"; }
        public static string cr() { return "Tập đoàn Điện lực Việt Nam"; }
        public static string cS() { return "TẬP ĐOÀN ĐIỆN LỰC VIỆT NAM"; }
        public static string cs() { return "CQ05d"; }
        public static string cT() { return "Tên Tập đoàn sai chữ hoa/thường (phải là 'Tập đoàn Điện lực Việt Nam')"; }
        public static string ct() { return "EVNNPC"; }
        public static string cU() { return "TUQ."; }
        /// <summary>
        /// Finds an authority abbreviation glued to the following capital word: 'KT.GIÁM ĐỐC' gives
        /// group 1 'KT' and group 2 'GIÁM ĐỐC', while 'KT. GIÁM ĐỐC' does not match because a
        /// capital must follow the dot at once. Joining the groups with cV() produces the spaced
        /// form.
        /// </summary>
        public static string cu() { return "\\b(KT|TM|TL|TUQ)\\.([A-ZÀ-Ỹ]+(?:\\s+[A-ZÀ-Ỹ]+)*)"; }
        public static string cV() { return ". "; }
        public static string cv() { return "KY09"; }
        public static string cW() { return "Quyền hạn ký dính liền chức vụ (thiếu dấu cách sau '.')"; }
        /// <summary>
        /// Requires a non-space character on both sides, so 'a  b' matches while a run of spaces at
        /// the very start or end of a paragraph does not; tabs count as whitespace too. cX() is the
        /// plain double space, which a Contains test finds in leading and trailing runs as well.
        /// </summary>
        public static string cw() { return "\\S\\s{2,}\\S"; }
        public static string cX() { return "  "; }
        public static string cx() { return "ND05"; }
        public static string cY() { return "Nhiều dấu cách liên tiếp"; }
        public static string cy() { return "Chỉ 1 dấu cách giữa các từ"; }
        public static string cZ() { return "1 đoạn có 2+ dấu cách"; }
        /// <summary>
        /// './.' is the expected terminator; DA() './' and DC() '/.' are both substrings of it, so
        /// counting those partial forms also counts each correct terminator unless the occurrences
        /// of cz() are excluded first. Da(), DB(), Db() and Dc() are spaced or reordered variants
        /// that do not occur inside cz().
        /// </summary>
        public static string cz() { return "./."; }
        public static string DA() { return "./"; }
        public static string Da() { return ". /."; }
        public static string DB() { return ". / ."; }
        public static string Db() { return "/./"; }
        public static string DC() { return "/."; }
        public static string Dc() { return ". /"; }
        public static string DD() { return "KT02"; }
        public static string Dd() { return "Ký hiệu kết thúc văn bản sai định dạng (phải là './.')"; }
        public static string DE() { return "KT05"; }
        public static string De() { return "Ký hiệu './.' xuất hiện sai vị trí (chỉ được xuất hiện 1 lần duy nhất ở cuối nội dung)"; }
        public static string DF() { return "Chỉ đặt 1 ký hiệu './.' ở cuối nội dung"; }
        public static string Df() { return "Kính gửi"; }
        public static string DG() { return "Nơi nhận"; }
        public static string Dg() { return "V/v"; }
        public static string DH() { return "Về việc"; }
        public static string Dh() { return "Điều "; }
        public static string DI() { return "Chương "; }
        public static string Di() { return "Mục "; }
        public static string DJ() { return "Phần "; }
        /// <summary>
        /// Straight double quote, left curly quote (U+201C) and an opening parenthesis; the
        /// straight and curly quotes are distinct characters, so each has to be tested on its own.
        /// </summary>
        public static string Dj() { return "\""; }
        public static string DK() { return "“"; }
        public static string Dk() { return "("; }
        public static string DL() { return "N06"; }
        public static string Dl() { return "Cỡ chữ nội dung chưa chuẩn (phải 14-15pt)"; }
        public static string DM() { return "14 - 15pt"; }
        /// <summary>
        /// One decimal place: 14 prints as '14.0pt' and 13.5 as '13.5pt' with a period separator,
        /// unlike Bd(), whose item has no specifier and prints 14 as '14pt'.
        /// </summary>
        public static string Dm() { return "{0:F1}pt"; }
        public static string DN() { return "N04"; }
        public static string Dn() { return "Đoạn văn nội dung không căn đều 2 bên (Justify)"; }
        public static string DO() { return "Căn đều (Justify)"; }
        public static string Do() { return "Chưa căn đều"; }
        public static string DP() { return "N03"; }
        public static string Dp() { return "Thụt lùi đầu dòng sai quy định (phải 1.0cm hoặc 1.27cm)"; }
        public static string DQ() { return "1.0cm hoặc 1.27cm"; }
        /// <summary>
        /// Two decimals in centimetres: String.Format(Dq(), 1.27) gives '1.27cm' and 1.0 gives
        /// '1.00cm', the two values DQ() names.
        /// </summary>
        public static string Dq() { return "{0:F2}cm"; }
        /// <summary>
        /// DR() is a space followed by a comma, the case DS() describes; Ds() is the usual
        /// comma-then-space order.
        /// </summary>
        public static string DR() { return " ,"; }
        public static string Dr() { return "N05a"; }
        public static string DS() { return "Thừa khoảng trắng trước dấu phẩy"; }
        public static string Ds() { return ", "; }
        /// <summary>
        /// Matches a period directly followed by an uppercase letter: 'xong.Công' matches '.C',
        /// 'xong. Công' does not because of the space, and './.' does not because '/' is not a
        /// letter.
        /// </summary>
        public static string DT() { return "\\.(?![/.0-9\\s])[A-ZÀ-Ỹ]"; }
        public static string Dt() { return "N05b"; }
        public static string DU() { return "Thiếu khoảng trắng sau dấu chấm"; }
        public static string Du() { return "Có nhiều hơn 1 ký hiệu kết thúc văn bản"; }
        public static string DV() { return "Duy nhất 1 ký hiệu './.' ở cuối nội dung"; }
        /// <summary>
        /// One item, the number of terminators found: String.Format(Dv(), 3) gives 'Có 3 ký hiệu
        /// kết thúc'.
        /// </summary>
        public static string Dv() { return "Có {0} ký hiệu kết thúc"; }
        /// <summary>
        /// Hyphen-minus and en dash (U+2013) look alike but compare unequal; GM() further down adds
        /// the em dash (U+2014), so a bullet check that accepts all dash styles has to test each
        /// separately.
        /// </summary>
        public static string DW() { return "-"; }
        public static string Dw() { return "–"; }
        public static string DX() { return "CC02"; }
        public static string Dx() { return "Căn cứ thiếu gạch đầu dòng '-' (phải là '- Căn cứ ...')"; }
        public static string DY() { return "- Căn cứ ..."; }
        public static string Dy() { return "CC03"; }
        public static string DZ() { return "Căn cứ phải kết thúc bằng dấu ; (HD05)"; }
        public static string Dz() { return "Kết thúc bằng dấu ; (HD05)"; }
        /// <summary>
        /// dA() opens a quote and da() or dC() closes it with the reason: dA() + 'Căn cứ Luật X' +
        /// da() reads ''Căn cứ Luật X' không có dấu ;'. da() pairs with the ';' rule and dC() with
        /// the final '.' rule.
        /// </summary>
        public static string dA() { return "'"; }
        public static string da() { return "' không có dấu ;"; }
        public static string dB() { return "Căn cứ cuối cùng phải kết thúc bằng dấu ."; }
        public static string db() { return "Kết thúc bằng dấu . (HD05)"; }
        public static string dC() { return "' không có dấu ."; }
        public static string dc() { return "CC01"; }
        public static string dD() { return "Căn cứ phải kết thúc bằng dấu ;"; }
        public static string dd() { return "Kết thúc bằng dấu ; (QĐ 739 / NĐ 30)"; }
        public static string dE() { return "Kết thúc bằng dấu . (QĐ 739 / NĐ 30)"; }
        public static string de() { return "CQ06"; }
        public static string dF() { return "EVNNPC: chữ 'NPC' phải in nghiêng (EVNNPC)"; }
        public static string df() { return "EVN in đứng, NPC in nghiêng"; }
        public static string dG() { return "'EVN' bị in nghiêng"; }
        public static string dg() { return "'NPC' không in nghiêng"; }
        /// <summary>
        /// Three forms of the recipients heading: with colon, without, and lowercase; DG() is a
        /// prefix of dH(), so a Contains test on DG() also matches text that holds dH().
        /// </summary>
        public static string dH() { return "Nơi nhận:"; }
        public static string dh() { return "NN00"; }
        public static string dI() { return "Từ 'Nơi nhận:' bị thụt lề (phải sát lề trái, thẳng hàng với mép bảng và văn bản bên trên)"; }
        public static string di() { return "Sát lề trái, thẳng hàng (0mm)"; }
        /// <summary>
        /// One-decimal indent in millimetres: String.Format(dJ(), 3.26) gives 'Bị thụt lề 3.3mm';
        /// dt() has the same item with different wording.
        /// </summary>
        public static string dJ() { return "Bị thụt lề {0:F1}mm"; }
        public static string dj() { return "NN07"; }
        public static string dK() { return "Từ 'Nơi nhận:' không được in nghiêng (HD05: chữ đứng, gạch chân)"; }
        public static string dk() { return "Chữ đứng, gạch chân (cỡ 14)"; }
        public static string dL() { return "Cỡ chữ từ 'Nơi nhận:' chưa chuẩn (phải 14pt)"; }
        public static string dl() { return "NN08"; }
        public static string dM() { return "Từ 'Nơi nhận:' phải có gạch chân"; }
        public static string dm() { return "Có gạch chân"; }
        public static string dN() { return "Không gạch chân"; }
        public static string dn() { return "NN01"; }
        public static string dO() { return "Từ 'Nơi nhận:' phải in đậm và in nghiêng"; }
        public static string @do() { return "In đậm, in nghiêng (cỡ 12)"; }
        public static string dP() { return "Chưa đúng định dạng"; }
        public static string dp() { return "NN09"; }
        public static string dQ() { return "Cỡ chữ danh sách nơi nhận chưa chuẩn (phải 12pt)"; }
        public static string dq() { return "12pt"; }
        public static string dR() { return "NN10"; }
        public static string dr() { return "Dòng nơi nhận bị thụt lề (phải sát lề trái)"; }
        public static string dS() { return "NN05"; }
        public static string ds() { return "Dòng nơi nhận bị thụt lề quá sâu (phải sát lề trái)"; }
        public static string dT() { return "Sát lề trái (0mm)"; }
        public static string dt() { return "Thụt lề {0:F1}mm"; }
        public static string dU() { return "Từ 'Nơi nhận:' bị thụt lề (phải sát lề trái, thẳng hàng với văn bản bên trên)"; }
        /// <summary>
        /// Three spacings of the archive entry: du() with one space after the colon, dV() with
        /// none, and sN() near the end with a space before the colon. The template pc() ends with
        /// '- Lưu: VT, KT.', which contains du() but not the other two.
        /// </summary>
        public static string du() { return "Lưu: VT"; }
        public static string dV() { return "Lưu:VT"; }
        public static string dv() { return "NN02"; }
        public static string dW() { return "Dòng nơi nhận thiếu gạch đầu dòng '-'"; }
        public static string dw() { return "- [Nội dung]"; }
        /// <summary>
        /// Line-ending marks for recipient lists: dY()'s message asks for dX() at the end of
        /// recipient lines and EA()'s for dZ() on the final one. pc() follows that layout, while
        /// the HD05 lists Rm() and RO() end their middle lines with commas.
        /// </summary>
        public static string dX() { return ";"; }
        public static string dx() { return "NN04"; }
        public static string dY() { return "Dòng nơi nhận phải kết thúc bằng dấu chấm phẩy ';'"; }
        public static string dy() { return "- [Nội dung];"; }
        public static string dZ() { return "."; }
        public static string dz() { return "NN06"; }
        public static string EA() { return "Dòng nơi nhận cuối cùng phải kết thúc bằng dấu chấm '.'"; }
        public static string Ea() { return "- [Nội dung cuối]."; }
        public static string EB() { return "PHÓ GIÁM ĐỐC"; }
        public static string Eb() { return "NN03"; }
        public static string EC() { return "Thiếu '- Lưu: VT' trong danh sách nơi nhận (bắt buộc với công văn cấp Công ty)"; }
        public static string Ec() { return "- Lưu: VT, ..."; }
        public static string ED() { return "Không tìm thấy Lưu: VT"; }
        public static string Ed() { return "BÍ THƯ"; }
        public static string EE() { return "PHÓ BÍ THƯ"; }
        public static string Ee() { return "CHÁNH VĂN PHÒNG"; }
        public static string EF() { return "ỦY VIÊN"; }
        public static string Ef() { return "CHỦ NHIỆM"; }
        public static string EG() { return "T/UQ"; }
        public static string Eg() { return "K/T"; }
        public static string EH() { return "T/L"; }
        public static string Eh() { return "T/M"; }
        /// <summary>
        /// Capitalised and lowercase forms of the same two words; an ordinal search for one casing
        /// misses the other, hence the pairs.
        /// </summary>
        public static string EI() { return "Ký"; }
        public static string Ei() { return "ký"; }
        public static string EJ() { return "dấu"; }
        public static string Ej() { return "Dấu"; }
        /// <summary>
        /// Three items in the order title page, signer name, name page: String.Format(EK(), 2,
        /// Ek(), 3) gives 'Chức vụ ký ở trang 2, họ tên người ký ('Người ký') ở trang 3'.
        /// </summary>
        public static string EK() { return "Chức vụ ký ở trang {0}, họ tên người ký ('{1}') ở trang {2}"; }
        public static string Ek() { return "Người ký"; }
        /// <summary>
        /// Two page numbers: String.Format(EL(), 2, 3) gives 'Bảng chữ ký bị ngắt từ trang 2 sang
        /// trang 3'; EP() takes the terminator page first, then the signature page.
        /// </summary>
        public static string EL() { return "Bảng chữ ký bị ngắt từ trang {0} sang trang {1}"; }
        public static string El() { return "KY06"; }
        public static string EM() { return "Bảng chữ ký bị ngắt sang 2 trang (phải nằm trọn vẹn trong cùng một trang)"; }
        public static string Em() { return "Toàn bộ bảng ký nằm trong 1 trang duy nhất"; }
        public static string EN() { return "Trân trọng./."; }
        public static string En() { return "KY08"; }
        public static string EO() { return "Dấu kết thúc './.' khác trang với bảng chữ ký (chữ ký mồ côi sang trang mới)"; }
        public static string Eo() { return "'./.' và bảng chữ ký phải cùng nằm trên một trang"; }
        public static string EP() { return "'./.' ở trang {0}, bảng chữ ký ở trang {1}"; }
        public static string Ep() { return "KY13"; }
        public static string EQ() { return "Chức vụ người ký phải in đậm"; }
        public static string Eq() { return "In đậm"; }
        /// <summary>
        /// The leading space lets ER(), Es() and eB() follow a quoted actual value directly: 'PHÓ
        /// GIÁM ĐỐC' + ER() reads 'PHÓ GIÁM ĐỐC (Không in đậm)'.
        /// </summary>
        public static string ER() { return " (Không in đậm)"; }
        public static string Er() { return "Chức vụ ký không được in nghiêng"; }
        public static string ES() { return "Chữ đứng, không nghiêng"; }
        public static string Es() { return " (In nghiêng)"; }
        public static string ET() { return "Chức vụ ký phải viết in hoa toàn bộ"; }
        public static string Et() { return "KY11"; }
        public static string EU() { return "Cỡ chữ chức vụ ký không chuẩn (phải 14pt)"; }
        /// <summary>
        /// Names of collective bodies; Ex()'s message asks for 'T/M' before such a name, and the
        /// templates qU(), qW() and qY() show it on their first paragraph, for example 'T/M ĐẢNG
        /// ỦY'.
        /// </summary>
        public static string Eu() { return "BAN THƯỜNG VỤ"; }
        public static string EV() { return "BAN CHẤP HÀNH"; }
        public static string Ev() { return "ĐẢNG ỦY"; }
        public static string EW() { return "CHI ỦY"; }
        public static string Ew() { return "CHI BỘ"; }
        public static string EX() { return "KY12"; }
        public static string Ex() { return "Văn bản của tập thể lãnh đạo phải ghi quyền hạn 'T/M' trước tên tập thể"; }
        public static string EY() { return "KY01"; }
        public static string Ey() { return "Chức vụ ký phải viết in hoa và in đậm"; }
        public static string EZ() { return "Chữ in hoa, đứng, in đậm (cỡ 13-14)"; }
        public static string Ez() { return "KY02"; }
        public static string eA() { return "Họ tên người ký không được in hoa toàn bộ (phải viết hoa chữ cái đầu)"; }
        public static string ea() { return "Viết hoa chữ cái đầu (Title Case), in đậm, đứng"; }
        public static string eB() { return " (In hoa toàn bộ)"; }
        public static string eb() { return "KY03"; }
        public static string eC() { return "Họ tên người ký phải in đậm"; }
        public static string ec() { return "In đậm, đứng (cỡ 13-14)"; }
        public static string eD() { return "KY04"; }
        public static string ed() { return "Khoảng cách chữ ký quá ngắn (thiếu không gian ký và đóng dấu tròn cơ quan)"; }
        public static string eE() { return "Khoảng cách từ 6 - 7 dòng trống"; }
        /// <summary>
        /// One item, a count of empty lines. The signature template pD() has eight paragraph marks
        /// after the title, which end the title paragraph and leave seven empty ones, within the
        /// six-to-seven span eE() names; String.Format(ee(), 4) reads 'Chỉ có 4 dòng trống (chuẩn
        /// là 6 - 7 dòng)'.
        /// </summary>
        public static string ee() { return "Chỉ có {0} dòng trống (chuẩn là 6 - 7 dòng)"; }
        public static string eF() { return "KY05"; }
        public static string ef() { return "Khoảng cách chữ ký quá dài (dễ gây tràn trang hoặc ngắt đôi bảng ký)"; }
        public static string eG() { return "Có {0} dòng trống (quá rộng, chuẩn là 6 - 7 dòng)"; }
        /// <summary>
        /// Captures the authority prefix and the rest of its line up to a carriage return, line
        /// feed or BEL, so in Word cell text the end-of-cell mark stops the capture: 'KT. GIÁM
        /// ĐỐC\r...' gives 'KT' and 'GIÁM ĐỐC'. \s* allows any number of spaces after the dot; TUQ
        /// is not in this alternation.
        /// </summary>
        public static string eg() { return "\\b(KT|TM|TL)\\.\\s*([^\\r\\n\\a]+)"; }
        public static string eH() { return "/"; }
        public static string eh() { return "KY10"; }
        /// <summary>
        /// Three pieces around two inserted values: eI() + 'T/L' + ei() + 'TL' + eJ() reads 'Quyền
        /// hạn ký theo HD05 phải viết 'T/L' (không viết 'TL.')', because eJ() supplies the dot and
        /// the closing quote and parenthesis.
        /// </summary>
        public static string eI() { return "Quyền hạn ký theo HD05 phải viết '"; }
        public static string ei() { return "' (không viết '"; }
        public static string eJ() { return ".')"; }
        /// <summary>
        /// Abbreviations without their dot and followed by a space, plus the 'Q.' prefix; 'KT ' is
        /// a prefix of 'KT GIÁM ĐỐC' but not of 'KT. GIÁM ĐỐC', which is what separates the
        /// missing-dot case. eq() expresses the same case as a pattern.
        /// </summary>
        public static string ej() { return "Q."; }
        public static string eK() { return "KT "; }
        public static string ek() { return "TL "; }
        public static string eL() { return "TM "; }
        public static string el() { return "TUQ "; }
        /// <summary>
        /// Alternation of signer titles with \s* between words, so 'GIÁM ĐỐC' and 'GIÁMĐỐC' both
        /// match. An unanchored search reports the leftmost match, so in 'PHÓ GIÁM ĐỐC' it succeeds
        /// at 'PHÓ' through the PHÓ alternative. The group is non-capturing, so it is meant to be
        /// embedded in a larger pattern.
        /// </summary>
        public static string eM() { return "(?:GIÁM\\s*ĐỐC|TỔNG\\s*GIÁM\\s*ĐỐC|TRƯỞNG\\s*PHÒNG|PHÓ\\s*GIÁM\\s*ĐỐC|CHỦ\\s*TỊCH|TRƯỞNG\\s*BAN|PHÓ\\s*BAN|HỘI\\s*ĐỒNG|ỦY\\s*BAN|BAN\\s*GIÁM\\s*ĐỐC|CỤC\\s*TRƯỞNG|CHI\\s*CỤC\\s*TRƯỞNG|HIỆU\\s*TRƯỞNG|ĐỘI\\s*TRƯỞNG)"; }
        /// <summary>
        /// One or more letters from an explicit list of Latin and precomposed Vietnamese letters in
        /// both cases; text typed with separate combining accents instead of precomposed letters
        /// breaks into shorter matches at each accent.
        /// </summary>
        public static string em() { return "[A-ZÀÁẢÃẠĂẮẰẲẴẶÂẤẦẨẪẬĐÈÉẺẼẸÊẾỀỂỄỆÌÍỈĨỊÒÓỎÕỌÔỐỒỔỖỘƠỚỜỞỠỢÙÚỦŨỤƯỨỪỬỮỰỲÝỶỸỴa-zàáảãạăắằẳẵặâấầẩẫậđèéẻẽẹêếềểễệìíỉĩịòóỏõọôốồổỗộơớờởỡợùúủũụưứừửữựỳýỷỹỵ]+"; }
        /// <summary>
        /// Pieces of one pattern: eN() opens the second group, en() opens a repeated non-capturing
        /// group and eO() closes both. eN() + W + en() + W + eO(), with W a word pattern such as
        /// em(), gives \b(KT|TM|TL|TUQ)\.(W(?:\s+W)*); in any other order the parentheses stay
        /// unbalanced and constructing the Regex throws an ArgumentException.
        /// </summary>
        public static string eN() { return "\\b(KT|TM|TL|TUQ)\\.("; }
        public static string en() { return "(?:\\s+"; }
        public static string eO() { return ")*)"; }
        /// <summary>
        /// Each ends with an open group that needs the same completion as eN(): eo() for 'Q.', eP()
        /// for whitespace before the dot, ep() for two or more spaces after it, eQ() for lowercase
        /// or mixed-case abbreviations and eq() for no dot at all. The messages sn(), sO(), so()
        /// and sP() near the end describe these cases.
        /// </summary>
        public static string eo() { return "\\b(Q)\\.("; }
        public static string eP() { return "\\b(KT|TM|TL|TUQ)\\s+\\.\\s*("; }
        public static string ep() { return "\\b(KT|TM|TL|TUQ|Q)\\.\\s{2,}("; }
        public static string eQ() { return "\\b(kt|Kt|tm|Tm|tl|Tl|tuq|Tuq|q)\\.\\s*("; }
        public static string eq() { return "\\b(KT|TM|TL|TUQ)\\s+("; }
        public static string eR() { return "Khối chữ ký"; }
        /// <summary>
        /// er() is the lowercase first word of eT(); lowercasing a font name before a Contains test
        /// with er() accepts eT() in any casing, and also accepts any other font name that contains
        /// that word.
        /// </summary>
        public static string er() { return "times"; }
        public static string eS() { return "F01"; }
        public static string es() { return "Font chữ không phải Times New Roman"; }
        public static string eT() { return "Times New Roman"; }
        public static string et() { return "VV05"; }
        public static string eU() { return "Trích yếu sai định dạng 'v/v' (phải viết 'V/v')"; }
        public static string eu() { return "V/v (chữ V viết hoa)"; }
        public static string eV() { return "VV06"; }
        public static string ev() { return "Cỡ chữ trích yếu công văn không chuẩn (phải 12pt)"; }
        public static string eW() { return "Trích yếu công văn phải in nghiêng"; }
        public static string ew() { return "Chữ đứng (không nghiêng)"; }
        public static string eX() { return "Trích yếu công văn không được in đậm"; }
        public static string ex() { return "Không đậm"; }
        public static string eY() { return "Bị in đậm"; }
        public static string ey() { return "VV07"; }
        public static string eZ() { return "Trích yếu công văn không được có dấu chấm cuối"; }
        public static string ez() { return "Không có dấu chấm ở cuối"; }
        /// <summary>
        /// VV01 covers a lowercase first letter, as in h() 'v/v', and Fb() under VV02 describes an
        /// uppercase second letter, as in FB() 'V/V'.
        /// </summary>
        public static string FA() { return "VV01"; }
        public static string Fa() { return "Trích yếu sai định dạng 'v/v' (chữ V đầu phải viết hoa)"; }
        public static string FB() { return "V/V"; }
        public static string Fb() { return "Trích yếu sai định dạng 'V/V' (chữ v sau phải viết thường)"; }
        public static string FC() { return "VV03"; }
        public static string Fc() { return "Trích yếu không được có dấu chấm cuối câu"; }
        public static string FD() { return "Không có dấu chấm ở cuối (Điều 9 QĐ 739)"; }
        /// <summary>
        /// Leading words that FL()'s message exempts from the lowercase-after-'V/v' rule. A
        /// StartsWith test with FG() 'Tổng' accepts 'Tổng công ty', and Fg() 'Quy' is itself a
        /// prefix of FH() 'Quyết'.
        /// </summary>
        public static string Fd() { return "Sở"; }
        public static string FE() { return "Công ty"; }
        public static string Fe() { return "Ban"; }
        public static string FF() { return "UBND"; }
        public static string Ff() { return "Bộ"; }
        public static string FG() { return "Tổng"; }
        public static string Fg() { return "Quy"; }
        public static string FH() { return "Quyết"; }
        public static string Fh() { return "Thông"; }
        public static string FI() { return "Chỉ"; }
        public static string Fi() { return "Nghị"; }
        public static string FJ() { return "EVN"; }
        public static string Fj() { return "DALNELOR"; }
        public static string FK() { return "Hội đồng"; }
        public static string Fk() { return "VV04"; }
        public static string FL() { return "Sau 'V/v' chữ cái đầu phải viết thường (trừ tên riêng/cơ quan)"; }
        public static string Fl() { return "Viết thường sau V/v (Điều 9)"; }
        public static string FM() { return "Cỡ chữ trích yếu công văn phải là 12pt (theo HD05)"; }
        public static string Fm() { return "Trích yếu công văn không được in đậm (theo HD05)"; }
        public static string FN() { return "Chữ in nghiêng, cỡ 12"; }
        public static string Fn() { return "VV02"; }
        public static string FO() { return "Trích yếu không được in đậm (phải in đứng, không đậm)"; }
        public static string Fo() { return "Trích yếu không được in nghiêng (phải in đứng)"; }
        public static string FP() { return "Không nghiêng"; }
        public static string Fp() { return "Bị in nghiêng"; }
        /// <summary>
        /// FQ() is the proposal salutation without a colon; Fq() and FR() are the proposal infixes
        /// in slash-first and hyphen-first numbers. Fr()/FS() and Fs()/FT() give each salutation
        /// with and without a space before the colon, and GO()/Go() add the all-caps form.
        /// </summary>
        public static string FQ() { return "Kính trình"; }
        public static string Fq() { return "/TTR-"; }
        public static string FR() { return "-TTR/"; }
        public static string Fr() { return "Kính gửi:"; }
        public static string FS() { return "Kính gửi :"; }
        public static string Fs() { return "Kính trình:"; }
        public static string FT() { return "Kính trình :"; }
        public static string Ft() { return "KG05"; }
        public static string FU() { return "Tờ trình phải dùng 'Kính trình:' (không dùng 'Kính gửi:')"; }
        public static string Fu() { return "KG06"; }
        public static string FV() { return "Cỡ chữ dòng 'Kính gửi' không chuẩn (phải 14pt)"; }
        public static string Fv() { return "Dòng 'Kính gửi' phải in nghiêng"; }
        public static string FW() { return "căn cứ"; }
        public static string Fw() { return "thực hiện"; }
        public static string FX() { return "nơi nhận"; }
        public static string Fx() { return "KG03"; }
        public static string FY() { return "Dòng Kính gửi thiếu dấu gạch đầu dòng '-' (khi có từ 2 đơn vị trở lên)"; }
        public static string Fy() { return "- [Tên đơn vị]"; }
        public static string FZ() { return "KG04"; }
        /// <summary>
        /// fA() names 1.5 cm as the lower bound for continuation lines under the salutation, and
        /// Fz() reports lines indented less than that.
        /// </summary>
        public static string Fz() { return "Các dòng kính gửi chưa thẳng hàng với dấu ':' (thụt lề < 1.5cm)"; }
        public static string fA() { return "Thụt lề thẳng dấu ':' (>=1.5cm)"; }
        public static string fa() { return "KG01"; }
        public static string fB() { return "Dòng Kính gửi phải kết thúc bằng dấu ';'"; }
        public static string fb() { return "- [Tên đơn vị];"; }
        public static string fC() { return "KG02"; }
        public static string fc() { return "Dòng cuối cùng Kính gửi phải kết thúc bằng dấu '.'"; }
        public static string fD() { return "- [Tên đơn vị cuối]."; }
        public static string ff() { return "ST01"; }
        public static string fi() { return "Căn giữa (Center)"; }
        public static string fJ() { return "Không căn giữa"; }
        public static string fk() { return "Đứng thẳng"; }
        /// <summary>
        /// Three casings of the appendix word: capitalised, all caps and lowercase; fr() rejects
        /// the all-caps form for the heading line, while fw() asks for capitals in the appendix
        /// title.
        /// </summary>
        public static string fp() { return "Phụ lục"; }
        public static string fQ() { return "PHỤ LỤC"; }
        public static string fq() { return "phụ lục"; }
        public static string fR() { return "PL05"; }
        public static string fr() { return "'Phụ lục' viết IN HOA toàn bộ (chỉ viết hoa chữ cái đầu: 'Phụ lục')"; }
        public static string fS() { return "PL01"; }
        public static string fs() { return "'Phụ lục' không căn giữa (phải căn giữa)"; }
        public static string fT() { return "PL02"; }
        public static string ft() { return "'Phụ lục' có dấu ':' (không được dùng dấu hai chấm)"; }
        public static string fU() { return "Không có dấu :"; }
        public static string fu() { return "PL04"; }
        public static string fV() { return "'Phụ lục' chưa in đậm (phải in đậm đứng)"; }
        public static string fv() { return "In đậm (Bold)"; }
        public static string fW() { return "PL03"; }
        public static string fw() { return "Tiêu đề Phụ lục không IN HOA toàn bộ (phải viết IN HOA)"; }
        public static string fX() { return "IN HOA TOÀN BỘ"; }
        public static string fx() { return "DỰ ÁN"; }
        public static string fY() { return "CÔNG ĐIỆN"; }
        public static string fy() { return "QD05"; }
        public static string fZ() { return "TL06"; }
        public static string fz() { return "Tên loại 'QUYẾT ĐỊNH' phải căn giữa"; }
        public static string GA() { return "Tên loại 'QUYẾT ĐỊNH' phải in đậm"; }
        /// <summary>
        /// Two size ranges for the same title: Ga()/GB() give 15-16pt and GC()/Gc() give 13-14pt.
        /// Gh() generalises the 15-16pt message with the type name as its only item, so
        /// String.Format(Gh(), cb()) names 'BÁO CÁO'.
        /// </summary>
        public static string Ga() { return "Cỡ chữ tên loại 'QUYẾT ĐỊNH' không chuẩn (phải 15-16pt)"; }
        public static string GB() { return "15 hoặc 16pt"; }
        public static string Gb() { return "TL03"; }
        public static string GC() { return "Cỡ chữ tên loại 'QUYẾT ĐỊNH' không chuẩn (phải 13-14pt)"; }
        public static string Gc() { return "13 hoặc 14pt"; }
        public static string GD() { return "BIÊN BẢN GHI NHỚ"; }
        public static string Gd() { return "NGHỊ QUYẾT"; }
        public static string GE() { return "KẾT LUẬN"; }
        public static string Ge() { return "THÔNG TRI"; }
        public static string GF() { return "TL01"; }
        public static string Gf() { return "Tên loại văn bản phải căn giữa"; }
        public static string GG() { return "Tên loại văn bản phải in đậm"; }
        public static string Gg() { return "TL02"; }
        public static string GH() { return "Tên loại văn bản phải viết in hoa toàn bộ"; }
        public static string Gh() { return "Cỡ chữ tên loại '{0}' không chuẩn (phải 15-16pt)"; }
        public static string GI() { return "Cỡ chữ tên loại văn bản không chuẩn (phải 13-14pt)"; }
        public static string Gi() { return "TL04"; }
        public static string GJ() { return "TL07"; }
        public static string Gj() { return "Trích yếu nội dung văn bản chưa căn giữa"; }
        public static string GK() { return "TL05"; }
        public static string Gk() { return "Trích yếu văn bản phải in đậm"; }
        public static string GL() { return "Cỡ chữ trích yếu nội dung văn bản không chuẩn (phải 14-15pt)"; }
        /// <summary>
        /// Five hyphen-minus characters, then an em dash (U+2014); a rule drawn with em dashes
        /// contains no hyphen-minus, so both have to be tested.
        /// </summary>
        public static string Gl() { return "-----"; }
        public static string GM() { return "—"; }
        public static string Gm() { return "TL08"; }
        public static string GN() { return "Thiếu dấu gạch ngang (-----) dưới trích yếu nội dung văn bản"; }
        public static string Gn() { return "Không có dấu gạch ngang"; }
        public static string GO() { return "KÍNH GỬI:"; }
        public static string Go() { return "KÍNH GỬI :"; }
        /// <summary>
        /// Hyphen-first number check for reports: '15-BC/ĐU' and '15 - BC /ĐU' both match because
        /// \s* allows spaces on each side. GS() and Gs() are the slash-first infixes, Gs() covering
        /// a space before the hyphen; GW(), gB() and gI() with their infix pairs repeat the layout
        /// for proposals, notices and directives.
        /// </summary>
        public static string GP() { return "\\d+\\s*-\\s*BC\\s*/"; }
        public static string Gp() { return "Báo cáo"; }
        public static string GQ() { return "SP01"; }
        public static string Gq() { return "Số ký hiệu Báo cáo thiếu chữ viết tắt '-BC/' (theo HD05)"; }
        public static string GR() { return "Chứa '-BC/'"; }
        public static string Gr() { return "Không có -BC/"; }
        public static string GS() { return "/BC-"; }
        public static string Gs() { return "/BC -"; }
        public static string GT() { return "Số ký hiệu Báo cáo thiếu chữ viết tắt '/BC-'"; }
        public static string Gt() { return "Chứa '/BC-'"; }
        public static string GU() { return "Không có /BC-"; }
        public static string Gu() { return "SP02"; }
        /// <summary>
        /// Reports and proposals must have a salutation (GV(), ga()) while notices and directives
        /// must not (gg(), gN()); Gv(), gH() and gh() are the matching actual-value texts.
        /// </summary>
        public static string GV() { return "Văn bản loại 'BÁO CÁO' bắt buộc phải có mục 'Kính gửi:'"; }
        public static string Gv() { return "Có 'Kính gửi:'"; }
        public static string GW() { return "\\d+\\s*-\\s*TTR\\s*/"; }
        public static string Gw() { return "Tờ trình"; }
        public static string GX() { return "Số ký hiệu Tờ trình thiếu chữ viết tắt '-TTr/' (theo HD05)"; }
        public static string Gx() { return "Chứa '-TTr/'"; }
        public static string GY() { return "Không có -TTr/"; }
        public static string Gy() { return "/TTR -"; }
        public static string GZ() { return "Số ký hiệu Tờ trình thiếu chữ viết tắt '/TTr-'"; }
        public static string Gz() { return "Chứa '/TTr-'"; }
        public static string gA() { return "Không có /TTr-"; }
        public static string ga() { return "Văn bản loại 'TỜ TRÌNH' bắt buộc phải có mục 'Kính gửi:'"; }
        public static string gB() { return "\\d+\\s*-\\s*TB\\s*/"; }
        public static string gb() { return "Thông báo"; }
        public static string gC() { return "Số ký hiệu Thông báo thiếu chữ viết tắt '-TB/' (theo HD05)"; }
        public static string gc() { return "Chứa '-TB/'"; }
        public static string gD() { return "Không có -TB/"; }
        public static string gd() { return "/TB-"; }
        public static string gE() { return "/TB -"; }
        public static string ge() { return "Số ký hiệu Thông báo thiếu chữ viết tắt '/TB-'"; }
        public static string gF() { return "Chứa '/TB-'"; }
        public static string gf() { return "Không có /TB-"; }
        public static string gG() { return "SP03"; }
        public static string gg() { return "Văn bản loại 'THÔNG BÁO' không được có mục 'Kính gửi:'"; }
        public static string gH() { return "Không có 'Kính gửi:'"; }
        public static string gh() { return "Đang có 'Kính gửi:'"; }
        public static string gI() { return "\\d+\\s*-\\s*CT\\s*/"; }
        public static string gi() { return "Chỉ thị"; }
        public static string gJ() { return "Số ký hiệu Chỉ thị thiếu chữ viết tắt '-CT/' (theo HD05)"; }
        public static string gj() { return "Chứa '-CT/'"; }
        public static string gK() { return "Không có -CT/"; }
        public static string gk() { return "/CT-"; }
        public static string gL() { return "/CT -"; }
        public static string gl() { return "Số ký hiệu Chỉ thị thiếu chữ viết tắt '/CT-'"; }
        public static string gM() { return "Chứa '/CT-'"; }
        public static string gm() { return "Không có /CT-"; }
        public static string gN() { return "Văn bản loại 'CHỈ THỊ' không được có mục 'Kính gửi:'"; }
        /// <summary>
        /// Anchored at the start of the input, so it suits a paragraph's text on its own: 'Điều 3.
        /// Hiệu lực' captures '3'. Both '.' and ':' are accepted after the number, so the colon
        /// form that gq()'s message rejects also matches.
        /// </summary>
        public static string gn() { return "^Điều\\s+(\\d+)[\\.:]"; }
        public static string gO() { return "QD10"; }
        public static string go() { return "Dòng lệnh QUYẾT ĐỊNH phải có dấu hai chấm ':' ở cuối ('QUYẾT ĐỊNH:')"; }
        public static string gP() { return "QD01"; }
        public static string gp() { return "Lùi đầu dòng 'Điều' sai quy định (phải 1.0cm hoặc 1.27cm)"; }
        public static string gQ() { return "QD02"; }
        public static string gq() { return "Sau số thứ tự Điều phải dùng dấu chấm '.' (không dùng dấu ':')"; }
        public static string gR() { return "Điều X."; }
        public static string gr() { return "QD03"; }
        public static string gS() { return "Tiêu đề 'Điều' chưa in đậm"; }
        public static string gs() { return "Tiêu đề 'Điều' không được in nghiêng"; }
        /// <summary>
        /// Matches a number, a dot and at least one whitespace at the start: '1. Nội dung' matches
        /// '1. ', while '1.Nội dung' and '1.2. ...' do not, since whitespace must follow the first
        /// dot directly.
        /// </summary>
        public static string gT() { return "^\\d+\\.\\s+"; }
        public static string gt() { return "QD04"; }
        public static string gU() { return "Số thứ tự Khoản không được in nghiêng"; }
        /// <summary>
        /// Heading paragraphs that end in \r, so inserted text after them starts a new paragraph;
        /// gv() ends in two, leaving one empty paragraph. gv() takes the standard label and the
        /// check time, which can be preformatted with gW().
        /// </summary>
        public static string gu() { return "BẢNG TỔNG HỢP LỖI\r"; }
        public static string gV() { return "BẢNG TỔNG HỢP LỖI THỂ THỨC VĂN BẢN CỦA ĐẢNG (HD05)\r"; }
        public static string gv() { return "Tiêu chuẩn: {0} - Ngày kiểm tra: {1}\r\r"; }
        /// <summary>
        /// Custom date-time format: two-digit day and month, four-digit year, then 24-hour hour and
        /// minutes. '/' is the date-separator placeholder and ':' the time-separator placeholder,
        /// so both print the current culture's separators unless CultureInfo.InvariantCulture is
        /// passed.
        /// </summary>
        public static string gW() { return "dd/MM/yyyy HH:mm"; }
        public static string gw() { return "Mô tả lỗi"; }
        public static string gX() { return "Yêu cầu chuẩn"; }
        public static string gx() { return "Nội dung thực tế"; }
        /// <summary>
        /// Starts and ends with a paragraph mark, so the colour legend sits in its own paragraph
        /// apart from the table text around it.
        /// </summary>
        public static string gY() { return "\rChú thích màu: ĐỎ = Bôi màu trực tiếp  |  XANH = Chỉ báo trong bảng\r"; }
        /// <summary>
        /// Three ASCII periods, not the single ellipsis character U+2026; the two do not compare
        /// equal.
        /// </summary>
        public static string gy() { return "..."; }
        public static string gZ() { return "CT"; }
        public static string IW() { return "lề phải"; }
        public static string Iw() { return "cơ quan"; }
        public static string IX() { return "đường kẻ"; }
        public static string Ix() { return "QH07"; }
        public static string IY() { return "tiêu ngữ"; }
        public static string Iy() { return "lấn lề"; }
        public static string IZ() { return "tràn lề"; }
        public static string Iz() { return "Bảng"; }
        /// <summary>
        /// Short prefixes shared by rule codes: iA() 'NN' begins NN00 to NN10, ia() 'KG' begins
        /// KG01 to KG06, iB() 'VV' begins VV01 to VV07 and iF() 'KY' begins the KY codes. A
        /// StartsWith test with them does not match codes that start with another letter, such as
        /// the DQH and DCQ families.
        /// </summary>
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
        /// <summary>
        /// Range texts for the top and bottom (2.0 to 2.5), left (3.0 to 3.5) and right (1.5 to
        /// 2.0) margins; the range-error templates near the end take such bounds as their second
        /// and third items.
        /// </summary>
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
        /// <summary>
        /// Differs from IW() only in the case of its first letter; C# treats them as separate
        /// members, and this one is a caption beginning with the unit 'pt'.
        /// </summary>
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
        /// <summary>
        /// Numbered label: String.Format(Jj(), 3, 'Mẫu') gives '3. Mẫu'.
        /// </summary>
        public static string Jj() { return "{0}. {1}"; }
        /// <summary>
        /// '\n\n' leaves one blank line between the two sentences when shown in a message box; JL()
        /// ends in '\n', so text appended to it starts on its own line.
        /// </summary>
        public static string JK() { return "ĐÃ LƯU THÀNH CÔNG CẤU HÌNH CÁ NHÂN!\n\nTính năng 'Soát Lỗi Thể Thức' và 'Tự Động Sửa Lỗi' từ nay sẽ chạy chính xác theo cấu hình bạn đã chọn."; }
        public static string Jk() { return "DALNELOR - Cấu hình cá nhân"; }
        public static string JL() { return "Không lưu được cấu hình:\n"; }
        public static string Jl() { return "Lỗi lưu cấu hình"; }
        public static string JM() { return "Khôi phục toàn bộ cấu hình (lề trang, mẫu cơ quan, người ký, nơi nhận) về mặc định?"; }
        public static string Jm() { return "Xác nhận khôi phục"; }
        public static string JN() { return "Đã khôi phục cấu hình mặc định!"; }
        /// <summary>
        /// 'P0' begins the page codes P01 to P06 and their B variants, and 'F0' begins F01; JQ()
        /// returns the full code 'P02B' rather than a prefix.
        /// </summary>
        public static string Jn() { return "P0"; }
        public static string JO() { return "F0"; }
        public static string Jo() { return "lề"; }
        public static string JP() { return "font"; }
        public static string Jp() { return "khổ giấy"; }
        public static string JQ() { return "P02B"; }
        public static string Jq() { return "tràn"; }
        /// <summary>
        /// Family prefixes for the party-standard codes (JR() DQH, Jr() DCQ, JS() DSK) and the
        /// state-standard ones (JT() QH, JU() CQ, Jv() SK, JW() G0). 'QH' also begins the QH07
        /// codes such as X(), and 'CQ' begins both CQ01 and CQ05b, so a StartsWith test groups them
        /// with the rest.
        /// </summary>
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
        /// <summary>
        /// jk() takes the standard label; jL() takes the finding count, then the label, so
        /// String.Format(jL(), 12, aH()) ends '(12 LỖI) - CHUẨN NĐ30'; jP() takes the selected
        /// count, then the total, as in 'Đã chọn: 3 / 12 lỗi'.
        /// </summary>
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
        public static string PJ() { return "DALNELOR_VB mẫu dọc ok.docx"; }
        public static string Pj() { return "DALNELOR_VB mẫu ngang ok.docx"; }
        public static string PK() { return "DALNELOR_VB mẫu ok.docx"; }
        public static string Pk() { return "e:\\CODE\\03. the thuc van ban"; }
        public static string PL() { return "DALNELOR_WordAddin_DLL_Online"; }
        public static string Pl() { return "DALNELOR_WordAddin_DLL_Offline"; }
        /// <summary>
        /// Vertical tab, character 11, is how Word text shows a manual line break; Pm() '^l' and
        /// PN() '^p' are Word Find and Replace codes for a manual line break and a paragraph mark,
        /// and they have that meaning only in Word's find text, not in .NET string comparison.
        /// </summary>
        public static string PM() { return "\v"; }
        public static string Pm() { return "^l"; }
        public static string PN() { return "^p"; }
        /// <summary>
        /// Closed and spaced star runs; neither contains the other, while bc() '*' is contained in
        /// both.
        /// </summary>
        public static string Pn() { return "***"; }
        public static string PO() { return "* * *"; }
        /// <summary>
        /// Uppercase organization words; an ordinal Contains test finds PS() 'PHÒNG' inside Pu()
        /// 'VĂN PHÒNG' and Pr() 'BAN' inside 'ỦY BAN', so a shorter word also matches lines that
        /// hold a longer one.
        /// </summary>
        public static string Po() { return "ĐIỆN LỰC"; }
        public static string PP() { return "MIỀN"; }
        public static string Pp() { return "TỈNH"; }
        public static string PQ() { return "THÀNH PHỐ"; }
        public static string Pq() { return "TỔNG CÔNG TY"; }
        public static string PR() { return "CHI NHÁNH"; }
        public static string Pr() { return "BAN"; }
        public static string PS() { return "PHÒNG"; }
        public static string Ps() { return "TRUNG TÂM"; }
        public static string PT() { return "XÍ NGHIỆP"; }
        public static string Pt() { return "ĐỘI"; }
        public static string PU() { return "NHÀ MÁY"; }
        public static string Pu() { return "VĂN PHÒNG"; }
        /// <summary>
        /// Equals bU() + a() + Cc(): the national title and the motto as two paragraphs.
        /// </summary>
        public static string PV() { return "CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM\rĐộc lập - Tự do - Hạnh phúc"; }
        public static string Pv() { return "Vui lòng mở một tài liệu Word để chèn bảng mẫu!"; }
        public static string PW() { return "DALNELOR: Đã chèn bảng Quốc hiệu & Cơ quan chuẩn file mẫu DALNELOR_VB mẫu dọc ok thành công!"; }
        public static string Pw() { return "DALNELOR: Đã chèn bảng Quốc hiệu & Cơ quan chuẩn file mẫu DALNELOR_VB mẫu ngang ok thành công!"; }
        /// <summary>
        /// Three paragraphs with placeholder organization lines: a parent body, then two lines for
        /// the issuing body.
        /// </summary>
        public static string PX() { return "CƠ QUAN CHỦ QUẢN\rTẬP ĐOÀN MẪU\rĐƠN VỊ VÍ DỤ"; }
        public static string Px() { return "Số:       /DALNELOR-KT\rV/v góp ý dự thảo yêu cầu kỹ thuật"; }
        public static string PY() { return "/DALNELOR-KT"; }
        /// <summary>
        /// D2 pads integers to two digits, so day 5 and month 3 print as '05' and '03', the padded
        /// forms that Bs() and BV() do not match. The D specifier works only with integral types;
        /// passing a double makes String.Format throw a FormatException.
        /// </summary>
        public static string Py() { return "Thành Mẫu, ngày {0:D2} tháng {1:D2} năm {2}"; }
        /// <summary>
        /// One item taking Pz() or pA(): String.Format(PZ(), Pz()) ends 'cho KHỔ DỌC (16.0cm) thành
        /// công!'.
        /// </summary>
        public static string PZ() { return "DALNELOR: Đã chèn bảng Quốc hiệu & Cơ quan (Chuẩn lề 2-2-3-2) cho KHỔ {0} thành công!"; }
        public static string Pz() { return "DỌC (16.0cm)"; }
        public static string pA() { return "NGANG (24.7cm)"; }
        public static string pa() { return "Có lỗi khi chèn bảng Quốc hiệu/Cơ quan:\n"; }
        public static string pB() { return "Lỗi chèn bảng"; }
        public static string pb() { return "DALNELOR: Đã chèn bảng Nơi nhận & Ký tên chuẩn file mẫu DALNELOR_VB mẫu dọc ok thành công!"; }
        public static string pC() { return "DALNELOR: Đã chèn bảng Nơi nhận & Ký tên chuẩn file mẫu DALNELOR_VB mẫu ngang ok thành công!"; }
        /// <summary>
        /// Five paragraphs: the heading, then recipient lines with '- ' bullets, ending in ';'
        /// except the last, which ends in '.' after the archive entry; this is the layout dW(),
        /// dY() and EA() describe.
        /// </summary>
        public static string pc() { return "Nơi nhận:\r- Như trên;\r- Giám đốc Công ty (để b/c);\r- Các Phó Giám đốc Công ty (để p/h c/đ);\r- Lưu: VT, KT."; }
        /// <summary>
        /// Two title paragraphs, then eight paragraph marks before the name: the first ends the
        /// title line and the other seven leave seven empty paragraphs, the spacing eE() asks for.
        /// pg() uses the same spacing.
        /// </summary>
        public static string pD() { return "KT. GIÁM ĐỐC\rPHÓ GIÁM ĐỐC\r\r\r\r\r\r\r\rNguyễn Văn A"; }
        public static string pd() { return "DALNELOR: Đã chèn bảng Nơi nhận & Ký tên (Chuẩn lề 2-2-3-2) cho KHỔ {0} thành công!"; }
        public static string pE() { return "Có lỗi khi chèn bảng Nơi nhận & Ký tên:\n"; }
        /// <summary>
        /// Three paragraphs ending in a lone '*' paragraph, the star that bf() expects beneath the
        /// issuing body's name.
        /// </summary>
        public static string pe() { return "ĐẢNG BỘ TẬP ĐOÀN MẪU\rĐẢNG ỦY ĐƠN VỊ VÍ DỤ\r*"; }
        public static string pF() { return "Số      -CV/ĐU\rV/v góp ý dự thảo yêu cầu kỹ thuật"; }
        /// <summary>
        /// Same layout as Py() but without D2, so day 5 prints as '5'; plain format items accept
        /// any numeric type.
        /// </summary>
        public static string pf() { return "Thành Mẫu, ngày {0} tháng {1} năm {2}"; }
        public static string pG() { return "Nơi nhận:\r- Như trên;\r- Lưu Văn phòng Đảng ủy."; }
        public static string pg() { return "T/M ĐẢNG ỦY\rBÍ THƯ\r\r\r\r\r\r\r\rNguyễn Văn A"; }
        /// <summary>
        /// Abbreviated one-line and full two-paragraph forms of the same organization names; the \r
        /// in the full form splits the name, so a search for the one-line name in that text fails
        /// unless the mark is replaced by a space.
        /// </summary>
        public static string pH() { return "TCT ĐIỆN LỰC MIỀN BẮC"; }
        public static string ph() { return "TỔNG CÔNG TY\rĐIỆN LỰC MIỀN BẮC"; }
        public static string pI() { return "TĐ ĐIỆN LỰC VIỆT NAM"; }
        public static string pi() { return "TẬP ĐOÀN\rĐIỆN LỰC VIỆT NAM"; }
        /// <summary>
        /// pJ() and pj() bracket an abbreviation, giving a number line that ends '/abbreviation-KT'
        /// followed by the subject paragraph. pk(), pL() and pl() do the same for the hyphen-first
        /// style, and pk() + pL() + pl() reproduces pF().
        /// </summary>
        public static string pJ() { return "Số:       /"; }
        public static string pj() { return "-KT\rV/v góp ý dự thảo yêu cầu kỹ thuật"; }
        /// <summary>
        /// Four items: a place name, then day and month padded by D2, then the year; the day and
        /// month must be integers.
        /// </summary>
        public static string pK() { return "{0}, ngày {1:D2} tháng {2:D2} năm {3}"; }
        public static string pk() { return "Số      -CV/"; }
        public static string pL() { return "ĐU"; }
        public static string pl() { return "\rV/v góp ý dự thảo yêu cầu kỹ thuật"; }
        public static string pM() { return "- Như trên;\r- Lưu: VT."; }
        public static string pm() { return "Nơi nhận:\r"; }
        /// <summary>
        /// pN() is CR followed by LF; pO() is LF followed by CR, the reverse order, so replacing
        /// pN() does not touch it.
        /// </summary>
        public static string pN() { return "\r\n"; }
        public static string pn() { return "Nguyễn Văn A"; }
        public static string pO() { return "\n\r"; }
        public static string po() { return "DALNELOR: Đã chèn Quốc hiệu - Tiêu ngữ ({0}) vào ô bảng thành công!"; }
        public static string pP() { return "TÊN LOẠI VĂN BẢN\rTrích yếu nội dung văn bản"; }
        public static string pp() { return "SAO Y"; }
        /// <summary>
        /// The leading paragraph mark puts the number line on a new paragraph after 'SAO Y' from
        /// pp().
        /// </summary>
        public static string pQ() { return "\rSố:       /SY"; }
        public static string pq() { return "..., ngày {0:D2} tháng {1:D2} năm {2}"; }
        public static string QB() { return "DALNELOR_TheThucVanBan"; }
        public static string Qb() { return "ThietLapMau.json"; }
        public static string QC() { return "Trần Văn Hùng"; }
        public static string Qc() { return "Phạm Văn Long"; }
        public static string QD() { return "Lê Minh Tuấn"; }
        public static string Qd() { return "Đỗ Quang Huy"; }
        public static string QE() { return "Vũ Văn Thắng"; }
        public static string Qe() { return "Hoàng Văn Nam"; }
        public static string QF() { return "Bùi Đức Thành"; }
        /// <summary>
        /// Honorific with a trailing space, so a name can be appended directly.
        /// </summary>
        public static string Qf() { return "Ông "; }
        /// <summary>
        /// Template entries come as an ASCII identifier, then a description and field values.
        /// Identifiers start with the standard label (ND30_ or HD05_) and a kind segment (CQ_, KY_
        /// or NN_), so a prefix such as 'ND30_KY_' selects one kind under one standard.
        /// </summary>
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
        public static string Qx() { return "ĐUX"; }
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
        /// <summary>
        /// Two paragraphs: the authority line and the signer title beneath it. The first paragraph
        /// has a space after 'KT.', so cu() does not match it.
        /// </summary>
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
        /// <summary>
        /// Slash-form authority line; unlike qG() it has no dot, so patterns built on the dotted
        /// forms, such as cu() and eg(), do not match it.
        /// </summary>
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
        /// <summary>
        /// Recipient lists in the template catalogue separate lines with \r\n, while pc(), pG() and
        /// pM() use a bare \r; splitting \r\n text on \r alone leaves a leading \n on each
        /// following line.
        /// </summary>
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
        /// <summary>
        /// Party-standard lists end middle lines with ',' and the last with '.'.
        /// </summary>
        public static string Rm() { return "- Ban Thường vụ Tỉnh ủy (để báo cáo),\r\n- Các chi bộ trực thuộc,\r\n- Lưu Văn phòng Đảng ủy."; }
        public static string RN() { return "HD05_NN_ChiBo"; }
        public static string Rn() { return "Văn bản của Chi bộ (HD05)"; }
        public static string RO() { return "- Đảng ủy phường (để báo cáo),\r\n- Đảng viên trong chi bộ,\r\n- Lưu Chi bộ."; }
        /// <summary>
        /// Sample entries mostly come in sixes: display name, PDF file name, caption, summary,
        /// manifest resource name of the PDF and manifest name of the preview image. Manifest names
        /// join the default namespace and the folder path with dots, so Resources.MauND30.Preview
        /// mirrors a Preview subfolder; SF() has two preview pages, SH() and Sh().
        /// </summary>
        public static string Ro() { return "Mẫu 1.1 - Nghị quyết (cá biệt)"; }
        public static string RP() { return "Mau_1.1_NghiQuyet_CaBiet.pdf"; }
        public static string Rp() { return "Phụ lục III, Mẫu 1.1: Mẫu trình bày nghị quyết (cá biệt) của tập thể lãnh đạo"; }
        public static string RQ() { return "Tên loại NGHỊ QUYẾT và trích yếu; các căn cứ ban hành; \"QUYẾT NGHỊ:\"; nội dung trình bày theo điều; thẩm quyền ký \"TM.\" tập thể lãnh đạo."; }
        /// <summary>
        /// Dots inside the file name, as in 'Mau_1.1_', stay part of the manifest name; resource
        /// lookup is by exact, case-sensitive string, so a name assembled from parts must match
        /// this value character for character.
        /// </summary>
        public static string Rq() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Mau_1.1_NghiQuyet_CaBiet.pdf"; }
        public static string RR() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.Mau_1.1_NghiQuyet_CaBiet.png"; }
        public static string Rr() { return "Mẫu 1.2 - Quyết định (cá biệt) quy định trực tiếp"; }
        public static string RS() { return "Mau_1.2_QuyetDinh_TrucTiep.pdf"; }
        public static string Rs() { return "Phụ lục III, Mẫu 1.2: Mẫu trình bày quyết định (cá biệt) quy định trực tiếp"; }
        public static string RT() { return "QUYẾT ĐỊNH \"Về việc...\"; căn cứ ban hành, \"Theo đề nghị của...\"; \"QUYẾT ĐỊNH:\"; nội dung quy định trực tiếp thành các điều; điều khoản thi hành."; }
        public static string Rt() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Mau_1.2_QuyetDinh_TrucTiep.pdf"; }
        public static string RU() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.Mau_1.2_QuyetDinh_TrucTiep.png"; }
        public static string Ru() { return "Mẫu 1.3 - Quyết định (cá biệt) quy định gián tiếp"; }
        public static string RV() { return "Mau_1.3_QuyetDinh_GianTiep.pdf"; }
        public static string Rv() { return "Phụ lục III, Mẫu 1.3: Mẫu trình bày quyết định (cá biệt) quy định gián tiếp"; }
        public static string RW() { return "QUYẾT ĐỊNH \"Ban hành (phê duyệt)...\"; \"Điều 1. Ban hành kèm theo Quyết định này...\"; văn bản ban hành kèm theo (quy chế, quy định) trình bày riêng, ghi \"(Kèm theo Quyết định số ... ngày ... của ...)\"."; }
        public static string Rw() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Mau_1.3_QuyetDinh_GianTiep.pdf"; }
        public static string RX() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.Mau_1.3_QuyetDinh_GianTiep.png"; }
        public static string Rx() { return "Mẫu 1.4 - Văn bản có tên loại"; }
        public static string RY() { return "Mau_1.4_VanBanCoTenLoai.pdf"; }
        public static string Ry() { return "Phụ lục III, Mẫu 1.4: Mẫu trình bày văn bản có tên loại"; }
        public static string RZ() { return "Mẫu chung cho văn bản hành chính có tên loại (kế hoạch, báo cáo, tờ trình, thông báo, chương trình...): TÊN LOẠI VĂN BẢN in hoa đậm, trích yếu nội dung ngay dưới."; }
        public static string Rz() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Mau_1.4_VanBanCoTenLoai.pdf"; }
        public static string rA() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.Mau_1.4_VanBanCoTenLoai.png"; }
        public static string ra() { return "Mẫu 1.5 - Công văn"; }
        public static string rB() { return "Mau_1.5_CongVan.pdf"; }
        public static string rb() { return "Phụ lục III, Mẫu 1.5: Mẫu trình bày công văn"; }
        public static string rC() { return "Công văn: trích yếu \"V/v ...\" đặt dưới số, ký hiệu; \"Kính gửi:\" trình bày dưới quốc hiệu; nội dung; \"Nơi nhận:\", quyền hạn, chức vụ và chữ ký người có thẩm quyền."; }
        public static string rc() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Mau_1.5_CongVan.pdf"; }
        public static string rD() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.Mau_1.5_CongVan.png"; }
        public static string rd() { return "Mẫu 1.6 - Công điện"; }
        public static string rE() { return "Mau_1.6_CongDien.pdf"; }
        public static string re() { return "Phụ lục III, Mẫu 1.6: Mẫu trình bày công điện"; }
        public static string rF() { return "CÔNG ĐIỆN và trích yếu; tên cơ quan, người có thẩm quyền \"điện:\"; danh sách nơi nhận công điện; nội dung ngắn gọn, yêu cầu thực hiện khẩn trương."; }
        public static string rf() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Mau_1.6_CongDien.pdf"; }
        public static string rG() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.Mau_1.6_CongDien.png"; }
        public static string rg() { return "Mẫu 1.7 - Giấy mời"; }
        public static string rH() { return "Mau_1.7_GiayMoi.pdf"; }
        public static string rh() { return "Phụ lục III, Mẫu 1.7: Mẫu trình bày giấy mời"; }
        public static string rI() { return "GIẤY MỜI và trích yếu (nếu có); \"Trân trọng kính mời:\"; tới dự nội dung cuộc họp, hội nghị; thời gian, địa điểm; nơi nhận và chữ ký."; }
        public static string ri() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Mau_1.7_GiayMoi.pdf"; }
        public static string rJ() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.Mau_1.7_GiayMoi.png"; }
        public static string rj() { return "Mẫu 1.8 - Giấy giới thiệu"; }
        public static string rK() { return "Mau_1.8_GiayGioiThieu.pdf"; }
        public static string rk() { return "Phụ lục III, Mẫu 1.8: Mẫu trình bày giấy giới thiệu"; }
        public static string rL() { return "GIẤY GIỚI THIỆU: trân trọng giới thiệu ông (bà), chức vụ; được cử đến; về việc; đề nghị tạo điều kiện; \"Giấy này có giá trị đến hết ngày ...\"."; }
        public static string rl() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Mau_1.8_GiayGioiThieu.pdf"; }
        public static string rM() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.Mau_1.8_GiayGioiThieu.png"; }
        public static string rm() { return "Mẫu 1.9 - Biên bản"; }
        public static string rN() { return "Mau_1.9_BienBan.pdf"; }
        public static string rn() { return "Phụ lục III, Mẫu 1.9: Mẫu trình bày biên bản"; }
        public static string rO() { return "BIÊN BẢN và trích yếu; thời gian bắt đầu, địa điểm, thành phần tham dự, chủ trì, thư ký (người ghi biên bản); nội dung; thời gian kết thúc; chữ ký THƯ KÝ và CHỦ TỌA."; }
        public static string ro() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Mau_1.9_BienBan.pdf"; }
        public static string rP() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.Mau_1.9_BienBan.png"; }
        public static string rp() { return "Mẫu 1.10 - Giấy nghỉ phép"; }
        public static string rQ() { return "Mau_1.10_GiayNghiPhep.pdf"; }
        public static string rq() { return "Phụ lục III, Mẫu 1.10: Mẫu trình bày giấy nghỉ phép"; }
        public static string rR() { return "GIẤY NGHỈ PHÉP: xét đơn đề nghị nghỉ phép; cấp cho ông (bà), chức vụ, đơn vị công tác; thời gian và nơi nghỉ phép; xác nhận của cơ quan, tổ chức hoặc chính quyền địa phương nơi nghỉ phép."; }
        public static string rr() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Mau_1.10_GiayNghiPhep.pdf"; }
        public static string rS() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.Mau_1.10_GiayNghiPhep.png"; }
        public static string rs() { return "Mẫu 2.1 - Bản sao sang định dạng giấy"; }
        public static string rT() { return "Mau_2.1_BanSao_Giay.pdf"; }
        public static string rt() { return "Phụ lục III, Mẫu 2.1: Mẫu trình bày bản sao sang định dạng giấy (sao y, sao lục, trích sao)"; }
        public static string rU() { return "Thể thức bản sao trình bày dưới đường kẻ nét liền ngăn cách với văn bản được sao: hình thức sao (SAO Y, SAO LỤC, TRÍCH SAO), tên cơ quan sao, số và ký hiệu bản sao, địa danh và thời gian sao, chức vụ, chữ ký, dấu, nơi nhận."; }
        public static string ru() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Mau_2.1_BanSao_Giay.pdf"; }
        public static string rV() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.Mau_2.1_BanSao_Giay.png"; }
        public static string rv() { return "Mẫu 2.2 - Bản sao sang định dạng điện tử"; }
        public static string rW() { return "Mau_2.2_BanSao_DienTu.pdf"; }
        public static string rw() { return "Phụ lục III, Mẫu 2.2: Mẫu trình bày bản sao sang định dạng điện tử"; }
        public static string rX() { return "Bản sao điện tử: hình thức sao, tên cơ quan sao, số và ký hiệu bản sao, thời gian ký (ngày tháng năm, giờ phút giây) thể hiện bằng chữ ký số của cơ quan, tổ chức."; }
        public static string rx() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Mau_2.2_BanSao_DienTu.pdf"; }
        public static string rY() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.Mau_2.2_BanSao_DienTu.png"; }
        public static string ry() { return "Phụ lục I - Sơ đồ bố trí các thành phần thể thức văn bản"; }
        public static string rZ() { return "PL1_SoDo_ThanhPhanTheThuc.pdf"; }
        public static string rz() { return "Phụ lục I: Vị trí trình bày các thành phần thể thức văn bản hành chính trên một trang giấy khổ A4"; }
        public static string SA() { return "Vị trí các ô thể thức trên khổ A4 (210 mm x 297 mm): quốc hiệu, tiêu ngữ, tên cơ quan, số ký hiệu, địa danh ngày tháng, tên loại và trích yếu, nội dung, chữ ký, dấu, nơi nhận; lề trên, dưới 20 - 25 mm, lề trái 30 - 35 mm, lề phải 15 - 20 mm."; }
        public static string Sa() { return "DALNELOR.TheThucVanBan.Resources.MauND30.PL1_SoDo_ThanhPhanTheThuc.pdf"; }
        public static string SB() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.PL1_SoDo_ThanhPhanTheThuc.png"; }
        public static string Sb() { return "Phụ lục I - Sơ đồ bố trí các thành phần thể thức bản sao văn bản"; }
        public static string SC() { return "PL1_SoDo_TheThucBanSao.pdf"; }
        public static string Sc() { return "Phụ lục I: Vị trí trình bày các thành phần thể thức bản sao văn bản"; }
        public static string SD() { return "Vị trí các ô thể thức bản sao: hình thức sao, tên cơ quan sao, số và ký hiệu bản sao, địa danh và thời gian sao, quyền hạn, chức vụ, chữ ký, dấu của cơ quan sao và nơi nhận."; }
        public static string Sd() { return "DALNELOR.TheThucVanBan.Resources.MauND30.PL1_SoDo_TheThucBanSao.pdf"; }
        public static string SE() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.PL1_SoDo_TheThucBanSao.png"; }
        public static string Se() { return "Phụ lục I - Mẫu chữ và chi tiết trình bày thể thức văn bản"; }
        public static string SF() { return "PL1_MauChu_ChiTietTrinhBay.pdf"; }
        public static string Sf() { return "Phụ lục I: Mẫu chữ và chi tiết trình bày thể thức văn bản và thể thức bản sao"; }
        public static string SG() { return "Bảng loại chữ, cỡ chữ, kiểu chữ cho từng thành phần thể thức (phông Times New Roman, bộ mã Unicode TCVN 6909:2001): quốc hiệu in hoa, cỡ 12 - 13, đứng, đậm; tiêu ngữ in thường, cỡ 13 - 14, đứng, đậm; ..."; }
        public static string Sg() { return "DALNELOR.TheThucVanBan.Resources.MauND30.PL1_MauChu_ChiTietTrinhBay.pdf"; }
        public static string SH() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.PL1_MauChu_ChiTietTrinhBay_p1.png"; }
        public static string Sh() { return "DALNELOR.TheThucVanBan.Resources.MauND30.Preview.PL1_MauChu_ChiTietTrinhBay_p2.png"; }
        public static string SI() { return "XEM MẪU TRÌNH BÀY VĂN BẢN - NGHỊ ĐỊNH 30/2020/NĐ-CP"; }
        public static string Si() { return "Phụ lục I và Phụ lục III kèm theo Nghị định số 30/2020/NĐ-CP ngày 05/3/2020 của Chính phủ về công tác văn thư"; }
        public static string SJ() { return "Chọn mẫu xem trước:"; }
        public static string Sj() { return "◀ Trước"; }
        public static string SK() { return "Sau ▶"; }
        public static string Sk() { return "− Thu nhỏ"; }
        public static string SL() { return "+ Phóng to"; }
        public static string Sl() { return "↔ Vừa khung"; }
        public static string SM() { return "Mở bản PDF"; }
        /// <summary>
        /// Relative path pieces: Sm() is '.\' and SO() '.\Preview', both with a backslash, while
        /// Sn(), SN() and So() are bare folder names. SP(), Sp() and SQ() are preview suffixes:
        /// replacing '.pdf' in SF() with SP() gives 'PL1_MauChu_ChiTietTrinhBay_p1.png', the file
        /// part of SH().
        /// </summary>
        public static string Sm() { return ".\\"; }
        public static string SN() { return "MauND30"; }
        public static string Sn() { return "Resources"; }
        public static string SO() { return ".\\Preview"; }
        public static string So() { return "Preview"; }
        public static string SP() { return "_p1.png"; }
        public static string Sp() { return "_p2.png"; }
        public static string SQ() { return ".png"; }
        /// <summary>
        /// '\n' splits the notice into two lines; the second names the button whose caption SM()
        /// returns.
        /// </summary>
        public static string Sq() { return "Không tìm thấy ảnh xem trước của mẫu này.\nBấm \"Mở bản PDF\" để xem toàn văn mẫu."; }
        public static string SR() { return "DALNELOR_MauND30"; }
        public static string Sr() { return "Không tìm thấy file PDF của mẫu: "; }
        public static string SS() { return "Không thể mở file PDF: "; }
        public static string Ss() { return "DALNELOR - Xem mẫu văn bản theo Nghị định 30/2020/NĐ-CP"; }
        public static string sN() { return "Lưu : VT"; }
        /// <summary>
        /// sn(), sO(), so() and sP() describe, in that order, the cases matched by eP(), ep(), eQ()
        /// and eq(): a space before the dot, several spaces after it, lowercase letters and a
        /// missing dot.
        /// </summary>
        public static string sn() { return "Quyền hạn ký có khoảng trắng trước dấu '.'"; }
        public static string sO() { return "Quyền hạn ký có nhiều hơn 1 dấu cách sau '.'"; }
        public static string so() { return "Quyền hạn ký viết thường (phải in hoa)"; }
        public static string sP() { return "Quyền hạn ký thiếu dấu '.' sau chữ viết tắt"; }
        public static string sp() { return "Q"; }

        public static string AboutCaption() { return "Giới thiệu - DALNELOR Thể thức văn bản"; }
        public static string AboutText() { return "DALNELOR - Thể thức văn bản (phiên bản 6.0.0)\n\nKiểm tra và tự động sửa lỗi thể thức, kỹ thuật trình bày văn bản theo Nghị định 30/2020/NĐ-CP (ND30) và Hướng dẫn HD05 (văn bản của Đảng).\n\nBản Offline chạy trực tiếp trong Microsoft Word."; }
        public static string ActionSwitchToNew() { return "Chuyển sang chuẩn HD05"; }
        public static string ActionSwitchToOld() { return "Chuyển về chuẩn NĐ 30"; }
        /// <summary>
        /// The value is the label 'HD05', the same text as ah(); PrimaryFontName() returns 'ND30'
        /// with a plain D.
        /// </summary>
        public static string AlternateFontName() { return "HD05"; }
        public static string AuthorText() { return "Tác giả: DALNELOR"; }
        public static string AutoFixDescription() { return "Không có văn bản nào đang mở.\nVui lòng mở văn bản cần tự động sửa lỗi thể thức rồi thử lại."; }
        public static string AutoFixNoErrors() { return "Không phát hiện lỗi thể thức nào theo chuẩn {0}.\nVăn bản không cần sửa."; }
        /// <summary>
        /// Items are the fixed count, the selected count and the standard:
        /// String.Format(AutoFixSuccess(), 5, 7, aH()) begins 'Đã sửa 5/7 lỗi được chọn theo chuẩn
        /// NĐ30.'
        /// </summary>
        public static string AutoFixSuccess() { return "Đã sửa {0}/{1} lỗi được chọn theo chuẩn {2}.\n\nBấm \"Hoàn tác sửa\" (hoặc Ctrl+Z) nếu muốn khôi phục văn bản như trước khi sửa."; }
        /// <summary>
        /// Registry-style value names; SaveErrorPrefix() speaks of saving settings to the Registry,
        /// and SettingsKeyPath() gives a relative key path beginning with 'Software'.
        /// </summary>
        public static string AutoSaveValueName() { return "CheckRulerLines"; }
        public static string BackupUrl() { return "https://tools.example/HD05/BangTheThuc_HD05.xlsx"; }
        /// <summary>
        /// Three items: the entered margin and the allowed minimum and maximum, each with one
        /// decimal. String.Format(BottomMarginRangeError(), 1.84, 2.0, 2.5) gives 'Lề Dưới (1.8 cm)
        /// không hợp lệ!', a line break, then '... từ 2.0 cm đến 2.5 cm.'; under vi-VN the decimals
        /// print with commas.
        /// </summary>
        public static string BottomMarginRangeError() { return "Lề Dưới ({0:F1} cm) không hợp lệ!\nQuy định Nghị định 30: từ {1:F1} cm đến {2:F1} cm."; }
        public static string BottomMarginValueName() { return "MarginBottom_cm"; }
        public static string ContactText() { return "Liên hệ: support@example.com | Website: https://tools.example"; }
        public static string ControlIdDuongKeSaiSo() { return "txtDuongKeSaiSo"; }
        public static string ControlIdKiemTraDuongKe() { return "chkKiemTraDuongKe"; }
        public static string ErrorOpenHd05() { return "Không thể mở bảng HD05: "; }
        public static string FileNameHd05() { return "BangTheThuc_HD05.xlsx"; }
        /// <summary>
        /// Opens a parenthesis that Pass() closes: FixedPrefix() + aH() + Pass() reads 'Kết quả
        /// soát lỗi thể thức (NĐ30)'; SuccessPrefix() opens one the same way.
        /// </summary>
        public static string FixedPrefix() { return "Kết quả soát lỗi thể thức ("; }
        public static string FontSizeValueName() { return "FontSize_pt"; }
        /// <summary>
        /// Names of built-in Office images, the same kind of identifier as the ribbon's imageMso
        /// values.
        /// </summary>
        public static string IconSwitchOff() { return "DeclineInvitation"; }
        public static string IconSwitchOn() { return "AcceptInvitation"; }
        /// <summary>
        /// '\n\n' leaves a blank line before 'Phiên bản: {0}'; items {1} and {2} each take a line
        /// of their own below it.
        /// </summary>
        public static string InfoDescription() { return "TIỆN ÍCH KIỂM TRA THỂ THỨC VĂN BẢN\nTheo Nghị định 30/2020/NĐ-CP và HD05\n\nPhiên bản: {0}\n{1}\n{2}"; }
        public static string InfoTitle() { return "Thông tin phần mềm"; }
        public static string LeftMarginRangeError() { return "Lề Trái ({0:F1} cm) không hợp lệ!\nQuy định Nghị định 30: từ {1:F1} cm đến {2:F1} cm."; }
        public static string LeftMarginValueName() { return "MarginLeft_cm"; }
        public static string LicenseInvalid() { return "Bản quyền chưa hợp lệ: "; }
        public static string LicenseMachineIdPrefix() { return "\n\nMã máy của bạn: "; }
        public static string LicenseMessage() { return "Bản Offline không cần kiểm tra bản quyền trực tuyến."; }
        public static string LicensePromptHd05() { return "\n\nVui lòng gửi mã máy cho tác giả để nhận key kích hoạt chức năng soát lỗi thể thức theo NĐ 30 và HD05."; }
        public static string ModeValueName() { return "StandardMode"; }
        public static string NoDocumentForCheck() { return "Không có văn bản nào đang mở.\nVui lòng mở văn bản cần soát lỗi thể thức rồi thử lại."; }
        public static string NumberFormat() { return "F1"; }
        public static string OpacityValueName() { return "RulerTolerancePct"; }
        public static string Pass() { return ")"; }
        public static string PathHd05Folder() { return "HD05"; }
        public static string PrimaryFontName() { return "ND30"; }
        public static string RemoveHighlightsSuccess() { return "Đã xóa toàn bộ đánh dấu lỗi trong văn bản."; }
        public static string RightMarginRangeError() { return "Lề Phải ({0:F1} cm) không hợp lệ!\nQuy định Nghị định 30: từ {1:F1} cm đến {2:F1} cm."; }
        public static string RightMarginValueName() { return "MarginRight_cm"; }
        public static string RulerCheckOff() { return "DALNELOR: Đã TẮT kiểm tra đường kẻ."; }
        public static string RulerCheckOn() { return "DALNELOR: Đã BẬT kiểm tra đường kẻ."; }
        public static string SampleViewerProgId() { return "DALNELOR.TheThucVanBan.SampleViewerControl"; }
        public static string SaveErrorPrefix() { return "Lỗi khi lưu cấu hình vào Registry: "; }
        /// <summary>
        /// Key path with no hive, written with escaped backslashes; it resolves only when opened
        /// beneath a base key such as HKEY_CURRENT_USER.
        /// </summary>
        public static string SettingsKeyPath() { return "Software\\DALNELOR_TheThucVanBan\\Settings"; }
        public static string ShowBorderValueName() { return "UseCustomMargins"; }
        public static string SpellCheckFoundErrors() { return "Phát hiện {0} lỗi chính tả, đã tô màu đánh dấu trong văn bản.\nVui lòng kiểm tra và sửa lại."; }
        public static string SpellCheckNoDocument() { return "Không có văn bản nào đang mở.\nVui lòng mở văn bản cần soát chính tả rồi thử lại."; }
        public static string SpellCheckResultTitle() { return "Kết quả soát chính tả"; }
        public static string SpellCheckRunning() { return "DALNELOR: Đang soát lỗi chính tả, vui lòng chờ..."; }
        public static string SpellCheckSuccess() { return "Không phát hiện lỗi chính tả nào trong văn bản."; }
        public static string SpellCheckTitle() { return "Soát chính tả"; }
        /// <summary>
        /// Both end in ': ', so a standard label can be appended directly.
        /// </summary>
        public static string StandardChanged() { return "Đã chuyển chuẩn kiểm tra thể thức sang: "; }
        public static string StandardChangedToggled() { return "Đã chuyển đổi chuẩn kiểm tra thể thức.\nChuẩn đang áp dụng: "; }
        /// <summary>
        /// String.Format(StandardFixed(), aH(), 4, 9) reports the standard NĐ30, 4 findings and 9
        /// highlighted places.
        /// </summary>
        public static string StandardFixed() { return "Đã soát lỗi thể thức theo chuẩn {0}.\n\nPhát hiện: {1} lỗi\nĐã tô màu đánh dấu: {2} vị trí trong văn bản\n\nDùng \"Tự động sửa\" để sửa lỗi hoặc \"Xóa đánh dấu\" để bỏ tô màu."; }
        public static string StandardInfo() { return "Văn bản đã trình bày đúng thể thức theo chuẩn {0}.\nKhông phát hiện lỗi nào."; }
        public static string StatusBarCommit() { return "DALNELOR: Đang sửa các lỗi đã chọn, vui lòng chờ..."; }
        /// <summary>
        /// StatusBarPrefix() + label + StatusBarSuffix() forms one status sentence; the prefix ends
        /// and the suffix begins with a space, so the label needs none.
        /// </summary>
        public static string StatusBarPrefix() { return "DALNELOR: Đang áp dụng chuẩn "; }
        public static string StatusBarReady() { return "DALNELOR: Sẵn sàng."; }
        public static string StatusBarScanning() { return "DALNELOR: Đang soát lỗi thể thức theo chuẩn {0}, vui lòng chờ..."; }
        public static string StatusBarScanningAutoFix() { return "DALNELOR: Đang soát lỗi theo chuẩn {0} để tự động sửa, vui lòng chờ..."; }
        public static string StatusBarSuffix() { return " để kiểm tra thể thức văn bản."; }
        public static string SuccessPrefix() { return "Văn bản đạt thể thức ("; }
        public static string SuccessTitle() { return "Sửa lỗi thành công"; }
        public static string TaskPaneTitle() { return "Mẫu văn bản NĐ 30/2020/NĐ-CP"; }
        public static string TitleAddin() { return "DALNELOR - Thể thức văn bản"; }
        public static string TitleError() { return "Lỗi"; }
        public static string TitleInvalidLicense() { return "Bản quyền không hợp lệ"; }
        public static string TitleKeyRequired() { return "Yêu cầu kích hoạt"; }
        public static string TitleNoDocument() { return "DALNELOR - Thông báo"; }
        public static string TitleNoErrors() { return "Không có lỗi"; }
        public static string TitleStandardToggled() { return "Chuyển đổi chuẩn kiểm tra"; }
        public static string TitleUndoError() { return "Lỗi hoàn tác"; }
        public static string TopMarginRangeError() { return "Lề Trên ({0:F1} cm) không hợp lệ!\nQuy định Nghị định 30: từ {1:F1} cm đến {2:F1} cm."; }
        public static string TopMarginValueName() { return "MarginTop_cm"; }
        public static string UndoDescription() { return "Không có văn bản nào đang mở để hoàn tác sửa lỗi."; }
        public static string UndoFail() { return "Không thể hoàn tác: "; }
        public static string UndoRecordName() { return "DALNELOR - Tự động sửa thể thức"; }
        public static string UndoStatus() { return "DALNELOR: Đã hoàn tác lần tự động sửa gần nhất."; }
        public static string UndoSuccess() { return "Đã hoàn tác lần tự động sửa gần nhất và xóa các đánh dấu lỗi."; }
        public static string UndoTitle() { return "Hoàn tác sửa lỗi"; }
        public static string VersionText() { return "6.0.0"; }
        public static string ActivateButton() { return "Kích hoạt"; }
        public static string ActivateEmptyField() { return "Vui lòng nhập đủ tên người dùng và key kích hoạt."; }
        public static string ActivateKeyLabel() { return "Key kích hoạt:"; }
        public static string ActivateMachineIdLabel() { return "Mã máy:"; }
        public static string ActivateSuccess() { return "Kích hoạt bản quyền thành công."; }
        public static string ActivateTitle() { return "DALNELOR - Kích hoạt bản quyền"; }
        public static string ActivateUserLabel() { return "Tên người dùng:"; }
        /// <summary>
        /// Same two spaces as cX().
        /// </summary>
        public static string DoubleSpace() { return "  "; }
        public static string FormatBold() { return "đậm"; }
        public static string FormatCenter() { return "căn giữa"; }
        public static string FormatFlushLeft() { return "sát lề trái"; }
        public static string FormatItalic() { return "nghiêng"; }
        public static string FormatJustify() { return "căn đều"; }
        /// <summary>
        /// Alternatives for phrases meaning 'not bold': 'không (được )?in đậm' matches both 'không
        /// in đậm' and 'không được in đậm', so eX()'s text matches. FormatNotItalic() includes ',
        /// đứng', which matches bh()'s 'Chữ in hoa, đứng, đậm'.
        /// </summary>
        public static string FormatNotBold() { return "không (được )?in đậm|không đậm|bị in đậm|in thường"; }
        public static string FormatNotItalic() { return "không (được )?in nghiêng|in đứng|chữ đứng|, đứng|không nghiêng|bị in nghiêng"; }
        /// <summary>
        /// Matches eA() through 'chữ cái đầu'. FormatUpper() 'in hoa' is a substring of 'không được
        /// in hoa', so a text can match both patterns, and the result depends on which is tested
        /// first.
        /// </summary>
        public static string FormatNotUpper() { return "không được in hoa|chữ cái đầu|hoa/thường"; }
        /// <summary>
        /// Two top-level alternatives: a number, with an optional range, followed by 'pt', or 'cỡ'
        /// and a number. '12 - 13pt' gives group 1 = '12', '14,5pt' gives '14,5', and 'cỡ 14'
        /// leaves group 1 empty and gives group 2 = '14'.
        /// </summary>
        public static string FormatSize() { return "(\\d+(?:[.,]\\d+)?)\\s*(?:-\\s*\\d+(?:[.,]\\d+)?\\s*)?pt|cỡ (\\d+)"; }
        public static string FormatUnderline() { return "gạch chân"; }
        public static string FormatUpper() { return "in hoa"; }
        /// <summary>
        /// Formatting keywords as one alternation; '\d\s*pt' requires a digit before 'pt', so
        /// '14pt' and '14 pt' match but a bare 'pt' does not.
        /// </summary>
        public static string FormatWords() { return "đậm|nghiêng|gạch chân|in hoa|in thường|\\d\\s*pt|cỡ|căn|justify|sát lề|đứng|thụt|dòng trống|có dòng|không có|chứa|thiếu"; }
        public static string LicenseHexSeparator() { return "-"; }
        public static string LicenseKeyValueName() { return "LicenseKey"; }
        /// <summary>
        /// Four items joined by hyphens, the same character LicenseHexSeparator() returns.
        /// </summary>
        public static string LicenseMachineIdFormat() { return "{0}-{1}-{2}-{3}"; }
        public static string LicenseNoKey() { return "Chưa kích hoạt key bản quyền trên máy này."; }
        public static string LicenseUserValueName() { return "LicenseUser"; }
        /// <summary>
        /// Items are the page count: String.Format(PageNumberActual(), 3) gives '3 trang, không có
        /// số trang'.
        /// </summary>
        public static string PageNumberActual() { return "{0} trang, không có số trang"; }
        public static string PageNumberExpected() { return "Số trang bằng chữ số Ả Rập, giữa lề trên, không hiện ở trang đầu"; }
        public static string PageNumberLocation() { return "Đầu trang"; }
        public static string PageNumberMissing() { return "Văn bản nhiều trang chưa đánh số trang"; }
        /// <summary>
        /// Builds the ribbon markup for the Office customUI schema; concatenating constant strings
        /// is a constant expression in C#, so the result is a single interned string. Office binds
        /// callback attributes (onLoad, onAction, getLabel, getImage, getPressed, getText,
        /// getSelectedItemIndex, onChange) by name to public methods of the ribbon class, so
        /// renaming one side without the other breaks that control's behaviour.
        /// </summary>
        public static string RibbonXml()
        {
            // The dropDown lists the ND30 item first and the HD05 item second, so
            // GetSelectedStandardIndex has to return 0 or 1 in that order, and
            // OnStandardIndexChanged receives the same indices. Control ids must be unique in the
            // markup; chkKiemTraDuongKe and txtDuongKeSaiSo are also returned by
            // ControlIdKiemTraDuongKe() and ControlIdDuongKeSaiSo().
            return "<customUI xmlns=\"http://schemas.microsoft.com/office/2009/07/customui\" onLoad=\"OnRibbonLoad\">" +
            "  <ribbon>" +
            "    <tabs>" +
            "      <tab id=\"tabDALNELOR\" label=\"Thể thức văn bản\">" +
            "        <group id=\"grpChuan\" label=\"Tiêu chuẩn\">" +
            "          <dropDown id=\"ddChuan\" label=\"Chuẩn\" getSelectedItemIndex=\"GetSelectedStandardIndex\" onAction=\"OnStandardIndexChanged\">" +
            "            <item id=\"itemND30\" label=\"NĐ 30/2020/NĐ-CP\" />" +
            "            <item id=\"itemHD05\" label=\"HD05\" />" +
            "          </dropDown>" +
            "          <button id=\"btnDoiChuan\" size=\"large\" getLabel=\"GetStandardMainLabel\" getImage=\"GetStandardMainImage\" onAction=\"OnToggleStandardClicked\" />" +
            "          <checkBox id=\"chkKiemTraDuongKe\" label=\"Kiểm tra đường kẻ\" getPressed=\"GetKiemTraDuongKe\" onAction=\"OnToggleKiemTraDuongKe\" />" +
            "          <editBox id=\"txtDuongKeSaiSo\" label=\"Sai số (%)\" sizeString=\"100\" getText=\"GetDuongKeSaiSo\" onChange=\"OnDuongKeSaiSoChanged\" />" +
            "        </group>" +
            "        <group id=\"grpSoatLoi\" label=\"Soát lỗi\">" +
            "          <button id=\"btnSoatLoi\" label=\"Soát lỗi thể thức\" size=\"large\" imageMso=\"ReviewDisplayForReview\" onAction=\"OnSoatLoiClicked\" />" +
            "          <button id=\"btnTuDongSua\" label=\"Tự động sửa\" size=\"large\" imageMso=\"AutoFormatNow\" onAction=\"OnTuDongSuaClicked\" />" +
            "          <button id=\"btnHoanTacSua\" label=\"Hoàn tác sửa\" imageMso=\"Undo\" onAction=\"OnHoanTacSuaClicked\" />" +
            "          <button id=\"btnXoaDanhDau\" label=\"Xóa đánh dấu\" imageMso=\"ClearFormatting\" onAction=\"OnXoaDanhDauClicked\" />" +
            "          <button id=\"btnSoatChinhTa\" label=\"Soát chính tả\" imageMso=\"SpellingAndGrammar\" onAction=\"OnSoatChinhTaClicked\" />" +
            "        </group>" +
            "        <group id=\"grpChenBang\" label=\"Chèn bảng\">" +
            "          <splitButton id=\"sbChenBangDau\" size=\"large\">" +
            "            <button id=\"btnChenBangDau\" label=\"Chèn bảng đầu\" imageMso=\"TableInsert\" onAction=\"OnChenBangDauClicked\" />" +
            "            <menu id=\"mnuChenBangDau\">" +
            "              <button id=\"btnChenBangDauAuto\" label=\"Tự động theo khổ giấy\" onAction=\"OnChenBangDauAutoClicked\" />" +
            "              <button id=\"btnChenBangDauDoc\" label=\"Khổ dọc\" onAction=\"OnChenBangDauDocClicked\" />" +
            "              <button id=\"btnChenBangDauNgang\" label=\"Khổ ngang\" onAction=\"OnChenBangDauNgangClicked\" />" +
            "            </menu>" +
            "          </splitButton>" +
            "          <splitButton id=\"sbChenBangCuoi\" size=\"large\">" +
            "            <button id=\"btnChenBangCuoi\" label=\"Chèn bảng cuối\" imageMso=\"TableInsert\" onAction=\"OnChenBangCuoiClicked\" />" +
            "            <menu id=\"mnuChenBangCuoi\">" +
            "              <button id=\"btnChenCuoiAuto\" label=\"Tự động theo khổ giấy\" onAction=\"OnChenCuoiAutoClicked\" />" +
            "              <button id=\"btnChenCuoiDoc\" label=\"Khổ dọc\" onAction=\"OnChenCuoiDocClicked\" />" +
            "              <button id=\"btnChenCuoiNgang\" label=\"Khổ ngang\" onAction=\"OnChenCuoiNgangClicked\" />" +
            "            </menu>" +
            "          </splitButton>" +
            "        </group>" +
            "        <group id=\"grpTienIch\" label=\"Tiện ích\">" +
            "          <button id=\"btnCauHinh\" label=\"Cấu hình\" size=\"large\" imageMso=\"PropertySheet\" onAction=\"OnCauHinhClicked\" />" +
            "          <button id=\"btnXemMauND30\" label=\"Xem mẫu NĐ30\" imageMso=\"FilePrintPreview\" onAction=\"OnXemMauND30Clicked\" />" +
            "          <button id=\"btnXemBangHD05\" label=\"Xem bảng HD05\" imageMso=\"TableExcelSpreadsheetInsert\" onAction=\"OnXemBangHD05Clicked\" />" +
            "        </group>" +
            "        <group id=\"grpBanQuyen\" label=\"Bản quyền\">" +
            "          <button id=\"btnKichHoat\" label=\"Kích hoạt\" imageMso=\"AdpPrimaryKey\" onAction=\"OnKichHoatClicked\" />" +
            "          <button id=\"btnCapNhat\" label=\"Cập nhật\" imageMso=\"Refresh\" onAction=\"OnUpdateClicked\" />" +
            "          <button id=\"btnThongTin\" label=\"Thông tin\" imageMso=\"Info\" onAction=\"OnThongTinClicked\" />" +
            "        </group>" +
            "      </tab>" +
            "    </tabs>" +
            "  </ribbon>" +
            "</customUI>";
        }
    }
}
