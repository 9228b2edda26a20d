using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using System.Text.RegularExpressions;
using StringTables;

namespace DALNELOR.TheThucVanBan
{
    #region ChuanHoaVanBanPhatHanh
    public partial class DocumentEditor
    {
        #region Predicate functions
        private static bool MatchesRule1(Record l)
        {
            return l.Desc() != null && l.Desc().Contains(StringTable.IW());
        }

        private static bool MatchesRule2(Record l)
        {
            return (l.Code() ?? StringTable.A()).StartsWith(StringTable.cj(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool MatchesRule3(Record l)
        {
            return ((l.Code() ?? StringTable.A()) == StringTable.de()) || (l.Desc() != null && l.Desc().Contains(StringTable.ct()));
        }

        private static bool MatchesRule4(Record l)
        {
            return (l.Code() ?? StringTable.A()).StartsWith(StringTable.r()) || (l.Desc() != null && l.Desc().Contains(StringTable.Iw()) && l.Desc().Contains(StringTable.IX()));
        }

        private static bool MatchesRule5(Record l)
        {
            return (l.Code() ?? StringTable.A()).StartsWith(StringTable.r()) || (l.Desc() != null && l.Desc().Contains(StringTable.Iw()) && l.Desc().Contains(StringTable.IX()));
        }

        private static bool MatchesRule6(Record l)
        {
            return (l.Code() ?? StringTable.A()).StartsWith(StringTable.Ix()) || (l.Desc() != null && l.Desc().Contains(StringTable.IY()) && l.Desc().Contains(StringTable.IX()));
        }

        private static bool MatchesRule7(Record l)
        {
            return (l.Code() ?? StringTable.A()).StartsWith(StringTable.Ix()) || (l.Desc() != null && l.Desc().Contains(StringTable.IY()) && l.Desc().Contains(StringTable.IX()));
        }

        private static bool MatchesRule8(Record l)
        {
            return ((l.Code() == StringTable.ao() || l.Type() == StringTable.aY()) && l.Desc() != null && (l.Desc().Contains(StringTable.Iy()) || l.Desc().Contains(StringTable.IZ()) || l.Desc().Contains(StringTable.Iz())));
        }

        private static bool MatchesRule9(Record l)
        {
            return (l.Code() ?? StringTable.A()).StartsWith(StringTable.iA(), StringComparison.OrdinalIgnoreCase) || (l.Code() ?? StringTable.A()).StartsWith(StringTable.ia(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool MatchesRule10(Record l)
        {
            return (l.Code() ?? StringTable.A()).StartsWith(StringTable.iB(), StringComparison.OrdinalIgnoreCase) 
                || (l.Code() ?? StringTable.A()).StartsWith(StringTable.ib(), StringComparison.OrdinalIgnoreCase) 
                || (l.Code() ?? StringTable.A()).StartsWith(StringTable.iC(), StringComparison.OrdinalIgnoreCase) 
                || (l.Code() ?? StringTable.A()).StartsWith(StringTable.ic(), StringComparison.OrdinalIgnoreCase) 
                || (l.Code() ?? StringTable.A()).StartsWith(StringTable.iD(), StringComparison.OrdinalIgnoreCase) 
                || (l.Desc() != null && l.Desc().Contains(StringTable.id()));
        }

        private static bool MatchesRule11(Record l)
        {
            return (l.Code() ?? StringTable.A()).StartsWith(StringTable.iE(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool MatchesRule12(Record l)
        {
            return (l.Code() ?? StringTable.A()).StartsWith(StringTable.ie(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool MatchesRule13(Record l)
        {
            return (l.Code() ?? StringTable.A()).StartsWith(StringTable.iF(), StringComparison.OrdinalIgnoreCase) 
                || (l.Code() ?? StringTable.A()).StartsWith(StringTable.@if(), StringComparison.OrdinalIgnoreCase) 
                || (l.Code() ?? StringTable.A()).StartsWith(StringTable.iG(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool MatchesRule14(Record l)
        {
            return (l.Code() == StringTable.at()) || (l.Desc() != null && (l.Desc().Contains(StringTable.ig()) || l.Desc().Contains(StringTable.iH())));
        }

        private static bool MatchesRule15(Record l)
        {
            return ((l.Code() ?? StringTable.A()) == StringTable.de()) || (l.Desc() != null && l.Desc().Contains(StringTable.ct()));
        }
        #endregion

        private sealed class DocumentHolder
        {
            public Document Document;
        }

        private sealed class RangeFilter
        {
            public DocumentHolder Holder;
            public string Text;
            public List<Tuple<int, int>> Ranges;

            public bool IsInRange(int l)
            {
                for (int m = 0; m < Ranges.Count; m++)
                {
                    if (l >= Ranges[m].Item1 && l < Ranges[m].Item2)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private sealed class MatchCollector
        {
            public RangeFilter Filter;
            public DocumentHolder Holder;
            public Regex PrimaryPattern, SecondaryPattern, TertiaryPattern, QuaternaryPattern, QuinaryPattern, SenaryPattern;
            public HashSet<string> SeenMatches;

            public void ProcessLine(string l)
            {
                if (string.IsNullOrEmpty(l))
                {
                    return;
                }
                l = l.Trim();
                if (l.StartsWith(StringTable.DW()) || l.StartsWith(StringTable.Dw()) || l.Contains(StringTable.du()) || l.Contains(StringTable.sN()) || l.Contains(StringTable.dV()))
                {
                    return;
                }
                if (l.Contains(StringTable.Cc()))
                {
                    return;
                }

                RangeFilter filter = Filter;
                DocumentHolder holder = Holder;
                Action<Regex, bool> m = (n, o) =>
                {
                    foreach (Match p in n.Matches(l))
                    {
                        string q = p.Value.Trim();
                        if (!SeenMatches.Contains(q))
                        {
                            SeenMatches.Add(q);
                            string r = o ? StringTable.sp() : p.Groups[1].Value.ToUpper();
                            string s = (o ? p.Groups[2].Value : p.Groups[2].Value).Trim();
                            string t = r + StringTable.cV() + s;
                            DocumentEditor.ReplaceExact(holder.Document, q, t, filter.Text);
                        }
                    }
                };
                m(PrimaryPattern, false);
                m(SecondaryPattern, true);
                m(TertiaryPattern, false);
                m(QuaternaryPattern, false);
                m(QuinaryPattern, false);
                m(SenaryPattern, false);
            }
        }
    }
    #endregion
}
