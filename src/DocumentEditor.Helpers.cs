/*
 * Classifies finding records by their code and description against StringTable entries, and
 * normalises title prefixes in document lines. Each Is...Finding predicate tests a record's Code()
 * for a prefix or exact value, with a null code replaced by a table default, and some also test
 * whether Desc() contains given table terms. For normalisation, a MatchCollector is handed one
 * line at a time. It runs six regexes in a fixed order over the trimmed line, builds a corrected
 * form for each new match text and passes it to ReplaceExact, which rewrites every exact
 * occurrence in the document. SeenMatches is shared across all lines and patterns, so each
 * distinct match text is rewritten once.
 */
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
        /// <summary>
        /// True when the description contains the table term; a null description yields false
        /// instead of throwing.
        /// </summary>
        private static bool IsRightMarginFinding(Record finding)
        {
            return finding.Desc() != null && finding.Desc().Contains(StringTable.IW());
        }

        private static bool IsCorporationNameFinding(Record finding)
        {
            // A null code is replaced by a table default before the prefix test, so records
            // without a code still get a string to compare; the comparison ignores case.
            return (finding.Code() ?? StringTable.A()).StartsWith(StringTable.cj(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsEvnNpcFinding(Record finding)
        {
            // Either an exact, case-sensitive code match or a description containing the table
            // term is enough.
            return ((finding.Code() ?? StringTable.A()) == StringTable.de()) || (finding.Desc() != null && finding.Desc().Contains(StringTable.ct()));
        }

        private static bool IsIssuerLineFinding(Record finding)
        {
            // Matches on a code prefix or on a description that contains both Iw and IX.
            // StartsWith without a comparison argument is culture-sensitive and case-sensitive,
            // unlike the ignore-case prefix tests elsewhere.
            return (finding.Code() ?? StringTable.A()).StartsWith(StringTable.r()) || (finding.Desc() != null && finding.Desc().Contains(StringTable.Iw()) && finding.Desc().Contains(StringTable.IX()));
        }

        private static bool IsIssuerUnderlineFinding(Record finding)
        {
            return (finding.Code() ?? StringTable.A()).StartsWith(StringTable.r()) || (finding.Desc() != null && finding.Desc().Contains(StringTable.Iw()) && finding.Desc().Contains(StringTable.IX()));
        }

        private static bool IsMottoLineFinding(Record finding)
        {
            // Has the same shape as the issuer test, with Ix as the code prefix and IY in place of
            // Iw as the required description term.
            return (finding.Code() ?? StringTable.A()).StartsWith(StringTable.Ix()) || (finding.Desc() != null && finding.Desc().Contains(StringTable.IY()) && finding.Desc().Contains(StringTable.IX()));
        }

        private static bool IsMottoUnderlineFinding(Record finding)
        {
            return (finding.Code() ?? StringTable.A()).StartsWith(StringTable.Ix()) || (finding.Desc() != null && finding.Desc().Contains(StringTable.IY()) && finding.Desc().Contains(StringTable.IX()));
        }

        private static bool IsTableOverflowFinding(Record finding)
        {
            // Both alternatives need a non-null description: the code or the type must equal its
            // table entry, and the description must contain at least one of three terms. Comparing
            // with == means a null code simply fails that side.
            return ((finding.Code() == StringTable.ao() || finding.Type() == StringTable.aY()) && finding.Desc() != null && (finding.Desc().Contains(StringTable.Iy()) || finding.Desc().Contains(StringTable.IZ()) || finding.Desc().Contains(StringTable.Iz())));
        }

        private static bool IsRecipientsFinding(Record finding)
        {
            // Accepts either of two code prefixes, both compared ignoring case.
            return (finding.Code() ?? StringTable.A()).StartsWith(StringTable.iA(), StringComparison.OrdinalIgnoreCase) || (finding.Code() ?? StringTable.A()).StartsWith(StringTable.ia(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsSubjectLineFinding(Record finding)
        {
            // Accepts any of five code prefixes, compared ignoring case, or a description that
            // contains id.
            return (finding.Code() ?? StringTable.A()).StartsWith(StringTable.iB(), StringComparison.OrdinalIgnoreCase) 
                || (finding.Code() ?? StringTable.A()).StartsWith(StringTable.ib(), StringComparison.OrdinalIgnoreCase) 
                || (finding.Code() ?? StringTable.A()).StartsWith(StringTable.iC(), StringComparison.OrdinalIgnoreCase) 
                || (finding.Code() ?? StringTable.A()).StartsWith(StringTable.ic(), StringComparison.OrdinalIgnoreCase) 
                || (finding.Code() ?? StringTable.A()).StartsWith(StringTable.iD(), StringComparison.OrdinalIgnoreCase) 
                || (finding.Desc() != null && finding.Desc().Contains(StringTable.id()));
        }

        private static bool IsDecisionFinding(Record finding)
        {
            return (finding.Code() ?? StringTable.A()).StartsWith(StringTable.iE(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsAppendixFinding(Record finding)
        {
            return (finding.Code() ?? StringTable.A()).StartsWith(StringTable.ie(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsSignatureFinding(Record finding)
        {
            // Accepts any of three code prefixes, compared ignoring case.
            return (finding.Code() ?? StringTable.A()).StartsWith(StringTable.iF(), StringComparison.OrdinalIgnoreCase) 
                || (finding.Code() ?? StringTable.A()).StartsWith(StringTable.@if(), StringComparison.OrdinalIgnoreCase) 
                || (finding.Code() ?? StringTable.A()).StartsWith(StringTable.iG(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsBlankPageFinding(Record finding)
        {
            // Unlike the prefix tests, the code here must equal at exactly; otherwise either of
            // two description terms is enough.
            return (finding.Code() == StringTable.at()) || (finding.Desc() != null && (finding.Desc().Contains(StringTable.ig()) || finding.Desc().Contains(StringTable.iH())));
        }

        private static bool IsEvnNpcItalicFinding(Record finding)
        {
            return ((finding.Code() ?? StringTable.A()) == StringTable.de()) || (finding.Desc() != null && finding.Desc().Contains(StringTable.ct()));
        }
        #endregion

        /// <summary>
        /// Mutable box for the Word document, so RangeFilter and MatchCollector share one
        /// reference.
        /// </summary>
        private sealed class DocumentHolder
        {
            public Document Document;
        }

        /// <summary>
        /// Holds the text that ReplaceExact receives as its pre-check content, together with a list
        /// of position spans.
        /// </summary>
        private sealed class RangeFilter
        {
            public DocumentHolder Holder;
            public string Text;
            public List<Tuple<int, int>> Ranges;

            /// <summary>
            /// Spans are half-open, so for (10, 20) positions 10 through 19 are inside and 20 is
            /// not. The list is scanned in order and the first hit returns true; an empty list
            /// gives false, and a null list throws.
            /// </summary>
            public bool IsInRange(int position)
            {
                for (int i = 0; i < Ranges.Count; i++)
                {
                    if (position >= Ranges[i].Item1 && position < Ranges[i].Item2)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Every field must be set before ProcessLine is called. SeenMatches keeps its contents
        /// between calls, which is what stops the same text from being rewritten again.
        /// </summary>
        private sealed class MatchCollector
        {
            public RangeFilter Filter;
            public DocumentHolder Holder;
            public Regex NoSpaceAfterDotPattern, ActingTitlePattern, SpaceBeforeDotPattern, ExtraSpacesAfterDotPattern, LowerCasePrefixPattern, MissingDotPattern;
            public HashSet<string> SeenMatches;

            public void ProcessLine(string line)
            {
                if (string.IsNullOrEmpty(line))
                {
                    return;
                }
                // Because of the trim, the skip tests and every pattern see the line without its
                // outer whitespace.
                line = line.Trim();
                // Lines that start with or contain any of these table terms, or that contain Cc
                // below, are left untouched.
                if (line.StartsWith(StringTable.DW()) || line.StartsWith(StringTable.Dw()) || line.Contains(StringTable.du()) || line.Contains(StringTable.sN()) || line.Contains(StringTable.dV()))
                {
                    return;
                }
                if (line.Contains(StringTable.Cc()))
                {
                    return;
                }

                // The lambda reads the captured line, which is never updated, so all six patterns
                // match the same original text even after earlier replacements have changed the
                // document.
                Action<Regex, bool> normalize = (pattern, acting) =>
                {
                    foreach (Match match in pattern.Matches(line))
                    {
                        string matched = match.Value.Trim();
                        // The trimmed match text is the dedupe key. Once any pattern has handled a
                        // text on any line, it is not replaced again, since ReplaceExact has
                        // already rewritten all its occurrences.
                        if (!SeenMatches.Contains(matched))
                        {
                            SeenMatches.Add(matched);
                            // Group 1 supplies the prefix, uppercased, and group 2 the title. For
                            // the acting pattern, a fixed table entry replaces group 1 as the
                            // prefix.
                            string prefix = acting ? StringTable.sp() : match.Groups[1].Value.ToUpper();
                            string title = match.Groups[2].Value.Trim();
                            // For example, with prefix P and title T the new text is P, then the
                            // cV separator, then T.
                            string corrected = prefix + StringTable.cV() + title;
                            // Filter.Text is passed as content, so the Word search is skipped when
                            // the match text does not appear in it.
                            DocumentEditor.ReplaceExact(Holder.Document, matched, corrected, Filter.Text);
                        }
                    }
                };
                // The order matters: an earlier pattern claims a match text in SeenMatches, and a
                // later pattern yielding the same text will not rewrite it.
                normalize(NoSpaceAfterDotPattern, false);
                normalize(ActingTitlePattern, true);
                normalize(SpaceBeforeDotPattern, false);
                normalize(ExtraSpacesAfterDotPattern, false);
                normalize(LowerCasePrefixPattern, false);
                normalize(MissingDotPattern, false);
            }
        }
    }
    #endregion
}
