// Stand-in for Microsoft Word's object model (Microsoft.Office.Interop.Word): not Word itself.
// Range and what hangs off it: fonts, paragraph formats, find, paragraphs, characters, words.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>Bộ sưu tập đánh số từ 1, như của Word.</summary>
    public class Items<T> : IEnumerable
    {
        internal readonly List<T> list;
        internal Items(List<T> items) { list = items; }
        public int Count { get { return list.Count; } }
        /// <summary>
        /// An index below 1 or above Count throws ArgumentOutOfRangeException from List here. Word
        /// throws a COMException for a member that does not exist.
        /// </summary>
        public T this[int index] { get { return list[index - 1]; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class Range
    {
        internal readonly Document doc;
        internal readonly Store store;
        internal int start, end;

        internal Range(Document document, Store s, int from, int to)
        {
            doc = document; store = s;
            start = Math.Max(0, Math.Min(from, s.Count));
            end = Math.Max(start, Math.Min(to, s.Count));
            s.Track(this);
        }

        public int Start { get { return start; } set { start = Math.Max(0, Math.Min(value, store.Count)); if (end < start) end = start; } }
        public int End { get { return end; } set { end = Math.Max(0, Math.Min(value, store.Count)); if (start > end) start = end; } }
        public Document Document { get { return doc; } }
        public Application Application { get { return doc.Application; } }

        internal IEnumerable<Glyph> Glyphs()
        {
            for (int i = start; i < end && i < store.Count; i++) yield return store.G[i];
        }

        internal IEnumerable<Glyph> FormatGlyphs()
        {
            bool any = false;
            foreach (Glyph g in Glyphs()) if (g.M == Mark.None) { any = true; yield return g; }
            if (any) yield break;
            if (end > start) { foreach (Glyph g in Glyphs()) yield return g; }
            else if (store.Count > 0) yield return store.G[Math.Max(0, Math.Min(start > 0 && store.G[start - 1].M == Mark.None ? start - 1 : start, store.Count - 1))];
        }

        public string Text
        {
            get { return store.Text(start, end); }
            set
            {
                CharFmt like = start < end && start < store.Count && store.G[start].M == Mark.None ? store.G[start].F.Clone() : null;
                store.Delete(start, end);
                end = start;
                int pos = store.Insert(start, value ?? "", this, like);
                start = pos; end = pos + CountGlyphs(value);
            }
        }

        internal static int CountGlyphs(string text)
        {
            int n = 0;
            if (text == null) return 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\a') continue;
                if (text[i] == '\n' && i > 0 && text[i - 1] == '\r') continue;
                n++;
            }
            return n;
        }

        public Font Font { get { return new Font(this); } }
        public ParagraphFormat ParagraphFormat { get { return new ParagraphFormat(this); } set { if (value != null) value.CopyTo(this); } }
        public Find Find { get { return find ?? (find = new Find(this)); } }
        private Find find;
        public Shading Shading { get { return new Shading(this); } }

        public WdColorIndex HighlightColorIndex
        {
            get
            {
                WdColorIndex? v = null;
                foreach (Glyph g in FormatGlyphs()) { if (v == null) v = g.F.Highlight; else if (v != g.F.Highlight) return (WdColorIndex)9999999; }
                return v ?? WdColorIndex.wdNoHighlight;
            }
            set { foreach (Glyph g in Glyphs()) g.F.Highlight = value; }
        }

        public Range Duplicate { get { return new Range(doc, store, start, end); } }

        public void Collapse(object Direction = null)
        {
            if (Direction is WdCollapseDirection && (WdCollapseDirection)Direction == WdCollapseDirection.wdCollapseEnd) start = end = Math.Min(end, store.Count - 1);
            else end = start;
        }

        public void InsertAfter(string Text)
        {
            int pos = end;
            if (pos > start && pos <= store.Count && (store.G[pos - 1].M == Mark.Cell || store.G[pos - 1].M == Mark.Row)) pos--;
            int s0 = start;
            pos = store.Insert(pos, Text ?? "", this);
            start = Math.Min(s0, pos);
            end = pos + CountGlyphs(Text);
        }

        public void InsertBefore(string Text)
        {
            int e0 = end;
            int pos = store.Insert(start, Text ?? "", this);
            start = pos;
            end = Math.Max(e0 + CountGlyphs(Text), pos + CountGlyphs(Text));
        }

        public void InsertParagraphAfter() { InsertAfter("\r"); }

        /// <summary>
        /// Every break type except wdLineBreak puts a page-break character here, and that includes
        /// wdSectionBreakNextPage. Word inserts a real section break for the section types, but
        /// this stub adds no new section.
        /// </summary>
        public void InsertBreak(object Type = null)
        {
            Text = (Type is WdBreakType && (WdBreakType)Type == WdBreakType.wdLineBreak) ? "\v" : "\f";
        }

        /// <summary>
        /// Unit and Count are ignored, so a collapsed range deletes nothing and returns 0. Word
        /// deletes one character by default. The return value here is the number of glyphs removed.
        /// </summary>
        public int Delete(object Unit = null, object Count = null)
        {
            int before = store.Count;
            store.Delete(start, end);
            end = start;
            return before - store.Count;
        }

        public void Select() { if (doc != null) doc.Application.Selection.Set(this); }
        /// <summary>
        /// The copy goes into a field on this stub's Application rather than the system clipboard.
        /// Only Paste in the same process can see it.
        /// </summary>
        public void Copy() { if (doc != null) doc.Application.clipboard = store.G.GetRange(start, Math.Min(end, store.Count - 1) - start).ConvertAll(g => g.Clone(new Dictionary<object, object>())); }

        public void Paste()
        {
            if (doc == null || doc.Application.clipboard == null) return;
            store.Delete(start, end);
            List<Glyph> add = doc.Application.clipboard.ConvertAll(g => g.Clone(new Dictionary<object, object>()));
            int pos = Math.Min(start, store.Count - 1);
            store.InsertGlyphs(pos, add);
            start = pos; end = pos + add.Count;
        }

        /// <summary>
        /// Only wdWithInTable, wdActiveEndPageNumber and wdHorizontalPositionRelativeToTextBoundary
        /// get an answer, and the last two come from this stub's own rough layout. Any other type
        /// throws ArgumentException, although Word answers many more.
        /// </summary>
        public object get_Information(WdInformation Type)
        {
            int at = Math.Min(start, store.Count - 1);
            int last = Math.Max(at, Math.Min(end, store.Count) - 1);
            switch (Type)
            {
                case WdInformation.wdWithInTable: return store.G[at].T != null;
                case WdInformation.wdActiveEndPageNumber: store.Layout(); return store.Page[end > start ? last : at];
                case WdInformation.wdHorizontalPositionRelativeToTextBoundary: store.Layout(); return store.X[at];
            }
            throw new ArgumentException("WdInformation " + Type);
        }

        public Paragraphs Paragraphs
        {
            get { return new Paragraphs(doc, store.Paragraphs(start, end).ConvertAll(p => new Paragraph(new Range(doc, store, p[0], p[1])))); }
        }

        public Characters Characters
        {
            get
            {
                List<Range> list = new List<Range>();
                for (int i = start; i < end && i < store.Count; i++) list.Add(new Range(doc, store, i, i + 1));
                return new Characters(list);
            }
        }

        public Items<Range> Words
        {
            get
            {
                List<Range> list = new List<Range>();
                int i = start;
                while (i < end && i < store.Count)
                {
                    int j = i + 1;
                    if (char.IsLetterOrDigit(store.G[i].C)) while (j < end && char.IsLetterOrDigit(store.G[j].C)) j++;
                    while (j < end && store.G[j].C == ' ' && store.G[j].M == Mark.None) j++;
                    list.Add(new Range(doc, store, i, j));
                    i = j;
                }
                return new Items<Range>(list);
            }
        }

        public Tables Tables { get { return new Tables(doc, store, store.Tables(start, end)); } }

        public Cells Cells
        {
            get
            {
                List<Cell> list = new List<Cell>();
                HashSet<long> seen = new HashSet<long>();
                int to = Math.Max(end, start + 1);
                for (int i = start; i < to && i < store.Count; i++)
                {
                    Glyph g = store.G[i];
                    if (g.T == null || g.M == Mark.Row) continue;
                    long key = ((long)g.Row << 32) | (uint)g.Col;
                    if (seen.Add(key)) list.Add(new Cell(new Table(doc, store, g.T), g.Row, g.Col));
                }
                return new Cells(list);
            }
        }

        public Items<Section> Sections
        {
            get
            {
                List<Section> list = new List<Section>();
                List<SectionData> all = store.Sections();
                SectionData first = store.SectionAt(start), last = store.SectionAt(Math.Max(start, end - 1));
                bool on = false;
                foreach (SectionData s in all)
                {
                    if (s == first) on = true;
                    if (on) list.Add(new Section(doc, store, s));
                    if (s == last) break;
                }
                return new Items<Section>(list);
            }
        }

        /// <summary>
        /// The range is not passed in here. Word's collection holds the inline shapes found within
        /// the range.
        /// </summary>
        public InlineShapes InlineShapes { get { return new InlineShapes(); } }
        /// <summary>
        /// This always returns null. Word returns the next linked story range when one exists.
        /// </summary>
        public Range NextStoryRange { get { return null; } }
    }

    public class Paragraphs : Items<Paragraph>
    {
        private readonly Document doc;
        internal Paragraphs(Document d, List<Paragraph> items) : base(items) { doc = d; }

        /// <summary>Đoạn mới trước Range (hoặc cuối văn bản): chèn một dấu đoạn.</summary>
        public Paragraph Add(ref object Range)
        {
            Range at = Range as Range;
            int pos = at != null ? at.Start : doc.Content.End - 1;
            Range r = doc.Range(pos, pos);
            r.InsertBefore("\r");
            return new Paragraph(doc.Range(r.Start, r.Start + 1));
        }
    }

    public class Characters : Items<Range>
    {
        internal Characters(List<Range> items) : base(items) { }
    }

    public class Paragraph
    {
        internal readonly Range range;
        internal Paragraph(Range r) { range = r; }
        public Range Range { get { return new Range(range.doc, range.store, range.start, range.end); } }
        public ParagraphFormat Format { get { return new ParagraphFormat(range); } set { if (value != null) value.CopyTo(range); } }
        public WdParagraphAlignment Alignment { get { return Format.Alignment; } set { Format.Alignment = value; } }
        public float LeftIndent { get { return Format.LeftIndent; } set { Format.LeftIndent = value; } }
        public float RightIndent { get { return Format.RightIndent; } set { Format.RightIndent = value; } }
        public float FirstLineIndent { get { return Format.FirstLineIndent; } set { Format.FirstLineIndent = value; } }
        public float SpaceBefore { get { return Format.SpaceBefore; } set { Format.SpaceBefore = value; } }
        public float SpaceAfter { get { return Format.SpaceAfter; } set { Format.SpaceAfter = value; } }
        public float LineSpacing { get { return Format.LineSpacing; } set { Format.LineSpacing = value; } }
        public WdLineSpacing LineSpacingRule { get { return Format.LineSpacingRule; } set { Format.LineSpacingRule = value; } }
    }

    public interface _Font
    {
        int Italic { get; set; }
    }

    public class Font : _Font
    {
        private readonly Range range;
        internal Font(Range r) { range = r; }

        private T Get<T>(Func<CharFmt, T> read, T mixed)
        {
            bool has = false; T v = default(T);
            foreach (Glyph g in range.FormatGlyphs())
            {
                T x = read(g.F);
                if (!has) { v = x; has = true; }
                else if (!Equals(v, x)) return mixed;
            }
            return v;
        }

        private void Set(Action<CharFmt> write) { foreach (Glyph g in range.Glyphs()) write(g.F); }

        public string Name { get { return Get(f => f.Name, ""); } set { Set(f => f.Name = value); } }
        public float Size { get { return Get(f => f.Size, 9999999f); } set { Set(f => f.Size = value); } }
        public int Bold { get { return Get(f => f.Bold, 9999999); } set { Set(f => f.Bold = value != 0 ? -1 : 0); } }
        public int Italic { get { return Get(f => f.Italic, 9999999); } set { Set(f => f.Italic = value != 0 ? -1 : 0); } }
        public WdUnderline Underline { get { return Get(f => f.Underline, (WdUnderline)9999999); } set { Set(f => f.Underline = value); } }
        public WdColor Color { get { return Get(f => f.Color, (WdColor)9999999); } set { Set(f => f.Color = value); } }
    }

    public interface _ParagraphFormat
    {
        WdLineSpacing LineSpacingRule { get; set; }
        float LeftIndent { get; set; }
        float RightIndent { get; set; }
        float FirstLineIndent { get; set; }
    }

    public class ParagraphFormat : _ParagraphFormat
    {
        private readonly Range range;
        internal ParagraphFormat(Range r) { range = r; }

        private IEnumerable<ParaFmt> Marks()
        {
            foreach (int[] p in range.store.Paragraphs(range.start, range.end))
            {
                Glyph mark = range.store.G[p[1] - 1];
                if (mark.P == null) mark.P = new ParaFmt();
                yield return mark.P;
            }
        }

        private T Get<T>(Func<ParaFmt, T> read, T mixed)
        {
            bool has = false; T v = default(T);
            foreach (ParaFmt f in Marks())
            {
                T x = read(f);
                if (!has) { v = x; has = true; }
                else if (!Equals(v, x)) return mixed;
            }
            return v;
        }

        private void Set(Action<ParaFmt> write) { foreach (ParaFmt f in Marks()) write(f); }

        internal void CopyTo(Range target)
        {
            ParaFmt src = null;
            foreach (ParaFmt f in Marks()) { src = f; break; }
            if (src != null) new ParagraphFormat(target).Set(f => { ParaFmt c = src.Clone(); f.Alignment = c.Alignment; f.LeftIndent = c.LeftIndent; f.RightIndent = c.RightIndent; f.FirstLineIndent = c.FirstLineIndent; f.SpaceBefore = c.SpaceBefore; f.SpaceAfter = c.SpaceAfter; f.LineSpacing = c.LineSpacing; f.LineSpacingRule = c.LineSpacingRule; });
        }

        public WdParagraphAlignment Alignment { get { return Get(f => f.Alignment, (WdParagraphAlignment)9999999); } set { Set(f => f.Alignment = value); } }
        public float LeftIndent { get { return Get(f => f.LeftIndent, 9999999f); } set { Set(f => f.LeftIndent = value); } }
        public float RightIndent { get { return Get(f => f.RightIndent, 9999999f); } set { Set(f => f.RightIndent = value); } }
        public float FirstLineIndent { get { return Get(f => f.FirstLineIndent, 9999999f); } set { Set(f => f.FirstLineIndent = value); } }
        public float SpaceBefore { get { return Get(f => f.SpaceBefore, 9999999f); } set { Set(f => f.SpaceBefore = value); } }
        public float SpaceAfter { get { return Get(f => f.SpaceAfter, 9999999f); } set { Set(f => f.SpaceAfter = value); } }
        public float LineSpacing { get { return Get(f => f.LineSpacing, 9999999f); } set { Set(f => f.LineSpacing = value); } }
        public WdLineSpacing LineSpacingRule { get { return Get(f => f.LineSpacingRule, (WdLineSpacing)9999999); } set { Set(f => f.LineSpacingRule = value); } }
    }

    public class Shading
    {
        private readonly Range range;
        internal Shading(Range r) { range = r; }
        public WdColor BackgroundPatternColor
        {
            // Only table cells carry shading here. Outside a table the getter gives
            // wdColorAutomatic and the setter changes nothing, while Word also shades ordinary
            // text.
            get { foreach (Glyph g in range.Glyphs()) if (g.T != null) return g.T.Cell(g.Row, g.Col).Shading; return WdColor.wdColorAutomatic; }
            set { foreach (Glyph g in range.Glyphs()) if (g.T != null && g.M != Mark.Row) g.T.Cell(g.Row, g.Col).Shading = value; }
        }
    }

    public class Replacement
    {
        public string Text { get; set; }
        public void ClearFormatting() { }
    }

    /// <summary>Tìm trong phạm vi (hoặc từ điểm thu gọn tới cuối văn bản); ^p là dấu đoạn.</summary>
    public class Find
    {
        private readonly Range range;
        internal Find(Range r) { range = r; Replacement = new Replacement(); }
        public string Text { get; set; }
        public bool MatchCase { get; set; }
        public bool Forward { get; set; } = true;
        public WdFindWrap Wrap { get; set; }
        public bool Format { get; set; }
        public Replacement Replacement { get; private set; }
        /// <summary>
        /// This body is empty and Format is never read, because this Find matches on text only.
        /// Word can also search by formatting.
        /// </summary>
        public void ClearFormatting() { }

        /// <summary>
        /// Only ^p, ^l, ^t, ^m and ^^ are translated. Word's other special codes, such as ^# or ^?,
        /// stay literal text here.
        /// </summary>
        private static string Decode(string s)
        {
            return (s ?? "").Replace("^p", "\r").Replace("^l", "\v").Replace("^t", "\t").Replace("^m", "\f").Replace("^^", "^");
        }

        private int Next(int from, int to, out int length)
        {
            string what = Decode(Text);
            length = what.Length;
            if (what.Length == 0) return -1;
            Store s = range.store;
            StringBuilder sb = new StringBuilder();
            for (int i = from; i < to && i < s.Count; i++) sb.Append(s.G[i].M == Mark.None ? s.G[i].C : '\r');
            string hay = sb.ToString();
            StringComparison cmp = MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int at = -1, pos = 0;
            at = hay.IndexOf(what, pos, cmp);
            return at < 0 ? -1 : from + at;
        }

        /// <summary>
        /// Word honours MatchWholeWord, MatchWildcards, MatchSoundsLike, MatchAllWordForms,
        /// Forward, Format and the last four options, but all of them are ignored here. The search
        /// always runs forward.
        /// </summary>
        public bool Execute(object FindText = null, object MatchCase = null, object MatchWholeWord = null, object MatchWildcards = null,
            object MatchSoundsLike = null, object MatchAllWordForms = null, object Forward = null, object Wrap = null, object Format = null,
            object ReplaceWith = null, object Replace = null,
            object MatchKashida = null, object MatchDiacritics = null, object MatchAlefHamza = null, object MatchControl = null)
        {
            if (FindText is string) Text = (string)FindText;
            if (MatchCase is bool) this.MatchCase = (bool)MatchCase;
            if (ReplaceWith is string) Replacement.Text = (string)ReplaceWith;
            Store s = range.store;
            bool all = Replace is WdReplace && (WdReplace)Replace == WdReplace.wdReplaceAll;
            bool one = Replace is WdReplace && (WdReplace)Replace == WdReplace.wdReplaceOne;
            int from = range.start, to = range.end > range.start ? range.end : s.Count;
            int length, at = Next(from, to, out length);
            if (Wrap is WdFindWrap) this.Wrap = (WdFindWrap)Wrap;
            if (at < 0 && this.Wrap == WdFindWrap.wdFindContinue && range.end == range.start) at = Next(0, to, out length);
            if (at < 0) return false;
            if (!all && !one) { range.start = at; range.end = at + length; return true; }
            string with = Decode(Replacement.Text);
            int done = 0;
            while (at >= 0)
            {
                Range hit = new Range(range.doc, s, at, at + length);
                hit.Text = with;
                done++;
                to += Range.CountGlyphs(with) - length;
                if (one) break;
                at = Next(hit.end, to, out length);
            }
            return done > 0;
        }
    }
}
