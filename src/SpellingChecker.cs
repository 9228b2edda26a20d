/*
 * Scans a Word document's text for known misspellings, job titles written in lower case after
 * another word, and electrical-industry term errors, appending one entry per occurrence to the
 * caller's list. Three static dictionaries map each wrong form to a suggestion. CheckSpelling
 * reads the whole text once and keeps only the keys that occur somewhere in it. It then
 * regex-matches those keys line by line, tagging results CT01, CT02 and CT03. PreserveCase copies
 * the original word's capitalisation onto the suggestion, and ProofReader repackages the results
 * as Record objects.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Word;

namespace DALNELOR.TheThucVanBan
{
    public class SpellingChecker
    {
        /// <summary>
        /// Lookups ignore ordinal case, so 'EVN' and 'evn' are the same entry.
        /// </summary>
        public static readonly HashSet<string> Whitelist = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "evn", "syvefen", "dalnelor", "npc", "npcetc", "tct", "dtc", "hđqt", "hđnd", "ubnd", "bch", "cđ", "đtn", "bld", "btv", "đvt", "tnhh", "cp",
            "mba", "tba", "mof", "re", "tu", "ti", "recloser", "aptomat", "scada", "rơle", "rơ-le", "role", "cb", "mcb", "mccb", "ats", "ups", "inverter", "acsr", "xlpe", "pvc", "cad", "dwg", "kv", "110kv", "220kv", "500kv", "35kv", "22kv", "10kv", "6kv", "0.4kv", "220v", "380v", "v", "a", "w", "kw", "mw", "gw", "kwh", "mwh", "hz", "mva", "kva", "var", "kvar",
            "qlvh", "qlda", "qtk", "tckt", "tthc", "csdl", "lan", "wan", "vpn", "it", "ot", "pccc", "atvsd", "atvsla", "atvld", "kcs", "ktgs", "atct",
            "ninh bình", "tam điệp", "nho quan", "gia viễn", "hoa lư", "yên khánh", "yên mô", "kim sơn",
            "pdf", "doc", "docx", "xls", "xlsx", "ppt", "pptx", "zalo", "email", "website", "link", "app", "web", "online", "offline", "setup", "reset", "test", "addin", "add-in", "iso", "iec", "tcvn", "qcvn"
        };

        /// <summary>
        /// Each key is a wrong form and its value the correction. Matching is by code point, so the
        /// precomposed accented letters in a key must appear the same way in the document. Short
        /// keys can sit inside longer ones: 'hoà' also matches at the start of 'hoà bình'. Because
        /// the duplicate key includes the matched text, both pairs give an entry there.
        /// </summary>
        public static readonly Dictionary<string, string> ConfusionPairs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {"cộng hoà", "cộng hòa"}, {"chuẩn hoá", "chuẩn hóa"}, {"hoà", "hòa"}, {"hài hoà", "hài hòa"}, {"hoà bình", "hòa bình"},
            {"điều hoà", "điều hòa"}, {"bão hoà", "bão hòa"}, {"hoà hợp", "hòa hợp"}, {"hoà mạng", "hòa mạng"}, {"hoà giải", "hòa giải"},
            {"hoà nhập", "hòa nhập"}, {"hoà tan", "hòa tan"}, {"hoà khí", "hòa khí"}, {"hoà thuận", "hòa thuận"}, {"hoà âm", "hòa âm"},
            {"hoà hoãn", "hòa hoãn"}, {"hoà đồng", "hòa đồng"}, {"công vắn", "công văn"}, {"qui định", "quy định"}, {"xử lí", "xử lý"},
            {"quản lí", "quản lý"}, {"kỷ thuật", "kỹ thuật"}, {"mỷ thuật", "mỹ thuật"}, {"thể thưc", "thể thức"}, {"công vân", "công văn"},
            {"thưc hiện", "thực hiện"}, {"triên khai", "triển khai"}, {"căn cư", "căn cứ"}, {"trách nhiêm", "trách nhiệm"}, {"nhiêm vụ", "nhiệm vụ"},
            {"kế họach", "kế hoạch"}, {"họat động", "hoạt động"}, {"sản suất", "sản xuất"}, {"năng xuất", "năng suất"}, {"lăng suất", "năng suất"},
            {"sơ xuất", "sơ suất"}, {"sắp sếp", "sắp xếp"}, {"xắp xếp", "sắp xếp"}, {"sử lý", "xử lý"}, {"xử dụng", "sử dụng"}, {"xửa chữa", "sửa chữa"},
            {"xát sao", "sát sao"}, {"sơ xài", "sơ sài"}, {"suất sắc", "xuất sắc"}, {"súc sắc", "xuất sắc"}, {"xuất ăn", "suất ăn"},
            {"chính sác", "chính xác"}, {"xơ sài", "sơ sài"}, {"xơ suất", "sơ suất"}, {"sai xót", "sai sót"}, {"thiếu xót", "thiếu sót"}, {"xơ khai", "sơ khai"},
            {"xơ kết", "sơ kết"}, {"sáng lạng", "xán lạn"}, {"xáng lạn", "xán lạn"}, {"giám xát", "giám sát"}, {"trân thành", "chân thành"}, {"chân trọng", "trân trọng"},
            {"chực ban", "trực ban"}, {"chực nhật", "trực nhật"}, {"chực chỉ huy", "trực chỉ huy"}, {"chực tiếp", "trực tiếp"}, {"chách nhiệm", "trách nhiệm"},
            {"chình chiếu", "trình chiếu"}, {"chình duyệt", "trình duyệt"}, {"chung thực", "trung thực"}, {"chung chuyển", "trung chuyển"}, {"chuyền đạt", "truyền đạt"},
            {"chiển khai", "triển khai"}, {"trú trọng", "chú trọng"}, {"dao dịch", "giao dịch"}, {"dao quyền", "giao quyền"}, {"dải quyết", "giải quyết"},
            {"dám sát", "giám sát"}, {"dút kinh nghiệm", "rút kinh nghiệm"}, {"dõ dàng", "rõ ràng"}, {"giõ ràng", "rõ ràng"}, {"giự thảo", "dự thảo"},
            {"giự án", "dự án"}, {"dàng buộc", "ràng buộc"}, {"giễ dàng", "dễ dàng"}, {"dào cản", "rào cản"}, {"nắp đặt", "lắp đặt"}, {"nắp ráp", "lắp ráp"},
            {"lăng lượng", "năng lượng"}, {"lội dung", "nội dung"}, {"lhiệm vụ", "nhiệm vụ"}, {"lỗ lực", "nỗ lực"}, {"quản ný", "quản lý"}, {"nưu ý", "lưu ý"},
            {"nập luận", "lập luận"}, {"lòng cốt", "nòng cốt"}, {"lăng khiếu", "năng khiếu"}, {"lêu gương", "nêu gương"}, {"lền tảng", "nền tảng"}, {"lối tiếp", "nối tiếp"},
            {"bão dưỡng", "bảo dưỡng"}, {"hổ trợ", "hỗ trợ"}, {"xữ lý", "xử lý"}, {"sữa chữa", "sửa chữa"}, {"chử ký", "chữ ký"}, {"lảnh đạo", "lãnh đạo"},
            {"hướng dẩn", "hướng dẫn"}, {"diển biến", "diễn biến"}, {"khen thưỡng", "khen thưởng"}, {"tiêu chuẫn", "tiêu chuẩn"}, {"nguyên tắt", "nguyên tắc"},
            {"đo lườn", "đo lường"}, {"bàng hoành", "bàng hoàng"}, {"khảo xét", "khảo sát"}
        };

        /// <summary>
        /// Keys are lower-case titles; values are the capitalised forms offered as the suggestion.
        /// These are matched case-sensitively because their regex has no (?i), so only
        /// all-lower-case occurrences are reported.
        /// </summary>
        public static readonly Dictionary<string, string> ChucVuMidSentence = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {"giám đốc", "Giám đốc"}, {"phó giám đốc", "Phó Giám đốc"}, {"trưởng phòng", "Trưởng phòng"},
            {"phó trưởng phòng", "Phó Trưởng phòng"}, {"tổng giám đốc", "Tổng Giám đốc"}, {"chủ tịch", "Chủ tịch"},
            {"thủ tướng", "Thủ tướng"}, {"bộ trưởng", "Bộ trưởng"}
        };

        /// <summary>
        /// Includes unaccented forms such as 'bao cao' and is matched case-insensitively.
        /// </summary>
        public static readonly Dictionary<string, string> NganhDienTerms = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {"điên lực", "điện lực"}, {"điên năng", "điện năng"}, {"truyền tãi", "truyền tải"}, {"biến ấp", "biến áp"}, {"công to", "công tơ"}, {"cong to", "công tơ"},
            {"dduongf", "đường"}, {"phuong huong", "phương hướng"}, {"bao cao", "báo cáo"}, {"ke hoach", "kế hoạch"}, {"kinh nghiem", "kinh nghiệm"}
        };

        /// <summary>
        /// It returns without adding anything on null arguments, when the text is unreadable or
        /// shorter than 3 characters, or when no key occurs anywhere. Any exception during the scan
        /// is swallowed, keeping the entries added before it. Existing entries in errors are kept.
        /// </summary>
        public static void CheckSpelling(Microsoft.Office.Interop.Word.Document doc, List<ErrorInfo> errors)
        {
            if (doc == null || errors == null) return;
            HashSet<string> detectedTokens = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            try
            {
                string docText = "";
                // Reading Content goes through COM and can throw; a failure leaves docText empty,
                // so the method returns on the next line.
                try { docText = doc.Content.Text ?? ""; } catch { }
                if (string.IsNullOrEmpty(docText) || docText.Length < 3) return;

                bool hasConfusion = false;
                // This pre-filter uses a cheap substring search over the whole text, so later
                // regexes run per line only for pairs that can match.
                List<KeyValuePair<string, string>> confusionMatches = new List<KeyValuePair<string, string>>();
                foreach (var pair in ConfusionPairs)
                {
                    if (docText.IndexOf(pair.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        hasConfusion = true;
                        confusionMatches.Add(pair);
                    }
                }

                List<KeyValuePair<string, string>> chucVuMatches = new List<KeyValuePair<string, string>>();
                foreach (var pair in ChucVuMidSentence)
                {
                    if (docText.IndexOf(pair.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        chucVuMatches.Add(pair);
                    }
                }

                List<KeyValuePair<string, string>> nganhDienMatches = new List<KeyValuePair<string, string>>();
                foreach (var pair in NganhDienTerms)
                {
                    if (docText.IndexOf(pair.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        nganhDienMatches.Add(pair);
                    }
                }

                if (!hasConfusion && chucVuMatches.Count == 0 && nganhDienMatches.Count == 0) return;

                // Word ends paragraphs with \r and table cells with \a, so this gives one piece
                // per paragraph or cell. Empty pieces are dropped, and lineNo counts every
                // remaining piece, including those skipped below.
                string[] lines = docText.Split(new char[] { '\r', '\n', '\a' }, StringSplitOptions.RemoveEmptyEntries);
                int lineNo = 0;
                foreach (string line in lines)
                {
                    lineNo++;
                    string cleanLine = line.Trim();
                    if (cleanLine.Length < 3) continue;
                    // Scanning stops at the error summary table heading, so that table's text is
                    // never checked. Lines containing the national-title phrase are skipped.
                    if (cleanLine.IndexOf("BẢNG TỔNG HỢP LỖI", StringComparison.OrdinalIgnoreCase) >= 0) break;
                    if (cleanLine.IndexOf("XÃ HỘI CHỦ NGHĨA VIỆT NAM", StringComparison.OrdinalIgnoreCase) >= 0) continue;

                    if (hasConfusion)
                    {
                        foreach (var pair in confusionMatches)
                        {
                            string target = pair.Key;
                            string suggestion = pair.Value;
                            // .NET's \b treats Vietnamese letters as word characters, so 'hoà'
                            // does not match inside 'hoàn'. (?i) lets 'Hoà' and 'HOÀ' match.
                            string regexPatternInLine = @"(?i)\b" + Regex.Escape(target) + @"\b";
                            MatchCollection matchesInLine = Regex.Matches(cleanLine, regexPatternInLine);
                            if (matchesInLine.Count > 0)
                            {
                                foreach (Match m in matchesInLine)
                                {
                                    string originalWord = m.Value;
                                    // The key combines the code, the lower-cased matched text, the
                                    // line number and the offset within the trimmed line.
                                    string dupKey = "CT01_" + originalWord.ToLower() + "_" + lineNo + "_" + m.Index;
                                    if (!detectedTokens.Contains(dupKey))
                                    {
                                        detectedTokens.Add(dupKey);
                                        // Example: 'Qui định' gives 'Quy định', and the
                                        // description reads 'Lỗi chính tả: 'Qui định' -> 'Quy
                                        // định''.
                                        string replacementWord = PreserveCase(originalWord, suggestion);
                                        errors.Add(new ErrorInfo("TEXT", originalWord, "CT01", $"Lỗi chính tả: '{originalWord}' -> '{replacementWord}'", replacementWord, originalWord, ""));
                                    }
                                }
                            }
                        }
                    }

                    if (chucVuMatches.Count > 0)
                    {
                        foreach (var pair in chucVuMatches)
                        {
                            string target = pair.Key;
                            string suggestion = pair.Value;
                            // The lookbehind needs a character from a–z or à–ỹ followed by
                            // whitespace just before the title, so a title opening the line is not
                            // reported. In 'ông phó giám đốc', 'phó giám đốc' matches and so does
                            // 'giám đốc' after 'phó ', giving two entries.
                            string regexPatternInLine = @"(?<=[a-zà-ỹ]\s+)\b" + Regex.Escape(target) + @"\b";
                            MatchCollection matchesInLine = Regex.Matches(cleanLine, regexPatternInLine);
                            if (matchesInLine.Count > 0)
                            {
                                foreach (Match m in matchesInLine)
                                {
                                    string originalWord = m.Value;
                                    string dupKey = "CT02_" + originalWord + "_" + lineNo + "_" + m.Index;
                                    if (!detectedTokens.Contains(dupKey))
                                    {
                                        detectedTokens.Add(dupKey);
                                        // The suggestion is the stored dictionary value, not
                                        // passed through PreserveCase.
                                        errors.Add(new ErrorInfo("TEXT", originalWord, "CT02", $"Viết hoa chức vụ sai: '{originalWord}' (phải viết hoa đầu từ)", suggestion, originalWord, ""));
                                    }
                                }
                            }
                        }
                    }

                    if (nganhDienMatches.Count > 0)
                    {
                        foreach (var pair in nganhDienMatches)
                        {
                            string target = pair.Key;
                            string suggestion = pair.Value;
                            string regexPatternInLine = @"(?i)\b" + Regex.Escape(target) + @"\b";
                            MatchCollection matchesInLine = Regex.Matches(cleanLine, regexPatternInLine);
                            if (matchesInLine.Count > 0)
                            {
                                foreach (Match m in matchesInLine)
                                {
                                    string originalWord = m.Value;
                                    string dupKey = "CT03_" + originalWord.ToLower() + "_" + lineNo + "_" + m.Index;
                                    if (!detectedTokens.Contains(dupKey))
                                    {
                                        detectedTokens.Add(dupKey);
                                        string replacementWord = PreserveCase(originalWord, suggestion);
                                        errors.Add(new ErrorInfo("TEXT", originalWord, "CT03", $"Lỗi thuật ngữ ngành điện: '{originalWord}' -> '{replacementWord}'", replacementWord, originalWord, ""));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// An all-upper original gives an all-upper suggestion ('XỬ LÍ' -&gt; 'XỬ LÝ'). An original
        /// that starts with a capital gets only the suggestion's first character raised ('Qui định'
        /// -&gt; 'Quy định'). Any other original gives a fully lower-cased suggestion. Null or
        /// empty input returns replacement unchanged.
        /// </summary>
        public static string PreserveCase(string original, string replacement)
        {
            if (string.IsNullOrEmpty(original) || string.IsNullOrEmpty(replacement)) return replacement;
            
            if (original == original.ToUpper())
            {
                return replacement.ToUpper();
            }
            else if (char.IsUpper(original[0]))
            {
                if (replacement.Length == 1) return replacement.ToUpper();
                return char.ToUpper(replacement[0]) + replacement.Substring(1);
            }
            else
            {
                return replacement.ToLower();
            }
        }
    }

    /// <summary>Soát chính tả cho DocumentChecker: quy tắc của SpellingChecker, kết quả dạng Record.</summary>
    public static class ProofReader
    {
        /// <summary>
        /// The shared checker runs into a temporary list, and each entry's seven fields are copied
        /// into a Record in the same order. findings is appended to, not cleared.
        /// </summary>
        public static void CheckSpelling(Microsoft.Office.Interop.Word.Document doc, List<Record> findings)
        {
            List<ErrorInfo> errors = new List<ErrorInfo>();
            SpellingChecker.CheckSpelling(doc, errors);
            foreach (ErrorInfo e in errors)
                findings.Add(new Record(e.Type, e.Target, e.Code, e.Desc, e.Expected, e.Actual, e.Location));
        }
    }

    /// <summary>Soát chính tả cho lệnh Soát chính tả của add-in.</summary>
    public static class SpellCheckService
    {
        public static void ScanDocument(Microsoft.Office.Interop.Word.Document doc, List<Record> findings, Action<string> progress)
        {
            ProofReader.CheckSpelling(doc, findings);
        }
    }
}
