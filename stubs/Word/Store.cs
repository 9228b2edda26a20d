// Stand-in for Microsoft Word's object model (Microsoft.Office.Interop.Word): not Word itself.
// The in-memory document behind it: one sequence of glyphs per story, formats on each glyph,
// paragraph formats on paragraph marks, tables as glyphs that carry their cell, and one plain layout.
using System;
using System.Collections.Generic;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    internal enum Mark { None, Para, Cell, Row }

    internal class CharFmt
    {
        public string Name = "Times New Roman";
        public float Size = 12f;
        public int Bold, Italic;
        public WdUnderline Underline;
        public WdColor Color = WdColor.wdColorAutomatic;
        public WdColorIndex Highlight;
        public CharFmt Clone() { return (CharFmt)MemberwiseClone(); }
    }

    internal class ParaFmt
    {
        public WdParagraphAlignment Alignment;
        public float LeftIndent, RightIndent, FirstLineIndent, SpaceBefore, SpaceAfter;
        public float LineSpacing = 12f;
        public WdLineSpacing LineSpacingRule;
        public ParaFmt Clone() { return (ParaFmt)MemberwiseClone(); }
    }

    internal class SectionData
    {
        public float PageWidth = 595.3f, PageHeight = 841.9f;
        public float TopMargin = 56.7f, BottomMargin = 56.7f, LeftMargin = 85.05f, RightMargin = 56.7f;
        public int PageNumbers;
        public SectionData Clone() { return (SectionData)MemberwiseClone(); }
    }

    internal class CellData
    {
        public float Width = -1f;
        public WdColor Shading = WdColor.wdColorAutomatic;
        public CellData Clone() { return (CellData)MemberwiseClone(); }
    }

    internal class TableData
    {
        public Dictionary<long, CellData> Cells = new Dictionary<long, CellData>();
        public float TopPadding, BottomPadding, LeftPadding = 5.4f, RightPadding = 5.4f;
        public float PreferredWidth, RowsLeftIndent;
        public WdPreferredWidthType PreferredWidthType = WdPreferredWidthType.wdPreferredWidthAuto;
        public WdRowAlignment RowAlignment;
        public bool AllowAutoFit = true;
        public int Borders;
        public CellData Cell(int row, int col)
        {
            long key = ((long)row << 32) | (uint)col;
            CellData c;
            if (!Cells.TryGetValue(key, out c)) Cells[key] = c = new CellData();
            return c;
        }
        public TableData Clone()
        {
            TableData t = (TableData)MemberwiseClone();
            t.Cells = new Dictionary<long, CellData>();
            foreach (KeyValuePair<long, CellData> kv in Cells) t.Cells[kv.Key] = kv.Value.Clone();
            return t;
        }
    }

    internal class Glyph
    {
        public char C;
        public Mark M;
        public CharFmt F = new CharFmt();
        public ParaFmt P;
        public TableData T;
        public int Row, Col;
        public SectionData S;
        public string Text { get { return M == Mark.Cell || M == Mark.Row ? "\r\a" : C.ToString(); } }
        public Glyph Clone(Dictionary<object, object> map)
        {
            Glyph g = (Glyph)MemberwiseClone();
            g.F = F.Clone();
            if (P != null) g.P = P.Clone();
            if (T != null) { object t; if (!map.TryGetValue(T, out t)) map[T] = t = T.Clone(); g.T = (TableData)t; }
            if (S != null) { object s; if (!map.TryGetValue(S, out s)) map[S] = s = S.Clone(); g.S = (SectionData)s; }
            return g;
        }
    }

    internal class Line
    {
        public Mark Kind;
        public float X1, X2, Top;
        public int Anchor;
    }

    internal class Store
    {
        public List<Glyph> G = new List<Glyph>();
        public SectionData Last = new SectionData();
        public List<Line> Lines = new List<Line>();
        public Dictionary<string, Range> Bookmarks = new Dictionary<string, Range>();
        private readonly List<WeakReference> live = new List<WeakReference>();

        public Store()
        {
            G.Add(new Glyph { C = '\r', M = Mark.Para, P = new ParaFmt() });
        }

        public int Count { get { return G.Count; } }

        public void Track(Range r)
        {
            if (live.Count > 2000) live.RemoveAll(w => !w.IsAlive);
            live.Add(new WeakReference(r));
        }

        private void Shift(Func<int, int, int> move, object except)
        {
            foreach (WeakReference w in live)
            {
                Range r = w.Target as Range;
                if (r == null || r == except) continue;
                int s = move(r.start, r.start), e = move(r.end, r.start);
                r.start = s; r.end = Math.Max(s, e);
            }
            foreach (Line l in Lines) l.Anchor = Math.Min(move(l.Anchor, l.Anchor), Count - 1);
        }

        /// <summary>Insert text at pos (before the final paragraph mark at most); returns where it went.</summary>
        public int Insert(int pos, string text, Range by, CharFmt like = null)
        {
            pos = Math.Max(0, Math.Min(pos, Count - 1));
            Glyph at = G[pos];
            Glyph fmtFrom = like != null ? new Glyph { F = like } : pos > 0 && G[pos - 1].M == Mark.None ? G[pos - 1] : at;
            Glyph paraMark = at;
            for (int i = pos; i < Count; i++) if (G[i].M != Mark.None) { paraMark = G[i]; break; }
            TableData table = at.M == Mark.Row ? null : at.T;
            List<Glyph> add = new List<Glyph>();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\a') continue;
                if (c == '\n' && i > 0 && text[i - 1] == '\r') continue;
                Glyph g = new Glyph { C = c == '\n' ? '\r' : c, F = fmtFrom.F.Clone(), T = table, Row = at.Row, Col = at.Col };
                if (g.C == '\r') { g.M = Mark.Para; g.P = (paraMark.P ?? new ParaFmt()).Clone(); }
                add.Add(g);
            }
            G.InsertRange(pos, add);
            int n = add.Count;
            Shift((p, start) => p > pos || (p == pos && start >= pos) ? p + n : p, by);
            return pos;
        }

        /// <summary>Insert ready-made glyphs (tables) at pos.</summary>
        public void InsertGlyphs(int pos, List<Glyph> add)
        {
            G.InsertRange(pos, add);
            int n = add.Count;
            Shift((p, start) => p > pos || (p == pos && start >= pos) ? p + n : p, null);
        }

        /// <summary>Delete [s, e): cell and row marks stay unless their whole table goes; the final mark stays.</summary>
        public void Delete(int s, int e)
        {
            s = Math.Max(0, s); e = Math.Min(e, Count - 1);
            if (e <= s) return;
            HashSet<TableData> whole = new HashSet<TableData>();
            for (int i = s; i < e; i++)
            {
                TableData t = G[i].T;
                if (t == null || whole.Contains(t)) continue;
                int first = G.FindIndex(g => g.T == t), last = G.FindLastIndex(g => g.T == t);
                if (first >= s && last < e) whole.Add(t);
            }
            for (int i = e - 1; i >= s; i--)
            {
                Glyph g = G[i];
                if ((g.M == Mark.Cell || g.M == Mark.Row) && !whole.Contains(g.T)) continue;
                G.RemoveAt(i);
                int at = i;
                Shift((p, start) => p > at ? p - 1 : p, null);
            }
            Lines.RemoveAll(l => l.Anchor >= Count);
        }

        public string Text(int s, int e)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = Math.Max(0, s); i < e && i < Count; i++) sb.Append(G[i].Text);
            return sb.ToString();
        }

        public int ParaStart(int pos)
        {
            int i = Math.Min(pos, Count) - 1;
            while (i >= 0 && G[i].M == Mark.None) i--;
            return i + 1;
        }

        public int ParaEnd(int pos)
        {
            int i = Math.Max(0, pos);
            while (i < Count - 1 && G[i].M == Mark.None) i++;
            return Math.Min(i, Count - 1) + 1;
        }

        public List<int[]> Paragraphs(int s, int e)
        {
            List<int[]> list = new List<int[]>();
            int p = ParaStart(Math.Min(s, Count - 1));
            while (p < Count)
            {
                int pe = ParaEnd(p);
                list.Add(new[] { p, pe });
                p = pe;
                if (p >= e) break;
            }
            return list;
        }

        public List<TableData> Tables(int s, int e)
        {
            List<TableData> list = new List<TableData>();
            for (int i = 0; i < Count; i++)
            {
                TableData t = G[i].T;
                if (t == null || list.Contains(t)) continue;
                int last = G.FindLastIndex(g => g.T == t);
                if (last + 1 > s && i < Math.Max(e, s + 1)) list.Add(t);
            }
            return list;
        }

        public int[] Extent(Func<Glyph, bool> match)
        {
            int first = G.FindIndex(g => match(g));
            if (first < 0) return null;
            return new[] { first, G.FindLastIndex(g => match(g)) + 1 };
        }

        public int Rows(TableData t)
        {
            int n = 0;
            foreach (Glyph g in G) if (g.T == t && g.M == Mark.Row) n++;
            return n;
        }

        public int Cols(TableData t, int row)
        {
            int n = 0;
            foreach (Glyph g in G) if (g.T == t && g.Row == row && g.M == Mark.Cell) n++;
            return n;
        }

        public SectionData SectionAt(int pos)
        {
            for (int i = Math.Max(0, pos); i < Count; i++) if (G[i].S != null) return G[i].S;
            return Last;
        }

        public List<SectionData> Sections()
        {
            List<SectionData> list = new List<SectionData>();
            foreach (Glyph g in G) if (g.S != null) list.Add(g.S);
            list.Add(Last);
            return list;
        }

        public Store Copy()
        {
            Store c = new Store();
            Dictionary<object, object> map = new Dictionary<object, object>();
            c.G = G.ConvertAll(g => g.Clone(map));
            c.Last = Last.Clone();
            foreach (Line l in Lines) c.Lines.Add(new Line { Kind = l.Kind, X1 = l.X1, X2 = l.X2, Top = l.Top, Anchor = l.Anchor });
            foreach (KeyValuePair<string, Range> b in Bookmarks) c.Bookmarks[b.Key] = new Range(null, c, b.Value.start, b.Value.end);
            return c;
        }

        // ── Bố cục đơn giản: một ký tự rộng nửa cỡ chữ, một dòng cao 1,2 lần cỡ chữ ──
        public float[] X, Y; public int[] Page; public int Pages;

        /// <summary>
        /// Headers, footers, floating shapes and the drawn Lines take no room in this layout. In
        /// Word's layout they can push or wrap body text.
        /// </summary>
        public void Layout()
        {
            int n = Count;
            X = new float[n]; Y = new float[n]; Page = new int[n];
            int page = 1; float y = 0;
            SectionData sec = SectionAt(0);
            int i = 0;
            while (i < n)
            {
                float textW = sec.PageWidth - sec.LeftMargin - sec.RightMargin;
                float textH = sec.PageHeight - sec.TopMargin - sec.BottomMargin;
                if (G[i].T != null)
                {
                    TableData t = G[i].T;
                    int end = i; while (end < n && G[end].T == t) end++;
                    LayoutTable(t, i, end, textW, textH, ref page, ref y);
                    i = end;
                    continue;
                }
                int pe = ParaEnd(i);
                LayoutPara(i, pe, 0f, textW, textH, ref page, ref y);
                Glyph mark = G[pe - 1];
                i = pe;
                // Every section boundary starts a new page here. Word keeps a continuous section
                // break on the same page.
                if (mark.S != null && i < n) { sec = SectionAt(i); page++; y = 0; }
            }
            Pages = page;
        }

        private void LayoutPara(int s, int e, float x0, float width, float textH, ref int page, ref float y)
        {
            ParaFmt pf = G[e - 1].P ?? new ParaFmt();
            y += pf.SpaceBefore;
            int i = s;
            bool firstLine = true;
            while (i < e)
            {
                float indent = pf.LeftIndent + (firstLine ? pf.FirstLineIndent : 0f);
                float avail = Math.Max(10f, width - indent - pf.RightIndent);
                float w = 0, h = 0; int j = i, lastSpace = -1;
                while (j < e)
                {
                    Glyph g = G[j];
                    // A tab advances like any other character here, instead of moving to the next
                    // tab stop as it does in Word.
                    float gw = g.M != Mark.None ? 0f : g.F.Size * 0.5f;
                    if (w + gw > avail && j > i && g.C != ' ') { if (lastSpace > i) j = lastSpace + 1; break; }
                    if (g.C == ' ') lastSpace = j;
                    w += gw; h = Math.Max(h, g.F.Size * 1.2f); j++;
                    if (g.C == '\v' || g.C == '\f') break;
                }
                float lineH = h;
                switch (pf.LineSpacingRule)
                {
                    case WdLineSpacing.wdLineSpace1pt5: lineH = h * 1.5f; break;
                    case WdLineSpacing.wdLineSpaceDouble: lineH = h * 2f; break;
                    case WdLineSpacing.wdLineSpaceMultiple: lineH = h * pf.LineSpacing / 12f; break;
                    case WdLineSpacing.wdLineSpaceExactly: lineH = pf.LineSpacing; break;
                    case WdLineSpacing.wdLineSpaceAtLeast: lineH = Math.Max(h, pf.LineSpacing); break;
                }
                // A line moves to a new page only when that line itself overflows. There is no
                // widow or orphan control and no keep-with-next, both of which Word can apply.
                if (y + lineH > textH && y > 0) { page++; y = 0; }
                float lineW = 0; for (int k = i; k < j; k++) lineW += G[k].M != Mark.None ? 0f : G[k].F.Size * 0.5f;
                float x = x0 + indent;
                // Justified lines are placed as if left-aligned. Word stretches the spaces so that
                // the line fills the width.
                if (pf.Alignment == WdParagraphAlignment.wdAlignParagraphCenter) x += (avail - lineW) / 2f;
                else if (pf.Alignment == WdParagraphAlignment.wdAlignParagraphRight) x += avail - lineW;
                for (int k = i; k < j; k++)
                {
                    X[k] = x; Y[k] = y; Page[k] = page;
                    x += G[k].M != Mark.None ? 0f : G[k].F.Size * 0.5f;
                }
                y += lineH;
                if (G[j - 1].C == '\f') { page++; y = 0; }
                i = j; firstLine = false;
            }
            y += pf.SpaceAfter;
        }

        public float ColumnWidth(TableData t, int row, int col, float textW)
        {
            float w = t.Cell(row, col).Width;
            if (w > 0) return w;
            int cols = Math.Max(1, Cols(t, row));
            // Cells without a set width share the table width evenly. A percent width counts as
            // the full text width, and AllowAutoFit is never read. Word sizes autofit columns by
            // their content.
            float total = t.PreferredWidthType == WdPreferredWidthType.wdPreferredWidthPoints && t.PreferredWidth > 0 ? t.PreferredWidth : textW;
            return total / cols;
        }

        private void LayoutTable(TableData t, int s, int e, float textW, float textH, ref int page, ref float y)
        {
            int i = s;
            while (i < e)
            {
                int row = G[i].Row;
                int rowEnd = i; while (rowEnd < e && !(G[rowEnd].M == Mark.Row)) rowEnd++;
                float tableW = 0; for (int c = 1; c <= Cols(t, row); c++) tableW += ColumnWidth(t, row, c, textW);
                float left = t.RowsLeftIndent + (t.RowAlignment == WdRowAlignment.wdAlignRowCenter ? (textW - tableW) / 2f : t.RowAlignment == WdRowAlignment.wdAlignRowRight ? textW - tableW : 0f);
                int startPage = page; float startY = y, maxH = 0;
                int k = i; float cx = left;
                while (k < rowEnd)
                {
                    int col = G[k].Col;
                    int cellEnd = k; while (G[cellEnd].M != Mark.Cell) cellEnd++;
                    float cw = ColumnWidth(t, row, col, textW);
                    int p = startPage; float cy = startY + t.TopPadding;
                    int q = k;
                    while (q <= cellEnd) { int pe = Math.Min(ParaEnd(q), cellEnd + 1); LayoutPara(q, pe, 0f, cw - t.LeftPadding - t.RightPadding, float.MaxValue, ref p, ref cy); q = pe; }
                    maxH = Math.Max(maxH, cy - startY + t.BottomPadding);
                    cx += cw; k = cellEnd + 1;
                }
                // A row that overflows moves whole to the next page, and a row taller than a page
                // is never split. By default Word lets a row break across pages.
                if (startY + maxH > textH && startY > 0)
                {
                    page++;
                    for (int q = i; q <= rowEnd && q < e; q++) { Page[q] = page; Y[q] -= startY; }
                    y = maxH;
                }
                else y = startY + maxH;
                if (rowEnd < e) { X[rowEnd] = cx; Y[rowEnd] = startY; Page[rowEnd] = page; }
                i = rowEnd + 1;
            }
        }
    }
}
