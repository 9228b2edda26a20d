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
        public const float PointsPerCentimeter = 2.83465f;

        public static int FixErrors(Document doc)
        {
            return FixErrors(doc, FixOptions.All);
        }

        public static int FixErrors(Document doc, FixOptions categories)
        {
            return FixErrors(doc, null, categories);
        }

        public static void FixEvnNpcItalic(Document l)
        {
            try
            {
                foreach (Microsoft.Office.Interop.Word.Range m in ((_Document)l).StoryRanges)
                {
                    Microsoft.Office.Interop.Word.Range n = m;
                    while (n != null)
                    {
                        try
                        {
                            string o = n.Text;
                            if (string.IsNullOrEmpty(o) || o.IndexOf(StringTable.ct(), StringComparison.Ordinal) < 0)
                            {
                                n = n.NextStoryRange;
                                continue;
                            }

                            Microsoft.Office.Interop.Word.Range p = n.Duplicate;
                            p.Find.ClearFormatting();
                            p.Find.Text = StringTable.ct();
                            p.Find.MatchCase = true;
                            p.Find.Forward = true;
                            p.Find.Wrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindStop;
                            while (p.Find.Execute())
                            {
                                Microsoft.Office.Interop.Word.Range q = p.Duplicate;
                                q.End = p.Start + 3;
                                Microsoft.Office.Interop.Word.Range r = p.Duplicate;
                                r.Start = p.Start + 3;
                                if (((_Font)q.Font).Italic != 0)
                                {
                                    ((_Font)q.Font).Italic = 0;
                                }
                                if (((_Font)r.Font).Italic == 0)
                                {
                                    ((_Font)r.Font).Italic = -1;
                                }
                                p.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                            }
                        }
                        catch
                        {
                        }
                        n = n.NextStoryRange;
                    }
                }
            }
            catch
            {
            }
        }

        private static bool IsSignerTitle(string l)
        {
            if (string.IsNullOrEmpty(l))
            {
                return false;
            }
            string m = l.ToUpper();
            return m.Contains(StringTable.Cv()) || m.Contains(StringTable.CW()) || m.Contains(StringTable.Cw()) || m.Contains(StringTable.CX()) || m.Contains(StringTable.Cx()) || m.StartsWith(StringTable.Cy()) || m.StartsWith(StringTable.CZ()) || m.StartsWith(StringTable.Cz()) || m.StartsWith(StringTable.cU());
        }

        private static void ReplaceExact(Document l, string m, string n, string o = null)
        {
            if (string.IsNullOrEmpty(m) || m == n)
            {
                return;
            }
            if (o != null && o.IndexOf(m, StringComparison.Ordinal) < 0)
            {
                return;
            }
            try
            {
                Microsoft.Office.Interop.Word.Range p = ((_Document)l).Content;
                p.Find.ClearFormatting();
                p.Find.Replacement.ClearFormatting();
                p.Find.Text = m;
                p.Find.Replacement.Text = n;
                p.Find.MatchCase = true;
                p.Find.Forward = true;
                p.Find.Wrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindContinue;
                object q = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;
                p.Find.Execute(Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, q, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch
            {
            }
        }

        private static void ReplaceIgnoreCase(Document l, string m, string n, string o = null)
        {
            if (string.IsNullOrEmpty(m) || m == n)
            {
                return;
            }
            if (o != null && o.IndexOf(m, StringComparison.OrdinalIgnoreCase) < 0)
            {
                return;
            }
            try
            {
                Microsoft.Office.Interop.Word.Range p = ((_Document)l).Content;
                p.Find.ClearFormatting();
                p.Find.Replacement.ClearFormatting();
                p.Find.Text = m;
                p.Find.Replacement.Text = n;
                p.Find.MatchCase = false;
                p.Find.Forward = true;
                p.Find.Wrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindContinue;
                object q = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;
                p.Find.Execute(Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, q, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch
            {
            }
        }
    }
    #endregion
}
