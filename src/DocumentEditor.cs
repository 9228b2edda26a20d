/*
 * Provides the entry points and low-level Word interop helpers for correcting a document. The
 * FixErrors overloads fill in defaults and forward to the three-argument FixErrors.
 * FixEvnNpcItalic walks every story, including linked ones, and splits the italic formatting of
 * each occurrence of a table term. ReplaceExact and ReplaceIgnoreCase run one Word replace-all
 * over the main text after a string pre-check, and IsSignerTitle tests text against title terms.
 * Each Word call here sits inside a catch-all block, so a failure leaves the document partly or
 * wholly unchanged without telling the caller.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Drawing;
using System.Linq;
using Microsoft.Win32;
using StringTables;

namespace DALNELOR.TheThucVanBan
{
    #region ChuanHoaVanBanPhatHanh
    public partial class DocumentEditor
    {
        /// <summary>
        /// This is 72 / 25.4 points per millimetre; for example, a 20 mm margin is 20 × 2.83465 ≈
        /// 56.69 pt.
        /// </summary>
        public const float PointsPerMillimetre = 2.83465f;

        public static int FixErrors(Document doc)
        {
            // Applies every category.
            return FixErrors(doc, FixOptions.All);
        }

        public static int FixErrors(Document doc, FixOptions categories)
        {
            // Passes null as the second argument and returns whatever the three-argument overload
            // returns.
            return FixErrors(doc, null, categories);
        }

        public static void FixEvnNpcItalic(Document doc)
        {
            try
            {
                // StoryRanges yields only the first story of each type; the inner loop follows
                // NextStoryRange to reach linked stories, such as the headers of later sections.
                foreach (Microsoft.Office.Interop.Word.Range story in doc.StoryRanges)
                {
                    Microsoft.Office.Interop.Word.Range range = story;
                    while (range != null)
                    {
                        try
                        {
                            string text = range.Text;
                            // Stories without the term are skipped with a plain ordinal check
                            // before any Find is set up.
                            if (string.IsNullOrEmpty(text) || text.IndexOf(StringTable.ct(), StringComparison.Ordinal) < 0)
                            {
                                range = range.NextStoryRange;
                                continue;
                            }

                            // Searching on a duplicate leaves range intact, so NextStoryRange can
                            // still be read from it afterwards.
                            Microsoft.Office.Interop.Word.Range found = range.Duplicate;
                            found.Find.ClearFormatting();
                            found.Find.Text = StringTable.ct();
                            found.Find.MatchCase = true;
                            found.Find.Forward = true;
                            found.Find.Wrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindStop;
                            while (found.Find.Execute())
                            {
                                Microsoft.Office.Interop.Word.Range evnPart = found.Duplicate;
                                // Each hit is split after its first three characters. For example,
                                // a hit spanning 100–107 gives a non-italic part 100–103 and an
                                // italic part 103–107.
                                evnPart.End = found.Start + 3;
                                Microsoft.Office.Interop.Word.Range npcPart = found.Duplicate;
                                npcPart.Start = found.Start + 3;
                                // Word reports Italic as 0 for off, -1 for on and a separate
                                // undefined value for mixed text; only parts not already in the
                                // target state are written.
                                if (evnPart.Font.Italic != 0)
                                {
                                    evnPart.Font.Italic = 0;
                                }
                                if (npcPart.Font.Italic != -1)
                                {
                                    npcPart.Font.Italic = -1;
                                }
                                // Collapsing to the end makes the next Execute start searching
                                // after this hit.
                                found.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                            }
                        }
                        catch
                        {
                        }
                        // This line is also reached after an exception in the current story, so
                        // one failing story does not stop the rest.
                        range = range.NextStoryRange;
                    }
                }
            }
            catch
            {
            }
        }

        private static bool IsSignerTitle(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            // The text is uppercased first, so the contains and starts-with tests match whatever
            // the input case.
            string upper = text.ToUpper();
            return upper.Contains(StringTable.Cv()) || upper.Contains(StringTable.CW()) || upper.Contains(StringTable.Cw()) || upper.Contains(StringTable.CX()) || upper.Contains(StringTable.Cx()) || upper.StartsWith(StringTable.Cy()) || upper.StartsWith(StringTable.CZ()) || upper.StartsWith(StringTable.Cz()) || upper.StartsWith(StringTable.cU());
        }

        private static void ReplaceExact(Document doc, string oldText, string newText, string content = null)
        {
            // Empty search text or a replacement identical to the search text returns at once.
            if (string.IsNullOrEmpty(oldText) || oldText == newText)
            {
                return;
            }
            // When the caller supplies text it already holds, an ordinal miss avoids a Word search
            // entirely; with null content the search always runs.
            if (content != null && content.IndexOf(oldText, StringComparison.Ordinal) < 0)
            {
                return;
            }
            try
            {
                // doc.Content covers only the main text story, so headers, footers and text boxes
                // are not changed.
                Microsoft.Office.Interop.Word.Range range = doc.Content;
                // Clearing formatting on both search and replacement stops formatting criteria
                // left by earlier Finds from narrowing or altering this one.
                range.Find.ClearFormatting();
                range.Find.Replacement.ClearFormatting();
                range.Find.Text = oldText;
                range.Find.Replacement.Text = newText;
                range.Find.MatchCase = true;
                range.Find.Forward = true;
                range.Find.Wrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindContinue;
                // The eleventh Execute argument is Replace; wdReplaceAll with wdFindContinue
                // rewrites every occurrence in the story in one call.
                object replaceAll = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;
                range.Find.Execute(Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, replaceAll, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch
            {
            }
        }

        private static void ReplaceIgnoreCase(Document doc, string oldText, string newText, string content = null)
        {
            if (string.IsNullOrEmpty(oldText) || oldText == newText)
            {
                return;
            }
            // The pre-check ignores case to agree with MatchCase = false below.
            if (content != null && content.IndexOf(oldText, StringComparison.OrdinalIgnoreCase) < 0)
            {
                return;
            }
            try
            {
                Microsoft.Office.Interop.Word.Range range = doc.Content;
                range.Find.ClearFormatting();
                range.Find.Replacement.ClearFormatting();
                range.Find.Text = oldText;
                range.Find.Replacement.Text = newText;
                range.Find.MatchCase = false;
                range.Find.Forward = true;
                range.Find.Wrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindContinue;
                object replaceAll = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;
                range.Find.Execute(Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, replaceAll, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch
            {
            }
        }
    }
    #endregion
}
