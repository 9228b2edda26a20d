// Stand-in for Microsoft Word's object model (Microsoft.Office.Interop.Word): not Word itself.
// Tables: each cell's text ends with its cell mark, each row with its row mark, as in Word.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Tables : IEnumerable
    {
        private readonly Document doc; private readonly Store store; private readonly List<TableData> list;
        internal Tables(Document d, Store s, List<TableData> l) { doc = d; store = s; list = l; }
        public int Count { get { return list.Count; } }
        public Table this[int index] { get { return new Table(doc, store, list[index - 1]); } }
        public IEnumerator GetEnumerator() { return list.ConvertAll(t => new Table(doc, store, t)).GetEnumerator(); }

        /// <summary>Bảng mới tại Range: đứng đầu một đoạn, đoạn đó nằm sau bảng.</summary>
        public Table Add(Range Range, int NumRows, int NumColumns, object DefaultTableBehavior = null, object AutoFitBehavior = null)
        {
            // This stub ignores Range.End and the DefaultTableBehavior and AutoFitBehavior
            // arguments, so text in the range stays; Word replaces a non-collapsed range with the
            // table and applies both settings.
            Store s = Range.store;
            int pos = Math.Min(Range.Start, s.Count - 1);
            if (s.ParaStart(pos) != pos) { pos = s.Insert(pos, "\r", null) + 1; }
            Glyph mark = s.G[pos];
            while (mark.M == Mark.None) mark = s.G[s.ParaEnd(pos) - 1];
            TableData t = new TableData();
            List<Glyph> add = new List<Glyph>();
            for (int r = 1; r <= NumRows; r++)
            {
                for (int c = 1; c <= NumColumns; c++)
                    add.Add(new Glyph { C = '\r', M = Mark.Cell, F = mark.F.Clone(), P = (mark.P ?? new ParaFmt()).Clone(), T = t, Row = r, Col = c });
                add.Add(new Glyph { C = '\r', M = Mark.Row, F = mark.F.Clone(), P = new ParaFmt(), T = t, Row = r, Col = NumColumns + 1 });
            }
            s.InsertGlyphs(pos, add);
            return new Table(doc ?? Range.Document, s, t);
        }
    }

    public class Table
    {
        private readonly Document doc; internal readonly Store store; internal readonly TableData data;
        internal Table(Document d, Store s, TableData t) { doc = d; store = s; data = t; }

        public Range Range { get { int[] e = store.Extent(g => g.T == data) ?? new[] { 0, 0 }; return new Range(doc, store, e[0], e[1]); } }
        public Rows Rows { get { return new Rows(this); } }
        public Columns Columns { get { return new Columns(this); } }
        public Cell Cell(int Row, int Column)
        {
            // A bad row or column throws ArgumentException in this stub; Word throws a
            // COMException with this message.
            if (Row < 1 || Row > store.Rows(data) || Column < 1 || Column > store.Cols(data, Row)) throw new ArgumentException("The requested member of the collection does not exist.");
            return new Cell(this, Row, Column);
        }
        public Borders Borders { get { return new Borders(data); } }
        public float TopPadding { get { return data.TopPadding; } set { data.TopPadding = value; } }
        public float BottomPadding { get { return data.BottomPadding; } set { data.BottomPadding = value; } }
        public float LeftPadding { get { return data.LeftPadding; } set { data.LeftPadding = value; } }
        public float RightPadding { get { return data.RightPadding; } set { data.RightPadding = value; } }
        public bool AllowAutoFit { get { return data.AllowAutoFit; } set { data.AllowAutoFit = value; } }
        public WdPreferredWidthType PreferredWidthType { get { return data.PreferredWidthType; } set { data.PreferredWidthType = value; } }
        public float PreferredWidth { get { return data.PreferredWidth; } set { data.PreferredWidth = value; } }
        /// <summary>
        /// Only the AllowAutoFit flag changes in this stub; Word's wdAutoFitContent and
        /// wdAutoFitWindow also resize the columns.
        /// </summary>
        public void AutoFitBehavior(WdAutoFitBehavior Behavior) { data.AllowAutoFit = Behavior != WdAutoFitBehavior.wdAutoFitFixed; }
        public void Select() { Range.Select(); }

        internal float TextWidth { get { SectionData s = store.SectionAt(Range.Start); return s.PageWidth - s.LeftMargin - s.RightMargin; } }
    }

    public class Rows
    {
        private readonly Table table;
        internal Rows(Table t) { table = t; }
        public int Count { get { return table.store.Rows(table.data); } }
        public Row this[int index] { get { return new Row(table, index); } }
        public WdRowAlignment Alignment { get { return table.data.RowAlignment; } set { table.data.RowAlignment = value; } }
        public float LeftIndent { get { return table.data.RowsLeftIndent; } set { table.data.RowsLeftIndent = value; } }
    }

    public class Row
    {
        private readonly Table table; private readonly int index;
        internal Row(Table t, int i) { table = t; index = i; }
        /// <summary>
        /// Rows[i] makes a new Row each time, so these values are not kept and read back as
        /// defaults in this stub; in Word they change that row.
        /// </summary>
        public int AllowBreakAcrossPages { get; set; }
        public WdRowHeightRule HeightRule { get; set; }
        public float Height { get; set; }
        public float LeftIndent { get { return table.data.RowsLeftIndent; } set { table.data.RowsLeftIndent = value; } }
    }

    public class Columns
    {
        private readonly Table table;
        internal Columns(Table t) { table = t; }
        public int Count { get { int n = 0; for (int r = 1; r <= table.store.Rows(table.data); r++) n = Math.Max(n, table.store.Cols(table.data, r)); return n; } }
        public Column this[int index] { get { return new Column(table, index); } }
    }

    public class Column
    {
        private readonly Table table; private readonly int index;
        internal Column(Table t, int i) { table = t; index = i; }
        public float Width
        {
            get { return table.store.ColumnWidth(table.data, 1, index, table.TextWidth); }
            set { for (int r = 1; r <= table.store.Rows(table.data); r++) table.data.Cell(r, index).Width = value; }
        }
        public float PreferredWidth { get { return Width; } set { Width = value; } }
        public WdPreferredWidthType PreferredWidthType { get; set; }
    }

    public class Cells : Items<Cell>
    {
        internal Cells(List<Cell> items) : base(items) { }
    }

    public class Cell
    {
        private readonly Table table;
        internal Cell(Table t, int row, int col) { table = t; RowIndex = row; ColumnIndex = col; }
        public int RowIndex { get; private set; }
        public int ColumnIndex { get; private set; }
        public Range Range { get { int[] e = table.store.Extent(g => g.T == table.data && g.Row == RowIndex && g.Col == ColumnIndex) ?? new[] { 0, 0 }; return new Range(table.Range.Document, table.store, e[0], e[1]); } }
        public float Width { get { return table.store.ColumnWidth(table.data, RowIndex, ColumnIndex, table.TextWidth); } set { table.data.Cell(RowIndex, ColumnIndex).Width = value; } }
        public float PreferredWidth { get { return Width; } set { Width = value; } }
        public WdPreferredWidthType PreferredWidthType { get; set; }
        /// <summary>
        /// Table.Cell makes a new Cell each call, so these values are lost in this stub, unlike
        /// Word, where they format that cell.
        /// </summary>
        public float TopPadding { get; set; }
        public float BottomPadding { get; set; }
        public float LeftPadding { get; set; }
        public float RightPadding { get; set; }
        public void Select() { Range.Select(); }
    }

    public class Borders
    {
        private readonly TableData data;
        internal Borders(TableData t) { data = t; }
        public int Enable { get { return data.Borders; } set { data.Borders = value != 0 ? 1 : 0; } }
    }
}
