// Stand-in for Microsoft Word's object model (Microsoft.Office.Interop.Word): not Word itself.
// Application, documents, sections, tables, bookmarks, shapes and undo over the in-memory store.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        internal List<Glyph> clipboard;
        public Application() { Documents = new Documents(this); Selection = new Selection(this); UndoRecord = new UndoRecord(this); }
        public Documents Documents { get; private set; }
        /// <summary>
        /// When no document is open and none has been activated, this stub returns null, whereas
        /// Word raises a runtime error when ActiveDocument is read with no document open.
        /// </summary>
        public Document ActiveDocument { get { return active ?? (Documents.Count > 0 ? Documents[Documents.Count] : null); } internal set { active = value; } }
        private Document active;
        public Selection Selection { get; private set; }
        public UndoRecord UndoRecord { get; private set; }
        public string StatusBar { get; set; }
        public bool ScreenUpdating { get; set; } = true;
        public Window ActiveWindow { get { return ActiveDocument != null ? ActiveDocument.ActiveWindow : null; } }
    }

    public class Documents : IEnumerable
    {
        private readonly Application app;
        internal readonly List<Document> list = new List<Document>();
        internal Documents(Application a) { app = a; }
        public int Count { get { return list.Count; } }
        public Document this[int index] { get { return list[index - 1]; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }

        /// <summary>
        /// Every argument is ignored: the new document always starts from an empty store and
        /// becomes active even when Visible is false, unlike Word, which bases it on the template
        /// and honours Visible.
        /// </summary>
        public Document Add(object Template = null, object NewTemplate = null, object DocumentType = null, object Visible = null)
        {
            Document d = new Document(app, new Store(), "Document" + (list.Count + 1));
            list.Add(d);
            app.ActiveDocument = d;
            return d;
        }

        /// <summary>
        /// Only Visible is honoured: the file always goes through DocxReader, so passwords, format
        /// and conversion arguments have no effect and only .docx content loads, unlike Word, which
        /// opens many formats.
        /// </summary>
        public Document Open(object FileName, object ConfirmConversions = null, object ReadOnly = null, object AddToRecentFiles = null,
            object PasswordDocument = null, object PasswordTemplate = null, object Revert = null, object WritePasswordDocument = null,
            object WritePasswordTemplate = null, object Format = null, object Encoding = null, object Visible = null)
        {
            string path = Convert.ToString(FileName);
            Document d = new Document(app, DocxReader.Read(path), System.IO.Path.GetFileName(path));
            list.Add(d);
            if (!(Visible is bool) || (bool)Visible) app.ActiveDocument = d;
            return d;
        }
    }

    public interface _Document
    {
        Items<Range> StoryRanges { get; }
        Range Content { get; }
    }

    public class Document : _Document
    {
        internal Store store;
        private readonly List<Store> undo = new List<Store>();
        internal Document(Application a, Store s, string name) { Application = a; store = s; Name = name; ActiveWindow = new Window(this); }

        public Application Application { get; private set; }
        public string Name { get; private set; }
        public Window ActiveWindow { get; private set; }
        public Range Content { get { return new Range(this, store, 0, store.Count); } }
        public Range Range(object Start = null, object End = null)
        {
            int s = Start == null ? 0 : Convert.ToInt32(Start);
            int e = End == null ? store.Count : Convert.ToInt32(End);
            return new Range(this, store, s, e);
        }
        public Paragraphs Paragraphs { get { return Content.Paragraphs; } }
        public Tables Tables { get { return new Tables(this, store, store.Tables(0, store.Count)); } }
        public Items<Section> Sections { get { return new Items<Section>(store.Sections().ConvertAll(s => new Section(this, store, s))); } }
        public PageSetup PageSetup { get { return new PageSetup(store, store.SectionAt(0)); } }
        public Bookmarks Bookmarks { get { return new Bookmarks(this); } }
        public Shapes Shapes { get { return new Shapes(this); } }
        public InlineShapes InlineShapes { get { return new InlineShapes(); } }
        /// <summary>
        /// Only the main text is returned, unlike Word, whose StoryRanges also include headers,
        /// footers, footnotes, text frames and the other stories.
        /// </summary>
        public Items<Range> StoryRanges { get { return new Items<Range>(new List<Range> { Content }); } }

        public int ComputeStatistics(WdStatistic Statistic, object IncludeFootnotesAndEndnotes = null)
        {
            switch (Statistic)
            {
                case WdStatistic.wdStatisticPages: store.Layout(); return store.Pages;
                case WdStatistic.wdStatisticParagraphs: return Paragraphs.Count;
                case WdStatistic.wdStatisticCharacters: return store.Text(0, store.Count).Replace("\r", "").Replace("\a", "").Length;
                // Any other statistic, lines included, falls back to the word count in this stub,
                // whereas Word computes each statistic separately; IncludeFootnotesAndEndnotes is
                // ignored.
                default: return Content.Words.Count;
            }
        }

        public void Activate() { Application.ActiveDocument = this; }

        /// <summary>
        /// SaveChanges is ignored and nothing is written to disk, unlike Word, which can save or
        /// prompt before closing.
        /// </summary>
        public void Close(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            Application.Documents.list.Remove(this);
            if (Application.ActiveDocument == this) Application.ActiveDocument = null;
        }

        internal void KeepUndo() { undo.Add(store.Copy()); }

        /// <summary>Hoàn tác: trả lại bản sao đã giữ lúc bắt đầu bản ghi hoàn tác gần nhất.</summary>
        public bool Undo(ref object Times)
        {
            int n = Times == null ? 1 : Convert.ToInt32(Times);
            bool done = false;
            for (int i = 0; i < n && undo.Count > 0; i++)
            {
                Store back = undo[undo.Count - 1];
                undo.RemoveAt(undo.Count - 1);
                store.G = back.G; store.Last = back.Last; store.Lines.Clear(); store.Lines.AddRange(back.Lines);
                store.Bookmarks.Clear();
                foreach (KeyValuePair<string, Range> b in back.Bookmarks) store.Bookmarks[b.Key] = new Range(this, store, b.Value.start, b.Value.end);
                done = true;
            }
            return done;
        }
    }

    public class Window
    {
        internal Window(Document d) { }
        /// <summary>
        /// A fixed 0, unlike Word, which returns the window's real handle.
        /// </summary>
        public int Hwnd { get { return 0; } }
    }

    public class Selection
    {
        private readonly Application app;
        private Range range;
        internal Selection(Application a) { app = a; }
        internal void Set(Range r) { range = r.Duplicate; }
        public Range Range
        {
            get
            {
                Document d = app.ActiveDocument;
                if (range == null || (d != null && range.Document != d)) range = d != null ? d.Range(0, 0) : null;
                return range;
            }
        }
        public PageSetup PageSetup { get { Range r = Range; return new PageSetup(r.store, r.store.SectionAt(r.Start)); } }

        /// <summary>Tách bảng ngay trước hàng chứa vùng chọn: chèn một đoạn trống giữa hai phần.</summary>
        public void SplitTable()
        {
            Range r = Range;
            Glyph g = r.store.G[Math.Min(r.Start, r.store.Count - 1)];
            if (g.T == null) return;
            int rowStart = r.store.G.FindIndex(x => x.T == g.T && x.Row == g.Row);
            TableData top = g.T.Clone();
            for (int i = 0; i < rowStart; i++) if (r.store.G[i].T == g.T) r.store.G[i].T = top;
            r.store.InsertGlyphs(rowStart, new List<Glyph> { new Glyph { C = '\r', M = Mark.Para, P = new ParaFmt() } });
            range = new Range(r.Document, r.store, rowStart, rowStart);
        }
        public void Collapse(object Direction = null) { Range.Collapse(Direction); }
    }

    /// <summary>Bản ghi hoàn tác: StartCustomRecord giữ một bản sao văn bản; Document.Undo đặt lại bản sao đó.</summary>
    public class UndoRecord
    {
        private readonly Application app;
        internal UndoRecord(Application a) { app = a; }
        private bool recording;
        public void StartCustomRecord(string Name = "")
        {
            if (recording) return;
            if (app.ActiveDocument != null) app.ActiveDocument.KeepUndo();
            recording = true;
        }
        public void EndCustomRecord() { recording = false; }
    }

    public class Section
    {
        private readonly Document doc; private readonly Store store; internal readonly SectionData data;
        internal Section(Document d, Store s, SectionData sd) { doc = d; store = s; data = sd; }
        public PageSetup PageSetup { get { return new PageSetup(store, data); } }
        /// <summary>
        /// One header object is returned for the whole section, whereas Word keeps separate
        /// primary, first-page and even-page headers.
        /// </summary>
        public Items<HeaderFooter> Headers { get { return new Items<HeaderFooter>(new List<HeaderFooter> { new HeaderFooter(data) }); } }
    }

    public class HeaderFooter
    {
        private readonly SectionData data;
        internal HeaderFooter(SectionData d) { data = d; }
        public PageNumbers PageNumbers { get { return new PageNumbers(data); } }
    }

    public class PageNumbers
    {
        private readonly SectionData data;
        internal PageNumbers(SectionData d) { data = d; }
        public int Count { get { return data.PageNumbers; } }
        public void Add(object PageNumberAlignment = null, object FirstPage = null) { data.PageNumbers++; }
    }

    public class PageSetup
    {
        private readonly Store store; private readonly SectionData d;
        internal PageSetup(Store s, SectionData data) { store = s; d = data; }
        public float PageWidth { get { return d.PageWidth; } set { d.PageWidth = value; } }
        public float PageHeight { get { return d.PageHeight; } set { d.PageHeight = value; } }
        public float TopMargin { get { return d.TopMargin; } set { d.TopMargin = value; } }
        public float BottomMargin { get { return d.BottomMargin; } set { d.BottomMargin = value; } }
        public float LeftMargin { get { return d.LeftMargin; } set { d.LeftMargin = value; } }
        public float RightMargin { get { return d.RightMargin; } set { d.RightMargin = value; } }
        public WdOrientation Orientation
        {
            get { return d.PageWidth > d.PageHeight ? WdOrientation.wdOrientLandscape : WdOrientation.wdOrientPortrait; }
            set { if (value != Orientation) { float w = d.PageWidth; d.PageWidth = d.PageHeight; d.PageHeight = w; } }
        }
    }

    public class Bookmark
    {
        private readonly Range range;
        internal Bookmark(string name, Range r) { Name = name; range = r; }
        public string Name { get; private set; }
        public Range Range { get { return range.Duplicate; } }
        public void Delete() { range.store.Bookmarks.Remove(Name); }
    }

    public class Bookmarks
    {
        private readonly Document doc;
        internal Bookmarks(Document d) { doc = d; }
        public bool Exists(string Name) { return doc.store.Bookmarks.ContainsKey(Name); }
        /// <summary>
        /// A numeric Index is turned into a name string here, whereas Word also accepts a position
        /// number and returns the bookmark at that place.
        /// </summary>
        public Bookmark this[object Index] { get { string n = Convert.ToString(Index); return new Bookmark(n, doc.store.Bookmarks[n]); } }
        public Bookmark Add(string Name, object Range = null)
        {
            Range r = (Range as Range) ?? doc.Range(0, 0);
            doc.store.Bookmarks[Name] = new Range(doc, doc.store, r.Start, r.End);
            return this[Name];
        }
    }

    /// <summary>Văn bản trong bộ nhớ không chứa ảnh chèn dòng.</summary>
    public class InlineShapes
    {
        public int Count { get { return 0; } }
    }

    /// <summary>Hình vẽ trôi: chỉ đường kẻ (AddLine), neo vào một đoạn.</summary>
    public class Shape
    {
        private readonly Document doc; internal readonly Line line;
        internal Shape(Document d, Line l) { doc = d; line = l; }
        public Microsoft.Office.Core.MsoShapeType Type { get { return Microsoft.Office.Core.MsoShapeType.msoLine; } }
        public Range Anchor { get { int p = doc.store.ParaStart(line.Anchor); return new Range(doc, doc.store, p, doc.store.ParaEnd(p)); } }
        public float Left { get { return line.X1; } set { float w = Width; line.X1 = value; line.X2 = value + w; } }
        public float Width { get { return line.X2 - line.X1; } set { line.X2 = line.X1 + value; } }
        public float Top { get { return line.Top; } set { line.Top = value; } }
        public WdRelativeHorizontalPosition RelativeHorizontalPosition { get; set; }
        public WdRelativeVerticalPosition RelativeVerticalPosition { get; set; }
        /// <summary>
        /// A fresh LineFormat (and ForeColor) is built on each read, so a Weight or RGB set here is
        /// lost, unlike Word, where such settings change the shape.
        /// </summary>
        public LineFormat Line { get { return new LineFormat(); } }
        public void Delete() { doc.store.Lines.Remove(line); }
    }

    public class LineFormat
    {
        public float Weight { get; set; }
        public ColorFormat ForeColor { get { return new ColorFormat(); } }
    }

    public class ColorFormat
    {
        public int RGB { get; set; }
    }

    public class Shapes : IEnumerable
    {
        private readonly Document doc;
        internal Shapes(Document d) { doc = d; }
        public int Count { get { return doc.store.Lines.Count; } }
        public Shape this[object Index] { get { return new Shape(doc, doc.store.Lines[Convert.ToInt32(Index) - 1]); } }
        public IEnumerator GetEnumerator() { return doc.store.Lines.ConvertAll(l => new Shape(doc, l)).GetEnumerator(); }

        /// <summary>Đường kẻ từ (x1, y) tới (x2, y); neo vào đoạn của Anchor (hoặc đầu văn bản).</summary>
        public Shape AddLine(float BeginX, float BeginY, float EndX, float EndY, ref object Anchor)
        {
            Range a = Anchor as Range;
            Line l = new Line { Kind = Mark.None, X1 = Math.Min(BeginX, EndX), X2 = Math.Max(BeginX, EndX), Top = BeginY, Anchor = a != null ? a.Start : 0 };
            doc.store.Lines.Add(l);
            return new Shape(doc, l);
        }
    }
}
