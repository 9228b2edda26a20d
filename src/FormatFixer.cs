/*
 * Applies format fixes to a Word document through the Office interop object model. FixAll and
 * FixSelected both funnel into FixSelectedErrors, passing a null error list, so the choice of
 * fixes comes from the FixOptions value alone. FixSYVEFENFormat walks every story of the document
 * and restyles each case-sensitive "SYVEFEN" match: the first three letters are upright and the
 * rest are italic. The ReplaceExact and ReplaceCaseInsensitive helpers run a whole-document
 * replace-all. The predicates classify ErrorInfo entries by Code prefix or by Desc keywords.
 */
using System;
using Microsoft.Office.Interop.Word;

namespace DALNELOR.TheThucVanBan
{
    /// Sửa lỗi theo tên loại lỗi được chọn (khớp với ErrorInfo.Type từ Checker).
    public partial class FormatFixer
    {
        /// <summary>
        /// Points per millimetre, from 72 points per inch divided by 25.4 mm; for example, 20 mm ×
        /// 2.83465 ≈ 56.69 pt.
        /// </summary>
        public const float MM_TO_PT = 2.83465f;

        /// <summary>
        /// Sửa toàn bộ các mục (FixOptions.All).
        /// </summary>
        public static int FixAll(Document doc)
        {
            return FixSelected(doc, FixOptions.All);
        }

        /// <summary>
        /// Phiên bản mới — chỉ sửa những mục user đã tích.
        /// </summary>
        public static int FixSelected(Document doc, FixOptions options)
        {
            // Passes null as the error list, so only the options decide what is fixed.
            return FixSelectedErrors(doc, null, options);
        }

        /// <summary>
        /// Định dạng chữ "SYVEFEN" trong mọi vùng của văn bản:
        /// phần "EVN" in thẳng đứng, phần "NPC" in nghiêng.
        /// </summary>
        public static void FixSYVEFENFormat(Document doc)
        {
            // The outer catch swallows any COM failure, so this method never throws to its caller.
            // The inner catch limits a failure to the current story range.
            try
            {
                // Quét qua tất cả các vùng lưu trữ word
                foreach (Range rng in doc.StoryRanges)
                {
                    // StoryRanges yields only the first range of each story type. NextStoryRange
                    // follows the further ranges of that type, such as headers of later sections,
                    // until it returns null.
                    Range c = rng;
                    while (c != null)
                    {
                        try
                        {
                            string ctext = c.Text;
                            // A cheap ordinal text check skips ranges without the word before
                            // running the costlier Word Find.
                            if (string.IsNullOrEmpty(ctext) || ctext.IndexOf("SYVEFEN", StringComparison.Ordinal) < 0)
                            {
                                c = c.NextStoryRange;
                                continue;
                            }

                            // Tìm từng chữ "SYVEFEN" (phân biệt hoa thường)
                            Range srcRange = c.Duplicate;
                            // Find works on a duplicate so that c keeps its bounds for
                            // NextStoryRange. ClearFormatting removes earlier format criteria that
                            // would otherwise restrict matches.
                            srcRange.Find.ClearFormatting();
                            srcRange.Find.Text = "SYVEFEN";
                            srcRange.Find.MatchCase = true;
                            srcRange.Find.Forward = true;
                            // wdFindStop ends the search at the end of the range. Wrapping would
                            // restart from the top and match the same words again without end.
                            srcRange.Find.Wrap = WdFindWrap.wdFindStop;

                            // On success, Execute moves srcRange onto the match, which the loop
                            // then splits.
                            bool found = srcRange.Find.Execute();
                            while (found)
                            {
                                Range subRange = srcRange.Duplicate;
                                // Phần EVN: in thẳng đứng (3 ký tự đầu)
                                Range evn = subRange.Duplicate;
                                // For a match spanning 100 to 107, evn covers 100 to 103.
                                evn.End = subRange.Start + 3;
                                // Phần NPC: in nghiêng (các ký tự còn lại)
                                Range npc = subRange.Duplicate;
                                // For the same match, npc covers 103 to 107. After the style is
                                // set, srcRange is collapsed to its end so the next Execute
                                // continues past this match.
                                npc.Start = subRange.Start + 3;

                                // Bỏ in nghiêng cho "EVN"
                                if (evn.Font.Italic != (int)WdTriState.wdFalse)
                                    evn.Font.Italic = (int)WdTriState.wdFalse;

                                // Set font in nghiêng cho "NPC"
                                if (npc.Font.Italic != (int)WdTriState.wdTrue)
                                    npc.Font.Italic = (int)WdTriState.wdTrue;

                                // Đã sửa xong chữ này, thu gọn về cuối chữ vừa tìm
                                srcRange.Collapse(WdCollapseDirection.wdCollapseEnd);

                                // Tìm kiếm tiếp tục
                                found = srcRange.Find.Execute(
                                    FindText: Type.Missing,
                                    MatchCase: Type.Missing,
                                    MatchWholeWord: Type.Missing,
                                    MatchWildcards: Type.Missing,
                                    MatchSoundsLike: Type.Missing,
                                    MatchAllWordForms: Type.Missing,
                                    Forward: Type.Missing,
                                    Wrap: Type.Missing,
                                    Format: Type.Missing,
                                    ReplaceWith: Type.Missing,
                                    Replace: Type.Missing
                                );
                            }
                        }
                        catch { }
                        // This step sits outside the inner try, so a failure here reaches the
                        // outer catch and ends the whole scan.
                        c = c.NextStoryRange;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// ToUpper is culture-sensitive and also uppercases Vietnamese letters with diacritics.
        /// Title words may appear anywhere in the text, while the abbreviations count only at the
        /// start; for example "kt. giám đốc" gives true.
        /// </summary>
        private static bool IsSignatureTitle(string text)
        {
            if (string.IsNullOrEmpty(text)) return false;
            string upper = text.ToUpper();
            return upper.Contains("GIÁM ĐỐC") || upper.Contains("TRƯỞNG PHÒNG") || upper.Contains("CHỦ TỊCH") ||
                   upper.Contains("TRƯỞNG BAN") || upper.Contains("ĐỘI TRƯỞNG") || upper.StartsWith("KT.") ||
                   upper.StartsWith("TL.") || upper.StartsWith("TM.") || upper.StartsWith("TUQ.");
        }

        /// <summary>
        /// Returns without touching Word when the search text is empty or equal to the replacement.
        /// When docText is supplied and an ordinal search finds no occurrence, the Word call is
        /// skipped too. A null docText always runs the Find. Errors are swallowed.
        /// </summary>
        private static void ReplaceExact(Document doc, string findText, string replaceText, string docText = null)
        {
            if (string.IsNullOrEmpty(findText) || findText == replaceText) return;
            if (docText != null && docText.IndexOf(findText, StringComparison.Ordinal) < 0) return;

            try
            {
                Range content = doc.Content;
                content.Find.ClearFormatting();
                content.Find.Replacement.ClearFormatting();
                content.Find.Text = findText;
                content.Find.Replacement.Text = replaceText;
                content.Find.MatchCase = true;
                content.Find.Forward = true;
                content.Find.Wrap = WdFindWrap.wdFindContinue;
                // The interop signature takes Replace by reference as an object, so wdReplaceAll
                // is boxed into a local. wdFindContinue lets the replace-all cover the whole
                // content.
                object replaceAll = WdReplace.wdReplaceAll;
                content.Find.Execute(
                    FindText: Type.Missing,
                    MatchCase: Type.Missing,
                    MatchWholeWord: Type.Missing,
                    MatchWildcards: Type.Missing,
                    MatchSoundsLike: Type.Missing,
                    MatchAllWordForms: Type.Missing,
                    Forward: Type.Missing,
                    Wrap: Type.Missing,
                    Format: Type.Missing,
                    ReplaceWith: Type.Missing,
                    Replace: ref replaceAll,
                    MatchKashida: Type.Missing,
                    MatchDiacritics: Type.Missing,
                    MatchAlefHamza: Type.Missing,
                    MatchControl: Type.Missing
                );
            }
            catch { }
        }

        /// <summary>
        /// Same flow as ReplaceExact, but both the pre-check (OrdinalIgnoreCase) and Word's Find
        /// (MatchCase false) ignore case.
        /// </summary>
        private static void ReplaceCaseInsensitive(Document doc, string findText, string replaceText, string docText = null)
        {
            if (string.IsNullOrEmpty(findText) || findText == replaceText) return;
            if (docText != null && docText.IndexOf(findText, StringComparison.OrdinalIgnoreCase) < 0) return;

            try
            {
                Range content = doc.Content;
                content.Find.ClearFormatting();
                content.Find.Replacement.ClearFormatting();
                content.Find.Text = findText;
                content.Find.Replacement.Text = replaceText;
                content.Find.MatchCase = false;
                content.Find.Forward = true;
                content.Find.Wrap = WdFindWrap.wdFindContinue;
                object replaceAll = WdReplace.wdReplaceAll;
                content.Find.Execute(
                    FindText: Type.Missing,
                    MatchCase: Type.Missing,
                    MatchWholeWord: Type.Missing,
                    MatchWildcards: Type.Missing,
                    MatchSoundsLike: Type.Missing,
                    MatchAllWordForms: Type.Missing,
                    Forward: Type.Missing,
                    Wrap: Type.Missing,
                    Format: Type.Missing,
                    ReplaceWith: Type.Missing,
                    Replace: ref replaceAll,
                    MatchKashida: Type.Missing,
                    MatchDiacritics: Type.Missing,
                    MatchAlefHamza: Type.Missing,
                    MatchControl: Type.Missing
                );
            }
            catch { }
        }

        /// <summary>
        /// Null Code is coalesced to "" so StartsWith never throws. Desc keyword checks use
        /// case-sensitive Contains, so "Lề phải" would not match PMargin.
        /// </summary>
        private static Predicate<ErrorInfo> PMargin => e =>
            (e.Desc != null && e.Desc.Contains("lề phải"));
        private static Predicate<ErrorInfo> PGachCo => e =>
            (e.Code ?? "").StartsWith("CQ05", StringComparison.OrdinalIgnoreCase);
        private static Predicate<ErrorInfo> PSyvefen => e =>
            (e.Code ?? "") == "CQ06" || (e.Desc != null && e.Desc.Contains("SYVEFEN"));
        /// <summary>
        /// PUndHy and PCoQuanCo test exactly the same condition: a code starting with CQ04, or a
        /// Desc naming both "cơ quan" and "đường kẻ".
        /// </summary>
        private static Predicate<ErrorInfo> PUndHy => e =>
            (e.Code ?? "").StartsWith("CQ04") ||
            (e.Desc != null && e.Desc.Contains("cơ quan") && e.Desc.Contains("đường kẻ"));
        private static Predicate<ErrorInfo> PCoQuanCo => e =>
            (e.Code ?? "").StartsWith("CQ04") ||
            (e.Desc != null && e.Desc.Contains("cơ quan") && e.Desc.Contains("đường kẻ"));
        /// <summary>
        /// PGachTn and PTieuNguCo are the same test, keyed on QH07 or on "tiêu ngữ" together with
        /// "đường kẻ" in Desc.
        /// </summary>
        private static Predicate<ErrorInfo> PGachTn => e =>
            (e.Code ?? "").StartsWith("QH07") ||
            (e.Desc != null && e.Desc.Contains("tiêu ngữ") && e.Desc.Contains("đường kẻ"));
        private static Predicate<ErrorInfo> PTieuNguCo => e =>
            (e.Code ?? "").StartsWith("QH07") ||
            (e.Desc != null && e.Desc.Contains("tiêu ngữ") && e.Desc.Contains("đường kẻ"));
        /// <summary>
        /// Both parts must hold: Code P03 or Type TABLE, and a Desc containing one of the keywords.
        /// A null Desc therefore always gives false.
        /// </summary>
        private static Predicate<ErrorInfo> PBang => e =>
            (e.Code == "P03" || e.Type == "TABLE") &&
            e.Desc != null && (e.Desc.Contains("lấn lề") || e.Desc.Contains("tràn lề") || e.Desc.Contains("Bảng"));

        private static Predicate<ErrorInfo> PNuocNgoai => e =>
            (e.Code ?? "").StartsWith("NN", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Prefix checks ignore case, so a Code of "tl02" matches, as does any Desc mentioning
        /// "trích yếu".
        /// </summary>
        private static Predicate<ErrorInfo> PVanVong => e =>
            (e.Code ?? "").StartsWith("VV", StringComparison.OrdinalIgnoreCase) ||
            (e.Code ?? "").StartsWith("TL", StringComparison.OrdinalIgnoreCase) ||
            (e.Desc != null && e.Desc.Contains("trích yếu"));

        private static Predicate<ErrorInfo> PQuyet => e =>
            (e.Code ?? "").StartsWith("QD", StringComparison.OrdinalIgnoreCase);

        private static Predicate<ErrorInfo> PPhuLuc => e =>
            (e.Code ?? "").StartsWith("PL", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Matches codes beginning with KY or KV in any letter case.
        /// </summary>
        private static Predicate<ErrorInfo> PKyTen => e =>
            (e.Code ?? "").StartsWith("KY", StringComparison.OrdinalIgnoreCase) ||
            (e.Code ?? "").StartsWith("KV", StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// TR01 must match exactly, while the Desc alternatives accept either spelling of blank
        /// page.
        /// </summary>
        private static Predicate<ErrorInfo> PTrang => e =>
            e.Code == "TR01" || (e.Desc != null && (e.Desc.Contains("trang trống") || e.Desc.Contains("trang trắng")));
        /// <summary>
        /// Same condition as PSyvefen: code CQ06, or "SYVEFEN" appearing in Desc.
        /// </summary>
        private static Predicate<ErrorInfo> PSyvefenNpc => e =>
            (e.Code ?? "") == "CQ06" || (e.Desc != null && e.Desc.Contains("SYVEFEN"));
    }
}
