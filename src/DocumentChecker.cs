/*
 * Checks a Word document, opened through Office interop, against a set of layout and formatting
 * rules, and records each problem as a Record in a shared findings list; it can then
 * yellow-highlight the offending text and append a findings table to the document. Check is the
 * entry point. RunChecks reads the document text once, builds the spans of the non-report tables,
 * and calls the individual checks in a fixed order, each appending to the same list. Most checks
 * wrap their work in a catch-all, so a COM failure ends only that check and keeps what it has
 * already added. Many checks branch on AppSettings.IsHd05() to apply a second set of expected
 * sizes, margins and wording. AppendReport writes a five-column table whose first two header cells
 * carry StringTable.C() and StringTable.D(), which is the shape IsReportTable recognizes, so later
 * runs leave that table out of their table scans; ClearHighlights removes all highlighting and the
 * report together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Word;
using System.Text.RegularExpressions;
using StringTables;

namespace DALNELOR.TheThucVanBan
{
    public partial class DocumentChecker
    {
        /// <summary>
        /// Word measures in points (72 per inch) and an inch is 25.4 mm, so 72 / 25.4 ≈ 2.83465.
        /// Dividing a point value by this gives millimetres: for example, 85.04 pt / 2.83465 ≈ 30.0
        /// mm.
        /// </summary>
        public const float PointsPerMillimeter = 2.83465f;

        /// <summary>
        /// Applies a fixed text normalization used before every text comparison in this class: each
        /// of the two StringTable.a() and StringTable.b() sequences is replaced by StringTable.B(),
        /// and the result is trimmed. Null or empty input returns StringTable.A() without touching
        /// the Replace chain, so callers can chain string methods on the result without a null
        /// check.
        /// </summary>
        public static string CleanText(string text)
        {
            if (string.IsNullOrEmpty(text)) return StringTable.A();
            return text.Replace(StringTable.a(), StringTable.B()).Replace(StringTable.b(), StringTable.B()).Trim();
        }

        /// <summary>
        /// Recognizes the findings table that AppendReport builds: exactly five columns, a first
        /// header cell containing StringTable.C(), and a second header cell containing
        /// StringTable.c() or StringTable.D(). A null table, another column count, or any COM
        /// exception gives false. For example, Cell(1, 2) throws on some tables with merged cells,
        /// and such a table is treated as an ordinary table.
        /// </summary>
        public static bool IsReportTable(Microsoft.Office.Interop.Word.Table table)
        {
            if (table == null) return false;
            try
            {
                // The column count is checked first so that Cell(1, 2) is only read on tables wide
                // enough to have it.
                if (table.Columns.Count == 5)
                {
                    string firstHeader = table.Cell(1, 1).Range.Text;
                    string secondHeader = table.Cell(1, 2).Range.Text;
                    // Either second-header string is accepted. AppendReport itself writes
                    // StringTable.D() there, so tables from earlier runs match.
                    if (firstHeader != null && secondHeader != null && firstHeader.Contains(StringTable.C()) && (secondHeader.Contains(StringTable.c()) || secondHeader.Contains(StringTable.D()))) return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Decides whether a range belongs to the appended report. It returns true when the range
        /// starts at or after reportStart minus 10 characters, when its text contains
        /// StringTable.E() or starts with StringTable.e() or StringTable.F(), or when it lies
        /// inside a table that IsReportTable accepts. A negative reportStart means the caller did
        /// not supply it, so it is looked up here. Passing it in saves one lookup per call when
        /// this is used in a loop.
        /// </summary>
        public static bool IsInReportArea(Microsoft.Office.Interop.Word.Range range, int reportStart = -1)
        {
            if (range == null) return false;
            try
            {
                if (reportStart < 0) reportStart = GetReportStart(range.Document);
                // The 10-character slack also counts a range that starts just before the recorded
                // start as report. For example, with reportStart 5000 a range starting at 4992
                // returns true, because 4992 >= 4990.
                if (range.Start >= reportStart - 10) return true;
                string text = range.Text;
                if (!string.IsNullOrEmpty(text) && (text.Contains(StringTable.E()) || text.StartsWith(StringTable.e()) || text.StartsWith(StringTable.F()))) return true;
                // wdWithInTable comes back as a boxed bool, hence the cast. Only the first table
                // of the range is tested, so a range inside a nested table is judged by the table
                // that Tables[1] returns.
                if ((bool)range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable))
                {
                    Microsoft.Office.Interop.Word.Table table = range.Tables[1];
                    if (IsReportTable(table)) return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Returns a new list on every call. A null document gives an empty list rather than null,
        /// so callers can iterate the result directly. checkRulerLines turns on the shape-based
        /// line checks. tolerancePercent affects only those line checks.
        /// </summary>
        public static List<Record> Check(Microsoft.Office.Interop.Word.Document doc, bool checkRulerLines = false, int tolerancePercent = 5)
        {
            List<Record> findings = new List<Record>();
            if (doc == null) return findings;

            RunChecks(doc, findings, checkRulerLines, tolerancePercent);
            return findings;
        }

        /// <summary>
        /// Runs every check in a fixed order against one shared findings list, so the order of
        /// entries in the list follows the order of the calls below. The text-based checks receive
        /// the content string read here instead of each reading doc.Content.Text again.
        /// CheckSigningAuthority filters on findings that are already in the list, so its place
        /// after CheckBody decides which values it treats as already reported.
        /// </summary>
        private static void RunChecks(Microsoft.Office.Interop.Word.Document doc, List<Record> findings, bool checkRulerLines, int tolerancePercent = 5)
        {
            string content = StringTable.A();
            try
            {
                // If reading the text throws, content keeps the StringTable.A() value assigned
                // above. A null Text is coalesced to the same value, so later IndexOf and Contains
                // calls never see null.
                content = doc.Content.Text ?? StringTable.A();
            }
            catch { }

            int index;
            Microsoft.Office.Interop.Word.Table table;
            // Half-open [Start, End) character spans of every table except report tables. The
            // isInTable closure below reads this list, so it is built once here and shared by
            // every call.
            List<Tuple<int, int>> tableRanges = new List<Tuple<int, int>>();
            try
            {
                for (index = 1; index <= doc.Tables.Count; index++)
                {
                    table = doc.Tables[index];
                    // Report tables are left out of the spans. CheckBody drops the report area
                    // separately by comparing positions with GetReportStart.
                    if (IsReportTable(table)) continue;
                    tableRanges.Add(Tuple.Create(table.Range.Start, table.Range.End));
                }
            }
            catch { }

            // A position counts as inside a table when Start <= position < End for any stored
            // span. For example, with a table spanning 100–250, positions 100 and 249 are inside
            // and 250 is outside. The check is a linear scan over the spans on each call.
            Func<int, bool> isInTable = delegate(int position)
            {
                for (int i = 0; i < tableRanges.Count; i++)
                {
                    if (position >= tableRanges[i].Item1 && position < tableRanges[i].Item2) return true;
                }
                return false;
            };

            // These four checks work on page setup, tables and the header block, and need neither
            // the content string nor isInTable. checkRulerLines is forwarded to CheckHeader as
            // well.
            CheckPageSetup(doc, findings);
            CheckTrailingBlankPage(doc, findings);
            CheckTableWidths(doc, findings);
            CheckHeader(doc, findings, checkRulerLines);

            // The remaining checks mostly read the shared content string, and several of them
            // return early when it lacks a marker string they depend on.
            CheckSubjectLine(doc, findings, content);
            CheckAddressee(doc, findings, content);
            CheckBody(doc, findings, isInTable, content);
            CheckRecipients(doc, findings, content);
            CheckSignatureBlock(doc, findings, content);
            CheckSigningAuthority(doc, findings);
            CheckOtherRules(doc, findings);
            CheckAppendixHeading(doc, findings, content);
            CheckDocumentTitle(doc, findings, content);
            CheckFontFamily(doc, findings);

            ProofReader.CheckSpelling(doc, findings);

            // The line-shape check runs last and only on request, so its findings always follow
            // all the others in the list.
            if (checkRulerLines) CheckRulerLines(doc, findings, tolerancePercent);
        }

        /// <summary>
        /// Checks the short horizontal line shapes expected in the header table's first row: one
        /// under the last issuer paragraph in column 1 and one under the paragraph holding the
        /// motto markers in column 2. It first works out expected sizes: the motto line should
        /// match the measured width of the motto text, or a width derived from its font size; the
        /// issuer line should fall within a share of an estimated issuer-text width. It then
        /// classifies each msoLine shape anchored in the header area, checks its width and
        /// horizontal offset, and finally reports missing lines. Any exception ends the method
        /// silently and keeps the findings added so far.
        /// </summary>
        private static void CheckRulerLines(Microsoft.Office.Interop.Word.Document doc, List<Record> findings, int tolerancePercent = 5)
        {
            try
            {
                Microsoft.Office.Interop.Word.PageSetup pageSetup = doc.PageSetup;
                float leftMargin = pageSetup.LeftMargin;
                // Usable text width in points, used only for the default column split below.
                float textWidth = pageSetup.PageWidth - leftMargin - pageSetup.RightMargin;

                // Default boundary between the two header columns: 45% of the text width, measured
                // from the page's left edge. For example, with a 595.3 pt page and margins of 85
                // and 42.5 pt, the text width is 467.8 pt and the split falls at 85 + 210.5 =
                // 295.5 pt.
                float columnSplit = leftMargin + textWidth * 0.45f;
                Microsoft.Office.Interop.Word.Table headerTable = null;

                // Fallback left-column width in points, used to center the issuer line when the
                // line has no cell of its own and no two-column header table has been read.
                float leftColumnWidth = 198.43f;
                int tableStart = -1, tableEnd = -1;
                if (doc.Tables.Count >= 1)
                {
                    try
                    {
                        // The first table in the document is taken as the header table. Its
                        // character span limits which line shapes are examined further down.
                        headerTable = doc.Tables[1];
                        tableStart = headerTable.Range.Start;
                        tableEnd = headerTable.Range.End;
                        if (headerTable.Columns.Count >= 2)
                        {
                            // With at least two columns, the measured left-column width replaces
                            // both the fallback width and the 45% split.
                            leftColumnWidth = headerTable.Columns[1].Width;
                            columnSplit = leftMargin + leftColumnWidth;
                        }
                    }
                    catch { }
                }

                // Converts the percentage to a fraction. For example, the default 5 becomes 0.05,
                // which widens or narrows limits by 5%.
                float tolerance = tolerancePercent / 100.0f;

                // 13 pt is the size assumed when no motto paragraph is found. That size then
                // selects the 158.5 pt fallback width below.
                float mottoFontSize = 13f;
                Microsoft.Office.Interop.Word.Paragraph mottoParagraph = null;

                try
                {
                    // The motto paragraph is the first paragraph in header cell (1, 2) containing
                    // StringTable.f() or StringTable.G(). Without a two-column header table, the
                    // first 25 document paragraphs are searched with the same test.
                    if (headerTable != null && headerTable.Columns.Count >= 2)
                    {
                        Microsoft.Office.Interop.Word.Cell mottoCell = headerTable.Cell(1, 2);
                        foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in mottoCell.Range.Paragraphs)
                        {
                            string text = CleanText(paragraph.Range.Text).Trim();
                            if (text.Contains(StringTable.f()) || text.Contains(StringTable.G()))
                            {
                                mottoFontSize = paragraph.Range.Font.Size;
                                mottoParagraph = paragraph;
                                break;
                            }
                        }
                    }
                    else
                    {
                        int limit = Math.Min(doc.Paragraphs.Count, 25);
                        int index;
                        string text;
                        for (index = 1; index <= limit; index++)
                        {
                            text = CleanText(doc.Paragraphs[index].Range.Text).Trim();
                            if (text.Contains(StringTable.f()) || text.Contains(StringTable.G()))
                            {
                                mottoFontSize = doc.Paragraphs[index].Range.Font.Size;
                                mottoParagraph = doc.Paragraphs[index];
                                break;
                            }
                        }
                    }
                }
                catch { }

                // Defaults used when no issuer paragraph is found: a 12 pt font and 27 characters,
                // which give a 172.8 pt width estimate below.
                float issuerFontSize = 12f;
                int issuerLength = 27;
                Microsoft.Office.Interop.Word.Paragraph issuerParagraph = null;

                try
                {
                    if (headerTable != null && headerTable.Columns.Count >= 2)
                    {
                        Microsoft.Office.Interop.Word.Cell issuerCell = headerTable.Cell(1, 1);
                        List<Microsoft.Office.Interop.Word.Paragraph> issuerParagraphs = new List<Microsoft.Office.Interop.Word.Paragraph>();
                        // Collects the paragraphs of header cell (1, 1) that have at least 3
                        // characters. It stops at the first paragraph that starts with
                        // StringTable.g(), StringTable.H() or StringTable.h(), or that contains
                        // StringTable.I(). That paragraph and all later ones are not part of the
                        // issuer block.
                        foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in issuerCell.Range.Paragraphs)
                        {
                            string text = CleanText(paragraph.Range.Text).Trim();
                            if (!string.IsNullOrEmpty(text) && text.Length >= 3)
                            {
                                if (text.StartsWith(StringTable.g(), StringComparison.OrdinalIgnoreCase) || 
                                    text.StartsWith(StringTable.H(), StringComparison.OrdinalIgnoreCase) || 
                                    text.ToLower().StartsWith(StringTable.h()) || 
                                    text.ToUpper().Contains(StringTable.I()))
                                {
                                    break;
                                }
                                issuerParagraphs.Add(paragraph);
                            }
                        }
                        if (issuerParagraphs.Count > 0)
                        {
                            // The last paragraph collected before the stop marker is the one the
                            // issuer line is measured against, so both its font size and its
                            // length feed the width estimate.
                            issuerParagraph = issuerParagraphs[issuerParagraphs.Count - 1];
                            issuerFontSize = issuerParagraph.Range.Font.Size;
                            // The length counts characters only after both marker sequences are
                            // replaced by StringTable.A(). An empty result leaves the default of
                            // 27.
                            string issuerText = CleanText(issuerParagraph.Range.Text).Replace(StringTable.a(), StringTable.A()).Replace(StringTable.b(), StringTable.A()).Trim();
                            if (issuerText.Length > 0) issuerLength = issuerText.Length;
                        }
                    }
                }
                catch { }

                // Rough width of the issuer text: characters times 7.0 pt at 12.5 pt and above,
                // otherwise times 6.4 pt. For example, 27 characters at 12 pt estimate 172.8 pt,
                // and the same text at 13 pt estimates 189 pt.
                float issuerTextWidth = issuerLength * (issuerFontSize >= 12.5f ? 7.0f : 6.4f);
                float mottoLeft = 0f, mottoRight = 0f, mottoWidth = 0f;
                // When the motto text's real horizontal extent can be measured, the expected
                // motto-line width is exactly that measured width, and tighter tolerances are used
                // further down.
                bool hasMottoBounds = TryGetTextBounds(mottoParagraph, out mottoLeft, out mottoRight, out mottoWidth);
                float expectedMottoLineWidth = hasMottoBounds ? mottoWidth : 158.5f;
                // Fallback widths by font size: within 0.3 pt of 14 gives 170.5, within 0.3 pt of
                // 13 gives 158.5, and any other size is multiplied by 12.192307 and rounded to
                // 0.1. That factor reproduces the 13 pt value (13 × 12.192307 ≈ 158.5); for
                // example, 12 pt gives 146.3 and 15 pt gives 182.9.
                if (!hasMottoBounds)
                {
                    if (Math.Abs(mottoFontSize - 14.0f) < 0.3f) expectedMottoLineWidth = 170.5f;
                    else if (Math.Abs(mottoFontSize - 13.0f) < 0.3f) expectedMottoLineWidth = 158.5f;
                    else expectedMottoLineWidth = (float)Math.Round(mottoFontSize * 12.192307f, 1); 
                }

                bool hasIssuerLine = false;
                bool hasMottoLine = false;

                // Only floating shapes in doc.Shapes are examined, so a line held as an inline
                // shape is not found here.
                if (doc.Shapes != null && doc.Shapes.Count > 0)
                {
                    foreach (Microsoft.Office.Interop.Word.Shape shape in doc.Shapes)
                    {
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine)
                        {
                            Microsoft.Office.Interop.Word.Range anchor = null;
                            // Reading Anchor can throw. A shape whose anchor cannot be read is
                            // skipped entirely.
                            try { anchor = shape.Anchor; } catch { }

                            if (anchor != null)
                            {
                                if (headerTable != null)
                                {
                                    // With a header table, only lines anchored within the table's
                                    // character span count. Without one, only lines anchored
                                    // within the first 800 characters of the document count.
                                    if (anchor.Start < tableStart) continue; 
                                    if (anchor.End > tableEnd) continue;
                                }
                                else
                                {
                                    if (anchor.Start > 800) continue;
                                }

                                Microsoft.Office.Interop.Word.Cell cell = null;
                                try 
                                { 
                                    // Cells throws when the anchor is outside a table. The
                                    // exception is swallowed and cell stays null, which sends the
                                    // shape to the text-based classification below.
                                    if (anchor.Cells.Count > 0) cell = anchor.Cells[1]; 
                                } 
                                catch { }

                                // A line anchored in row 2 or below produces a finding naming the
                                // row, one kind for column 1 and another for later columns. No
                                // width or position check is done for it, and it does not count as
                                // an issuer or motto line.
                                if (cell != null && cell.ColumnIndex == 1 && cell.RowIndex >= 2)
                                {
                                    findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.J(), StringTable.j(), StringTable.K(), string.Format(StringTable.k(), cell.RowIndex), StringTable.A()));
                                }
                                else if (cell != null && cell.ColumnIndex >= 2 && cell.RowIndex >= 2)
                                {
                                    findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.L(), StringTable.l(), StringTable.M(), string.Format(StringTable.m(), cell.RowIndex), StringTable.A()));
                                }
                                else
                                {
                                    // Row-1 lines are classified by their column. Lines outside
                                    // the table are classified from the anchor paragraph's text,
                                    // and failing that, from the shape's horizontal position.
                                    bool isMottoLine = false;
                                    bool isIssuerLine = false;

                                    if (cell != null)
                                    {
                                        if (cell.ColumnIndex == 1 && cell.RowIndex == 1)
                                            isIssuerLine = true;
                                        else if (cell.ColumnIndex >= 2 && cell.RowIndex == 1)
                                            isMottoLine = true;
                                    }
                                    else
                                    {
                                        // Outside a cell the anchor paragraph's text decides. A
                                        // paragraph containing StringTable.g() or StringTable.H()
                                        // gives a finding and leaves both flags false.
                                        // StringTable.f(), StringTable.G() or StringTable.O() mark
                                        // a motto line. The five strings from StringTable.o() to
                                        // StringTable.q() mark an issuer line. Otherwise the side
                                        // of columnSplit on which shape.Left falls decides.
                                        string anchorText = StringTable.A();
                                        try { anchorText = CleanText(anchor.Paragraphs[1].Range.Text).Trim(); } catch { }

                                        if (anchorText.Contains(StringTable.g()) || anchorText.Contains(StringTable.H()))
                                            findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.J(), StringTable.j(), StringTable.N(), StringTable.n(), StringTable.A()));
                                        else if (anchorText.Contains(StringTable.f()) || anchorText.Contains(StringTable.G()) || anchorText.Contains(StringTable.O()))
                                            isMottoLine = true;
                                        else
                                        {
                                            if (anchorText.Length > 0 && (anchorText.Contains(StringTable.o()) || anchorText.Contains(StringTable.P()) || anchorText.Contains(StringTable.p()) || anchorText.Contains(StringTable.Q()) || anchorText.Contains(StringTable.q())))
                                            {
                                                isIssuerLine = true;
                                            }
                                            else
                                            {
                                                float shapeLeft = 0;
                                                try { shapeLeft = shape.Left; } catch { }

                                                if (shapeLeft < columnSplit) isIssuerLine = true; else isMottoLine = true;
                                            }
                                        }
                                    }

                                    // Only the flag is set here, so every issuer line found
                                    // suppresses the missing-line finding, even one that fails the
                                    // width check.
                                    if (isIssuerLine)
                                    {
                                        hasIssuerLine = true;

                                        // The allowed width is 30%–52% of the estimated text
                                        // width, clamped to at least 40 and at most 85 pt. For
                                        // example, an estimate of 172.8 gives 51.84 to 89.86, the
                                        // upper bound clamps to 85, and the 5% tolerance then
                                        // widens the range to 49.25–89.25.
                                        float minWidth = issuerTextWidth * 0.30f;
                                        float maxWidth = issuerTextWidth * 0.52f;
                                        if (minWidth < 40f) minWidth = 40f;
                                        if (maxWidth > 85f) maxWidth = 85f;
                                        // If the estimate is small, the 40 pt floor can exceed the
                                        // upper bound, and the range then collapses to the upper
                                        // bound. For example, 10 characters at 6.4 pt give an
                                        // estimate of 64, so min is 40 and max is 33.28; both
                                        // become 33.28, and the 5% tolerance turns that into
                                        // 31.6–34.9.
                                        if (minWidth > maxWidth) minWidth = maxWidth;

                                        minWidth *= (1.0f - tolerance);
                                        maxWidth *= (1.0f + tolerance);

                                        string expected = string.Format(StringTable.R(), issuerTextWidth * 0.33f, issuerTextWidth * 0.50f, tolerancePercent);
                                        if (shape.Width < minWidth || shape.Width > maxWidth)
                                        {
                                            findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.r(), StringTable.S(), expected, string.Format(StringTable.s(), shape.Width, shape.Width > maxWidth ? StringTable.t() : StringTable.T()), StringTable.A()));
                                        }

                                        try
                                        {
                                            // When the issuer paragraph can be measured, the line
                                            // is expected to be centered under that text.
                                            // Otherwise it is expected to be centered in its cell
                                            // or in the left column.
                                            float expectedLeft = 0f;
                                            bool centered = false;
                                            if (issuerParagraph != null && issuerParagraph.Range.Characters.Count > 0)
                                            {
                                                Microsoft.Office.Interop.Word.Range firstChar = issuerParagraph.Range.Characters[1];
                                                // Count - 1 skips the final character, which in a
                                                // cell paragraph is the end-of-cell or paragraph
                                                // mark. 8 pt is added to that character's left
                                                // position to form the right edge.
                                                Microsoft.Office.Interop.Word.Range lastChar = issuerParagraph.Range.Characters[issuerParagraph.Range.Characters.Count - 1];
                                                float textLeft = Convert.ToSingle(firstChar.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdHorizontalPositionRelativeToTextBoundary));
                                                float textRight = Convert.ToSingle(lastChar.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdHorizontalPositionRelativeToTextBoundary)) + 8f;
                                                if (textLeft > 0f && textRight > textLeft)
                                                {
                                                    // Centers the line between the text edges. For
                                                    // example, with textLeft 20, textRight 180 and a 60
                                                    // pt line, expectedLeft = 20 + (160 − 60) / 2 = 70.
                                                    expectedLeft = textLeft + ((textRight - textLeft - shape.Width) / 2f);
                                                    centered = true;
                                                }
                                            }

                                            if (!centered)
                                            {
                                                float cellWidth = (cell != null) ? cell.Width : leftColumnWidth;
                                                // The fallback centers within the cell width, or
                                                // within leftColumnWidth when the line has no cell.
                                                // For example, (198.43 − 60) / 2 ≈ 69.2 for a 60 pt
                                                // line.
                                                expectedLeft = (cellWidth - shape.Width) / 2f;
                                            }

                                            float offset = Math.Abs(shape.Left - expectedLeft);
                                            // At least 8 pt of offset is always allowed. The
                                            // width-based term only matters for long lines: at 5%
                                            // it reaches 8 pt only when the line is wider than 320
                                            // pt.
                                            float allowedOffset = Math.Max(8.0f, shape.Width * tolerance * 0.5f);
                                            if (offset > allowedOffset)
                                            {
                                                findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.U(), StringTable.u(), string.Format(StringTable.V(), expectedLeft), string.Format(StringTable.v(), shape.Left, offset), StringTable.A()));
                                            }
                                        }
                                        catch { }
                                    }
                                    else if (isMottoLine)
                                    {
                                        hasMottoLine = true;

                                        // With measured bounds the width tolerance is tight: for a
                                        // 158.5 pt motto at 5%, max(2.5, 158.5 × 0.05 × 0.35) ≈
                                        // 2.77 pt. With an estimated width it is the full
                                        // percentage, 158.5 × 0.05 ≈ 7.9 pt.
                                        float widthTolerance = hasMottoBounds ? Math.Max(2.5f, expectedMottoLineWidth * tolerance * 0.35f) : expectedMottoLineWidth * tolerance;
                                        float minWidth = expectedMottoLineWidth - widthTolerance;
                                        float maxWidth = expectedMottoLineWidth + widthTolerance;

                                        string expected = hasMottoBounds ? string.Format(StringTable.w(), expectedMottoLineWidth) : string.Format(StringTable.W(), mottoFontSize, expectedMottoLineWidth, tolerancePercent);
                                        if (shape.Width < minWidth || shape.Width > maxWidth)
                                        {
                                            findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.X(), StringTable.x(), expected, string.Format(StringTable.Y(), shape.Width, shape.Width > maxWidth ? StringTable.Z() : StringTable.y()), StringTable.A()));
                                        }

                                        try
                                        {
                                            // The expected edges start from the measured motto
                                            // bounds. When those are missing, the motto paragraph
                                            // inside the line's own anchor cell is tried next.
                                            float expectedLeft = hasMottoBounds ? mottoLeft : 0f;
                                            float expectedRight = hasMottoBounds ? mottoRight : 0f;
                                            bool hasBounds = hasMottoBounds;

                                            if (!hasBounds && cell != null)
                                            {
                                                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in cell.Range.Paragraphs)
                                                {
                                                    string text = CleanText(paragraph.Range.Text).Trim();
                                                    if (text.Contains(StringTable.f()) || text.Contains(StringTable.G()))
                                                    {
                                                        try {
                                                            float left = 0f; float right = 0f; float width = 0f;
                                                            if (TryGetTextBounds(paragraph, out left, out right, out width))
                                                            {
                                                                expectedLeft = left; expectedRight = right; hasBounds = true;
                                                            }
                                                            else if (paragraph.Range.Characters.Count > 0)
                                                            {
                                                                Microsoft.Office.Interop.Word.Range firstChar = paragraph.Range.Characters[1];
                                                                float charLeft = Convert.ToSingle(firstChar.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdHorizontalPositionRelativeToTextBoundary));
                                                                // A first-character position is used only when it
                                                                // lies inside the cell's width. The right edge is
                                                                // then that position plus the expected width,
                                                                // because no right edge was measured.
                                                                if (charLeft > 0f && charLeft < cell.Width)
                                                                {
                                                                    expectedLeft = charLeft;
                                                                    expectedRight = expectedLeft + expectedMottoLineWidth;
                                                                    hasBounds = true;
                                                                }
                                                            }
                                                        } catch {}
                                                        // Only the first paragraph carrying the motto
                                                        // markers is tried, whether or not its position
                                                        // could be read.
                                                        break;
                                                    }
                                                }
                                            }

                                            // Last fallback: center the expected width in the
                                            // anchor cell, in header column 2, or in a 255 pt
                                            // width, in that order. For example, (255 − 158.5) / 2
                                            // = 48.25.
                                            if (!hasBounds)
                                            {
                                                float cellWidth = 255f;
                                                if (cell != null) { try { cellWidth = cell.Width; } catch {} }
                                                else if (headerTable != null && headerTable.Columns.Count >= 2) { try { cellWidth = headerTable.Columns[2].Width; } catch {} }
                                                expectedLeft = (cellWidth - expectedMottoLineWidth) / 2f;
                                                expectedRight = expectedLeft + expectedMottoLineWidth;
                                            }

                                            float leftOffset = Math.Abs(shape.Left - expectedLeft);
                                            // The right-end offset is only acted on when
                                            // hasMottoBounds is true. Positions found in the
                                            // anchor cell set hasBounds but are judged by their
                                            // left end alone.
                                            float rightOffset = Math.Abs((shape.Left + shape.Width) - expectedRight);

                                            // With measured bounds: max(2.5, w × tol × 0.4), which
                                            // is 3.17 pt for a 158.5 pt line at 5%. Otherwise:
                                            // max(8, w × tol × 0.5), where 8 pt wins over 3.96.
                                            float allowedOffset = hasMottoBounds ? Math.Max(2.5f, expectedMottoLineWidth * tolerance * 0.4f) : Math.Max(8.0f, expectedMottoLineWidth * tolerance * 0.5f);
                                            if (leftOffset > allowedOffset || (hasMottoBounds && rightOffset > allowedOffset))
                                            {
                                                string detail = StringTable.A();
                                                // The message names both ends, the left end only, or
                                                // the right end only. The right-only message can
                                                // only be reached when measured bounds exist,
                                                // because only then can the right end fail alone.
                                                if (leftOffset > allowedOffset && rightOffset > allowedOffset) detail = string.Format(StringTable.z(), leftOffset, rightOffset);
                                                else if (leftOffset > allowedOffset) detail = string.Format(StringTable.aA(), leftOffset, shape.Left, expectedLeft);
                                                else detail = string.Format(StringTable.aa(), rightOffset, shape.Left + shape.Width, expectedRight);

                                                findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.aB(), StringTable.ab(), string.Format(StringTable.aC(), expectedLeft), detail, StringTable.A()));
                                            }
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }
                }

                // Missing-line findings are only raised when a two-column header table exists.
                // Without one, a document with no lines produces no finding here.
                if (headerTable != null && headerTable.Columns.Count >= 2)
                {
                    if (!hasIssuerLine)
                        findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.ac(), StringTable.aD(), StringTable.ad(), StringTable.aE(), StringTable.A()));

                    if (!hasMottoLine)
                        findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.ae(), StringTable.aF(), string.Format(StringTable.af(), expectedMottoLineWidth), StringTable.aG(), StringTable.A()));
                }
            }
            catch { }
        }

        /// <summary>
        /// Measures where the visible text of a paragraph begins and ends, in points from the text
        /// boundary. It finds the first character from the front and the last from the back for
        /// which HasVisibleChar is true. The right edge is read from a collapsed copy placed after
        /// the last character, so the width includes that character. It returns false with all
        /// outputs zero for a null paragraph, no visible character, a COM error, a start position
        /// that is not above 0, or an end that is not beyond the start. Each character visited
        /// costs a COM call.
        /// </summary>
        public static bool TryGetTextBounds(Microsoft.Office.Interop.Word.Paragraph paragraph, out float left, out float right, out float width)
        {
            left = 0; right = 0; width = 0;
            if (paragraph == null) return false;

            try
            {
                Characters characters = paragraph.Range.Characters;
                if (characters == null || characters.Count == 0) return false;

                Microsoft.Office.Interop.Word.Range first = null;
                for (int index = 1; index <= characters.Count; index++)
                {
                    try
                    {
                        // A character whose text cannot be read is skipped, not treated as
                        // invisible; the scan simply moves on.
                        if (HasVisibleChar(characters[index].Text))
                        {
                            first = characters[index];
                            break;
                        }
                    }
                    catch {}
                }
                if (first == null) return false;

                Microsoft.Office.Interop.Word.Range last = null;
                for (int index = characters.Count; index >= 1; index--)
                {
                    try
                    {
                        if (HasVisibleChar(characters[index].Text))
                        {
                            last = characters[index];
                            break;
                        }
                    }
                    catch {}
                }
                if (last == null) return false;

                float startX = Convert.ToSingle(first.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdHorizontalPositionRelativeToTextBoundary));
                // Collapsing a duplicate leaves last unchanged, and the collapsed point after the
                // last character marks its right edge.
                Microsoft.Office.Interop.Word.Range end = last.Duplicate;
                end.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                float endX = Convert.ToSingle(end.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdHorizontalPositionRelativeToTextBoundary));

                // Text that begins exactly at the boundary (startX 0) is rejected along with
                // failed reads, so such a paragraph falls back to the callers' estimates.
                if (startX > 0f && endX > startX)
                {
                    left = startX;
                    right = endX;
                    width = endX - startX;
                    return true;
                }
            }
            catch {}

            return false;
        }

        /// <summary>
        /// Scans the characters in order. A carriage return, line feed, bell (the end-of-cell mark
        /// Word uses) or tab returns false at once, even if a visible character comes later. A
        /// letter, digit, punctuation mark or symbol returns true, and spaces are skipped. For
        /// example, "\tA" gives false and " A" gives true. TryGetTextBounds passes single-character
        /// ranges, so in practice a control character just means that character is not visible.
        /// </summary>
        public static bool HasVisibleChar(string text)
        {
            if (string.IsNullOrEmpty(text)) return false;
            foreach (char ch in text)
            {
                if (ch == '\r' || ch == '\n' || ch == '\a' || ch == '\t')
                    return false; 
                if (char.IsLetterOrDigit(ch) || char.IsPunctuation(ch) || char.IsSymbol(ch))
                    return true; 
            }
            return false;
        }

        /// <summary>
        /// Checks every section's page size and margins, converted to millimetres. The page must be
        /// within 6 mm of A4 in either orientation, and each margin within 1 mm of its expected
        /// value. In IsHd05 mode the expected margins are fixed at 20 top, 20 bottom, 30 left and
        /// 15 right; otherwise they come from AppSettings. For example, a left margin of 82 pt is
        /// 28.93 mm; against 30 mm that is 1.07 mm off, which exceeds 1 and is reported.
        /// </summary>
        private static void CheckPageSetup(Microsoft.Office.Interop.Word.Document doc, List<Record> findings)
        {
            try
            {
                // Settings are loaded before any of the expected values are read below.
                AppSettings.EnsureLoaded();
                bool isHd05 = AppSettings.IsHd05();
                float expectedTop = isHd05 ? 20f : AppSettings.TopMarginMm();
                float expectedBottom = isHd05 ? 20f : AppSettings.BottomMarginMm();
                float expectedLeft = isHd05 ? 30f : AppSettings.LeftMarginMm();
                float expectedRight = isHd05 ? 15f : AppSettings.RightMarginMm();

                int sectionIndex = 0;
                foreach (Microsoft.Office.Interop.Word.Section section in doc.Sections)
                {
                    sectionIndex++;
                    Microsoft.Office.Interop.Word.PageSetup setup = section.PageSetup;
                    float pageWidth = setup.PageWidth / PointsPerMillimeter;
                    float pageHeight = setup.PageHeight / PointsPerMillimeter;
                    float top = setup.TopMargin / PointsPerMillimeter;
                    float bottom = setup.BottomMargin / PointsPerMillimeter;
                    float left = setup.LeftMargin / PointsPerMillimeter;
                    float right = setup.RightMargin / PointsPerMillimeter;

                    // The 6 mm window accepts small deviations from 210 × 297 but not a different
                    // sheet. For example, US Letter at 215.9 × 279.4 mm fits on width but is 17.6
                    // mm short in height, so it fails both tests.
                    bool isPortraitA4 = (Math.Abs(pageWidth - 210f) <= 6f) && (Math.Abs(pageHeight - 297f) <= 6f);
                    bool isLandscapeA4 = (Math.Abs(pageWidth - 297f) <= 6f) && (Math.Abs(pageHeight - 210f) <= 6f);

                    // The section label is only added when there is more than one section, so
                    // single-section messages stay unnumbered.
                    string sectionLabel = doc.Sections.Count > 1 ? string.Format(StringTable.ag(), sectionIndex) : StringTable.A();
                    string modeLabel = isHd05 ? StringTable.ah() : StringTable.aH();

                    if (!isPortraitA4 && !isLandscapeA4)
                    {
                        findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.aI(), StringTable.ai() + sectionLabel + StringTable.aJ() + modeLabel + StringTable.aj(), StringTable.aK(), string.Format(StringTable.ak(), pageWidth, pageHeight), StringTable.aL()));
                    }

                    float leftDiff = Math.Abs(left - expectedLeft);
                    if (leftDiff > 1f) findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.al(), StringTable.aM() + sectionLabel + string.Format(StringTable.am(), expectedLeft, modeLabel), string.Format(StringTable.aN(), expectedLeft), string.Format(StringTable.an(), left, leftDiff), StringTable.aO()));

                    float rightDiff = Math.Abs(right - expectedRight);
                    if (rightDiff > 1f)
                    {
                        // Only the right-margin finding changes its title by mode. The other three
                        // margins use one title each in both modes.
                        string rightTitle = isHd05 ? StringTable.aP() : StringTable.ao();
                        findings.Add(new Record(StringTable.i(), StringTable.A(), rightTitle, StringTable.ap() + sectionLabel + string.Format(StringTable.am(), expectedRight, modeLabel), string.Format(StringTable.aN(), expectedRight), string.Format(StringTable.an(), right, rightDiff), StringTable.aO()));
                    }

                    float topDiff = Math.Abs(top - expectedTop);
                    if (topDiff > 1f) findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.aQ(), StringTable.aq() + sectionLabel + string.Format(StringTable.am(), expectedTop, modeLabel), string.Format(StringTable.aN(), expectedTop), string.Format(StringTable.an(), top, topDiff), StringTable.aO()));

                    float bottomDiff = Math.Abs(bottom - expectedBottom);
                    if (bottomDiff > 1f) findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.aR(), StringTable.ar() + sectionLabel + string.Format(StringTable.am(), expectedBottom, modeLabel), string.Format(StringTable.aN(), expectedBottom), string.Format(StringTable.an(), bottom, bottomDiff), StringTable.aO()));
                }
            }
            catch { }
        }

        /// <summary>
        /// Reports when the last page holds nothing but empty paragraphs. Paragraphs are walked
        /// backwards for as long as they report the last page number. The walk stops at the first
        /// one that is in a table, contains a table or inline shape, or has text left after six
        /// marker sequences are stripped. A finding is added only if the walk saw at least one
        /// blank paragraph and no such content. Single-page documents and failed page counts return
        /// early.
        /// </summary>
        private static void CheckTrailingBlankPage(Microsoft.Office.Interop.Word.Document doc, List<Record> findings)
        {
            try
            {
                if (doc == null || doc.Paragraphs == null || doc.Paragraphs.Count == 0) return;

                int pageCount = 0;
                // A failed statistics call leaves pageCount at 0, which the next line treats like
                // a single-page document.
                try { pageCount = doc.ComputeStatistics(Microsoft.Office.Interop.Word.WdStatistic.wdStatisticPages, Type.Missing); } catch { }
                if (pageCount <= 1) return;

                bool hasContent = false;
                int blankCount = 0;
                for (int index = doc.Paragraphs.Count; index >= 1; index--)
                {
                    Microsoft.Office.Interop.Word.Paragraph paragraph = doc.Paragraphs[index];
                    int page = 0;
                    try { page = (int)paragraph.Range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdActiveEndPageNumber); } catch { }
                    // A paragraph whose page number cannot be read gets 0, which ends the walk as
                    // if the page had changed.
                    if (page != pageCount) break;
                    bool hasObject = false;
                    // Only tables and inline shapes count as objects here; floating shapes are not
                    // examined.
                    try { hasObject = (bool)paragraph.Range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable) || paragraph.Range.Tables.Count > 0 || paragraph.Range.InlineShapes.Count > 0; } catch { }
                    if (hasObject) { hasContent = true; break; }

                    string text = (paragraph.Range.Text != null) ? paragraph.Range.Text.Replace(StringTable.a(), StringTable.A()).Replace(StringTable.b(), StringTable.A()).Replace(StringTable.aS(), StringTable.A()).Replace(StringTable.@as(), StringTable.A()).Replace(StringTable.B(), StringTable.A()).Replace(StringTable.aT(), StringTable.A()).Trim() : StringTable.A();
                    if (!string.IsNullOrEmpty(text)) { hasContent = true; break; }
                    blankCount++;
                }

                if (!hasContent && blankCount > 0)
                {
                    findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.at(), StringTable.aU(), StringTable.au(), string.Format(StringTable.aV(), pageCount), StringTable.av()));
                }
            }
            catch { }
        }

        /// <summary>
        /// Compares the summed column widths of each non-report table with the text width of the
        /// page it sits on, and reports overflow beyond 3 pt, converted at 28.35 pt per cm. For
        /// example, a 480 pt table in a 467.7 pt text area overflows by 12.3 pt, reported as 16.93
        /// cm total and 0.43 cm over. The first table gets kind StringTable.i() and an empty key,
        /// and HighlightFindings skips that kind. Any later table gets kind StringTable.aY() with
        /// its 1-based index as key, which HighlightFindings uses to highlight the whole table.
        /// </summary>
        private static void CheckTableWidths(Microsoft.Office.Interop.Word.Document doc, List<Record> findings)
        {
            try
            {
                if (doc.Tables == null || doc.Tables.Count == 0) return;

                Microsoft.Office.Interop.Word.PageSetup setup = doc.PageSetup;
                float textWidth = setup.PageWidth - setup.LeftMargin - setup.RightMargin;

                // A page counts as landscape when Word says so or when it is wider than it is
                // tall, so a rotated page setup with portrait orientation is still caught.
                bool isLandscape = (setup.Orientation == Microsoft.Office.Interop.Word.WdOrientation.wdOrientLandscape) || (setup.PageWidth > setup.PageHeight);

                bool multiSection = (doc.Sections.Count > 1);

                for (int index = 1; index <= doc.Tables.Count; index++)
                {
                    Microsoft.Office.Interop.Word.Table table = doc.Tables[index];
                    if (IsReportTable(table)) continue;

                    float availableWidth = textWidth;
                    bool landscape = isLandscape;

                    // With several sections, the width and orientation of the section where the
                    // table starts replace the document-level values. If reading them fails, the
                    // document values stay.
                    if (multiSection)
                    {
                        try
                        {
                            Microsoft.Office.Interop.Word.PageSetup sectionSetup = table.Range.Sections[1].PageSetup;
                            availableWidth = sectionSetup.PageWidth - sectionSetup.LeftMargin - sectionSetup.RightMargin;
                            landscape = (sectionSetup.Orientation == Microsoft.Office.Interop.Word.WdOrientation.wdOrientLandscape) || (sectionSetup.PageWidth > sectionSetup.PageHeight);
                        }
                        catch { }
                    }

                    float availableCm = availableWidth / 28.35f;
                    float totalWidth = 0f;
                    
                    int column;
                    for (column = 1; column <= table.Columns.Count; column++)
                    {
                        // Columns[n] throws on tables with mixed cell widths. Unreadable columns
                        // add nothing, so such a table's total can come out too low to be
                        // reported.
                        try { totalWidth += table.Columns[column].Width; } catch { }
                    }

                    float overflow = totalWidth - availableWidth;
                    if (overflow > 3.0f)
                    {
                        float totalCm = totalWidth / 28.35f;
                        float overflowCm = overflow / 28.35f;

                        string orientation = landscape ? StringTable.aw() : StringTable.aW();
                        string tableLabel = (index == 1) ? StringTable.ax() : string.Format(StringTable.aX(), index);
                        string kind = (index == 1) ? StringTable.i() : StringTable.aY();
                        string key = (index == 1) ? StringTable.A() : index.ToString();

                        findings.Add(new Record(kind, key, StringTable.ao(), string.Format(StringTable.ay(), tableLabel, orientation), string.Format(StringTable.aZ(), availableCm, orientation), string.Format(StringTable.az(), totalCm, overflowCm), string.Format(StringTable.aX(), index)));
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns a usable point size for a range. Font.Size reads 9999999 when a range mixes
        /// sizes, and the &lt; 1000 test rejects that. It then takes the size of the first letter
        /// or digit within the first 60 characters. A null range, an error, or no usable character
        /// gives 14. For example, a range with a 12 pt first word followed by 14 pt text returns
        /// 12.
        /// </summary>
        private static float GetFontSize(Microsoft.Office.Interop.Word.Range range)
        {
            if (range == null) return 14.0f;
            try
            {
                float size = range.Font.Size;
                if (size > 0 && size < 1000) return size;

                int count = 0;
                foreach (Microsoft.Office.Interop.Word.Range character in range.Characters)
                {
                    count++;
                    if (count > 60) break; 

                    string text = character.Text;
                    if (!string.IsNullOrEmpty(text) && char.IsLetterOrDigit(text[0]))
                    {
                        float charSize = character.Font.Size;
                        if (charSize > 0 && charSize < 1000) return charSize;
                    }
                }
            }
            catch { }
            return 14.0f; 
        }

        /// <summary>
        /// Checks the line carrying StringTable.BA(): its cleaned text must equal that string
        /// exactly, its size must be 14.5–15.5 pt, it must be bold, and it must be underlined.
        /// Underlining can come from the font or from a line shape anchored near the range.
        /// </summary>
        private static void CheckPartyTitle(Microsoft.Office.Interop.Word.Range range, string text, List<Record> findings, Microsoft.Office.Interop.Word.Document doc)
        {
            try
            {
                if (string.IsNullOrEmpty(text)) return;

                string cleaned = CleanText(text).Trim();
                if (cleaned != StringTable.BA())
                {
                    findings.Add(new Record(StringTable.Ba(), cleaned, StringTable.BB(), StringTable.Bb(), StringTable.BA(), cleaned, StringTable.A()));
                }

                float size = GetFontSize(range);
                if (size < 14.5f || size > 15.5f)
                {
                    findings.Add(new Record(StringTable.Ba(), StringTable.BA(), StringTable.BC(), StringTable.Bc(), StringTable.BD(), string.Format(StringTable.Bd(), size), StringTable.A()));
                }

                // Font.Bold is 0 for not bold, -1 for bold and 9999999 for mixed, so only an
                // entirely non-bold range is reported.
                if (range.Font.Bold == 0)
                {
                    findings.Add(new Record(StringTable.Ba(), StringTable.BA(), StringTable.BB(), StringTable.BE(), StringTable.Be(), StringTable.BF(), StringTable.A()));
                }

                bool hasUnderline = false;
                try
                {
                    // A mixed underline reads as wdUndefined, which is not wdUnderlineNone, so a
                    // partly underlined range counts as underlined.
                    if (range.Font.Underline != Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineNone) hasUnderline = true;
                }
                catch { }

                if (!hasUnderline && doc.Shapes != null && doc.Shapes.Count > 0)
                {
                    try
                    {
                        foreach (Microsoft.Office.Interop.Word.Shape shape in doc.Shapes)
                        {
                            if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine)
                            {
                                Microsoft.Office.Interop.Word.Range anchor = null;
                                try { anchor = shape.Anchor; } catch { }

                                if (anchor != null)
                                {
                                    // A line shape counts when its anchor starts within 300
                                    // characters of the range start, or between the range start
                                    // and 100 characters past its end.
                                    if (Math.Abs(anchor.Start - range.Start) < 300 || (anchor.Start >= range.Start && anchor.Start <= range.End + 100))
                                    {
                                        hasUnderline = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }

                if (!hasUnderline)
                {
                    findings.Add(new Record(StringTable.Ba(), StringTable.BA(), StringTable.Bf(), StringTable.BG(), StringTable.Bg(), StringTable.BH(), StringTable.A()));
                }
            }
            catch { }
        }

        /// <summary>
        /// Header check used in IsHd05 mode. In the first table it reads cell (1, 2) for the
        /// StringTable.BA() line and for title or motto marker lines, which each produce a finding
        /// carrying that paragraph's text. It checks the date line in cell (2, 2) or (1, 2), the
        /// issuer block in cell (1, 1), and a number line starting with StringTable.BL() or
        /// StringTable.Bl() in column 1 of rows 1–2. Whatever was not found is then looked for in
        /// the first 25 paragraphs, and anything still missing is reported. checkRulerLines is
        /// accepted but not read here.
        /// </summary>
        private static void CheckHeaderHd05(Microsoft.Office.Interop.Word.Document doc, List<Record> findings, bool checkRulerLines)
        {
            try
            {
                bool hasPartyTitle = false;
                bool hasNumber = false;

                if (doc.Tables.Count >= 1)
                {
                    Microsoft.Office.Interop.Word.Table table = doc.Tables[1];
                    
                    try
                    {
                        Microsoft.Office.Interop.Word.Cell rightCell = table.Cell(1, 2);
                        foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in rightCell.Range.Paragraphs)
                        {
                            string text = CleanText(paragraph.Range.Text).Trim();
                            if (string.IsNullOrEmpty(text)) continue;

                            string upper = text.ToUpper();
                            if (upper.Contains(StringTable.BA()))
                            {
                                hasPartyTitle = true;
                                CheckPartyTitle(paragraph.Range, text, findings, doc);
                            }

                            // A paragraph qualifies if it contains any of three markers, or both
                            // StringTable.BJ() and StringTable.Bj() together.
                            if (upper.Contains(StringTable.Bh()) || upper.Contains(StringTable.BI()) || upper.Contains(StringTable.Bi()) || (upper.Contains(StringTable.BJ()) && upper.Contains(StringTable.Bj())))
                            {
                                findings.Add(new Record(StringTable.Ba(), text, StringTable.BK(), StringTable.Bk(), StringTable.BA(), text, StringTable.A()));
                            }
                        }
                    }
                    catch { }

                    try
                    {
                        // The date line is taken from row 2 when the table has two or more rows,
                        // and from row 1 otherwise. Cell (2, 2) throws when row 2 is merged, which
                        // skips the date check.
                        if (table.Rows.Count >= 2) CheckDateLineHd05(table.Cell(2, 2).Range, findings);
                        else CheckDateLineHd05(table.Cell(1, 2).Range, findings);
                    }
                    catch { }
                    
                    try
                    {
                        Microsoft.Office.Interop.Word.Cell leftCell = table.Cell(1, 1);
                        CheckIssuerBlockHd05(leftCell.Range, findings);
                    }
                    catch { }

                    try
                    {
                        for (int row = 1; row <= Math.Min(table.Rows.Count, 2); row++)
                        {
                            string cellText = CleanText(table.Cell(row, 1).Range.Text);
                            // The cheap whole-cell search runs first; the paragraphs are scanned
                            // only when the marker appears somewhere in the cell.
                            if (cellText.IndexOf(StringTable.BL(), StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in table.Cell(row, 1).Range.Paragraphs)
                                {
                                    string text = CleanText(paragraph.Range.Text).Trim();
                                    if (text.StartsWith(StringTable.BL(), StringComparison.OrdinalIgnoreCase) || text.StartsWith(StringTable.Bl(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        hasNumber = true;
                                        CheckDocumentNumber(paragraph, findings);
                                        break;
                                    }
                                }
                                if (hasNumber) break;
                            }
                        }
                    }
                    catch { }
                }

                if (!hasPartyTitle || !hasNumber)
                {
                    // The fallback scans only the first 25 paragraphs, and only for what the table
                    // scan did not find.
                    int limit = Math.Min(doc.Paragraphs.Count, 25);
                    for (int index = 1; index <= limit; index++)
                    {
                        Microsoft.Office.Interop.Word.Paragraph paragraph = doc.Paragraphs[index];
                        string raw = paragraph.Range.Text ?? StringTable.A();
                        string upper = CleanText(raw).ToUpper();

                        if (!hasPartyTitle && upper.Contains(StringTable.BA()))
                        {
                            hasPartyTitle = true;
                            try
                            {
                                // Find.Execute redefines the duplicate range to the match, so
                                // CheckPartyTitle then judges the font of just the marker text
                                // instead of the whole paragraph.
                                Microsoft.Office.Interop.Word.Range found = paragraph.Range.Duplicate;
                                found.Find.ClearFormatting();
                                found.Find.Text = StringTable.BA();
                                found.Find.Forward = true;
                                found.Find.Wrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindStop;

                                if (found.Find.Execute())
                                {
                                    CheckPartyTitle(found, StringTable.BA(), findings, doc);
                                }
                                else
                                {
                                    CheckPartyTitle(paragraph.Range, StringTable.BA(), findings, doc);
                                }
                            }
                            catch 
                            {
                                CheckPartyTitle(paragraph.Range, StringTable.BA(), findings, doc);
                            }
                        }
                        
                        if (!hasNumber)
                        {
                            // After the first paragraph matching any of these five markers, the
                            // number counts as found and later paragraphs are not checked.
                            if (upper.StartsWith(StringTable.Bl()) || upper.Contains(StringTable.BM()) || upper.Contains(StringTable.Bm()) || upper.Contains(StringTable.BN()) || upper.Contains(StringTable.H()))
                            {
                                hasNumber = true;
                                CheckDocumentNumber(paragraph, findings);
                            }
                        }
                    }
                }

                if (!hasPartyTitle)
                {
                    findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.Bn(), StringTable.BO(), StringTable.BA(), StringTable.Bo(), StringTable.A()));
                }

                if (!hasNumber)
                {
                    findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.BP(), StringTable.Bp(), StringTable.BQ(), StringTable.Bq(), StringTable.A()));
                }
            }
            catch { }
        }

        /// <summary>
        /// Date-line check used in IsHd05 mode. A paragraph is the date line when its lower-cased
        /// text contains all three of StringTable.BR(), StringTable.Br() and StringTable.BS().
        /// Matches of the StringTable.Bs() and StringTable.BV() patterns each produce a finding
        /// whose message and suggestion embed capture group 1. The paragraph must also be italic,
        /// 13.5–14.5 pt as read by GetFontSize, and aligned right or center. Every paragraph that
        /// qualifies is checked, not only the first.
        /// </summary>
        private static void CheckDateLineHd05(Microsoft.Office.Interop.Word.Range range, List<Record> findings)
        {
            try
            {
                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in range.Paragraphs)
                {
                    string text = CleanText(paragraph.Range.Text).Trim();
                    if (string.IsNullOrEmpty(text)) continue;

                    if (text.ToLower().Contains(StringTable.BR()) && text.ToLower().Contains(StringTable.Br()) && text.ToLower().Contains(StringTable.BS()))
                    {
                        Match dayMatch = Regex.Match(text, StringTable.Bs(), RegexOptions.IgnoreCase);
                        if (dayMatch.Success)
                        {
                            findings.Add(new Record(StringTable.Ba(), dayMatch.Value, StringTable.BT(), StringTable.Bt() + dayMatch.Groups[1].Value + StringTable.BU(), StringTable.Bu() + dayMatch.Groups[1].Value, dayMatch.Value, StringTable.A()));
                        }

                        Match monthMatch = Regex.Match(text, StringTable.BV(), RegexOptions.IgnoreCase);
                        if (monthMatch.Success)
                        {
                            findings.Add(new Record(StringTable.Ba(), monthMatch.Value, StringTable.Bv(), StringTable.BW() + monthMatch.Groups[1].Value + StringTable.BU(), StringTable.Bw() + monthMatch.Groups[1].Value, monthMatch.Value, StringTable.A()));
                        }

                        if (paragraph.Range.Font.Italic == 0)
                        {
                            findings.Add(new Record(StringTable.Ba(), text, StringTable.BX(), StringTable.Bx(), StringTable.BY(), StringTable.By(), StringTable.A()));
                        }

                        float size = GetFontSize(paragraph.Range);
                        if (size < 13.5f || size > 14.5f)
                        {
                            findings.Add(new Record(StringTable.Ba(), text, StringTable.BZ(), StringTable.Bz(), StringTable.bA(), string.Format(StringTable.Bd(), size), StringTable.A()));
                        }
                        
                        // Both right and centered alignment are accepted; left, justified and
                        // other values are reported.
                        if (paragraph.Alignment != Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphRight && paragraph.Alignment != Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter)
                        {
                            findings.Add(new Record(StringTable.Ba(), text, StringTable.ba(), StringTable.bB(), StringTable.bb(), StringTable.bC(), StringTable.A()));
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Issuer-block check used in IsHd05 mode. It collects the non-empty paragraphs of the cell
        /// until it meets the separator StringTable.bc() or a paragraph starting with a number or
        /// subject prefix, or containing StringTable.bd() or StringTable.bE(). Without the
        /// separator, a finding targets the last collected line, or StringTable.be() when none was
        /// collected. A single line must be bold and 13.5–14.5 pt. With several lines, the last
        /// must be bold and in range, and each earlier line must not be bold and must be in range.
        /// </summary>
        private static void CheckIssuerBlockHd05(Microsoft.Office.Interop.Word.Range range, List<Record> findings)
        {
            try
            {
                List<Microsoft.Office.Interop.Word.Paragraph> lines = new List<Microsoft.Office.Interop.Word.Paragraph>();
                bool hasSeparator = false;

                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in range.Paragraphs)
                {
                    string text = CleanText(paragraph.Range.Text).Trim();
                    if (string.IsNullOrEmpty(text)) continue;

                    // Hitting the separator ends collection, so lines after it are never part of
                    // the block.
                    if (text == StringTable.bc() || text.Contains(StringTable.bc()))
                    {
                        hasSeparator = true;
                        break;
                    }

                    if (text.StartsWith(StringTable.BL(), StringComparison.OrdinalIgnoreCase) || text.StartsWith(StringTable.Bl(), StringComparison.OrdinalIgnoreCase) || text.ToLower().StartsWith(StringTable.bD()) || text.ToLower().StartsWith(StringTable.h()) || text.Contains(StringTable.bd()) || text.Contains(StringTable.bE()))
                    {
                        break;
                    }

                    lines.Add(paragraph);
                }

                if (!hasSeparator) findings.Add(new Record(StringTable.Ba(), lines.Count > 0 ? CleanText(lines[lines.Count - 1].Range.Text).Trim() : StringTable.be(), StringTable.bF(), StringTable.bf(), StringTable.bc(), StringTable.bG(), StringTable.A()));

                if (lines.Count == 1)
                {
                    Microsoft.Office.Interop.Word.Paragraph single = lines[0];
                    string singleText = CleanText(single.Range.Text).Trim();

                    if (single.Range.Font.Bold == 0) findings.Add(new Record(StringTable.Ba(), singleText, StringTable.bg(), StringTable.bH(), StringTable.bh(), singleText, StringTable.A()));

                    float size = GetFontSize(single.Range);
                    if (size < 13.5f || size > 14.5f)
                        findings.Add(new Record(StringTable.Ba(), singleText, StringTable.bI(), StringTable.bi(), StringTable.bA(), string.Format(StringTable.Bd(), size), StringTable.A()));
                }
                else if (lines.Count >= 2)
                {
                    int lastIndex = lines.Count - 1;
                    
                    Microsoft.Office.Interop.Word.Paragraph last = lines[lastIndex];
                    string lastText = CleanText(last.Range.Text).Trim();
                    if (last.Range.Font.Bold == 0) findings.Add(new Record(StringTable.Ba(), lastText, StringTable.bg(), StringTable.bH(), StringTable.bh(), lastText, StringTable.A()));

                    float lastSize = GetFontSize(last.Range);
                    if (lastSize < 13.5f || lastSize > 14.5f) findings.Add(new Record(StringTable.Ba(), lastText, StringTable.bI(), StringTable.bi(), StringTable.bA(), string.Format(StringTable.Bd(), lastSize), StringTable.A()));

                    for (int index = 0; index < lastIndex; index++)
                    {
                        Microsoft.Office.Interop.Word.Paragraph item = lines[index];
                        string itemText = CleanText(item.Range.Text).Trim();

                        if (item.Range.Font.Bold != 0)
                        {
                            findings.Add(new Record(StringTable.Ba(), itemText, StringTable.bI(), StringTable.bJ(), StringTable.bj(), itemText, StringTable.A()));
                        }

                        // Earlier lines read Font.Size directly, so a line mixing sizes reads
                        // 9999999 and is reported as out of range.
                        float itemSize = item.Range.Font.Size;
                        if (itemSize < 13.5f || itemSize > 14.5f)
                        {
                            findings.Add(new Record(StringTable.Ba(), itemText, StringTable.bI(), StringTable.bK(), StringTable.bA(), string.Format(StringTable.Bd(), itemSize), StringTable.A()));
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks a document-number paragraph. It flags text starting with StringTable.g(),
        /// StringTable.H() or StringTable.bk(), showing at most 20 characters. The first
        /// StringTable.bM() match has its three groups reformatted through StringTable.bm() as a
        /// suggestion, and the first StringTable.bO() match is reported with its group 1. The
        /// paragraph must be 13.5–14.5 pt and neither italic nor bold; a mixed value of 9999999
        /// counts as italic or bold.
        /// </summary>
        private static void CheckDocumentNumber(Microsoft.Office.Interop.Word.Paragraph paragraph, List<Record> findings)
        {
            try
            {
                string text = CleanText(paragraph.Range.Text).Trim();

                if (text.StartsWith(StringTable.g(), StringComparison.OrdinalIgnoreCase) || 
                    text.StartsWith(StringTable.H(), StringComparison.OrdinalIgnoreCase) || 
                    text.StartsWith(StringTable.bk(), StringComparison.OrdinalIgnoreCase))
                {
                    findings.Add(new Record(StringTable.Ba(), text.Length > 20 ? text.Substring(0, 20) : text, StringTable.BP(), StringTable.bL(), StringTable.bl(), text, StringTable.A()));
                }

                Match numberMatch = Regex.Match(text, StringTable.bM());
                if (numberMatch.Success)
                {
                    string number = numberMatch.Groups[1].Value;
                    string typeCode = numberMatch.Groups[2].Value;
                    string issuerCode = numberMatch.Groups[3].Value;
                    string suggestion = string.Format(StringTable.bm(), number, typeCode, issuerCode);
                    findings.Add(new Record(StringTable.Ba(), numberMatch.Value, StringTable.bN(), StringTable.bn() + suggestion + StringTable.BU(), suggestion, numberMatch.Value, StringTable.A()));
                }

                Match codeMatch = Regex.Match(text, StringTable.bO(), RegexOptions.IgnoreCase);
                if (codeMatch.Success)
                {
                    findings.Add(new Record(StringTable.Ba(), codeMatch.Value, StringTable.bo(), StringTable.bP() + codeMatch.Groups[1].Value + StringTable.BU(), StringTable.bp() + codeMatch.Groups[1].Value, codeMatch.Value, StringTable.A()));
                }

                float size = paragraph.Range.Font.Size;
                if (size < 13.5f || size > 14.5f)
                {
                    findings.Add(new Record(StringTable.Ba(), text, StringTable.bQ(), StringTable.bq(), StringTable.bA(), string.Format(StringTable.Bd(), size), StringTable.A()));
                }

                if (paragraph.Range.Font.Italic != 0 || paragraph.Range.Font.Bold != 0)
                {
                    findings.Add(new Record(StringTable.Ba(), text, StringTable.bQ(), StringTable.bR(), StringTable.br(), StringTable.bS(), StringTable.A()));
                }
            }
            catch { }
        }

        /// <summary>
        /// Header check. In IsHd05 mode it delegates to CheckHeaderHd05 and returns; that call sits
        /// outside the catch. Otherwise, in the first table's cell (1, 2), a title line must
        /// contain StringTable.bU() or StringTable.bu(), be 11.5–13.5 pt and be bold, and a motto
        /// line must avoid six strings, contain StringTable.Cc(), be 12.5–14.5 pt and be bold. Date
        /// line, issuer block and number size are checked as in the IsHd05 variant. The fallback
        /// over all paragraphs only sets presence flags and applies no formatting checks.
        /// </summary>
        private static void CheckHeader(Microsoft.Office.Interop.Word.Document doc, List<Record> findings, bool checkRulerLines)
        {
            if (AppSettings.IsHd05())
            {
                CheckHeaderHd05(doc, findings, checkRulerLines);
                return;
            }

            try
            {
                bool hasNationalTitle = false;
                bool hasMotto = false;
                bool hasNumber = false;

                if (doc.Tables.Count >= 1)
                {
                    Microsoft.Office.Interop.Word.Table table = doc.Tables[1];
                    
                    try
                    {
                        Microsoft.Office.Interop.Word.Cell rightCell = table.Cell(1, 2);
                        foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in rightCell.Range.Paragraphs)
                        {
                            string text = CleanText(paragraph.Range.Text);
                            if (string.IsNullOrEmpty(text)) continue;

                            string upper = text.ToUpper();
                            bool isTitleLine = upper.Contains(StringTable.Bh()) || upper.Contains(StringTable.BI()) || upper.Contains(StringTable.Bi());
                            if (isTitleLine)
                            {
                                hasNationalTitle = true;
                                // The title-line finding fires when the line contains
                                // StringTable.Bi() or StringTable.bs(), even if StringTable.bU()
                                // is present as well.
                                if (upper.Contains(StringTable.Bi()) || upper.Contains(StringTable.bs()))
                                    findings.Add(new Record(StringTable.Ba(), StringTable.Bi(), StringTable.bT(), StringTable.bt(), StringTable.bU(), text, StringTable.A()));

                                if (!text.Contains(StringTable.bU()) && !text.Contains(StringTable.bu()))
                                    findings.Add(new Record(StringTable.Ba(), text, StringTable.bV(), StringTable.bv(), StringTable.bU(), text, StringTable.A()));

                                float size = paragraph.Range.Font.Size;
                                if (size < 11.5f || size > 13.5f) findings.Add(new Record(StringTable.Ba(), StringTable.bU(), StringTable.bW(), StringTable.bw(), StringTable.bX(), string.Format(StringTable.Bd(), size), StringTable.A()));
                                if (paragraph.Range.Font.Bold == 0) findings.Add(new Record(StringTable.Ba(), StringTable.bU(), StringTable.bx(), StringTable.bY(), StringTable.Be(), StringTable.BF(), StringTable.A()));
                            }

                            if (upper.Contains(StringTable.BJ()) && upper.Contains(StringTable.Bj()))
                            {
                                hasMotto = true;
                                if (text.Contains(StringTable.by()) || text.Contains(StringTable.bZ()) || 
                                    text.Contains(StringTable.bz()) || text.Contains(StringTable.CA()) || 
                                    text.Contains(StringTable.Ca()) || text.Contains(StringTable.CB()))
                                {
                                    findings.Add(new Record(StringTable.Ba(), text, StringTable.Cb(), StringTable.CC(), StringTable.Cc(), text, StringTable.A()));
                                }

                                if (!text.Contains(StringTable.Cc()))
                                    findings.Add(new Record(StringTable.Ba(), StringTable.Cc(), StringTable.CD(), StringTable.Cd(), StringTable.Cc(), text, StringTable.A()));

                                float mottoSize = paragraph.Range.Font.Size;
                                if (mottoSize < 12.5f || mottoSize > 14.5f) findings.Add(new Record(StringTable.Ba(), StringTable.Cc(), StringTable.CE(), StringTable.Ce(), StringTable.CF(), string.Format(StringTable.Bd(), mottoSize), StringTable.A()));
                                if (paragraph.Range.Font.Bold == 0) findings.Add(new Record(StringTable.Ba(), StringTable.Cc(), StringTable.Cf(), StringTable.CG(), StringTable.Be(), StringTable.BF(), StringTable.A()));
                            }
                        }
                    }
                    catch { }

                    try
                    {
                        if (table.Rows.Count >= 2) CheckDateLine(table.Cell(2, 2).Range, findings);
                        else CheckDateLine(table.Cell(1, 2).Range, findings);
                    }
                    catch { }

                    try
                    {
                        Microsoft.Office.Interop.Word.Cell leftCell = table.Cell(1, 1);
                        CheckIssuerBlock(leftCell.Range, findings);
                    }
                    catch { }

                    try
                    {
                        for (int row = 1; row <= Math.Min(table.Rows.Count, 2); row++)
                        {
                            string cellText = CleanText(table.Cell(row, 1).Range.Text);
                            if (cellText.IndexOf(StringTable.g(), StringComparison.OrdinalIgnoreCase) >= 0 || cellText.IndexOf(StringTable.H(), StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                // The number counts as found as soon as the cell contains
                                // StringTable.g() or StringTable.H() anywhere. Only paragraphs
                                // that start with one of them get the size check, and the first
                                // qualifying row ends the loop.
                                hasNumber = true;
                                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in table.Cell(row, 1).Range.Paragraphs)
                                {
                                    string text = CleanText(paragraph.Range.Text).Trim();
                                    if (text.StartsWith(StringTable.g(), StringComparison.OrdinalIgnoreCase) || text.StartsWith(StringTable.H(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        float size = paragraph.Range.Font.Size;
                                        if (size < 11.5f || size > 13.5f) findings.Add(new Record(StringTable.Ba(), text, StringTable.Cg(), StringTable.CH(), StringTable.bX(), string.Format(StringTable.Bd(), size), StringTable.A()));
                                    }
                                }
                                break;
                            }
                        }
                    }
                    catch { }
                }

                // Unlike the IsHd05 variant, this fallback walks every paragraph in the document,
                // including any report appended earlier.
                if (!hasNationalTitle || !hasMotto || !hasNumber)
                {
                    foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in doc.Paragraphs)
                    {
                        string upper = CleanText(paragraph.Range.Text).ToUpper();
                        if (!hasNationalTitle && (upper.Contains(StringTable.bU()) || upper.Contains(StringTable.bu()) || upper.Contains(StringTable.Bh()))) hasNationalTitle = true;
                        if (!hasMotto && upper.Contains(StringTable.BJ()) && upper.Contains(StringTable.Bj())) hasMotto = true;
                        if (!hasNumber && (upper.StartsWith(StringTable.H()) || upper.Contains(StringTable.Ch()) || upper.Contains(StringTable.H()))) hasNumber = true;
                    }
                }

                if (!hasNationalTitle)
                {
                    findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.CI(), StringTable.Ci(), StringTable.bU(), StringTable.Bo(), StringTable.A()));
                }

                if (!hasMotto)
                {
                    findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.CJ(), StringTable.Cj(), StringTable.Cc(), StringTable.Bo(), StringTable.A()));
                }

                if (!hasNumber)
                {
                    findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.CK(), StringTable.Ck(), StringTable.CL(), StringTable.Cl(), StringTable.A()));
                }
            }
            catch { }
        }

        /// <summary>
        /// Date-line check outside IsHd05 mode. Detection, the two pattern findings, italic and
        /// alignment work as in CheckDateLineHd05. The size is read straight from Font.Size with a
        /// 12.5–14.5 pt window, so a mixed-size date line reads 9999999 and is reported.
        /// </summary>
        private static void CheckDateLine(Microsoft.Office.Interop.Word.Range range, List<Record> findings)
        {
            try
            {
                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in range.Paragraphs)
                {
                    string text = CleanText(paragraph.Range.Text);
                    if (string.IsNullOrEmpty(text)) continue;

                    if (text.ToLower().Contains(StringTable.BR()) && text.ToLower().Contains(StringTable.Br()) && text.ToLower().Contains(StringTable.BS()))
                    {
                        Match dayMatch = Regex.Match(text, StringTable.Bs(), RegexOptions.IgnoreCase);
                        if (dayMatch.Success)
                        {
                            findings.Add(new Record(StringTable.Ba(), dayMatch.Value, StringTable.BT(), StringTable.Bt() + dayMatch.Groups[1].Value + StringTable.BU(), StringTable.Bu() + dayMatch.Groups[1].Value, dayMatch.Value, StringTable.A()));
                        }

                        Match monthMatch = Regex.Match(text, StringTable.BV(), RegexOptions.IgnoreCase);
                        if (monthMatch.Success)
                        {
                            findings.Add(new Record(StringTable.Ba(), monthMatch.Value, StringTable.Bv(), StringTable.BW() + monthMatch.Groups[1].Value + StringTable.BU(), StringTable.Bw() + monthMatch.Groups[1].Value, monthMatch.Value, StringTable.A()));
                        }

                        if (paragraph.Range.Font.Italic == 0)
                        {
                            findings.Add(new Record(StringTable.Ba(), text, StringTable.BX(), StringTable.Bx(), StringTable.BY(), StringTable.By(), StringTable.A()));
                        }

                        float size = paragraph.Range.Font.Size;
                        if (size < 12.5f || size > 14.5f)
                        {
                            findings.Add(new Record(StringTable.Ba(), text, StringTable.CM(), StringTable.Cm(), StringTable.CF(), string.Format(StringTable.Bd(), size), StringTable.A()));
                        }
                        
                        if (paragraph.Alignment != Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphRight && paragraph.Alignment != Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter)
                        {
                            findings.Add(new Record(StringTable.Ba(), text, StringTable.ba(), StringTable.bB(), StringTable.bb(), StringTable.bC(), StringTable.A()));
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Issuer-block check outside IsHd05 mode. Paragraphs shorter than 3 characters are skipped
        /// rather than collected. Collection stops at number, subject or StringTable.I() markers
        /// and at StringTable.bd() or StringTable.bE(). No separator is required. Sizes are checked
        /// against 11.5–13.5 pt, and the bold rules match the IsHd05 variant: the last line bold,
        /// earlier lines not.
        /// </summary>
        private static void CheckIssuerBlock(Microsoft.Office.Interop.Word.Range range, List<Record> findings)
        {
            try
            {
                List<Microsoft.Office.Interop.Word.Paragraph> lines = new List<Microsoft.Office.Interop.Word.Paragraph>();

                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in range.Paragraphs)
                {
                    string text = CleanText(paragraph.Range.Text).Trim();
                    if (string.IsNullOrEmpty(text)) continue;
                    if (text.Length < 3) continue; 

                    if (text.StartsWith(StringTable.g(), StringComparison.OrdinalIgnoreCase) || 
                        text.StartsWith(StringTable.H(), StringComparison.OrdinalIgnoreCase) || 
                        text.ToLower().StartsWith(StringTable.h()) || 
                        text.ToUpper().Contains(StringTable.I()) || 
                        text.Contains(StringTable.bd()) || 
                        text.Contains(StringTable.bE()))
                    {
                        break;
                    }

                    lines.Add(paragraph);
                }

                if (lines.Count == 1)
                {
                    Microsoft.Office.Interop.Word.Paragraph single = lines[0];
                    string singleText = CleanText(single.Range.Text).Trim();

                    if (single.Range.Font.Bold == 0) findings.Add(new Record(StringTable.Ba(), singleText, StringTable.CN(), StringTable.Cn(), StringTable.CO(), singleText, StringTable.A()));

                    float size = GetFontSize(single.Range);
                    if (size < 11.5f || size > 13.5f)
                        findings.Add(new Record(StringTable.Ba(), singleText, StringTable.Co(), StringTable.CP(), StringTable.bX(), string.Format(StringTable.Bd(), size), StringTable.A()));
                }
                else if (lines.Count >= 2)
                {
                    int lastIndex = lines.Count - 1;
                    
                    Microsoft.Office.Interop.Word.Paragraph last = lines[lastIndex];
                    string lastText = CleanText(last.Range.Text).Trim();
                    if (last.Range.Font.Bold == 0) findings.Add(new Record(StringTable.Ba(), lastText, StringTable.CN(), StringTable.Cn(), StringTable.CO(), lastText, StringTable.A()));

                    float lastSize = GetFontSize(last.Range);
                    if (lastSize < 11.5f || lastSize > 13.5f) findings.Add(new Record(StringTable.Ba(), lastText, StringTable.Co(), StringTable.CP(), StringTable.bX(), string.Format(StringTable.Bd(), lastSize), StringTable.A()));

                    for (int index = 0; index < lastIndex; index++)
                    {
                        Microsoft.Office.Interop.Word.Paragraph item = lines[index];
                        string itemText = CleanText(item.Range.Text).Trim();

                        if (item.Range.Font.Bold != 0)
                        {
                            findings.Add(new Record(StringTable.Ba(), itemText, StringTable.Cp(), StringTable.CQ(), StringTable.bj(), itemText, StringTable.A()));
                        }

                        float itemSize = item.Range.Font.Size;
                        if (itemSize < 11.5f || itemSize > 13.5f)
                        {
                            findings.Add(new Record(StringTable.Ba(), itemText, StringTable.Cq(), StringTable.CR(), StringTable.bX(), string.Format(StringTable.Bd(), itemSize), StringTable.A()));
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Splits a recital-style line, one that starts with StringTable.Cr(), into the text before
        /// its closing punctuation, that punctuation character, and anything after it. It first
        /// tries the StringTable.CS() pattern, whose named groups give the head and the ending, and
        /// rejects heads ending in StringTable.CT(), StringTable.Ct() or StringTable.CU(). Failing
        /// that, for text ending in StringTable.CV(), it uses the last '.' or ';' found at index 6
        /// or later, ignoring one preceded by StringTable.CT(). On false, body holds the original
        /// text (not the cleaned text), ending is '\0' and rest is StringTable.A().
        /// </summary>
        public static bool TrySplitTrailingPunctuation(string text, out string body, out char ending, out string rest)
        {
            body = text ?? StringTable.A();
            ending = '\0';
            rest = StringTable.A();

            if (string.IsNullOrEmpty(text)) return false;

            // The marker sequences are removed outright here rather than replaced, so the
            // positions used below refer to this stripped string.
            string cleaned = CleanText(text).Replace(StringTable.a(), StringTable.A()).Replace(StringTable.b(), StringTable.A()).Replace(StringTable.aS(), StringTable.A()).Trim();
            if (!cleaned.StartsWith(StringTable.Cr(), StringComparison.OrdinalIgnoreCase)) return false;

            Match match = Regex.Match(cleaned, StringTable.CS(), RegexOptions.IgnoreCase);
            if (match.Success)
            {
                string head = match.Groups[StringTable.Cs()].Value.Trim();
                if (!head.EndsWith(StringTable.CT(), StringComparison.OrdinalIgnoreCase) && !head.EndsWith(StringTable.Ct(), StringComparison.OrdinalIgnoreCase) && !head.EndsWith(StringTable.CU(), StringComparison.OrdinalIgnoreCase))
                {
                    body = head;
                    ending = match.Groups[StringTable.Cu()].Value[0];
                    // rest starts at the combined length of the head and ending groups, counted
                    // from index 0 of cleaned, and is then trimmed.
                    rest = cleaned.Substring(match.Groups[StringTable.Cs()].Length + match.Groups[StringTable.Cu()].Length).Trim();
                    return true;
                }
            }

            if (cleaned.EndsWith(StringTable.CV()))
            {
                int splitAt = -1;
                char splitChar = '\0';

                // The scan starts one character before the end, so the final character is never a
                // split point, and it stops at index 6, so punctuation in the first six characters
                // is never used. For example, in a 40-character line whose last ';' is at index
                // 30, body is characters 0–29 trimmed, ending is ';', and rest is everything from
                // index 31, trimmed.
                for (int position = cleaned.Length - 2; position >= 6; position--)
                {
                    if (cleaned[position] == '.' || cleaned[position] == ';')
                    {
                        if (position >= 2 && cleaned.Substring(position - 2, 2).Equals(StringTable.CT(), StringComparison.OrdinalIgnoreCase)) continue;

                        splitAt = position;
                        splitChar = cleaned[position];
                        break;
                    }
                }

                if (splitAt > 0)
                {
                    body = cleaned.Substring(0, splitAt).Trim();
                    ending = splitChar;
                    rest = cleaned.Substring(splitAt + 1).Trim();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks body paragraphs: those outside non-report tables and before the report area. For
        /// each one it runs four trigger-and-pattern word checks, the company-name italics check, a
        /// signing-authority pattern, a whole-paragraph pattern, closing-marker placement and, for
        /// paragraphs longer than 45 characters that are not titles or exempt prefixes, alignment,
        /// first-line indent, a forbidden string, a spacing pattern and (in IsHd05 mode) font size.
        /// Afterwards it reports repeated closing markers and checks that every recital except the
        /// last ends with ';' and the last with '.'.
        /// </summary>
        private static void CheckBody(Microsoft.Office.Interop.Word.Document doc, List<Record> findings, Func<int, bool> isInTable = null, string content = null)
        {
            try
            {
                // Called from RunChecks the predicate is supplied. Without one, the same
                // report-table-free spans are rebuilt here so the method still works when called
                // on its own.
                if (isInTable == null)
                {
                    List<Tuple<int, int>> tableRanges = new List<Tuple<int, int>>();
                    int index;
                    try
                    {
                        for (index = 1; index <= doc.Tables.Count; index++)
                        {
                            Microsoft.Office.Interop.Word.Table table = doc.Tables[index];
                            if (IsReportTable(table)) continue;
                            tableRanges.Add(Tuple.Create(table.Range.Start, table.Range.End));
                        }
                    }
                    catch { }

                    isInTable = delegate(int position)
                    {
                        for (int i = 0; i < tableRanges.Count; i++)
                        {
                            if (position >= tableRanges[i].Item1 && position < tableRanges[i].Item2) return true;
                        }
                        return false;
                    };
                }

                List<Microsoft.Office.Interop.Word.Paragraph> recitals = new List<Microsoft.Office.Interop.Word.Paragraph>();

                int closingCount = 0;
                Microsoft.Office.Interop.Word.Table signatureTable = null;

                int tableIndex;
                // Searching from the last table backwards makes the last qualifying two-column
                // table the signature table.
                for (tableIndex = doc.Tables.Count; tableIndex >= 1; tableIndex--)
                {
                    Microsoft.Office.Interop.Word.Table candidate = doc.Tables[tableIndex];
                    if (IsReportTable(candidate)) continue;

                    try
                    {
                        if (candidate.Columns.Count >= 2)
                        {
                            string tableText = CleanText(candidate.Range.Text).ToUpper();
                            if (tableText.Contains(StringTable.Cv()) || tableText.Contains(StringTable.CW()) || tableText.Contains(StringTable.Cw()) || tableText.Contains(StringTable.CX()) || tableText.Contains(StringTable.Cx()) || tableText.Contains(StringTable.CY()) || tableText.Contains(StringTable.Cy()) || tableText.Contains(StringTable.CZ()) || tableText.Contains(StringTable.Cz()))
                            {
                                signatureTable = candidate;
                                break;
                            }
                        }
                    }
                    catch { }
                }

                int reportStart = GetReportStart(doc);

                // Copying the COM collection to a list allows 0-based indexed look-ahead and
                // several passes without enumerating doc.Paragraphs again.
                List<Microsoft.Office.Interop.Word.Paragraph> paragraphs = new List<Microsoft.Office.Interop.Word.Paragraph>();
                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in doc.Paragraphs)
                {
                    paragraphs.Add(paragraph);
                }

                Microsoft.Office.Interop.Word.Paragraph lastParagraph = null;
                // The last body paragraph is the final non-empty paragraph that lies before the
                // report area, outside tables and before the signature table. It is the only place
                // where a closing marker is accepted.
                for (int position = paragraphs.Count - 1; position >= 0; position--)
                {
                    Microsoft.Office.Interop.Word.Paragraph candidateParagraph = paragraphs[position];
                    Microsoft.Office.Interop.Word.Range candidateRange = candidateParagraph.Range;
                    if (candidateRange.Start >= reportStart - 10) continue;
                    if (isInTable(candidateRange.Start)) continue; 

                    if (signatureTable != null && candidateRange.Start >= signatureTable.Range.Start) continue; 

                    string trimmed = candidateRange.Text != null ? candidateRange.Text.Replace(StringTable.a(), StringTable.A()).Replace(StringTable.b(), StringTable.A()).Replace(StringTable.aS(), StringTable.A()).Trim() : StringTable.A();
                    if (trimmed.Length > 0) 
                    {
                        lastParagraph = candidateParagraph;
                        break;
                    }
                }

                // -1 means no such paragraph was found. Every closing marker is then reported as
                // misplaced.
                int lastStart = lastParagraph != null ? lastParagraph.Range.Start : -1;

                HashSet<int> titleStarts = new HashSet<int>();
                // Within the first 30 paragraphs, a paragraph equal to one of 13 title strings, or
                // starting with StringTable.ca(), is a title. The first non-empty paragraph within
                // the next three is treated as its subtitle. Both starts are stored so the
                // long-paragraph formatting rules skip them.
                for (int i = 0; i < Math.Min(paragraphs.Count, 30); i++)
                {
                    Microsoft.Office.Interop.Word.Paragraph titleCandidate = paragraphs[i];
                    Microsoft.Office.Interop.Word.Range titleRange = titleCandidate.Range;
                    if (isInTable(titleRange.Start)) continue; 

                    string titleText = CleanText(titleRange.Text).Trim();
                    if (string.IsNullOrEmpty(titleText)) continue;

                    string titleUpper = titleText.ToUpper();
                    bool isTitle = (titleUpper == StringTable.cA() || titleUpper.StartsWith(StringTable.ca()) || 
                              titleUpper == StringTable.cB() || titleUpper == StringTable.cb() || 
                              titleUpper == StringTable.cC() || titleUpper == StringTable.cc() || 
                              titleUpper == StringTable.cD() || titleUpper == StringTable.cd() || 
                              titleUpper == StringTable.cE() || titleUpper == StringTable.ce() || 
                              titleUpper == StringTable.cF() || titleUpper == StringTable.cf() || 
                              titleUpper == StringTable.cG() || titleUpper == StringTable.cg());

                    if (isTitle)
                    {
                        titleStarts.Add(titleRange.Start);
                        for (int next = i + 1; next <= Math.Min(i + 3, paragraphs.Count - 1); next++)
                        {
                            Microsoft.Office.Interop.Word.Paragraph following = paragraphs[next];
                            string followingText = CleanText(following.Range.Text).Trim();
                            if (!string.IsNullOrEmpty(followingText))
                            {
                                titleStarts.Add(following.Range.Start);
                                break;
                            }
                        }
                    }
                }

                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in paragraphs)
                {
                    Microsoft.Office.Interop.Word.Range range = paragraph.Range;
                    if (range.Start >= reportStart - 10) continue;
                    if (isInTable(range.Start)) continue; 

                    string raw = paragraph.Range.Text;
                    if (string.IsNullOrEmpty(raw)) continue;

                    string text = CleanText(raw);
                    // Paragraphs shorter than 3 cleaned characters, which covers empty ones, are
                    // not checked at all.
                    if (text.Length < 3) continue;

                    // Recitals are kept in document order, because the punctuation rule at the end
                    // depends on which one comes last.
                    if (text.StartsWith(StringTable.Cr(), StringComparison.OrdinalIgnoreCase))
                        recitals.Add(paragraph);

                    // Each of these four blocks runs its pattern only when the trigger string
                    // appears. It then reports every match that differs from both accepted forms
                    // and suggests the first accepted form.
                    if (text.IndexOf(StringTable.cH(), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        MatchCollection matches = Regex.Matches(text, StringTable.ch(), RegexOptions.IgnoreCase);
                        foreach (Match match in matches)
                        {
                            string value = match.Value;
                            if (value != StringTable.cI() && value != StringTable.ci())
                                findings.Add(new Record(StringTable.cJ(), value, StringTable.cj(), StringTable.cK(), StringTable.cI(), value, StringTable.A()));
                        }
                    }

                    if (text.IndexOf(StringTable.ck(), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        MatchCollection matches = Regex.Matches(text, StringTable.cL(), RegexOptions.IgnoreCase);
                        foreach (Match match in matches)
                        {
                            string value = match.Value;
                            if (value != StringTable.cl() && value != StringTable.cM())
                                findings.Add(new Record(StringTable.cJ(), value, StringTable.cm(), StringTable.cN(), StringTable.cl(), value, StringTable.A()));
                        }
                    }

                    if (text.IndexOf(StringTable.cn(), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        MatchCollection matches = Regex.Matches(text, StringTable.cO(), RegexOptions.IgnoreCase);
                        foreach (Match match in matches)
                        {
                            string value = match.Value;
                            if (value != StringTable.co() && value != StringTable.cP())
                                findings.Add(new Record(StringTable.cJ(), value, StringTable.cp(), StringTable.cQ(), StringTable.co(), value, StringTable.A()));
                        }
                    }

                    if (text.IndexOf(StringTable.cq(), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        MatchCollection matches = Regex.Matches(text, StringTable.cR(), RegexOptions.IgnoreCase);
                        foreach (Match match in matches)
                        {
                            string value = match.Value;
                            if (value != StringTable.cr() && value != StringTable.cS())
                                findings.Add(new Record(StringTable.cJ(), value, StringTable.cs(), StringTable.cT(), StringTable.cr(), value, StringTable.A()));
                        }
                    }

                    // The test uses the raw text, so an occurrence split by one of the marker
                    // sequences that CleanText replaces is still found.
                    if (raw.Contains(StringTable.ct()))
                    {
                        CheckCompanyNameFormatting(paragraph, findings);
                    }

                    if (text.IndexOf(StringTable.Cy(), StringComparison.OrdinalIgnoreCase) >= 0 || text.IndexOf(StringTable.Cz(), StringComparison.OrdinalIgnoreCase) >= 0 || text.IndexOf(StringTable.CZ(), StringComparison.OrdinalIgnoreCase) >= 0 || text.IndexOf(StringTable.cU(), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        // The pattern runs case-sensitively, and only on paragraphs containing one
                        // of four authority markers. The suggestion joins group 1,
                        // StringTable.cV() and group 2.
                        Match authority = Regex.Match(text, StringTable.cu(), RegexOptions.None);
                        if (authority.Success)
                        {
                            string found = authority.Value;
                            string kind = authority.Groups[1].Value;
                            string title = authority.Groups[2].Value;
                            string suggestion = kind + StringTable.cV() + title;
                            findings.Add(new Record(StringTable.cJ(), found, StringTable.cv(), StringTable.cW(), suggestion, found, StringTable.A()));
                        }
                    }

                    // Each paragraph matching this pattern adds its own copy of the same fixed
                    // finding, so several matching paragraphs give several identical entries.
                    if (Regex.IsMatch(text, StringTable.cw()))
                    {
                        findings.Add(new Record(StringTable.i(), StringTable.cX(), StringTable.cx(), StringTable.cY(), StringTable.cy(), StringTable.cZ(), StringTable.A()));
                    }           

                    // Every paragraph holding a closing marker is counted. In the last body
                    // paragraph it is only reported when the text ends in one of the alternative
                    // endings rather than StringTable.cz(). Anywhere else, the marker itself is
                    // reported.
                    bool hasClosing = text.Contains(StringTable.cz()) || text.Contains(StringTable.DA()) || text.Contains(StringTable.Da()) || text.Contains(StringTable.DB()) || text.Contains(StringTable.Db());
                    if (hasClosing)
                    {
                        closingCount++;
                        if (lastStart >= 0 && paragraph.Range.Start == lastStart)
                        {
                            string closingText = text.Replace(StringTable.a(), StringTable.A()).Replace(StringTable.b(), StringTable.A()).Replace(StringTable.aS(), StringTable.A()).Trim();
                            if (!closingText.EndsWith(StringTable.cz()) && (closingText.EndsWith(StringTable.Da()) || closingText.EndsWith(StringTable.DB()) || closingText.EndsWith(StringTable.Db()) || closingText.EndsWith(StringTable.DA()) || closingText.EndsWith(StringTable.DC()) || closingText.EndsWith(StringTable.Dc())))
                            {
                                findings.Add(new Record(StringTable.cJ(), StringTable.DA(), StringTable.DD(), StringTable.Dd(), StringTable.cz(), closingText, StringTable.A()));
                            }
                        }
                        else
                        {
                            string marker = text.Contains(StringTable.cz()) ? StringTable.cz() : StringTable.DA();
                            findings.Add(new Record(StringTable.cJ(), marker, StringTable.DE(), StringTable.De(), StringTable.DF(), text, StringTable.A()));
                        }
                    }

                    // Titles, subtitles, recitals and paragraphs starting with any of eight other
                    // prefixes are exempt from the long-paragraph formatting rules below.
                    bool isExempt = titleStarts.Contains(paragraph.Range.Start) ||
                                    text.StartsWith(StringTable.Cr(), StringComparison.OrdinalIgnoreCase) ||
                                    text.StartsWith(StringTable.Df(), StringComparison.OrdinalIgnoreCase) ||
                                    text.StartsWith(StringTable.DG(), StringComparison.OrdinalIgnoreCase) ||
                                    text.StartsWith(StringTable.Dg(), StringComparison.OrdinalIgnoreCase) ||
                                    text.StartsWith(StringTable.DH(), StringComparison.OrdinalIgnoreCase) ||
                                    text.StartsWith(StringTable.Dh(), StringComparison.OrdinalIgnoreCase) ||
                                    text.StartsWith(StringTable.DI(), StringComparison.OrdinalIgnoreCase) ||
                                    text.StartsWith(StringTable.Di(), StringComparison.OrdinalIgnoreCase) ||
                                    text.StartsWith(StringTable.DJ(), StringComparison.OrdinalIgnoreCase);

                    if (text.Length > 45 && !isExempt)
                    {
                        string shortText = text.Length > 25 ? text.Substring(0, 25) : text;

                        if (AppSettings.IsHd05())
                        {
                            string trimmed = text.Trim();
                            // In IsHd05 mode, paragraphs containing StringTable.Dj() or
                            // StringTable.DK(), or starting with StringTable.Dk() and ending with
                            // StringTable.aj(), are left out of the size check.
                            bool isQuoted = trimmed.Contains(StringTable.Dj()) || trimmed.Contains(StringTable.DK());
                            bool isWrapped = trimmed.StartsWith(StringTable.Dk()) && trimmed.EndsWith(StringTable.aj());
                            if (!isQuoted && !isWrapped)
                            {
                                float size = GetFontSize(paragraph.Range);
                                if (size > 0f && (size < 13.5f || size > 15.5f))
                                {
                                    findings.Add(new Record(StringTable.i(), shortText, StringTable.DL(), StringTable.Dl(), StringTable.DM(), string.Format(StringTable.Dm(), size), StringTable.A()));
                                }
                            }
                        }

                        if (paragraph.Alignment != Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphJustify)
                        {
                            findings.Add(new Record(StringTable.i(), shortText, StringTable.DN(), StringTable.Dn(), StringTable.DO(), StringTable.Do(), StringTable.A()));
                        }

                        // Converts the first-line indent at 28.3465 pt per cm. Zero and hanging
                        // indents are not reported. Anything else must be 0.9–1.35 cm: 36 pt is
                        // 1.27 cm and passes, while 18 pt is 0.635 cm and is reported.
                        float indentCm = paragraph.FirstLineIndent / 28.3465f;
                        if (indentCm > 0.05f && (indentCm < 0.9f || indentCm > 1.35f))
                        {
                            findings.Add(new Record(StringTable.i(), shortText, StringTable.DP(), StringTable.Dp(), StringTable.DQ(), string.Format(StringTable.Dq(), indentCm), StringTable.A()));
                        }

                        if (text.Contains(StringTable.DR()))
                        {
                            findings.Add(new Record(StringTable.cJ(), StringTable.DR(), StringTable.Dr(), StringTable.DS(), StringTable.Ds(), StringTable.DR(), StringTable.A()));
                        }

                        // Only the first match per paragraph is reported. The suggestion replaces
                        // the match's first character with StringTable.cV().
                        Match spacing = Regex.Match(text, StringTable.DT());
                        if (spacing.Success)
                        {
                            findings.Add(new Record(StringTable.cJ(), spacing.Value, StringTable.Dt(), StringTable.DU(), StringTable.cV() + spacing.Value.Substring(1), spacing.Value, StringTable.A()));
                        }
                    }
                }

                // More than one paragraph with a closing marker adds one extra finding carrying
                // the count. These paragraphs were also reported one by one above.
                if (closingCount > 1)
                {
                    findings.Add(new Record(StringTable.cJ(), StringTable.cz(), StringTable.DE(), StringTable.Du(), StringTable.DV(), string.Format(StringTable.Dv(), closingCount), StringTable.A()));
                }

                if (recitals.Count > 0)
                {
                    // Both branches apply the same punctuation rule: each recital except the last
                    // must end with ';' and the last with '.'. Only the IsHd05 branch also
                    // requires each recital to start with StringTable.DW() or StringTable.Dw(),
                    // and the two branches use different finding texts.
                    if (AppSettings.IsHd05())
                    {
                        for (int i = 0; i < recitals.Count; i++)
                        {
                            string itemText = CleanText(recitals[i].Range.Text).Replace(StringTable.a(), StringTable.A()).Replace(StringTable.b(), StringTable.A()).Trim();
                            bool isLast = (i == recitals.Count - 1);

                            if (!itemText.StartsWith(StringTable.DW()) && !itemText.StartsWith(StringTable.Dw()))
                            {
                                string shown = itemText.Length > 25 ? itemText.Substring(0, 25) : itemText;
                                findings.Add(new Record(StringTable.cJ(), shown, StringTable.DX(), StringTable.Dx(), StringTable.DY(), shown, StringTable.A()));
                            }

                            string body;
                            char ending;
                            string rest;
                            bool split = TrySplitTrailingPunctuation(itemText, out body, out ending, out rest);
                            // The ending comes from the split when one succeeded, otherwise from
                            // the last character, or '\0' for empty text. For example, with three
                            // recitals the first two need ';' and the third needs '.'.
                            char actual = split ? ending : (itemText.Length > 0 ? itemText[itemText.Length - 1] : '\0');
                            string tail = split ? body : itemText;
                            // Only the last 25 characters of the body are shown, so the reported
                            // text points at the line's end.
                            if (tail.Length > 25) tail = tail.Substring(tail.Length - 25);

                            if (!isLast)
                            {
                                if (actual != ';')
                                    findings.Add(new Record(StringTable.cJ(), tail, StringTable.Dy(), StringTable.DZ(), StringTable.Dz(), StringTable.dA() + tail + StringTable.da(), StringTable.A()));
                            }
                            else
                            {
                                if (actual != '.')
                                    findings.Add(new Record(StringTable.cJ(), tail, StringTable.Dy(), StringTable.dB(), StringTable.db(), StringTable.dA() + tail + StringTable.dC(), StringTable.A()));
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < recitals.Count; i++)
                        {
                            string itemText = CleanText(recitals[i].Range.Text).Replace(StringTable.a(), StringTable.A()).Replace(StringTable.b(), StringTable.A()).Trim();
                            bool isLast = (i == recitals.Count - 1);

                            string body;
                            char ending;
                            string rest;
                            bool split = TrySplitTrailingPunctuation(itemText, out body, out ending, out rest);
                            char actual = split ? ending : (itemText.Length > 0 ? itemText[itemText.Length - 1] : '\0');
                            string tail = split ? body : itemText;
                            if (tail.Length > 25) tail = tail.Substring(tail.Length - 25);

                            if (!isLast)
                            {
                                if (actual != ';')
                                    findings.Add(new Record(StringTable.cJ(), tail, StringTable.dc(), StringTable.dD(), StringTable.dd(), StringTable.dA() + tail + StringTable.da(), StringTable.A()));
                            }
                            else
                            {
                                if (actual != '.')
                                    findings.Add(new Record(StringTable.cJ(), tail, StringTable.dc(), StringTable.dB(), StringTable.dE(), StringTable.dA() + tail + StringTable.dC(), StringTable.A()));
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Walks every case-sensitive occurrence of StringTable.ct() in the paragraph. The first
        /// three characters must be entirely non-italic and the rest entirely italic. On the first
        /// occurrence that fails, one finding is added, with up to four characters of context on
        /// each side, and the search stops.
        /// </summary>
        private static void CheckCompanyNameFormatting(Microsoft.Office.Interop.Word.Paragraph paragraph, List<Record> findings)
        {
            try
            {
                Microsoft.Office.Interop.Word.Range search = paragraph.Range.Duplicate;
                search.Find.ClearFormatting();
                search.Find.Text = StringTable.ct();
                search.Find.MatchCase = true;
                search.Find.Forward = true;
                search.Find.Wrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindStop;

                while (search.Find.Execute())
                {
                    // The search range starts as a copy of the paragraph, but once collapsed it
                    // can run past the paragraph's end, so matches outside it end the loop.
                    if (search.Start >= paragraph.Range.End) break;

                    Microsoft.Office.Interop.Word.Range plainPart = paragraph.Range.Document.Range(search.Start, search.Start + 3);
                    Microsoft.Office.Interop.Word.Range italicPart = paragraph.Range.Document.Range(search.Start + 3, search.End);
                    bool plainOk = plainPart.Font.Italic == 0;
                    int italic = italicPart.Font.Italic;
                    // Word reports 9999999 when a range mixes italic and non-italic text, so a
                    // partly italic tail fails as well.
                    bool italicOk = (italic != 0 && italic != 9999999);

                    if (!plainOk || !italicOk)
                    {
                        int from = Math.Max(paragraph.Range.Start, search.Start - 4);
                        // The context ends at End - 1 so the paragraph mark is not included. If it
                        // comes back null or empty, it falls back to StringTable.ct().
                        int to = Math.Min(paragraph.Range.End - 1, search.End + 4);
                        string context = paragraph.Range.Document.Range(from, to).Text ?? StringTable.ct();
                        context = context.Replace(StringTable.a(), StringTable.A()).Replace(StringTable.b(), StringTable.A()).Trim();
                        if (string.IsNullOrEmpty(context)) context = StringTable.ct();

                        findings.Add(new Record(StringTable.cJ(), context, StringTable.de(), StringTable.dF(), StringTable.df(), !italicOk ? StringTable.dg() : StringTable.dG(), StringTable.A()));
                        break;
                    }

                    // Collapsing to the end of the match makes the next Execute continue after it
                    // instead of finding the same text again.
                    search.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks the recipient list introduced by the StringTable.dH() heading, and only runs when
        /// content contains StringTable.DG(). It first looks for a recipient cell in the non-report
        /// tables, processing only the first table that has one. It checks that cell's indent, the
        /// heading's formatting, and each later non-empty line's size and indent. Without such a
        /// cell it walks all paragraphs, stopping at a signature title. The collected items must
        /// each start with StringTable.DW() or StringTable.Dw(), all but the last must end with
        /// StringTable.dX(), and the last with StringTable.dZ().
        /// </summary>
        private static void CheckRecipients(Microsoft.Office.Interop.Word.Document doc, List<Record> findings, string content = null)
        {
            try
            {
                if (content == null)
                {
                    try
                    {
                        content = doc.Content.Text ?? StringTable.A();
                    }
                    catch { }
                }

                // A null content here, left by a failed read above, makes IndexOf throw into the
                // outer catch and ends the check.
                if (content.IndexOf(StringTable.DG(), StringComparison.OrdinalIgnoreCase) < 0) return; 

                bool foundInTable = false;
                List<string> items = new List<string>();

                if (doc.Tables != null && doc.Tables.Count > 0)
                {
                    for (int index = 1; index <= doc.Tables.Count; index++)
                    {
                        Microsoft.Office.Interop.Word.Table table = doc.Tables[index];
                        if (IsReportTable(table)) continue;

                        try
                        {
                            // If the table text cannot be read, the table is searched anyway
                            // rather than skipped.
                            if (table.Range.Text.IndexOf(StringTable.DG(), StringComparison.OrdinalIgnoreCase) < 0) continue;
                        }
                        catch { } 

                        Microsoft.Office.Interop.Word.Cell recipientCell = null;

                        try
                        {
                            // Cell (1, 1) is preferred; otherwise the first cell containing the
                            // marker in row-major order is used.
                            Microsoft.Office.Interop.Word.Cell firstCell = table.Cell(1, 1);
                            if (firstCell.Range.Text != null && firstCell.Range.Text.IndexOf(StringTable.DG(), StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                recipientCell = firstCell;
                            }
                        }
                        catch { }

                        if (recipientCell == null)
                        {
                            try
                            {
                                for (int row = 1; row <= table.Rows.Count; row++)
                                {
                                    for (int column = 1; column <= table.Columns.Count; column++)
                                    {
                                        try
                                        {
                                            Microsoft.Office.Interop.Word.Cell candidate = table.Cell(row, column);
                                            if (candidate.Range.Text != null && candidate.Range.Text.IndexOf(StringTable.DG(), StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                recipientCell = candidate;
                                                break;
                                            }
                                        }
                                        catch { }
                                    }
                                    // The inner break only leaves the column loop; this line stops
                                    // the row loop as well.
                                    if (recipientCell != null) break;
                                }
                            }
                            catch { }
                        }

                        if (recipientCell != null)
                        {
                            foundInTable = true;
                            float padding = recipientCell.LeftPadding;
                            float rowIndent = 0;
                            try { rowIndent = table.Rows.LeftIndent; } catch { }
                            
                            Microsoft.Office.Interop.Word.Paragraph firstParagraph = recipientCell.Range.Paragraphs.Count > 0 ? recipientCell.Range.Paragraphs[1] : null;
                            float paragraphIndent = firstParagraph != null ? firstParagraph.LeftIndent : 0;
                            
                            // The three indents are summed for the message but tested one by one.
                            // For example, 5.4 pt of cell padding alone exceeds 1 pt and is
                            // reported as about 1.9 mm.
                            float totalIndent = padding + rowIndent + paragraphIndent;
                            if (padding > 1f || rowIndent > 1f || paragraphIndent > 1f)
                            {
                                findings.Add(new Record(StringTable.cJ(), StringTable.dH(), StringTable.dh(), StringTable.dI(), StringTable.di(), string.Format(StringTable.dJ(), totalIndent / PointsPerMillimeter), string.Format(StringTable.aX(), index)));
                            }

                            bool afterHeading = false;
                            // Paragraphs before the heading are ignored. Inside the cell, every
                            // non-empty paragraph after the heading is an item, up to the end of
                            // the cell.
                            foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in recipientCell.Range.Paragraphs)
                            {
                                string text = CleanText(paragraph.Range.Text).Trim();
                                if (text.StartsWith(StringTable.dH(), StringComparison.OrdinalIgnoreCase))
                                {
                                    afterHeading = true;
                                    if (AppSettings.IsHd05())
                                    {
                                        if (paragraph.Range.Font.Italic != 0)
                                            findings.Add(new Record(StringTable.cJ(), StringTable.dH(), StringTable.dj(), StringTable.dK(), StringTable.dk(), StringTable.BY(), StringTable.A()));
                                        float headingSize = paragraph.Range.Font.Size;
                                        if (headingSize < 13.5f || headingSize > 14.5f)
                                            findings.Add(new Record(StringTable.cJ(), StringTable.dH(), StringTable.dj(), StringTable.dL(), StringTable.bA(), string.Format(StringTable.Bd(), headingSize), StringTable.A()));
                                        if (paragraph.Range.Font.Underline == Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineNone)
                                            findings.Add(new Record(StringTable.cJ(), StringTable.dH(), StringTable.dl(), StringTable.dM(), StringTable.dm(), StringTable.dN(), StringTable.A()));
                                    }
                                    else
                                    {
                                        if (paragraph.Range.Font.Italic == 0 || paragraph.Range.Font.Bold == 0)
                                            findings.Add(new Record(StringTable.cJ(), StringTable.dH(), StringTable.dn(), StringTable.dO(), StringTable.@do(), StringTable.dP(), StringTable.A()));
                                    }
                                }
                                else if (afterHeading && !string.IsNullOrEmpty(text))
                                {
                                    items.Add(text);

                                    if (AppSettings.IsHd05())
                                    {
                                        float itemSize = paragraph.Range.Font.Size;
                                        if (itemSize < 11.5f || itemSize > 12.5f)
                                            findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.dp(), StringTable.dQ(), StringTable.dq(), string.Format(StringTable.Bd(), itemSize), StringTable.A()));

                                        float indent = paragraph.LeftIndent;
                                        string raw = paragraph.Range.Text ?? StringTable.A();
                                        // In IsHd05 mode an item is also reported when its raw
                                        // text starts with StringTable.B() or StringTable.@as(),
                                        // as well as when its left indent exceeds 2 pt.
                                        if (indent > 2f || raw.StartsWith(StringTable.B()) || raw.StartsWith(StringTable.@as()))
                                            findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.dR(), StringTable.dr(), StringTable.di(), string.Format(StringTable.dJ(), indent / PointsPerMillimeter), StringTable.A()));
                                    }
                                    else
                                    {
                                        if (paragraph.LeftIndent > 10f) 
                                            findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.dS(), StringTable.ds(), StringTable.dT(), string.Format(StringTable.dt(), paragraph.LeftIndent / PointsPerMillimeter), StringTable.A()));
                                    }
                                }
                            }
                            // Only the first table with a recipient cell is processed, even if
                            // later tables contain the marker too.
                            break;
                        }
                    }
                }

                if (!foundInTable)
                {
                    bool afterHeading = false;
                    foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in doc.Paragraphs)
                    {
                        string text = CleanText(paragraph.Range.Text).Trim();
                        if (text.StartsWith(StringTable.dH(), StringComparison.OrdinalIgnoreCase))
                        {
                            afterHeading = true;
                            // Unlike the table path, the heading's indent here is the paragraph's
                            // left indent plus its first-line indent.
                            if (paragraph.LeftIndent > 1f || paragraph.FirstLineIndent > 1f)
                                findings.Add(new Record(StringTable.cJ(), StringTable.dH(), StringTable.dh(), StringTable.dU(), StringTable.di(), string.Format(StringTable.dJ(), (paragraph.LeftIndent + paragraph.FirstLineIndent) / PointsPerMillimeter), StringTable.A()));

                            if (AppSettings.IsHd05())
                            {
                                if (paragraph.Range.Font.Italic != 0)
                                    findings.Add(new Record(StringTable.cJ(), StringTable.dH(), StringTable.dj(), StringTable.dK(), StringTable.dk(), StringTable.BY(), StringTable.A()));
                                float headingSize = paragraph.Range.Font.Size;
                                if (headingSize < 13.5f || headingSize > 14.5f)
                                    findings.Add(new Record(StringTable.cJ(), StringTable.dH(), StringTable.dj(), StringTable.dL(), StringTable.bA(), string.Format(StringTable.Bd(), headingSize), StringTable.A()));
                                if (paragraph.Range.Font.Underline == Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineNone)
                                    findings.Add(new Record(StringTable.cJ(), StringTable.dH(), StringTable.dl(), StringTable.dM(), StringTable.dm(), StringTable.dN(), StringTable.A()));
                            }
                            else
                            {
                                if (paragraph.Range.Font.Italic == 0 || paragraph.Range.Font.Bold == 0)
                                    findings.Add(new Record(StringTable.cJ(), StringTable.dH(), StringTable.dn(), StringTable.dO(), StringTable.@do(), StringTable.dP(), StringTable.A()));
                            }
                        }
                        else if (afterHeading && !string.IsNullOrEmpty(text))
                        {
                            // The first signature-title line ends the list, so the signature block
                            // is not read as recipients.
                            if (IsSignatureTitle(text)) break;
                            
                            items.Add(text);
                            if (AppSettings.IsHd05())
                            {
                                float itemSize = paragraph.Range.Font.Size;
                                if (itemSize < 11.5f || itemSize > 12.5f)
                                    findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.dp(), StringTable.dQ(), StringTable.dq(), string.Format(StringTable.Bd(), itemSize), StringTable.A()));

                                float indent = paragraph.LeftIndent;
                                string raw = paragraph.Range.Text ?? StringTable.A();
                                if (indent > 2f || raw.StartsWith(StringTable.B()) || raw.StartsWith(StringTable.@as()))
                                    findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.dR(), StringTable.dr(), StringTable.di(), string.Format(StringTable.dJ(), indent / PointsPerMillimeter), StringTable.A()));
                            }
                        }
                    }
                }

                if (items.Count > 0)
                {
                    bool hasArchiveItem = false;
                    for (int index = 0; index < items.Count; index++)
                    {
                        string item = items[index];
                        bool isLast = (index == items.Count - 1);

                        // An item containing StringTable.du() or StringTable.dV() satisfies the
                        // archive-item rule checked below.
                        if (item.IndexOf(StringTable.du(), StringComparison.OrdinalIgnoreCase) >= 0 || item.IndexOf(StringTable.dV(), StringComparison.OrdinalIgnoreCase) >= 0)
                            hasArchiveItem = true;

                        if (!item.StartsWith(StringTable.DW()) && !item.StartsWith(StringTable.Dw()))
                            findings.Add(new Record(StringTable.cJ(), item.Length > 25 ? item.Substring(0, 25) : item, StringTable.dv(), StringTable.dW(), StringTable.dw(), item, StringTable.A()));

                        if (!isLast)
                        {
                            // For example, with items ending X, Y, Z, the first two must end with
                            // StringTable.dX() and Z with StringTable.dZ(). The message shows the
                            // last 25 characters of each line.
                            if (!item.EndsWith(StringTable.dX()))
                                findings.Add(new Record(StringTable.cJ(), item.Length > 25 ? item.Substring(item.Length - 25) : item, StringTable.dx(), StringTable.dY(), StringTable.dy(), item, StringTable.A()));
                        }
                        else
                        {
                            if (!item.EndsWith(StringTable.dZ()))
                                findings.Add(new Record(StringTable.cJ(), item.Length > 25 ? item.Substring(item.Length - 25) : item, StringTable.dz(), StringTable.EA(), StringTable.Ea(), item, StringTable.A()));
                        }
                    }

                    string upperContent = (content ?? StringTable.A()).ToUpper();
                    // The archive-item rule only applies when the content contains
                    // StringTable.Cv() or StringTable.EB(), compared in upper case.
                    if (upperContent.Contains(StringTable.Cv()) || upperContent.Contains(StringTable.EB()))
                    {
                        if (!hasArchiveItem) findings.Add(new Record(StringTable.cJ(), StringTable.dH(), StringTable.Eb(), StringTable.EC(), StringTable.Ec(), StringTable.ED(), StringTable.A()));
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Compares in upper case: true when the text contains any of 14 markers or starts with any
        /// of four others. Null or empty text is false.
        /// </summary>
        private static bool IsSignatureTitle(string text)
        {
            if (string.IsNullOrEmpty(text)) return false;
            string upper = text.ToUpper();
            return upper.Contains(StringTable.Cv()) || upper.Contains(StringTable.CW()) || upper.Contains(StringTable.Cw()) || upper.Contains(StringTable.CX()) || upper.Contains(StringTable.Cx()) || 
                   upper.Contains(StringTable.Ed()) || upper.Contains(StringTable.EE()) || upper.Contains(StringTable.Ee()) || upper.Contains(StringTable.EF()) || upper.Contains(StringTable.Ef()) || 
                   upper.Contains(StringTable.EG()) || upper.Contains(StringTable.Eg()) || upper.Contains(StringTable.EH()) || upper.Contains(StringTable.Eh()) || 
                   upper.StartsWith(StringTable.Cy()) || upper.StartsWith(StringTable.CZ()) || upper.StartsWith(StringTable.Cz()) || upper.StartsWith(StringTable.cU());
        }

        /// <summary>
        /// Checks the signature block held in the last non-report table with at least two columns
        /// that contains one of 13 markers. Its row-1, last-column cell is read top to bottom: the
        /// first signature title, the blank paragraphs after it, and the name, which is the last
        /// later line of 3 or more characters that is not a note. Findings cover a block split
        /// across pages, a block starting after the page of the closing paragraph, title and name
        /// formatting, and on a single page a blank-line count outside 6–7.
        /// </summary>
        private static void CheckSignatureBlock(Microsoft.Office.Interop.Word.Document doc, List<Record> findings, string content)
        {
            try
            {
                Microsoft.Office.Interop.Word.Table signatureTable = null;

                for (int index = doc.Tables.Count; index >= 1; index--)
                {
                    Microsoft.Office.Interop.Word.Table candidate = doc.Tables[index];
                    if (IsReportTable(candidate)) continue;

                    try
                    {
                        if (candidate.Columns.Count >= 2)
                        {
                            string tableText = CleanText(candidate.Range.Text).ToUpper();
                            if (tableText.Contains(StringTable.Cv()) || tableText.Contains(StringTable.CW()) || tableText.Contains(StringTable.Cw()) || tableText.Contains(StringTable.CX()) || tableText.Contains(StringTable.Cx()) || tableText.Contains(StringTable.CY()) ||
                                tableText.Contains(StringTable.Ed()) || tableText.Contains(StringTable.Eg()) || tableText.Contains(StringTable.EH()) || tableText.Contains(StringTable.Eh()) || tableText.Contains(StringTable.Cy()) || tableText.Contains(StringTable.CZ()) || tableText.Contains(StringTable.Cz()))
                            {
                                signatureTable = candidate;
                                break;
                            }
                        }
                    }
                    catch { }
                }

                if (signatureTable != null)
                {
                    int start = signatureTable.Range.Start;
                    // End - 1 keeps the end position inside the table, and Math.Max guards against
                    // it falling before the start.
                    int end = Math.Max(start, signatureTable.Range.End - 1); 
                    
                    int startPage = (int)doc.Range(start, start).get_Information(Microsoft.Office.Interop.Word.WdInformation.wdActiveEndPageNumber);
                    int endPage = (int)doc.Range(end, end).get_Information(Microsoft.Office.Interop.Word.WdInformation.wdActiveEndPageNumber);

                    Microsoft.Office.Interop.Word.Cell signatureCell = null;
                    try
                    {
                        signatureCell = signatureTable.Cell(1, signatureTable.Columns.Count);
                    }
                    catch { }

                    Microsoft.Office.Interop.Word.Paragraph titleParagraph = null;
                    string titleText = StringTable.A();

                    int titlePage = 0;
                    Microsoft.Office.Interop.Word.Paragraph nameParagraph = null;
                    string nameText = StringTable.A();
                    int namePage = 0;
                    int blankLines = 0;
                    bool afterTitle = false;

                    if (signatureCell != null)
                    {
                        foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in signatureCell.Range.Paragraphs)
                        {
                            string text = CleanText(paragraph.Range.Text).Replace(StringTable.a(), StringTable.A()).Replace(StringTable.b(), StringTable.A()).Replace(StringTable.aS(), StringTable.A()).Trim();
                            // When the whole table is on one page, that page is reused; otherwise
                            // each paragraph's page is read individually.
                            int page = (startPage == endPage) ? startPage : (int)paragraph.Range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdActiveEndPageNumber);

                            if (IsSignatureTitle(text))
                            {
                                if (titleParagraph == null)
                                {
                                    titleParagraph = paragraph;
                                    titleText = text;
                                    titlePage = page;
                                }
                                afterTitle = true;
                            }
                            else if (afterTitle)
                            {
                                if (string.IsNullOrEmpty(text))
                                {
                                    // Every blank paragraph after the first title is counted,
                                    // including any after the name, because the walk does not stop
                                    // at the name.
                                    blankLines++; 
                                }
                                else if (text.Length >= 3)
                                {
                                    bool isNote = text.StartsWith(StringTable.Dk()) && (text.Contains(StringTable.EI()) || text.Contains(StringTable.Ei()) || text.Contains(StringTable.EJ()) || text.Contains(StringTable.Ej()));
                                    // A line starting with StringTable.Dk() and containing one of
                                    // four note strings is passed over, so it can neither become
                                    // the name nor end the walk.
                                    if (isNote) continue; 

                                    nameParagraph = paragraph;
                                    // Later qualifying lines overwrite earlier ones, so the name
                                    // is the last such line in the cell.
                                    nameText = text;
                                    namePage = page;
                                }
                            }
                        }
                    }

                    // A finding is added when the table spans pages, or when title and name were
                    // both found on different pages. The message describes the title and name
                    // pages when they differ, and the table's start and end pages otherwise.
                    if (startPage != endPage || (titlePage > 0 && namePage > 0 && titlePage != namePage))
                    {
                        string detail = StringTable.A();
                        if (titlePage > 0 && namePage > 0 && titlePage != namePage)
                            detail = string.Format(StringTable.EK(), titlePage, string.IsNullOrEmpty(nameText) ? StringTable.Ek() : nameText, namePage);
                        else
                            detail = string.Format(StringTable.EL(), startPage, endPage);

                        string shown = !string.IsNullOrEmpty(nameText) ? nameText : (!string.IsNullOrEmpty(titleText) ? titleText : StringTable.Cv());
                        findings.Add(new Record(StringTable.cJ(), shown, StringTable.El(), StringTable.EM(), StringTable.Em(), detail, StringTable.A()));
                    }

                    Microsoft.Office.Interop.Word.Paragraph closingParagraph = null;
                    if (!string.IsNullOrEmpty(content))
                    {
                        if (content.IndexOf(StringTable.DA()) >= 0 || content.IndexOf(StringTable.DB()) >= 0)
                        {
                            foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in doc.Paragraphs)
                            {
                                string text = CleanText(paragraph.Range.Text).Replace(StringTable.a(), StringTable.A()).Replace(StringTable.b(), StringTable.A()).Replace(StringTable.aS(), StringTable.A()).Trim();
                                // No break here, so the closing paragraph is the last paragraph in
                                // the whole document that matches.
                                if (text == StringTable.cz() || text == StringTable.DA() || text.EndsWith(StringTable.cz()) || text.EndsWith(StringTable.DA()) || text.Contains(StringTable.EN()))
                                {
                                    closingParagraph = paragraph;
                                }
                            }
                        }
                    }
                    if (closingParagraph != null)
                    {
                        int closingPage = (int)closingParagraph.Range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdActiveEndPageNumber);
                        // The signature table starting on a later page than the closing paragraph
                        // gives one finding with both page numbers.
                        if (startPage > closingPage)
                        {
                            findings.Add(new Record(StringTable.cJ(), StringTable.cz(), StringTable.En(), StringTable.EO(), StringTable.Eo(), string.Format(StringTable.EP(), closingPage, startPage), StringTable.A()));
                        }
                    }

                    if (titleParagraph != null && !string.IsNullOrEmpty(titleText))
                    {
                        // Upper case is judged by ToUpper equality, so a title with no letters
                        // counts as upper case.
                        bool isUpper = (titleText == titleText.ToUpper());
                        bool isHd05 = AppSettings.IsHd05();

                        if (isHd05)
                        {
                            if (titleParagraph.Range.Font.Bold == 0)
                                findings.Add(new Record(StringTable.cJ(), titleText, StringTable.Ep(), StringTable.EQ(), StringTable.Eq(), titleText + StringTable.ER(), StringTable.A()));
                                
                            if (titleParagraph.Range.Font.Italic != 0)
                                findings.Add(new Record(StringTable.cJ(), titleText, StringTable.Ep(), StringTable.Er(), StringTable.ES(), titleText + StringTable.Es(), StringTable.A()));
                                
                            if (!isUpper)
                                findings.Add(new Record(StringTable.cJ(), titleText, StringTable.Ep(), StringTable.ET(), titleText.ToUpper(), titleText, StringTable.A()));

                            float size = titleParagraph.Range.Font.Size;
                            if (size < 13.5f || size > 14.5f)
                                findings.Add(new Record(StringTable.cJ(), titleText, StringTable.Et(), StringTable.EU(), StringTable.bA(), string.Format(StringTable.Bd(), size), StringTable.A()));

                            string upperTitle = titleText.ToUpper();
                            // In IsHd05 mode a title not starting with one of five markers but
                            // containing one of five others is reported with StringTable.EE() as
                            // the suggestion.
                            if (!upperTitle.StartsWith(StringTable.Eg()) && !upperTitle.StartsWith(StringTable.Eh()) && !upperTitle.StartsWith(StringTable.EH()) && !upperTitle.StartsWith(StringTable.Cz()) && !upperTitle.StartsWith(StringTable.CZ()) && (upperTitle.Contains(StringTable.Eu()) || upperTitle.Contains(StringTable.EV()) || upperTitle.Contains(StringTable.Ev()) || upperTitle.Contains(StringTable.EW()) || upperTitle.Contains(StringTable.Ew())))
                                findings.Add(new Record(StringTable.cJ(), titleText, StringTable.EX(), StringTable.Ex(), StringTable.EE(), titleText, StringTable.A()));
                        }
                        else
                        {
                            bool isBold = !(titleParagraph.Range.Font.Bold == 0);
                            if (!isUpper || !isBold)
                                findings.Add(new Record(StringTable.cJ(), titleText, StringTable.EY(), StringTable.Ey(), StringTable.EZ(), titleText, StringTable.A()));
                        }
                    }

                    if (nameParagraph != null && !string.IsNullOrEmpty(nameText))
                    {
                        // A name written entirely in upper case and longer than 3 characters is
                        // reported.
                        if (nameText == nameText.ToUpper() && nameText.Length > 3)
                            findings.Add(new Record(StringTable.cJ(), nameText, StringTable.Ez(), StringTable.eA(), StringTable.ea(), nameText + StringTable.eB(), StringTable.A()));

                        if (nameParagraph.Range.Font.Bold == 0)
                            findings.Add(new Record(StringTable.cJ(), nameText, StringTable.eb(), StringTable.eC(), StringTable.ec(), nameText + StringTable.ER(), StringTable.A()));
                    }

                    if (titleParagraph != null && nameParagraph != null)
                    {
                        if (startPage == endPage)
                        {
                            // The blank-line rule only applies when the table is on one page and
                            // both title and name were found. For example, 5 blank lines gives the
                            // too-few finding and 8 gives the too-many finding.
                            if (blankLines < 6)
                            {
                                findings.Add(new Record(StringTable.cJ(), titleText, StringTable.eD(), StringTable.ed(), StringTable.eE(), string.Format(StringTable.ee(), blankLines), StringTable.A()));
                            }
                            else if (blankLines > 7)
                            {
                                findings.Add(new Record(StringTable.cJ(), titleText, StringTable.eF(), StringTable.ef(), StringTable.eE(), string.Format(StringTable.eG(), blankLines), StringTable.A()));
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks how signing-authority titles are written. In IsHd05 mode it reports only the
        /// first StringTable.eg() match in the content, with a suggestion built from the first two
        /// characters of group 1 around StringTable.eH() plus group 2, and returns. Otherwise it
        /// returns unless one of nine markers occurs. It then scans every line of the content with
        /// six patterns assembled from two shared fragments, reporting each distinct matched value
        /// once.
        /// </summary>
        private static void CheckSigningAuthority(Microsoft.Office.Interop.Word.Document doc, List<Record> findings)
        {
            try
            {
                string content = StringTable.A();
                try
                {
                    content = doc.Content.Text ?? StringTable.A();
                }
                catch { }

                bool isHd05 = AppSettings.IsHd05();

                if (isHd05)
                {
                    Match match = Regex.Match(content, StringTable.eg());
                    if (match.Success)
                    {
                        string code = match.Groups[1].Value;
                        string title = match.Groups[2].Value;
                        string suggestion = code[0] + StringTable.eH() + code[1];
                        findings.Add(new Record(StringTable.cJ(), match.Value, StringTable.eh(), StringTable.eI() + suggestion + StringTable.ei() + code + StringTable.eJ(), suggestion + StringTable.B() + title, match.Value, StringTable.A()));
                    }
                    return;
                }

                if (content.IndexOf(StringTable.Cy(), StringComparison.OrdinalIgnoreCase) < 0 &&
                    content.IndexOf(StringTable.CZ(), StringComparison.OrdinalIgnoreCase) < 0 &&
                    content.IndexOf(StringTable.Cz(), StringComparison.OrdinalIgnoreCase) < 0 &&
                    content.IndexOf(StringTable.cU(), StringComparison.OrdinalIgnoreCase) < 0 &&
                    content.IndexOf(StringTable.ej(), StringComparison.OrdinalIgnoreCase) < 0 &&
                    content.IndexOf(StringTable.eK(), StringComparison.OrdinalIgnoreCase) < 0 &&
                    content.IndexOf(StringTable.ek(), StringComparison.OrdinalIgnoreCase) < 0 &&
                    content.IndexOf(StringTable.eL(), StringComparison.OrdinalIgnoreCase) < 0 &&
                    content.IndexOf(StringTable.el(), StringComparison.OrdinalIgnoreCase) < 0)
                {
                    return; 
                }

                string titlePart = StringTable.eM();
                string wordPart = StringTable.em();

                // Each pattern is assembled as a prefix fragment, the title or word fragment, a
                // middle fragment, the word fragment and a suffix fragment, so changing wordPart
                // changes five of the six patterns.
                Regex missingSpacePattern = new Regex(StringTable.eN() + wordPart + StringTable.en() + wordPart + StringTable.eO(), RegexOptions.None);
                Regex actingMissingSpacePattern = new Regex(StringTable.eo() + titlePart + StringTable.en() + wordPart + StringTable.eO(), RegexOptions.None);
                Regex spaceBeforeDotPattern = new Regex(StringTable.eP() + wordPart + StringTable.en() + wordPart + StringTable.eO(), RegexOptions.None);
                Regex extraSpacePattern = new Regex(StringTable.ep() + wordPart + StringTable.en() + wordPart + StringTable.eO(), RegexOptions.None);
                Regex lowerCasePattern = new Regex(StringTable.eQ() + wordPart + StringTable.en() + wordPart + StringTable.eO(), RegexOptions.None);
                Regex missingDotPattern = new Regex(StringTable.eq() + titlePart + StringTable.en() + wordPart + StringTable.eO(), RegexOptions.None);

                // Values CheckBody already reported under the StringTable.cv() code are
                // pre-loaded, so the same text is not reported twice.
                HashSet<string> reported = new HashSet<string>(findings.Where(r => r.Code() == StringTable.cv()).Select(r => r.Target()));

                Action<string, string> scan = delegate(string text, string source)
                {
                    if (string.IsNullOrEmpty(text)) return;
                    // Lines are split on CR, LF and the bell character that Word uses inside
                    // tables, dropping empty pieces. For example, "a\r\rb\a" gives "a" and "b".
                    string[] lines = text.Split(new char[] { '\r', '\n', '\a' }, StringSplitOptions.RemoveEmptyEntries);
                    
                    foreach (string rawLine in lines)
                    {
                        string line = rawLine.Trim();
                        if (string.IsNullOrEmpty(line)) continue;
                        if (line.StartsWith(StringTable.DW()) || line.StartsWith(StringTable.Dw())) continue;
                        // Lines that start like list items, or contain one of four strings, are
                        // not scanned.
                        if (line.Contains(StringTable.du()) || line.Contains(StringTable.sN()) || line.Contains(StringTable.dV()) || line.Contains(StringTable.Cc())) continue;

                        Action<Regex, string, bool> report = delegate(Regex pattern, string description, bool usePrefix)
                        {
                            foreach (Match found in pattern.Matches(line))
                            {
                                string value = found.Value.Trim();
                                if (!reported.Contains(value))
                                {
                                    reported.Add(value);
                                    // With usePrefix the kind is always StringTable.sp().
                                    // Otherwise it is the match's group 1 in upper case, and the
                                    // suggestion joins it to group 2 with StringTable.cV().
                                    string kind = usePrefix ? StringTable.sp() : found.Groups[1].Value.ToUpper();
                                    string title = found.Groups[2].Value.Trim();
                                    string suggestion = kind + StringTable.cV() + title;
                                    findings.Add(new Record(StringTable.cJ(), value, StringTable.cv(), description, suggestion, value, source));
                                }
                            }
                        };

                        report.Invoke(missingSpacePattern, StringTable.cW(), false);
                        report.Invoke(actingMissingSpacePattern, StringTable.cW(), true);
                        report.Invoke(spaceBeforeDotPattern, StringTable.sn(), false);
                        report.Invoke(extraSpacePattern, StringTable.sO(), false);
                        report.Invoke(lowerCasePattern, StringTable.so(), false);
                        report.Invoke(missingDotPattern, StringTable.sP(), false);
                    }
                };

                // The source passed on to each finding is the fixed string StringTable.eR().
                scan.Invoke(content, StringTable.eR());
            }
            catch { }
        }

        /// <summary>
        /// Reports at most one paragraph whose font name does not contain StringTable.er(). If the
        /// whole document's font name already contains it, the check stops at once. Word returns an
        /// empty name for text mixing fonts, and such paragraphs are passed over here. Paragraphs
        /// in the report area and those with 2 or fewer non-space characters are skipped.
        /// </summary>
        private static void CheckFontFamily(Microsoft.Office.Interop.Word.Document doc, List<Record> findings)
        {
            try
            {
                string fontName = "";
                try
                {
                    fontName = doc.Content.Font.Name;
                    if (!string.IsNullOrEmpty(fontName) && fontName.IndexOf(StringTable.er(), StringComparison.OrdinalIgnoreCase) >= 0)
                        return;
                }
                catch { }

                int reportStart = GetReportStart(doc);

                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in doc.Paragraphs)
                {
                    try
                    {
                        string paragraphFont = paragraph.Range.Font.Name;
                        if (!string.IsNullOrEmpty(paragraphFont) && paragraphFont.IndexOf(StringTable.er(), StringComparison.OrdinalIgnoreCase) < 0)
                        {
                            Microsoft.Office.Interop.Word.Range range = paragraph.Range;
                            // The report-area test only applies when GetReportStart gave a
                            // positive position.
                            if (reportStart > 0 && range.Start >= reportStart - 10) continue;
                            string raw = range.Text;
                            if (string.IsNullOrEmpty(raw) || raw.Trim().Length <= 2) continue;
                            string text = CleanText(raw);

                            findings.Add(new Record(StringTable.cJ(), text.Length > 20 ? text.Substring(0, 20) : text, StringTable.eS(), StringTable.es(), StringTable.eT(), paragraphFont, StringTable.A()));
                            // Only the first offending paragraph is reported, showing at most 20
                            // characters of it.
                            break;
                        }
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Subject-line check keyed on the first of the first 35 paragraphs whose lower-cased text
        /// starts with StringTable.h() or StringTable.bD(). It reports the StringTable.h() form, a
        /// size outside 11.5–12.5 pt, missing italics, bold, and text ending with StringTable.dZ(),
        /// then stops.
        /// </summary>
        private static void CheckSubjectLineLegacy(Microsoft.Office.Interop.Word.Document doc, List<Record> findings, string content)
        {
            try
            {
                if (string.IsNullOrEmpty(content) || (content.IndexOf(StringTable.h(), StringComparison.OrdinalIgnoreCase) < 0 && content.IndexOf(StringTable.bD(), StringComparison.OrdinalIgnoreCase) < 0))
                    return;

                int count = 0;
                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in doc.Paragraphs)
                {
                    count++;
                    if (count > 35) break;

                    string text = CleanText(paragraph.Range.Text).Trim();
                    if (string.IsNullOrEmpty(text)) continue;

                    string lower = text.ToLower();
                    if (lower.StartsWith(StringTable.h()) || lower.StartsWith(StringTable.bD()))
                    {
                        if (lower.StartsWith(StringTable.h()))
                        {
                            findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.et(), StringTable.eU(), StringTable.eu(), text, StringTable.A()));
                        }
                        
                        float size = paragraph.Range.Font.Size;
                        if (size < 11.5f || size > 12.5f)
                        {
                            findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.eV(), StringTable.ev(), StringTable.dq(), string.Format(StringTable.Bd(), size), StringTable.A()));
                        }

                        if (paragraph.Range.Font.Italic == 0)
                        {
                            findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.eV(), StringTable.eW(), StringTable.BY(), StringTable.ew(), StringTable.A()));
                        }

                        if (paragraph.Range.Font.Bold != 0)
                        {
                            findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.eV(), StringTable.eX(), StringTable.ex(), StringTable.eY(), StringTable.A()));
                        }

                        if (text.EndsWith(StringTable.dZ()))
                        {
                            string tail = text.Length > 25 ? text.Substring(text.Length - 25) : text;
                            findings.Add(new Record(StringTable.cJ(), tail, StringTable.ey(), StringTable.eZ(), StringTable.ez(), tail, StringTable.A()));
                        }
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Subject-line check called by RunChecks, looking at the first of the first 35 paragraphs
        /// that starts with StringTable.h() or StringTable.bD() in any case. It reports prefix
        /// forms, a trailing StringTable.dZ(), and a subject starting with a capital letter unless
        /// it begins with one of 14 allowed words. Only StringTable.h() lines then go on to the
        /// font rules, which differ by mode. The first matching paragraph ends the search either
        /// way.
        /// </summary>
        private static void CheckSubjectLine(Microsoft.Office.Interop.Word.Document doc, List<Record> findings, string content)
        {
            try
            {
                if (string.IsNullOrEmpty(content) || (content.IndexOf(StringTable.h(), StringComparison.OrdinalIgnoreCase) < 0 && content.IndexOf(StringTable.bD(), StringComparison.OrdinalIgnoreCase) < 0))
                    return;

                int count = 0;
                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in doc.Paragraphs)
                {
                    count++;
                    if (count > 35) break;

                    string text = CleanText(paragraph.Range.Text).Trim();
                    if (string.IsNullOrEmpty(text)) continue;

                    string lower = text.ToLower();
                    if (lower.StartsWith(StringTable.h()) || lower.StartsWith(StringTable.bD()))
                    {
                        // These tests are case-sensitive while the detection above was not, so
                        // they single out specific letter-case forms of the prefix.
                        if (text.StartsWith(StringTable.h()))
                        {
                            findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.FA(), StringTable.Fa(), StringTable.Dg(), text, StringTable.A()));
                        }
                        else if (text.StartsWith(StringTable.FB())) 
                        {
                            findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.FA(), StringTable.Fb(), StringTable.Dg(), text, StringTable.A()));
                        }

                        if (text.EndsWith(StringTable.dZ()))
                        {
                            string tail = text.Length > 25 ? text.Substring(text.Length - 25) : text;
                            findings.Add(new Record(StringTable.cJ(), tail, StringTable.FC(), StringTable.Fc(), StringTable.FD(), tail, StringTable.A()));
                        }

                        string subject = StringTable.A();
                        // The subject is what follows the prefix, taken by dropping 3 or 7
                        // characters according to which prefix matched. Any other start leaves the
                        // subject empty and skips the capital-letter rule.
                        if (text.StartsWith(StringTable.Dg()))
                        {
                            subject = text.Substring(3).Trim(); 
                        }
                        else if (text.StartsWith(StringTable.DH()))
                        {
                            subject = text.Substring(7).Trim(); 
                        }

                        if (subject.StartsWith(StringTable.CV())) subject = subject.Substring(1).Trim();

                        if (!string.IsNullOrEmpty(subject))
                        {
                            char first = subject[0];
                            // Only a subject starting with a capital letter is checked against the
                            // allowed starts, and that comparison ignores case.
                            if (char.IsUpper(first))
                            {
                                string[] allowedStarts = new string[] 
                                { 
                                    StringTable.Fd(), StringTable.FE(), StringTable.Fe(), StringTable.FF(), 
                                    StringTable.Ff(), StringTable.FG(), StringTable.Fg(), StringTable.FH(), 
                                    StringTable.Fh(), StringTable.FI(), StringTable.Fi(), StringTable.FJ(), 
                                    StringTable.Fj(), StringTable.FK() 
                                };
                                
                                bool allowed = false;
                                foreach (string start in allowedStarts)
                                {
                                    if (subject.StartsWith(start, StringComparison.OrdinalIgnoreCase))
                                    {
                                        allowed = true;
                                        break;
                                    }
                                }

                                if (!allowed)
                                {
                                    findings.Add(new Record(StringTable.cJ(), subject.Length > 20 ? subject.Substring(0, 20) : subject, StringTable.Fk(), StringTable.FL(), StringTable.Fl(), subject.Length > 20 ? subject.Substring(0, 20) : subject, StringTable.A()));
                                }
                            }
                        }

                        // "Về việc" dưới tên loại văn bản là trích yếu in đậm (TL05): định dạng trích yếu công văn chỉ xét dòng "V/v"
                        if (!lower.StartsWith(StringTable.h())) break;

                        if (AppSettings.IsHd05())
                        {
                            float size = paragraph.Range.Font.Size;
                            // In IsHd05 mode the line must be within 0.5 pt of 12 pt, not bold,
                            // and italic. Otherwise it must be neither bold nor italic.
                            if (Math.Abs(size - 12f) > 0.5f)
                            {
                                findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.et(), StringTable.FM(), StringTable.dq(), string.Format(StringTable.Bd(), size), StringTable.A()));
                            }

                            if (paragraph.Range.Font.Bold != 0)
                            {
                                findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.ey(), StringTable.Fm(), StringTable.ex(), StringTable.eY(), StringTable.A()));
                            }

                            if (paragraph.Range.Font.Italic == 0)
                            {
                                findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.eV(), StringTable.eW(), StringTable.FN(), StringTable.ew(), StringTable.A()));
                            }
                        }
                        else
                        {
                            if (paragraph.Range.Font.Bold != 0)
                            {
                                findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.Fn(), StringTable.FO(), StringTable.ex(), StringTable.eY(), StringTable.A()));
                            }

                            if (paragraph.Range.Font.Italic != 0)
                            {
                                findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.Fn(), StringTable.Fo(), StringTable.FP(), StringTable.Fp(), StringTable.A()));
                            }
                        }
                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks the addressee block, and only runs when content contains StringTable.Df() or
        /// StringTable.FQ(). The heading is the first of the first 50 paragraphs starting with one
        /// of two plain or two submission prefixes. In IsHd05 mode the heading's form must fit
        /// whether the content marks a submission, and it must be 13.5–15.5 pt and italic. When the
        /// heading is followed by a list, not inline text, the list items are checked for prefix,
        /// indent and ending punctuation.
        /// </summary>
        private static void CheckAddressee(Microsoft.Office.Interop.Word.Document doc, List<Record> findings, string content)
        {
            try
            {
                if (string.IsNullOrEmpty(content) || (content.IndexOf(StringTable.Df(), StringComparison.OrdinalIgnoreCase) < 0 && content.IndexOf(StringTable.FQ(), StringComparison.OrdinalIgnoreCase) < 0)) return;

                bool isSubmission = false;
                if (AppSettings.IsHd05())
                {
                    string upperContent = content.ToUpper();
                    // A document counts as a submission when its upper-cased content contains any
                    // of three markers.
                    isSubmission = upperContent.Contains(StringTable.cB()) || upperContent.Contains(StringTable.Fq()) || upperContent.Contains(StringTable.FR());
                }

                List<Microsoft.Office.Interop.Word.Paragraph> paragraphs = new List<Microsoft.Office.Interop.Word.Paragraph>();
                int count = 0;
                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in doc.Paragraphs)
                {
                    paragraphs.Add(paragraph);
                    count++;
                    if (count >= 50) break;
                }

                Microsoft.Office.Interop.Word.Paragraph heading = null;
                int headingIndex = -1;
                bool isSubmitHeading = false;

                for (int index = 0; index < paragraphs.Count; index++)
                {
                    Microsoft.Office.Interop.Word.Paragraph candidate = paragraphs[index];
                    string text = CleanText(candidate.Range.Text).Trim();

                    if (text.StartsWith(StringTable.Fr(), StringComparison.OrdinalIgnoreCase) || text.StartsWith(StringTable.FS(), StringComparison.OrdinalIgnoreCase))
                    {
                        heading = candidate;
                        headingIndex = index;
                        isSubmitHeading = false;
                        break;
                    }
                    else if (text.StartsWith(StringTable.Fs(), StringComparison.OrdinalIgnoreCase) || text.StartsWith(StringTable.FT(), StringComparison.OrdinalIgnoreCase))
                    {
                        heading = candidate;
                        headingIndex = index;
                        isSubmitHeading = true;
                        break;
                    }
                }

                if (heading == null) return; 

                if (AppSettings.IsHd05())
                {
                    if (isSubmission && !isSubmitHeading)
                        findings.Add(new Record(StringTable.cJ(), StringTable.Fr(), StringTable.Ft(), StringTable.FU(), StringTable.Fs(), StringTable.Fr(), StringTable.A()));

                    float size = heading.Range.Font.Size;
                    if (size < 13.5f || size > 15.5f)
                        findings.Add(new Record(StringTable.cJ(), isSubmitHeading ? StringTable.Fs() : StringTable.Fr(), StringTable.Fu(), StringTable.FV(), StringTable.bA(), string.Format(StringTable.Bd(), size), StringTable.A()));

                    if (heading.Range.Font.Italic == 0)
                        findings.Add(new Record(StringTable.cJ(), isSubmitHeading ? StringTable.Fs() : StringTable.Fr(), StringTable.Fu(), StringTable.Fv(), StringTable.BY(), StringTable.ew(), StringTable.A()));
                }

                string headingText = CleanText(heading.Range.Text).Trim();
                string inlineText = StringTable.A();
                int colonIndex = headingText.IndexOf(StringTable.CV());
                // Text after the first StringTable.CV() counts as inline only when something
                // follows it. More than 3 inline characters means there is no list to check.
                if (colonIndex >= 0 && colonIndex < headingText.Length - 1)
                {
                    inlineText = headingText.Substring(colonIndex + 1).Trim();
                }

                if (!string.IsNullOrEmpty(inlineText) && inlineText.Length > 3) return;

                List<Microsoft.Office.Interop.Word.Paragraph> items = new List<Microsoft.Office.Interop.Word.Paragraph>();
                // Items are gathered from the next 15 paragraphs at most. Collection stops at a
                // paragraph containing one of four end markers, or one longer than 80 characters
                // that does not start with a list prefix. An item ending with StringTable.dZ() is
                // kept and ends the list.
                for (int index = headingIndex + 1; index <= Math.Min(headingIndex + 15, paragraphs.Count - 1); index++)
                {
                    Microsoft.Office.Interop.Word.Paragraph candidate = paragraphs[index];
                    string text = CleanText(candidate.Range.Text).Trim();
                    if (string.IsNullOrEmpty(text)) continue;
                    
                    string lower = text.ToLower();
                    if (lower.Contains(StringTable.FW()) || lower.Contains(StringTable.Fw()) || lower.Contains(StringTable.FX()) || lower.Contains(StringTable.cz()) || (text.Length > 80 && !text.StartsWith(StringTable.DW()) && !text.StartsWith(StringTable.Dw()))) break;

                    items.Add(candidate);
                    if (text.EndsWith(StringTable.dZ())) break;
                }

                // A single addressee line is left unchecked; the list rules apply from two items
                // up.
                if (items.Count >= 2)
                {
                    for (int index = 0; index < items.Count; index++)
                    {
                        Microsoft.Office.Interop.Word.Paragraph item = items[index];
                        string text = CleanText(item.Range.Text).Trim();
                        bool isLast = (index == items.Count - 1);

                        if (!text.StartsWith(StringTable.DW()) && !text.StartsWith(StringTable.Dw()))
                            findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.Fx(), StringTable.FY(), StringTable.Fy(), text, StringTable.A()));

                        // Left indent in cm at 28.3465 pt per cm. Below 1.4 cm is reported: 36 pt
                        // (1.27 cm) fails and 42 pt (1.48 cm) passes.
                        float indentCm = item.LeftIndent / 28.3465f;
                        if (indentCm < 1.4f)
                            findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.FZ(), StringTable.Fz(), StringTable.fA(), string.Format(StringTable.Dq(), indentCm), StringTable.A()));

                        if (!isLast)
                        {
                            if (!text.EndsWith(StringTable.dX()))
                                findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(text.Length - 25) : text, StringTable.fa(), StringTable.fB(), StringTable.fb(), text, StringTable.A()));
                        }
                        else
                        {
                            if (!text.EndsWith(StringTable.dZ()))
                                findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(text.Length - 25) : text, StringTable.fC(), StringTable.fc(), StringTable.fD(), text, StringTable.A()));
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks every paragraph whose lower-cased text starts with StringTable.fq(), not only the
        /// first. A case-sensitive StringTable.fQ() start is reported. The paragraph must be
        /// centered, free of StringTable.CV() and bold. The first non-empty paragraph within the
        /// next three must be entirely upper case. It only runs when content contains
        /// StringTable.fp() or StringTable.fQ().
        /// </summary>
        private static void CheckAppendixHeading(Microsoft.Office.Interop.Word.Document doc, List<Record> findings, string content)
        {
            try
            {
                if (string.IsNullOrEmpty(content) || (content.IndexOf(StringTable.fp(), StringComparison.OrdinalIgnoreCase) < 0 && content.IndexOf(StringTable.fQ(), StringComparison.OrdinalIgnoreCase) < 0)) return;

                List<Microsoft.Office.Interop.Word.Paragraph> paragraphs = new List<Microsoft.Office.Interop.Word.Paragraph>();
                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in doc.Paragraphs)
                {
                    paragraphs.Add(paragraph);
                }

                for (int index = 0; index < paragraphs.Count; index++)
                {
                    Microsoft.Office.Interop.Word.Paragraph current = paragraphs[index];
                    string text = CleanText(current.Range.Text).Trim();
                    if (string.IsNullOrEmpty(text)) continue;

                    string lower = text.ToLower();
                    if (lower.StartsWith(StringTable.fq()))
                    {
                        if (text.StartsWith(StringTable.fQ()))
                        {
                            findings.Add(new Record(StringTable.cJ(), text.Length > 20 ? text.Substring(0, 20) : text, StringTable.fR(), StringTable.fr(), StringTable.fp(), text, StringTable.A()));
                        }

                        if (current.Alignment != Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter)
                        {
                            findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.fS(), StringTable.fs(), StringTable.fi(), StringTable.fJ(), StringTable.A()));
                        }

                        if (text.Contains(StringTable.CV()))
                        {
                            findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.fT(), StringTable.ft(), StringTable.fU(), text, StringTable.A()));
                        }

                        if (current.Range.Font.Bold == 0)
                        {
                            findings.Add(new Record(StringTable.cJ(), text.Length > 25 ? text.Substring(0, 25) : text, StringTable.fu(), StringTable.fV(), StringTable.fv(), StringTable.BF(), StringTable.A()));
                        }

                        for (int next = index + 1; next <= Math.Min(index + 3, paragraphs.Count - 1); next++)
                        {
                            Microsoft.Office.Interop.Word.Paragraph following = paragraphs[next];
                            string followingText = CleanText(following.Range.Text).Trim();
                            if (!string.IsNullOrEmpty(followingText))
                            {
                                // Upper case is judged by ToUpper equality, so a line without
                                // letters passes.
                                if (followingText != followingText.ToUpper()) 
                                    findings.Add(new Record(StringTable.cJ(), followingText.Length > 30 ? followingText.Substring(0, 30) : followingText, StringTable.fW(), StringTable.fw(), StringTable.fX(), followingText, StringTable.A()));
                                break;
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks the document's type title and what depends on it. Content must contain one of 15
        /// title strings. Among the first 35 paragraphs, the first one equal to StringTable.cA()
        /// (or starting with StringTable.ca()) marks an article-style document; the first equal to
        /// one of 18 other titles sets the title kind. Either is checked for centering, bold, upper
        /// case and size, and the 18-title case also checks the subtitle that follows. Four title
        /// kinds then require marker strings in the content and the presence or absence of an
        /// addressee. Article documents finally get per-article checks over all paragraphs.
        /// </summary>
        private static void CheckDocumentTitle(Microsoft.Office.Interop.Word.Document doc, List<Record> findings, string content)
        {
            try
            {
                if (string.IsNullOrEmpty(content)) return;

                bool hasTitleWord = content.IndexOf(StringTable.cA(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                         content.IndexOf(StringTable.cB(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                         content.IndexOf(StringTable.cb(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                         content.IndexOf(StringTable.cC(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                         content.IndexOf(StringTable.cc(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                         content.IndexOf(StringTable.cD(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                         content.IndexOf(StringTable.cd(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                         content.IndexOf(StringTable.cE(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                         content.IndexOf(StringTable.ce(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                         content.IndexOf(StringTable.cF(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                         content.IndexOf(StringTable.cf(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                         content.IndexOf(StringTable.cG(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                         content.IndexOf(StringTable.cg(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                         content.IndexOf(StringTable.fx(), StringComparison.OrdinalIgnoreCase) >= 0 ||
                         content.IndexOf(StringTable.fY(), StringComparison.OrdinalIgnoreCase) >= 0;

                if (!hasTitleWord) return;

                bool isArticleDocument = false;
                string titleKind = StringTable.A();

                List<Microsoft.Office.Interop.Word.Paragraph> paragraphs = new List<Microsoft.Office.Interop.Word.Paragraph>();
                int count = 0;
                foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in doc.Paragraphs)
                {
                    paragraphs.Add(paragraph);
                    count++;
                    if (count >= 35) break;
                }

                for (int index = 0; index < paragraphs.Count; index++)
                {
                    Microsoft.Office.Interop.Word.Paragraph current = paragraphs[index];
                    string text = CleanText(current.Range.Text).Trim();
                    if (string.IsNullOrEmpty(text)) continue;

                    string upper = text.ToUpper();
                    if (upper == StringTable.cA() || upper.StartsWith(StringTable.ca()))
                    {
                        isArticleDocument = true;
                        titleKind = StringTable.cA();
                        if (current.Alignment != Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter)
                        {
                            findings.Add(new Record(StringTable.cJ(), StringTable.cA(), AppSettings.IsHd05() ? StringTable.fZ() : StringTable.fy(), StringTable.fz(), StringTable.fi(), StringTable.fJ(), StringTable.A()));
                        }
                        if (current.Range.Font.Bold == 0)
                        {
                            findings.Add(new Record(StringTable.cJ(), StringTable.cA(), AppSettings.IsHd05() ? StringTable.fZ() : StringTable.fy(), StringTable.GA(), StringTable.fv(), StringTable.BF(), StringTable.A()));
                        }

                        // Title size must be 14.5–16.5 pt in IsHd05 mode and 12.5–14.5 pt
                        // otherwise.
                        float size = current.Range.Font.Size;
                        if (AppSettings.IsHd05())
                        {
                            if (size < 14.5f || size > 16.5f)
                                findings.Add(new Record(StringTable.cJ(), StringTable.cA(), StringTable.fZ(), StringTable.Ga(), StringTable.GB(), string.Format(StringTable.Bd(), size), StringTable.A()));
                        }
                        else
                        {
                            if (size < 12.5f || size > 14.5f)
                                findings.Add(new Record(StringTable.cJ(), StringTable.cA(), StringTable.Gb(), StringTable.GC(), StringTable.Gc(), string.Format(StringTable.Bd(), size), StringTable.A()));
                        }
                        break;
                    }
                    else if (upper == StringTable.cB() || upper == StringTable.cb() ||
                             upper == StringTable.cC() || upper == StringTable.cc() ||
                             upper == StringTable.cD() || upper == StringTable.cd() ||
                             upper == StringTable.cE() || upper == StringTable.ce() ||
                             upper == StringTable.cF() || upper == StringTable.cf() ||
                             upper == StringTable.cG() || upper == StringTable.cg() ||
                             upper == StringTable.fx() || upper == StringTable.fY() ||
                             upper == StringTable.GD() || upper == StringTable.Gd() ||
                             upper == StringTable.GE() || upper == StringTable.Ge())
                    {
                        titleKind = upper;
                        if (current.Alignment != Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter)
                        {
                            findings.Add(new Record(StringTable.cJ(), upper, AppSettings.IsHd05() ? StringTable.fZ() : StringTable.GF(), StringTable.Gf(), StringTable.fi(), StringTable.fJ(), StringTable.A()));
                        }
                        if (current.Range.Font.Bold == 0)
                        {
                            findings.Add(new Record(StringTable.cJ(), upper, AppSettings.IsHd05() ? StringTable.fZ() : StringTable.GF(), StringTable.GG(), StringTable.fv(), StringTable.BF(), StringTable.A()));
                        }

                        // upper is text.ToUpper(), so any difference means the title contains
                        // lower-case letters; the upper-case form is offered as the suggestion.
                        if (text != upper)
                        {
                            findings.Add(new Record(StringTable.cJ(), text, AppSettings.IsHd05() ? StringTable.fZ() : StringTable.Gg(), StringTable.GH(), upper, text, StringTable.A()));
                        }

                        float size = current.Range.Font.Size;
                        if (AppSettings.IsHd05())
                        {
                            if (size < 14.5f || size > 16.5f)
                                findings.Add(new Record(StringTable.cJ(), upper, StringTable.fZ(), string.Format(StringTable.Gh(), upper), StringTable.GB(), string.Format(StringTable.Bd(), size), StringTable.A()));
                        }
                        else
                        {
                            if (size < 12.5f || size > 14.5f)
                                findings.Add(new Record(StringTable.cJ(), upper, StringTable.Gb(), StringTable.GI(), StringTable.Gc(), string.Format(StringTable.Bd(), size), StringTable.A()));
                        }

                        // The subtitle is the first non-empty paragraph within the three after the
                        // title. It must be centered and bold, and in IsHd05 mode 13.5–15.5 pt.
                        for (int next = index + 1; next <= Math.Min(index + 3, paragraphs.Count - 1); next++)
                        {
                            Microsoft.Office.Interop.Word.Paragraph subtitle = paragraphs[next];
                            string subtitleText = CleanText(subtitle.Range.Text).Trim();
                            if (!string.IsNullOrEmpty(subtitleText))
                            {
                                if (subtitle.Alignment != Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter)
                                {
                                    findings.Add(new Record(StringTable.cJ(), subtitleText.Length > 25 ? subtitleText.Substring(0, 25) : subtitleText, AppSettings.IsHd05() ? StringTable.GJ() : StringTable.Gi(), StringTable.Gj(), StringTable.fi(), StringTable.fJ(), StringTable.A()));
                                }
                                if (subtitle.Range.Font.Bold == 0)
                                {
                                    findings.Add(new Record(StringTable.cJ(), subtitleText.Length > 25 ? subtitleText.Substring(0, 25) : subtitleText, AppSettings.IsHd05() ? StringTable.GJ() : StringTable.GK(), StringTable.Gk(), StringTable.fv(), StringTable.BF(), StringTable.A()));
                                }

                                if (AppSettings.IsHd05())
                                {
                                    float subtitleSize = subtitle.Range.Font.Size;
                                    if (subtitleSize < 13.5f || subtitleSize > 15.5f)
                                    {
                                        findings.Add(new Record(StringTable.cJ(), subtitleText.Length > 25 ? subtitleText.Substring(0, 25) : subtitleText, StringTable.GJ(), StringTable.GL(), StringTable.DM(), string.Format(StringTable.Bd(), subtitleSize), StringTable.A()));
                                    }

                                    bool hasSeparator = false;
                                    // The separator is looked for in the paragraph right after the
                                    // subtitle. The second test means a StringTable.Gl() anywhere
                                    // in the content also satisfies the rule.
                                    if (next + 1 <= Math.Min(paragraphs.Count - 1, 35))
                                    {
                                        Microsoft.Office.Interop.Word.Paragraph after = paragraphs[next + 1];
                                        string afterText = CleanText(after.Range.Text).Trim();
                                        if (afterText.Contains(StringTable.Gl()) || afterText.Contains(StringTable.GM()) || afterText == StringTable.Gl())
                                        {
                                            hasSeparator = true;
                                        }
                                    }

                                    if (!hasSeparator && !content.Contains(StringTable.Gl()))
                                    {
                                        findings.Add(new Record(StringTable.cJ(), subtitleText.Length > 20 ? subtitleText.Substring(0, 20) : subtitleText, StringTable.Gm(), StringTable.GN(), StringTable.Gl(), StringTable.Gn(), StringTable.A()));
                                    }
                                }
                                break;
                            }
                        }
                        break;
                    }
                }

                // For article documents titleKind is StringTable.cA(), which none of the four
                // branches below handles.
                if (!string.IsNullOrEmpty(titleKind))
                {
                    string upperContent = content.ToUpper();
                    bool hasAddressee = upperContent.Contains(StringTable.GO()) || upperContent.Contains(StringTable.Go());
                    bool isHd05 = AppSettings.IsHd05();

                    // For the first two kinds an addressee is required. For the last two an
                    // addressee gives a finding. In IsHd05 mode the required content is matched
                    // with a pattern; otherwise with either of two literal strings.
                    if (titleKind == StringTable.cb())
                    {
                        if (isHd05)
                        {
                            if (!Regex.IsMatch(upperContent, StringTable.GP()))
                            {
                                findings.Add(new Record(StringTable.Ba(), StringTable.Gp(), StringTable.GQ(), StringTable.Gq(), StringTable.GR(), StringTable.Gr(), StringTable.A()));
                            }
                        }
                        else
                        {
                            if (!upperContent.Contains(StringTable.GS()) && !upperContent.Contains(StringTable.Gs()))
                            {
                                findings.Add(new Record(StringTable.Ba(), StringTable.Gp(), StringTable.GQ(), StringTable.GT(), StringTable.Gt(), StringTable.GU(), StringTable.A()));
                            }
                        }

                        if (!hasAddressee)
                        {
                            findings.Add(new Record(StringTable.cJ(), StringTable.cb(), StringTable.Gu(), StringTable.GV(), StringTable.Gv(), StringTable.Bo(), StringTable.A()));
                        }
                    }
                    else if (titleKind == StringTable.cB())
                    {
                        if (isHd05)
                        {
                            if (!Regex.IsMatch(upperContent, StringTable.GW()))
                            {
                                findings.Add(new Record(StringTable.Ba(), StringTable.Gw(), StringTable.GQ(), StringTable.GX(), StringTable.Gx(), StringTable.GY(), StringTable.A()));
                            }
                        }
                        else
                        {
                            if (!upperContent.Contains(StringTable.Fq()) && !upperContent.Contains(StringTable.Gy()))
                            {
                                findings.Add(new Record(StringTable.Ba(), StringTable.Gw(), StringTable.GQ(), StringTable.GZ(), StringTable.Gz(), StringTable.gA(), StringTable.A()));
                            }
                        }

                        if (!hasAddressee)
                        {
                            findings.Add(new Record(StringTable.cJ(), StringTable.cB(), StringTable.Gu(), StringTable.ga(), StringTable.Gv(), StringTable.Bo(), StringTable.A()));
                        }
                    }
                    else if (titleKind == StringTable.cC())
                    {
                        if (isHd05)
                        {
                            if (!Regex.IsMatch(upperContent, StringTable.gB()))
                            {
                                findings.Add(new Record(StringTable.Ba(), StringTable.gb(), StringTable.GQ(), StringTable.gC(), StringTable.gc(), StringTable.gD(), StringTable.A()));
                            }
                        }
                        else
                        {
                            if (!upperContent.Contains(StringTable.gd()) && !upperContent.Contains(StringTable.gE()))
                            {
                                findings.Add(new Record(StringTable.Ba(), StringTable.gb(), StringTable.GQ(), StringTable.ge(), StringTable.gF(), StringTable.gf(), StringTable.A()));
                            }
                        }

                        if (hasAddressee)
                        {
                            findings.Add(new Record(StringTable.cJ(), StringTable.cC(), StringTable.gG(), StringTable.gg(), StringTable.gH(), StringTable.gh(), StringTable.A()));
                        }
                    }
                    else if (titleKind == StringTable.cc())
                    {
                        if (isHd05)
                        {
                            if (!Regex.IsMatch(upperContent, StringTable.gI()))
                            {
                                findings.Add(new Record(StringTable.Ba(), StringTable.gi(), StringTable.GQ(), StringTable.gJ(), StringTable.gj(), StringTable.gK(), StringTable.A()));
                            }
                        }
                        else
                        {
                            if (!upperContent.Contains(StringTable.gk()) && !upperContent.Contains(StringTable.gL()))
                            {
                                findings.Add(new Record(StringTable.Ba(), StringTable.gi(), StringTable.GQ(), StringTable.gl(), StringTable.gM(), StringTable.gm(), StringTable.A()));
                            }
                        }

                        if (hasAddressee)
                        {
                            findings.Add(new Record(StringTable.cJ(), StringTable.cc(), StringTable.gG(), StringTable.gN(), StringTable.gH(), StringTable.gh(), StringTable.A()));
                        }
                    }
                }

                if (isArticleDocument)
                {
                    Regex articlePattern = new Regex(StringTable.gn(), RegexOptions.IgnoreCase);
                    // The first paragraph equal to StringTable.cA() is the title. Any later
                    // paragraph with the same text gives a finding suggesting StringTable.ca().
                    bool titleSeen = false;
                    foreach (Microsoft.Office.Interop.Word.Paragraph paragraph in doc.Paragraphs)
                    {
                        string text = CleanText(paragraph.Range.Text).Trim();
                        if (string.IsNullOrEmpty(text)) continue;

                        // Dòng "QUYẾT ĐỊNH" đầu tiên là tên loại văn bản; dòng lệnh là dòng sau đó
                        if (text.Equals(StringTable.cA(), StringComparison.OrdinalIgnoreCase))
                        {
                            if (titleSeen) findings.Add(new Record(StringTable.cJ(), text, StringTable.gO(), StringTable.go(), StringTable.ca(), text, StringTable.A()));
                            titleSeen = true;
                        }

                        Match article = articlePattern.Match(text);
                        if (article.Success)
                        {
                            // Each article line must have a 0.9–1.35 cm first-line indent. Here,
                            // unlike CheckBody, a zero indent is reported too: 0 cm falls below
                            // 0.9.
                            float indentCm = paragraph.FirstLineIndent / 28.3465f;
                            if (indentCm < 0.9f || indentCm > 1.35f) findings.Add(new Record(StringTable.cJ(), text.Length > 15 ? text.Substring(0, 15) : text, StringTable.gP(), StringTable.gp(), StringTable.DQ(), string.Format(StringTable.Dq(), indentCm), StringTable.A()));
                            // Text beginning with StringTable.Dh(), the article's group 1 and
                            // StringTable.CV() is reported. Article lines must also be bold and
                            // not italic, and lines matching StringTable.gT() must not be italic.
                            if (text.StartsWith(StringTable.Dh() + article.Groups[1].Value + StringTable.CV())) findings.Add(new Record(StringTable.cJ(), text.Length > 15 ? text.Substring(0, 15) : text, StringTable.gQ(), StringTable.gq(), StringTable.gR(), text, StringTable.A()));
                            if (paragraph.Range.Font.Bold == 0) findings.Add(new Record(StringTable.cJ(), text.Length > 15 ? text.Substring(0, 15) : text, StringTable.gr(), StringTable.gS(), StringTable.Be(), StringTable.BF(), StringTable.A()));
                            if (paragraph.Range.Font.Italic != 0) findings.Add(new Record(StringTable.cJ(), text.Length > 15 ? text.Substring(0, 15) : text, StringTable.gr(), StringTable.gs(), StringTable.fk(), StringTable.BY(), StringTable.A()));
                        }
                        if (Regex.IsMatch(text, StringTable.gT()) && paragraph.Range.Font.Italic != 0)
                        {
                            findings.Add(new Record(StringTable.cJ(), text.Length > 10 ? text.Substring(0, 10) : text, StringTable.gt(), StringTable.gU(), StringTable.fk(), StringTable.BY(), StringTable.A()));
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Yellow-highlights document text for the findings and returns how many ranges were
        /// highlighted. Findings of kind StringTable.i(), and those with an empty target, are
        /// skipped. A whitespace-only StringTable.cJ() target highlights every occurrence of
        /// StringTable.cX() with 5 characters of context. StringTable.Ba() targets are searched
        /// only inside the first table. StringTable.aY() targets name a table to highlight whole.
        /// Other StringTable.cJ() targets are searched through the whole document,
        /// case-sensitively. Any exception stops the loop and returns the count so far.
        /// </summary>
        public static int HighlightFindings(Microsoft.Office.Interop.Word.Document doc, List<Record> findings)
        {
            if (doc == null || findings == null || findings.Count == 0) return 0;
            int count = 0;
            try
            {
                // Holds targets already searched so repeated findings do not repeat the work.
                // StringTable.Ba() entries are stored as kind plus key, and StringTable.cJ()
                // entries as the bare key.
                HashSet<string> searched = new HashSet<string>();

                foreach (Record finding in findings)
                {
                    string kind = finding.Type();
                    string key = finding.Target();
                    
                    if (kind == StringTable.i() || string.IsNullOrEmpty(key)) continue;

                    // These entries are not recorded in searched, so each such finding repeats the
                    // full search and adds to the count again.
                    if (kind == StringTable.cJ() && key.Trim().Length == 0 && key.Length > 0)
                    {
                        Microsoft.Office.Interop.Word.Range search = doc.Content;
                        search.Find.ClearFormatting();
                        search.Find.Text = StringTable.cX();
                        search.Find.Forward = true;
                        search.Find.Wrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindStop;

                        while (search.Find.Execute())
                        {
                            int paragraphStart = search.Paragraphs[1].Range.Start;
                            int paragraphEnd = search.Paragraphs[1].Range.End - 1;

                            // The highlight spans 5 characters either side of the match, clipped
                            // to the paragraph and kept off its paragraph mark by the End - 1
                            // above.
                            int from = Math.Max(paragraphStart, search.Start - 5);
                            int to = Math.Min(paragraphEnd, search.End + 5);

                            Microsoft.Office.Interop.Word.Range highlight = doc.Range(from, to);
                            highlight.HighlightColorIndex = Microsoft.Office.Interop.Word.WdColorIndex.wdYellow;
                            count++;

                            search.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                        }
                    }
                    else if (kind == StringTable.Ba() && doc.Tables.Count >= 1 && searched.Add(kind + key))
                    {
                        Microsoft.Office.Interop.Word.Range headerRange = doc.Tables[1].Range;
                        headerRange.Find.ClearFormatting();
                        headerRange.Find.Text = key;
                        headerRange.Find.MatchCase = true;
                        headerRange.Find.Forward = true;
                        headerRange.Find.Wrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindStop;

                        while (headerRange.Find.Execute())
                        {
                            headerRange.HighlightColorIndex = Microsoft.Office.Interop.Word.WdColorIndex.wdYellow;
                            count++;
                            headerRange.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                            // Execute shrinks headerRange to each match. After collapsing, End is
                            // reset to the table's end so the next search covers the rest of the
                            // table instead of running past it.
                            headerRange.End = doc.Tables[1].Range.End;
                        }
                    }
                    else if (kind == StringTable.aY())
                    {
                        int tableNumber;
                        // A key that is not a number in range 1 to Tables.Count is ignored. The
                        // count rises even when applying the highlight throws.
                        if (int.TryParse(key, out tableNumber))
                        {
                            if (tableNumber >= 1 && tableNumber <= doc.Tables.Count)
                            {
                                try
                                {
                                    doc.Tables[tableNumber].Range.HighlightColorIndex = Microsoft.Office.Interop.Word.WdColorIndex.wdYellow;
                                }
                                catch { }
                                count++;
                            }
                        }
                    }
                    else if (kind == StringTable.cJ() && !searched.Contains(key))
                    {
                        searched.Add(key);

                        Microsoft.Office.Interop.Word.Range range = doc.Content;
                        range.Find.ClearFormatting();
                        range.Find.Text = key;
                        range.Find.MatchCase = true;
                        range.Find.Forward = true;
                        range.Find.Wrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindStop;

                        while (range.Find.Execute())
                        {
                            // For keys containing StringTable.ct(), an occurrence whose first
                            // three characters are not italic and whose next three are italic is
                            // left unhighlighted. Any read error falls through to highlighting.
                            if (key.Contains(StringTable.ct()))
                            {
                                string found = range.Text ?? StringTable.A();
                                int offset = found.IndexOf(StringTable.ct(), StringComparison.Ordinal);
                                if (offset >= 0)
                                {
                                    try
                                    {
                                        Microsoft.Office.Interop.Word.Range plainPart = doc.Range(range.Start + offset, range.Start + offset + 3);
                                        Microsoft.Office.Interop.Word.Range italicPart = doc.Range(range.Start + offset + 3, range.Start + offset + 6);

                                        bool formattedCorrectly = true;
                                        for (int j = 1; j <= plainPart.Characters.Count; j++)
                                        {
                                            if (plainPart.Characters[j].Font.Italic != 0)
                                            {
                                                formattedCorrectly = false;
                                                break;
                                            }
                                        }
                                        for (int k = 1; k <= italicPart.Characters.Count; k++)
                                        {
                                            if (italicPart.Characters[k].Font.Italic == 0)
                                            {
                                                formattedCorrectly = false;
                                                break;
                                            }
                                        }

                                        if (formattedCorrectly)
                                        {
                                            // Collapsing before continue moves the search past the
                                            // correctly formatted match, so the loop cannot find
                                            // it again.
                                            range.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                                            continue;
                                        }
                                    }
                                    catch { }
                                }
                            }

                            range.HighlightColorIndex = Microsoft.Office.Interop.Word.WdColorIndex.wdYellow;
                            count++;
                            range.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                        }
                    }
                }
            }
            catch { }
            return count;
        }

        /// <summary>
        /// Replaces any earlier report with a new one at the end of the document: a page break, a
        /// title and an info line, a five-column table with a header row and one row per finding,
        /// and a closing line. It finishes with a bookmark named StringTable.d() over all of it.
        /// Each insertion re-reads doc.Content and collapses to its end so text lands after what
        /// came before. InsertAfter extends the range over the new text, which is why the font
        /// settings that follow apply to it. Null arguments or an empty list do nothing.
        /// </summary>
        public static void AppendReport(Microsoft.Office.Interop.Word.Document doc, List<Record> findings)
        {
            if (doc == null || findings == null || findings.Count == 0) return;
            try
            {
                // Removing the old report first keeps repeated runs from stacking reports.
                RemoveReport(doc);

                Microsoft.Office.Interop.Word.Range range = doc.Content;
                range.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);

                // The start is taken before the page break is inserted, so the bookmark, and with
                // it the report span, includes the break.
                int reportStart = range.Start;
                range.InsertBreak(Microsoft.Office.Interop.Word.WdBreakType.wdPageBreak);

                range = doc.Content;
                range.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                string title = AppSettings.IsHd05() ? StringTable.gV() : StringTable.gu();
                range.InsertAfter(title);
                range.Font.Name = StringTable.eT();
                range.Font.Size = 14;
                range.Font.Bold = 1;
                range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorDarkBlue;
                range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;

                range = doc.Content;
                range.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                // The info line combines AppSettings.StandardLabel() with the current local time
                // formatted by StringTable.gW().
                string info = string.Format(StringTable.gv(), AppSettings.StandardLabel(), DateTime.Now.ToString(StringTable.gW()));
                range.InsertAfter(info);
                range.Font.Name = StringTable.eT();
                range.Font.Size = 11;
                range.Font.Bold = 0;
                range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorBlack;
                range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;

                range = doc.Content;
                range.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);

                // One header row plus one row per finding, with five columns, matching the shape
                // IsReportTable looks for.
                int rowCount = findings.Count + 1;
                Microsoft.Office.Interop.Word.Table table = doc.Tables.Add(range, rowCount, 5, Type.Missing, Type.Missing);

                Microsoft.Office.Interop.Word.PageSetup setup = doc.PageSetup;
                float width = setup.PageWidth - setup.LeftMargin - setup.RightMargin;
                // Text widths under 350 pt are replaced by a fixed 453.54 pt for the table.
                if (width < 350f) width = 453.54f; 

                table.Rows.Alignment = Microsoft.Office.Interop.Word.WdRowAlignment.wdAlignRowCenter;
                table.AllowAutoFit = false; 
                table.PreferredWidthType = Microsoft.Office.Interop.Word.WdPreferredWidthType.wdPreferredWidthPoints;
                table.PreferredWidth = width;

                // Columns take 6.5%, 11.5%, 35% and 23.5% of the width, rounded to 0.1, with the
                // fifth getting the remainder so the sum is exact. For 453.54 pt that is 29.5,
                // 52.2, 158.7 and 106.6, leaving 106.54 for the last column.
                float numberWidth = (float)Math.Round(width * 0.065f, 1);
                float kindWidth = (float)Math.Round(width * 0.115f, 1);
                float issueWidth = (float)Math.Round(width * 0.35f, 1);
                float expectedWidth = (float)Math.Round(width * 0.235f, 1);
                float actualWidth = width - (numberWidth + kindWidth + issueWidth + expectedWidth);

                float[] columnWidths = new float[] { numberWidth, kindWidth, issueWidth, expectedWidth, actualWidth };
                for (int column = 1; column <= 5; column++)
                {
                    try
                    {
                        table.Columns[column].PreferredWidthType = Microsoft.Office.Interop.Word.WdPreferredWidthType.wdPreferredWidthPoints;
                        table.Columns[column].PreferredWidth = columnWidths[column - 1];
                        table.Columns[column].Width = columnWidths[column - 1];
                    }
                    catch { }
                }

                // The first two headers are StringTable.C() and StringTable.D(), which
                // IsReportTable tests for, so later checks skip this table.
                table.Cell(1, 1).Range.Text = StringTable.C();
                table.Cell(1, 2).Range.Text = StringTable.D();
                table.Cell(1, 3).Range.Text = StringTable.gw();
                table.Cell(1, 4).Range.Text = StringTable.gX();
                table.Cell(1, 5).Range.Text = StringTable.gx();

                for (int column = 1; column <= 5; column++)
                {
                    Microsoft.Office.Interop.Word.Cell headerCell = table.Cell(1, column);
                    headerCell.Range.Font.Bold = 1;
                    headerCell.Range.Font.Name = StringTable.eT();
                    headerCell.Range.Font.Size = 11;
                    headerCell.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                    headerCell.Range.Shading.BackgroundPatternColor = (Microsoft.Office.Interop.Word.WdColor)0xF5EBE1;
                    try
                    {
                        headerCell.PreferredWidthType = Microsoft.Office.Interop.Word.WdPreferredWidthType.wdPreferredWidthPoints;
                        headerCell.PreferredWidth = columnWidths[column - 1];
                        headerCell.Width = columnWidths[column - 1];
                    }
                    catch { }
                }

                table.Range.Font.Name = StringTable.eT();
                table.Range.Font.Size = 10;
                
                for (int index = 0; index < findings.Count; index++)
                {
                    Record finding = findings[index];
                    int row = index + 2;
                    // Each finding row is kept from breaking across pages; any failure to set this
                    // is ignored.
                    try { table.Rows[row].AllowBreakAcrossPages = 0; } catch { }

                    // Descriptions are cut to 80 characters and expected and actual values to 60,
                    // through Truncate.
                    string issue = Truncate(finding.Desc(), 80);
                    string expected = Truncate(finding.Expected(), 60);
                    string actual = Truncate(finding.Actual(), 60);

                    table.Cell(row, 1).Range.Text = (index + 1).ToString();
                    table.Cell(row, 2).Range.Text = finding.Code();
                    table.Cell(row, 3).Range.Text = issue;
                    table.Cell(row, 4).Range.Text = expected;
                    table.Cell(row, 5).Range.Text = actual;

                    table.Cell(row, 1).Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                    table.Cell(row, 2).Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                    table.Cell(row, 3).Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft;
                    table.Cell(row, 4).Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft;
                    table.Cell(row, 5).Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft;

                    Microsoft.Office.Interop.Word.Range kindCell = table.Cell(row, 2).Range;
                    kindCell.Font.Bold = 1;
                    // The code column is red for the three document-text kinds and uses a
                    // different fixed colour for all others.
                    if (finding.Type() == StringTable.cJ() || finding.Type() == StringTable.aY() || finding.Type() == StringTable.Ba())
                    {
                        kindCell.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                    }
                    else
                    {
                        kindCell.Font.Color = (Microsoft.Office.Interop.Word.WdColor)0xC80000;
                    }
                }

                table.Borders.Enable = 1;

                try
                {
                    table.TopPadding = 4;
                    table.BottomPadding = 4;
                    table.LeftPadding = 6;
                    table.RightPadding = 6;
                }
                catch { }

                range = doc.Content;
                range.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                range.InsertAfter(StringTable.gY());
                range.Font.Name = StringTable.eT();
                range.Font.Size = 10;
                range.Font.Bold = 0;
                range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorBlack;
                range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft;

                int reportEnd = doc.Content.End;
                Microsoft.Office.Interop.Word.Range reportRange = doc.Range(reportStart, reportEnd);
                // The bookmark covers everything from before the page break to the end of the
                // document.
                doc.Bookmarks.Add(StringTable.d(), reportRange);
            }
            catch { }
        }

        /// <summary>
        /// Text longer than maxLength is cut to maxLength − 3 characters with StringTable.gy()
        /// appended. For example, a 75-character text at maxLength 60 keeps 57 characters. Null or
        /// empty text returns StringTable.A().
        /// </summary>
        private static string Truncate(string text, int maxLength)
        {
            if (string.IsNullOrEmpty(text)) return StringTable.A();
            if (text.Length <= maxLength) return text;
            return text.Substring(0, maxLength - 3) + StringTable.gy();
        }

        /// <summary>
        /// Removes highlighting from the whole document body, including any the user applied, and
        /// then removes the report. Exceptions are swallowed, so a failure in either step leaves
        /// the document partly cleared.
        /// </summary>
        public static void ClearHighlights(Microsoft.Office.Interop.Word.Document doc)
        {
            if (doc == null) return;
            try
            {
                doc.Content.HighlightColorIndex = Microsoft.Office.Interop.Word.WdColorIndex.wdNoHighlight;
                RemoveReport(doc);
            }
            catch { }
        }
    }
}
