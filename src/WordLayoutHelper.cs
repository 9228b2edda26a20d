/*
 * Builds and formats the heading, info, title, signature and recipient blocks of the active Word
 * document through Word Interop, mostly as borderless two-column tables placed at the current
 * selection. The public entry points read the active document and decide orientation with
 * DetectLandscape. They then either paste a table from a template file located by
 * FindTemplatePath, or build the table cell by cell and hand it to FormatTwoColumnTable or
 * FormatHalfWidthTable for width and font rules. AppSettings.IsHd05() switches several paths to
 * alternate builders and font sizes. The Apply* methods look up a LayoutStore entry by name, then
 * by index, before delegating, and most Word calls sit in try blocks whose exceptions are
 * swallowed, so a failure leaves the document partly changed rather than rolled back.
 */
using System;

namespace DALNELOR.TheThucVanBan
{
    public static class WordLayoutHelper
    {
        #region Resource Management

        /// <summary>
        /// Tìm đường dẫn tệp mẫu văn bản: cạnh thư viện, ở thư mục cha hoặc trong thư mục dữ liệu
        /// </summary>
        /// <param name="isLandscape">true: tìm mẫu dành cho trang ngang</param>
        public static string FindTemplatePath(bool isLandscape = false)
        {
            // Checks candidate files in a fixed order and returns the first that exists. The order
            // is: the executing assembly's folder with the first name, then the second name; the
            // parent of that folder with both names; then the folder from StringTable.Pk() with
            // the first name; then two subfolders of it, from PL() and Pl(), again with the first
            // name only. The second name is never tried under the Pk() folder, so a portrait file
            // stored there only under the second name is not found.
            try
            {
                // For landscape both names come from the same Pj() call, so the second probe at
                // each folder repeats the first; portrait draws its two names from PJ() and PK().
                string foldername = isLandscape ? StringTables.StringTable.Pj() : StringTables.StringTable.PJ();
                string foldername2 = isLandscape ? StringTables.StringTable.Pj() : StringTables.StringTable.PK();
                // Location is the loaded assembly's file path, and GetDirectoryName strips the
                // file name to leave its folder; if the library has no file location, the path
                // calls that follow can throw, and the catch then turns that into a null result.
                string assemblyDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                string path1 = System.IO.Path.Combine(assemblyDir, foldername);
                if (System.IO.File.Exists(path1)) return path1;
                string path2 = System.IO.Path.Combine(assemblyDir, foldername2);
                if (System.IO.File.Exists(path2)) return path2;

                // GetDirectoryName returns null for a drive root, so the parent-folder probes are
                // skipped when the assembly sits at the root of a drive.
                string parentDir = System.IO.Path.GetDirectoryName(assemblyDir);
                if (!string.IsNullOrEmpty(parentDir))
                {
                    string alt1 = System.IO.Path.Combine(parentDir, foldername);
                    if (System.IO.File.Exists(alt1)) return alt1;
                    string alt2 = System.IO.Path.Combine(parentDir, foldername2);
                    if (System.IO.File.Exists(alt2)) return alt2;
                }

                string appDataPath = StringTables.StringTable.Pk();
                string folder1 = System.IO.Path.Combine(appDataPath, foldername);
                if (System.IO.File.Exists(folder1)) return folder1;

                // Path.Combine with three parts joins them in order, so this probes the first name
                // inside the PL() subfolder of the Pk() folder.
                string subDir = System.IO.Path.Combine(appDataPath, StringTables.StringTable.PL(), foldername);
                if (System.IO.File.Exists(subDir)) return subDir;

                string subDir2 = System.IO.Path.Combine(appDataPath, StringTables.StringTable.Pl(), foldername);
                if (System.IO.File.Exists(subDir2)) return subDir2;
            }
            catch { }
            // Reached both when no candidate file exists and after any exception;
            // FormatHeaderTable and FormatInfoTable test the result for null or empty and call
            // File.Exists again before opening it.
            return null;
        }

        #endregion

        #region Format Helpers

        /// <summary>
        /// Bỏ in đậm cho cả vùng và cho từng từ trong vùng.
        /// </summary>
        /// <param name="range">Vùng chọn hoặc dải bảng</param>
        public static void UnboldWholeRange(Microsoft.Office.Interop.Word.Range range)
        {
            // Null input returns at once with no change to the document.
            if (range == null) return;
            try
            {
                // The range-wide setting comes first; the loop then repeats it on each item of
                // range.Words, and the inner catch skips a word that fails so the remaining words
                // are still processed. If the range-wide assignment itself throws, the outer catch
                // ends the method before any word is visited, so nothing is unbolded word by word.
                range.Font.Bold = 0;
                foreach (Microsoft.Office.Interop.Word.Range r in range.Words)
                {
                    try { r.Font.Bold = 0; } catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Định dạng ô trên bên trái (tên cơ quan): căn giữa, in đậm các dòng cuối.
        /// </summary>
        public static void FormatHeadingCell(Microsoft.Office.Interop.Word.Cell cell)
        {
            if (cell == null) return;
            try
            {
                // Padding is 0 at top and bottom and 5.4 points at the sides, the same inner
                // spacing FormatNumberCell and FormatItalicCell use for the other left-hand cells.
                cell.TopPadding = 0f;
                cell.BottomPadding = 0f;
                cell.LeftPadding = 5.4f;
                cell.RightPadding = 5.4f;

                // Cell-wide paragraph settings are applied before the per-paragraph pass, so
                // paragraphs that are never collected below, such as lines after a stop line,
                // still end up centred, single-spaced, with no spacing and no indents.
                cell.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
                cell.Range.ParagraphFormat.SpaceBefore = 0f;
                cell.Range.ParagraphFormat.SpaceAfter = 0f;
                cell.Range.ParagraphFormat.LeftIndent = 0f;
                cell.Range.ParagraphFormat.RightIndent = 0f;
                cell.Range.ParagraphFormat.FirstLineIndent = 0f;

                try
                {
                    // Bold is cleared for the whole cell first; later only the collected
                    // paragraphs whose index is in boldIndices get it back, so lines after the
                    // stop point stay unbolded. A failure here is ignored and the rest of the
                    // method still runs.
                    cell.Range.Font.Bold = 0;
                }
                catch { }

                try
                {
                    // A null Text is treated as A(). The replace runs when the cell text contains
                    // PM() or Pm(), or contains aS() without a(); it then turns every Pm() in the
                    // cell into PN() through Word's Find/Replace with replace-all. Any error in
                    // this block is ignored and formatting continues with whatever text is left.
                    string fullCellText = cell.Range.Text ?? StringTables.StringTable.A();
                    if (fullCellText.Contains(StringTables.StringTable.PM()) || fullCellText.Contains(StringTables.StringTable.Pm()) ||
                        (fullCellText.Contains(StringTables.StringTable.aS()) && !fullCellText.Contains(StringTables.StringTable.a())))
                    {
                        var find = cell.Range.Find;
                        find.ClearFormatting();
                        find.Text = StringTables.StringTable.Pm();
                        find.Replacement.ClearFormatting();
                        find.Replacement.Text = StringTables.StringTable.PN();
                        find.Execute(Replace: Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll);
                    }
                }
                catch { }

                // paragraphsToFormat collects the leading non-blank paragraphs of the cell in
                // document order; hasStarLine and starPara record the paragraph that stopped the
                // scan when it matched one of three exact texts, so it can be styled on its own
                // afterwards.
                var paragraphsToFormat = new System.Collections.Generic.List<Microsoft.Office.Interop.Word.Paragraph>();
                bool hasStarLine = false;
                Microsoft.Office.Interop.Word.Paragraph starPara = null;

                foreach (Microsoft.Office.Interop.Word.Paragraph para in cell.Range.Paragraphs)
                {
                    // Comparison text is the paragraph text with a(), b(), PM() and aS() each
                    // replaced by A() and then trimmed. A paragraph whose comparison text is empty
                    // is skipped without ending the scan and is not collected.
                    string paraText = para.Range.Text != null ?
                        para.Range.Text.Replace(StringTables.StringTable.a(), StringTables.StringTable.A()).Replace(StringTables.StringTable.b(), StringTables.StringTable.A()).Replace(StringTables.StringTable.PM(), StringTables.StringTable.A()).Replace(StringTables.StringTable.aS(), StringTables.StringTable.A()).Trim() : StringTables.StringTable.A();
                    if (string.IsNullOrEmpty(paraText)) continue;

                    // An exact match on bc(), Pn() or PO() marks the star paragraph and ends the
                    // scan; that paragraph is styled separately at the end and never enters
                    // paragraphsToFormat, so it does not count towards the bold rules.
                    if (paraText == StringTables.StringTable.bc() || paraText == StringTables.StringTable.Pn() || paraText == StringTables.StringTable.PO())
                    {
                        hasStarLine = true;
                        starPara = para;
                        break;
                    }
                    else if (paraText.StartsWith(StringTables.StringTable.BL(), StringComparison.OrdinalIgnoreCase) ||
                         paraText.StartsWith(StringTables.StringTable.Bl(), StringComparison.OrdinalIgnoreCase) ||
                         paraText.ToLower().StartsWith(StringTables.StringTable.h()) || paraText.ToLower().StartsWith(StringTables.StringTable.bD()) ||
                         paraText.ToUpper().Contains(StringTables.StringTable.I()) || paraText.Contains(StringTables.StringTable.bd()) || paraText.Contains(StringTables.StringTable.bE()))
                    {
                        // A paragraph that starts with BL() or Bl() ignoring case, starts with h()
                        // or bD() after lower-casing, contains I() after upper-casing, or contains
                        // bd() or bE(), ends the scan without being collected. It and every later
                        // paragraph keep only the cell-wide settings made above.
                        break;
                    }

                    // Only paragraphs before the first stop line reach here; the positions in this
                    // list are the indices that boldIndices refers to below.
                    paragraphsToFormat.Add(para);
                }

                // With nothing collected the method returns before the star paragraph is styled,
                // so a cell whose first non-blank line is the star line gets only the cell-wide
                // settings and the Pm() replacement.
                if (paragraphsToFormat.Count == 0) return;

                // Collected lines are 14 points when IsHd05() is true and 12 points otherwise; the
                // star line uses its own fixed size.
                bool isHd05 = AppSettings.IsHd05();
                float chucDanhFontSize = isHd05 ? 14f : 12f;

                // Which collected lines become bold depends on their count. One line gives index
                // 0. Two lines give 0 and 1 when the second starts with Po(), PP(), Pp() or PQ()
                // and the first starts with none of Q(), p(), Pq(), o(); otherwise only 1. Three
                // lines give 1 and 2 when the middle starts with one of nine title prefixes, else
                // 2. Four or more give the last line, plus the one before it when that line starts
                // with a title prefix.
                System.Collections.Generic.HashSet<int> boldIndices = new System.Collections.Generic.HashSet<int>();
                if (paragraphsToFormat.Count == 1)
                {
                    boldIndices.Add(0);
                }
                else if (paragraphsToFormat.Count == 2)
                {
                    // The prefix checks use the raw paragraph text trimmed and upper-cased, not
                    // the cleaned comparison text built during the scan, so characters removed
                    // there can still be present at the start here.
                    string firstUpper = paragraphsToFormat[0].Range.Text != null ? paragraphsToFormat[0].Range.Text.Trim().ToUpper() : StringTables.StringTable.A();
                    string secondUpper = paragraphsToFormat[1].Range.Text != null ? paragraphsToFormat[1].Range.Text.Trim().ToUpper() : StringTables.StringTable.A();
                    bool secondIsName = secondUpper.StartsWith(StringTables.StringTable.Po()) || secondUpper.StartsWith(StringTables.StringTable.PP()) ||
                                        secondUpper.StartsWith(StringTables.StringTable.Pp()) || secondUpper.StartsWith(StringTables.StringTable.PQ());
                    // Example: with two collected lines where the second starts with Po() and the
                    // first starts with Q(), the exclusion applies and only index 1 is bold; had
                    // the first started with anything else, both lines would be bold.
                    if (secondIsName && !firstUpper.StartsWith(StringTables.StringTable.Q()) && !firstUpper.StartsWith(StringTables.StringTable.p()) &&
                        !firstUpper.StartsWith(StringTables.StringTable.Pq()) && !firstUpper.StartsWith(StringTables.StringTable.o()))
                    {
                        boldIndices.Add(0);
                        boldIndices.Add(1);
                    }
                    else
                    {
                        boldIndices.Add(1);
                    }
                }
                else if (paragraphsToFormat.Count == 3)
                {
                    string secondUpper = paragraphsToFormat[1].Range.Text != null ? paragraphsToFormat[1].Range.Text.Trim().ToUpper() : StringTables.StringTable.A();
                    // The four-or-more branch tests the same nine prefixes, P() through Pu(), so
                    // editing one list without the other makes the two branches choose differently
                    // for the same heading.
                    bool secondIsTitle = secondUpper.StartsWith(StringTables.StringTable.P()) || secondUpper.StartsWith(StringTables.StringTable.PR()) ||
                                         secondUpper.StartsWith(StringTables.StringTable.Pr()) || secondUpper.StartsWith(StringTables.StringTable.PS()) ||
                                         secondUpper.StartsWith(StringTables.StringTable.Ps()) || secondUpper.StartsWith(StringTables.StringTable.PT()) ||
                                         secondUpper.StartsWith(StringTables.StringTable.Pt()) || secondUpper.StartsWith(StringTables.StringTable.PU()) ||
                                         secondUpper.StartsWith(StringTables.StringTable.Pu());

                    if (secondIsTitle)
                    {
                        boldIndices.Add(1);
                        boldIndices.Add(2);
                    }
                    else
                    {
                        boldIndices.Add(2);
                    }
                }
                else
                {
                    // Example: with five collected lines lastIdx is 4, so the prefix test runs on
                    // index 3 and bold goes to indices 3 and 4, or to 4 alone when index 3 does
                    // not start with a title prefix.
                    int lastIdx = paragraphsToFormat.Count - 1;
                    string secondLastUpper = paragraphsToFormat[lastIdx - 1].Range.Text != null ? paragraphsToFormat[lastIdx - 1].Range.Text.Trim().ToUpper() : StringTables.StringTable.A();
                    bool secondLastIsTitle = secondLastUpper.StartsWith(StringTables.StringTable.P()) || secondLastUpper.StartsWith(StringTables.StringTable.PR()) ||
                                             secondLastUpper.StartsWith(StringTables.StringTable.Pr()) || secondLastUpper.StartsWith(StringTables.StringTable.PS()) ||
                                             secondLastUpper.StartsWith(StringTables.StringTable.Ps()) || secondLastUpper.StartsWith(StringTables.StringTable.PT()) ||
                                             secondLastUpper.StartsWith(StringTables.StringTable.Pt()) || secondLastUpper.StartsWith(StringTables.StringTable.PU()) ||
                                             secondLastUpper.StartsWith(StringTables.StringTable.Pu());

                    if (secondLastIsTitle)
                    {
                        boldIndices.Add(lastIdx - 1);
                        boldIndices.Add(lastIdx);
                    }
                    else
                    {
                        boldIndices.Add(lastIdx);
                    }
                }

                // Each collected line gets the font name from eT(), no italic, the size chosen
                // above, and centred single-spaced layout with no spacing or indents; bold is then
                // set or cleared by its index.
                for (int i = 0; i < paragraphsToFormat.Count; i++)
                {
                    var para = paragraphsToFormat[i];
                    para.Range.Font.Name = StringTables.StringTable.eT();
                    para.Range.Font.Italic = 0;
                    para.Range.Font.Size = chucDanhFontSize;

                    para.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                    para.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
                    para.Range.ParagraphFormat.SpaceBefore = 0f;
                    para.Range.ParagraphFormat.SpaceAfter = 0f;
                    para.Range.ParagraphFormat.LeftIndent = 0f;
                    para.Range.ParagraphFormat.RightIndent = 0f;
                    para.Range.ParagraphFormat.FirstLineIndent = 0f;

                    if (boldIndices.Contains(i))
                    {
                        para.Range.Font.Bold = 1;
                    }
                    else
                    {
                        para.Range.Font.Bold = 0;
                        // Lines left plain also pass through UnboldWholeRange, so bold is cleared
                        // word by word as well as on the paragraph range as a whole.
                        UnboldWholeRange(para.Range);
                    }
                }

                // The star paragraph is 14 points, not bold and not italic in both modes,
                // independent of IsHd05(); it keeps centred single spacing, and its indents are
                // the zero values from the cell-wide pass.
                if (hasStarLine && starPara != null)
                {
                    starPara.Range.Font.Name = StringTables.StringTable.eT();
                    starPara.Range.Font.Size = 14f;
                    starPara.Range.Font.Bold = 0;
                    starPara.Range.Font.Italic = 0;
                    UnboldWholeRange(starPara.Range);

                    starPara.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                    starPara.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
                    starPara.Range.ParagraphFormat.SpaceBefore = 0f;
                    starPara.Range.ParagraphFormat.SpaceAfter = 0f;
                }
            }
            catch { }
        }

        /// <summary>
        /// Định dạng ô dưới bên trái: cỡ chữ 12, không in đậm.
        /// </summary>
        public static void FormatNumberCell(Microsoft.Office.Interop.Word.Cell cell)
        {
            if (cell == null) return;
            try
            {
                // Padding matches FormatHeadingCell's left-hand cells: 0 at top and bottom, 5.4
                // points at the sides.
                cell.TopPadding = 0f;
                cell.BottomPadding = 0f;
                cell.LeftPadding = 5.4f;
                cell.RightPadding = 5.4f;

                cell.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                // This cell uses the multiple rule with a LineSpacing of 13.8 points, unlike
                // FormatHeadingCell, which uses single spacing.
                cell.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                cell.Range.ParagraphFormat.LineSpacing = 13.8f;
                cell.Range.ParagraphFormat.SpaceBefore = 0f;
                cell.Range.ParagraphFormat.SpaceAfter = 0f;
                cell.Range.ParagraphFormat.LeftIndent = 0f;
                cell.Range.ParagraphFormat.RightIndent = 0f;
                cell.Range.ParagraphFormat.FirstLineIndent = 0f;

                try
                {
                    cell.Range.Font.Bold = 0;
                }
                catch { }

                foreach (Microsoft.Office.Interop.Word.Paragraph para in cell.Range.Paragraphs)
                {
                    // Blank paragraphs are skipped entirely, so they keep the cell-wide layout but
                    // also keep their existing font name and size.
                    string paraText = para.Range.Text != null ? para.Range.Text.Trim() : StringTables.StringTable.A();
                    if (string.IsNullOrEmpty(paraText)) continue;

                    // Every non-blank line becomes 12 points and not bold in both modes, including
                    // the per-word pass through UnboldWholeRange; only IsHd05() adds italics
                    // below.
                    para.Range.Font.Name = StringTables.StringTable.eT();
                    para.Range.Font.Size = 12f;
                    para.Range.Font.Bold = 0;
                    UnboldWholeRange(para.Range);

                    if (AppSettings.IsHd05())
                    {
                        // Italic is set when the trimmed text starts with bD() or h() ignoring
                        // case, or contains Dw(). Italic is never cleared in this method, so a
                        // line that was already italic stays italic in both modes.
                        if (paraText.StartsWith(StringTables.StringTable.bD(), StringComparison.OrdinalIgnoreCase) ||
                            paraText.StartsWith(StringTables.StringTable.h(), StringComparison.OrdinalIgnoreCase) ||
                            paraText.Contains(StringTables.StringTable.Dw()))
                        {
                            para.Range.Font.Italic = 1;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Định dạng ô trên bên phải (Quốc hiệu, Tiêu ngữ)
        /// </summary>
        public static void FormatNationalTitleCell(Microsoft.Office.Interop.Word.Cell cell, bool isLandscape)
        {
            if (cell == null) return;
            try
            {
                // All four paddings are 0 for this cell, unlike the left-hand cells; the general
                // path below uses -5.4 point paragraph side indents instead.
                cell.TopPadding = 0f;
                cell.BottomPadding = 0f;
                cell.LeftPadding = 0f;
                cell.RightPadding = 0f;

                cell.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                cell.Range.ParagraphFormat.LineSpacing = 13.8f;
                cell.Range.ParagraphFormat.SpaceBefore = 0f;
                cell.Range.ParagraphFormat.SpaceAfter = 0f;
                cell.Range.ParagraphFormat.LeftIndent = 0f;
                cell.Range.ParagraphFormat.RightIndent = 0f;
                cell.Range.ParagraphFormat.FirstLineIndent = 0f;

                // When the cell text contains BA(), only the paragraphs containing it are
                // restyled, at 15 points, bold, single-underlined, centred and without indents.
                // The method then returns, skipping the Pm() replacement, the whole-cell rewrite
                // and the size rules further down.
                string cellText = cell.Range.Text ?? StringTables.StringTable.A();
                if (cellText.Contains(StringTables.StringTable.BA()))
                {
                    foreach (Microsoft.Office.Interop.Word.Paragraph para in cell.Range.Paragraphs)
                    {
                        string paraText = para.Range.Text != null ? para.Range.Text.Trim() : StringTables.StringTable.A();
                        if (paraText.Contains(StringTables.StringTable.BA()))
                        {
                            para.Range.Font.Name = StringTables.StringTable.eT();
                            para.Range.Font.Size = 15f;
                            para.Range.Font.Bold = 1;
                            para.Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                            para.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                            para.Range.ParagraphFormat.LeftIndent = 0f;
                            para.Range.ParagraphFormat.RightIndent = 0f;
                            para.Range.ParagraphFormat.FirstLineIndent = 0f;
                        }
                    }
                    return;
                }

                try
                {
                    // Outside that early-return case every Pm() in the cell is replaced with B()
                    // before the text checks; a failed replace is ignored and the remaining steps
                    // still run.
                    var find = cell.Range.Find;
                    find.ClearFormatting();
                    find.Text = StringTables.StringTable.Pm();
                    find.Replacement.ClearFormatting();
                    find.Replacement.Text = StringTables.StringTable.B();
                    find.Execute(Replace: Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll);
                }
                catch { }

                bool hasTieuNgu = false;
                // hasTieuNgu needs at least two paragraphs. Paragraphs[1] is the first paragraph,
                // since Word collections are 1-based, and its CleanText output must contain BI()
                // and must not contain O(), both compared ignoring case.
                if (cell.Range.Paragraphs.Count >= 2)
                {
                    string firstParaRaw = cell.Range.Paragraphs[1].Range.Text ?? StringTables.StringTable.A();
                    string firstParaFix = DocumentChecker.CleanText(firstParaRaw);
                    if (firstParaFix.IndexOf(StringTables.StringTable.BI(), StringComparison.OrdinalIgnoreCase) >= 0 &&
                        firstParaFix.IndexOf(StringTables.StringTable.O(), StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        hasTieuNgu = true;
                    }
                }

                // When that test passes, the whole cell text is replaced with PV(), discarding
                // what the cell held; the loop below then reads the new paragraphs from cell.Range
                // afresh.
                if (hasTieuNgu) cell.Range.Text = StringTables.StringTable.PV();

                foreach (Microsoft.Office.Interop.Word.Paragraph para in cell.Range.Paragraphs)
                {
                    string rawPara = para.Range.Text ?? StringTables.StringTable.A();
                    // Comparison text is the DocumentChecker.CleanText output with PM(), a(), aS()
                    // and b() each replaced by B() and then trimmed; paragraphs whose result is
                    // blank are skipped and keep the cell-wide settings.
                    string paraText = DocumentChecker.CleanText(rawPara).Replace(StringTables.StringTable.PM(), StringTables.StringTable.B()).Replace(StringTables.StringTable.a(), StringTables.StringTable.B()).Replace(StringTables.StringTable.aS(), StringTables.StringTable.B()).Replace(StringTables.StringTable.b(), StringTables.StringTable.B()).Trim();
                    if (string.IsNullOrEmpty(paraText)) continue;

                    // Every non-blank paragraph gets centred layout, -5.4 point left and right
                    // indents, no spacing, and 13.8-point multiple line spacing, before the font
                    // rules below are applied.
                    para.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                    para.Range.ParagraphFormat.LeftIndent = -5.4f;
                    para.Range.ParagraphFormat.RightIndent = -5.4f;
                    para.Range.ParagraphFormat.FirstLineIndent = 0f;
                    para.Range.ParagraphFormat.SpaceBefore = 0f;
                    para.Range.ParagraphFormat.SpaceAfter = 0f;
                    para.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                    para.Range.ParagraphFormat.LineSpacing = 13.8f;

                    // Font rules are tried in order: text containing bU() or bu() becomes 12
                    // points bold upright; otherwise text containing both f() and G() becomes 13
                    // points bold upright. Any other paragraph keeps its existing font, so its
                    // size and weight come from whatever was there before.
                    if (paraText.IndexOf(StringTables.StringTable.bU(), StringComparison.OrdinalIgnoreCase) >= 0 || paraText.IndexOf(StringTables.StringTable.bu(), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        para.Range.Font.Name = StringTables.StringTable.eT();
                        para.Range.Font.Size = 12f;
                        para.Range.Font.Bold = 1;
                        para.Range.Font.Italic = 0;
                    }
                    else if (paraText.IndexOf(StringTables.StringTable.f(), StringComparison.OrdinalIgnoreCase) >= 0 && paraText.IndexOf(StringTables.StringTable.G(), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        para.Range.Font.Name = StringTables.StringTable.eT();
                        para.Range.Font.Size = 13f;
                        para.Range.Font.Bold = 1;
                        para.Range.Font.Italic = 0;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Định dạng ô dưới bên phải (địa danh, ngày tháng): in nghiêng, không in đậm.
        /// </summary>
        public static void FormatItalicCell(Microsoft.Office.Interop.Word.Cell cell)
        {
            if (cell == null) return;
            try
            {
                cell.TopPadding = 0f;
                cell.BottomPadding = 0f;
                cell.LeftPadding = 5.4f;
                cell.RightPadding = 5.4f;

                cell.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                cell.Range.ParagraphFormat.LineSpacing = 13.8f;
                cell.Range.ParagraphFormat.SpaceBefore = 0f;
                cell.Range.ParagraphFormat.SpaceAfter = 0f;
                cell.Range.ParagraphFormat.LeftIndent = 0f;
                cell.Range.ParagraphFormat.RightIndent = 0f;
                cell.Range.ParagraphFormat.FirstLineIndent = 0f;

                try
                {
                    cell.Range.Font.Bold = 0;
                }
                catch { }

                // Every paragraph, blank or not, becomes italic and not bold, at 14 points when
                // IsHd05() is true and 13 otherwise; UnboldWholeRange clears bold per word as
                // well.
                foreach (Microsoft.Office.Interop.Word.Paragraph para in cell.Range.Paragraphs)
                {
                    para.Range.Font.Name = StringTables.StringTable.eT();
                    para.Range.Font.Size = AppSettings.IsHd05() ? 14f : 13f;
                    para.Range.Font.Italic = 1;
                    para.Range.Font.Bold = 0;
                    UnboldWholeRange(para.Range);
                }
            }
            catch { }
        }

        /// <summary>
        /// Định dạng mẫu bảng hai dòng hai cột.
        /// </summary>
        public static void FormatTwoColumnTable(Microsoft.Office.Interop.Word.Table table, bool isLandscape)
        {
            // Tables with fewer than two rows or fewer than two columns are left untouched; in a
            // larger table only rows 1–2 and columns 1–2 are sized and formatted.
            if (table == null || table.Rows.Count < 2 || table.Columns.Count < 2) return;

            try
            {
                try
                {
                    // Bold is cleared across the whole table before the cell formatters decide
                    // which lines get it back; a failure here is ignored.
                    table.Range.Font.Bold = 0;
                }
                catch { }

                Microsoft.Office.Interop.Word.Section sec = table.Range.Sections[1];
                // Usable width is the page width of the table's first section less its left and
                // right margins, in points.
                float contentWidth = sec.PageSetup.PageWidth - sec.PageSetup.LeftMargin - sec.PageSetup.RightMargin;

                float leftColW, rightColW;
                // Landscape fixes the right column at 388.34705 and gives the rest to the left.
                // Portrait fixes the left at 198.2 and gives the rest to the right, but never less
                // than 255.15. Example: content width 453.6 gives right 255.4; content width 440
                // gives 241.8, which is raised to 255.15, so the two columns total 453.35 and
                // exceed the text area.
                if (isLandscape)
                {
                    rightColW = 388.34705f;
                    leftColW = contentWidth - rightColW;
                }
                else
                {
                    leftColW = 198.2f;
                    rightColW = contentWidth - leftColW;
                    if (rightColW < 255.15f) rightColW = 255.15f;
                }

                // Borders are turned off, rows are left-aligned with no indent, and AllowAutoFit
                // is switched off before the widths are written, so Word does not resize the
                // columns to their content afterwards.
                table.Borders.Enable = 0;
                table.Rows.Alignment = Microsoft.Office.Interop.Word.WdRowAlignment.wdAlignRowLeft;
                table.Rows.LeftIndent = 0f;
                table.AllowAutoFit = false;

                for (int i = 1; i <= 2; i++)
                {
                    try
                    {
                        // Widths are written per cell first and then as point preferred widths on
                        // the columns; each block has its own catch, so when one fails, for
                        // example on a table with merged cells, the other still takes effect.
                        table.Cell(i, 1).Width = leftColW;
                        table.Cell(i, 2).Width = rightColW;
                    }
                    catch { }
                }

                try
                {
                    table.Columns[1].PreferredWidthType = Microsoft.Office.Interop.Word.WdPreferredWidthType.wdPreferredWidthPoints;
                    table.Columns[1].PreferredWidth = leftColW;
                    table.Columns[1].Width = leftColW;
                    table.Columns[2].PreferredWidthType = Microsoft.Office.Interop.Word.WdPreferredWidthType.wdPreferredWidthPoints;
                    table.Columns[2].PreferredWidth = rightColW;
                    table.Columns[2].Width = rightColW;
                }
                catch { }

                // The cell formatters run in this order: (1,1), (2,1), (1,2), (2,2). Each has its
                // own null check and catch, but an exception thrown by table.Cell itself ends the
                // method through the outer catch, skipping the formatters still to come.
                FormatHeadingCell(table.Cell(1, 1));
                FormatNumberCell(table.Cell(2, 1));
                FormatNationalTitleCell(table.Cell(1, 2), isLandscape);
                FormatItalicCell(table.Cell(2, 2));
            }
            catch { }
        }

        /// <summary>
        /// Định dạng mẫu bảng hai cột chia đôi chiều rộng trang.
        /// </summary>
        public static void FormatHalfWidthTable(Microsoft.Office.Interop.Word.Table table, bool isLandscape)
        {
            // Needs at least one row and two columns; widths are written for every row, but only
            // the two cells of row 1 are restyled.
            if (table == null || table.Rows.Count < 1 || table.Columns.Count < 2) return;

            try
            {
                try
                {
                    table.Range.Font.Bold = 0;
                }
                catch { }

                Microsoft.Office.Interop.Word.Section sec = table.Range.Sections[1];
                float contentWidth = sec.PageSetup.PageWidth - sec.PageSetup.LeftMargin - sec.PageSetup.RightMargin;
                // The left column gets the floor of half the usable width and the right column
                // gets the remainder. Example: usable width 453.55 gives left 226 and right
                // 227.55.
                float leftColW = (float)System.Math.Floor(contentWidth / 2);
                float rightColW = contentWidth - leftColW;

                table.Borders.Enable = 0;
                table.Rows.Alignment = Microsoft.Office.Interop.Word.WdRowAlignment.wdAlignRowLeft;
                table.Rows.LeftIndent = 0f;
                table.AllowAutoFit = false;

                for (int i = 1; i <= table.Rows.Count; i++)
                {
                    try
                    {
                        table.Cell(i, 1).Width = leftColW;
                        table.Cell(i, 2).Width = rightColW;
                    }
                    catch { }
                }

                // The left cell has 0 left padding and 5.4 points right padding; the right cell
                // below uses 5.4 points on both sides.
                Microsoft.Office.Interop.Word.Cell leftCell = table.Cell(1, 1);
                leftCell.LeftPadding = 0f;
                leftCell.RightPadding = 5.4f;
                leftCell.TopPadding = 0f;
                leftCell.BottomPadding = 0f;

                try
                {
                    leftCell.Range.Font.Bold = 0;
                }
                catch { }

                bool isHd05 = AppSettings.IsHd05();
                int leftParaCount = leftCell.Range.Paragraphs.Count;

                if (leftParaCount >= 1)
                {
                    // The first paragraph of the left cell is bold and left-aligned; in IsHd05()
                    // mode it is 14 points, upright and single-underlined, otherwise 12 points and
                    // italic with its underline left as it was.
                    var para1 = leftCell.Range.Paragraphs[1];
                    para1.Range.Font.Name = StringTables.StringTable.eT();
                    para1.Range.Font.Size = isHd05 ? 14f : 12f;
                    para1.Range.Font.Bold = 1;
                    para1.Range.Font.Italic = isHd05 ? 0 : 1;
                    if (isHd05)
                    {
                        para1.Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                    }
                    para1.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft;
                    para1.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                    para1.Range.ParagraphFormat.LineSpacing = 13.8f;
                    para1.Range.ParagraphFormat.SpaceBefore = 0f;
                    para1.Range.ParagraphFormat.SpaceAfter = 0f;
                    para1.Range.ParagraphFormat.LeftIndent = 0f;
                    para1.Range.ParagraphFormat.RightIndent = 0f;
                    para1.Range.ParagraphFormat.FirstLineIndent = 0f;

                    // Every later paragraph of the left cell becomes 12 points (IsHd05) or 11
                    // points, with no bold, italic or underline, is unbolded word by word, and is
                    // left-aligned with 13.8-point multiple spacing.
                    for (int i = 2; i <= leftParaCount; i++)
                    {
                        var para = leftCell.Range.Paragraphs[i];
                        para.Range.Font.Name = StringTables.StringTable.eT();
                        para.Range.Font.Size = isHd05 ? 12f : 11f;
                        para.Range.Font.Bold = 0;
                        para.Range.Font.Italic = 0;
                        para.Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineNone;
                        UnboldWholeRange(para.Range);
                        para.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft;
                        para.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                        para.Range.ParagraphFormat.LineSpacing = 13.8f;
                        para.Range.ParagraphFormat.SpaceBefore = 0f;
                        para.Range.ParagraphFormat.SpaceAfter = 0f;
                        para.Range.ParagraphFormat.LeftIndent = 0f;
                        para.Range.ParagraphFormat.RightIndent = 0f;
                        para.Range.ParagraphFormat.FirstLineIndent = 0f;
                    }
                }

                Microsoft.Office.Interop.Word.Cell rightCell = table.Cell(1, 2);
                rightCell.LeftPadding = 5.4f;
                rightCell.RightPadding = 5.4f;
                rightCell.TopPadding = 0f;
                rightCell.BottomPadding = 0f;
                // The whole right cell is made bold here; the loop that follows only resets
                // spacing, indents and line spacing of each paragraph, and size rules are then
                // applied to the first and last paragraphs alone.
                rightCell.Range.Font.Bold = 1;
                rightCell.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                rightCell.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                rightCell.Range.ParagraphFormat.LineSpacing = 13.8f;
                rightCell.Range.ParagraphFormat.SpaceBefore = 0f;
                rightCell.Range.ParagraphFormat.SpaceAfter = 0f;
                rightCell.Range.ParagraphFormat.LeftIndent = 0f;
                rightCell.Range.ParagraphFormat.RightIndent = 0f;
                rightCell.Range.ParagraphFormat.FirstLineIndent = 0f;

                int rightParaCount = rightCell.Range.Paragraphs.Count;
                for (int i = 1; i <= rightParaCount; i++)
                {
                    try
                    {
                        var para = rightCell.Range.Paragraphs[i];
                        para.Range.ParagraphFormat.SpaceBefore = 0f;
                        para.Range.ParagraphFormat.SpaceAfter = 0f;
                        para.Range.ParagraphFormat.LeftIndent = 0f;
                        para.Range.ParagraphFormat.RightIndent = 0f;
                        para.Range.ParagraphFormat.FirstLineIndent = 0f;
                        para.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                        para.Range.ParagraphFormat.LineSpacing = 13.8f;
                    }
                    catch { }
                }

                // The first right paragraph becomes 14 points in IsHd05() mode or 13 otherwise,
                // bold and upright. With two or more paragraphs the last one, if non-blank,
                // becomes 14 points bold in both modes; middle paragraphs keep their size. With a
                // single paragraph only the first rule applies.
                if (rightParaCount >= 1)
                {
                    var para1 = rightCell.Range.Paragraphs[1];
                    para1.Range.Font.Name = StringTables.StringTable.eT();
                    para1.Range.Font.Size = isHd05 ? 14f : 13f;
                    para1.Range.Font.Bold = 1;
                    para1.Range.Font.Italic = 0;

                    if (rightParaCount >= 2)
                    {
                        // para2 is the last paragraph of the cell (index rightParaCount), not
                        // necessarily the second one.
                        var para2 = rightCell.Range.Paragraphs[rightParaCount];
                        string para2Text = para2.Range.Text != null ? para2.Range.Text.Trim() : StringTables.StringTable.A();
                        if (!string.IsNullOrEmpty(para2Text))
                        {
                            para2.Range.Font.Name = StringTables.StringTable.eT();
                            para2.Range.Font.Size = 14f;
                            para2.Range.Font.Bold = 1;
                            para2.Range.Font.Italic = 0;
                        }
                    }
                }
            }
            catch { }
        }

        #endregion

        #region Add Header Template

        /// <summary>
        /// Resolves page orientation: an explicit landscape value wins. Otherwise the selection's
        /// page setup, then the range's first section, then the whole document are tested in turn,
        /// and the first that is set to landscape or is wider than tall returns true. Each test's
        /// exception is ignored and the next source is tried, and false is returned when none
        /// qualifies. Example: a page set to portrait orientation but sized 842 × 595 points counts
        /// as landscape through the width test.
        /// </summary>
        private static bool DetectLandscape(Microsoft.Office.Interop.Word.Application WordApp, Microsoft.Office.Interop.Word.Document doc, Microsoft.Office.Interop.Word.Range range, Nullable<bool> landscape)
        {
            if (landscape.HasValue) return landscape.Value;
            try
            {
                if (WordApp.Selection != null && WordApp.Selection.PageSetup != null)
                {
                    var ps = WordApp.Selection.PageSetup;
                    if (ps.Orientation == Microsoft.Office.Interop.Word.WdOrientation.wdOrientLandscape || ps.PageWidth > ps.PageHeight) return true;
                }
            }
            catch { }
            try
            {
                if (range != null && range.Sections.Count > 0)
                {
                    var ps = range.Sections[1].PageSetup;
                    if (ps.Orientation == Microsoft.Office.Interop.Word.WdOrientation.wdOrientLandscape || ps.PageWidth > ps.PageHeight) return true;
                }
            }
            catch { }
            try
            {
                if (doc != null && doc.PageSetup != null)
                {
                    var ps = doc.PageSetup;
                    if (ps.Orientation == Microsoft.Office.Interop.Word.WdOrientation.wdOrientLandscape || ps.PageWidth > ps.PageHeight) return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Chèn Quốc hiệu, Tiêu ngữ và các thành phần thể thức khác vào văn bản.
        /// Ưu tiên dùng bảng trong tệp mẫu; nếu không có thì tự dựng bảng.
        /// </summary>
        public static bool FormatHeaderTable(Microsoft.Office.Interop.Word.Application WordApp, Nullable<bool> landscape = null)
        {
            // Without an application or an open document the user gets a warning box and false;
            // this and the error box at the end are the two places in this method that show a
            // dialog.
            if (WordApp == null || WordApp.Documents.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(
                    StringTables.StringTable.Pv(), StringTables.StringTable.gb(),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            // ActiveDocument is read outside the try, so an exception at this point goes to the
            // caller instead of producing the error box.
            var doc = WordApp.ActiveDocument;

            try
            {
                // The document is activated first, and the insertion point is taken as the range
                // of the current selection; that range is the anchor for the pasted or built
                // table.
                doc.Activate();
                var range = WordApp.Selection.Range;

                bool isLandscape = DetectLandscape(WordApp, doc, range, landscape);

                // IsHd05() bypasses the in-table handling, the template search and the fixed
                // widths below; the alternate builder's result is returned as is, and its own
                // catch returns false without any message box.
                if (AppSettings.IsHd05())
                {
                    return InsertHd05HeaderTable(WordApp, doc, range, isLandscape);
                }

                // These fixed widths apply only to the table built from scratch, and
                // FormatTwoColumnTable later recomputes widths from the page, so a portrait table
                // ends with a left column of 198.2 rather than 188.35.
                float leftColW, rightColW;
                if (isLandscape)
                {
                    leftColW = 311.8115f;
                    rightColW = 388.34705f;
                }
                else
                {
                    leftColW = 188.35f;
                    rightColW = 265.0f;
                }

                // When the insertion point lies inside a table, the start of that table's first
                // cell is selected and the table is split there, and the range moves to the
                // position this opens above the table. If any step fails, the range falls back to
                // the start of the document.
                if (range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable) != null && (bool)range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable))
                {
                    try
                    {
                        var curTable = range.Tables[1];
                        curTable.Cell(1, 1).Range.Select();
                        WordApp.Selection.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseStart);
                        WordApp.Selection.SplitTable();

                        range = WordApp.Selection.Range;
                        range.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseStart);
                    }
                    catch
                    {
                        try
                        {
                            range = doc.Range(0, 0);
                        }
                        catch { }
                    }
                }

                // FindTemplatePath may return null, and File.Exists is checked again before the
                // file is opened.
                string templatePath = FindTemplatePath(isLandscape);
                bool templateInserted = false;

                if (!string.IsNullOrEmpty(templatePath) && System.IO.File.Exists(templatePath))
                {
                    Microsoft.Office.Interop.Word.Document templateDoc = null;
                    int openCount = WordApp.Documents.Count; // tệp mẫu đang mở sẵn thì Open trả lại chính nó: không đóng
                    try
                    {
                        // The template opens hidden and read-only; its first table is copied
                        // through the clipboard, replacing what the clipboard held, and pasted at
                        // the range.
                        templateDoc = WordApp.Documents.Open(
                            FileName: templatePath,
                            Visible: false,
                            ReadOnly: true);

                        if (templateDoc != null)
                        {
                            // A template without any table leaves templateInserted false, and the
                            // table is then built from scratch below.
                            if (templateDoc.Tables.Count >= 1)
                            {
                                var tTable = templateDoc.Tables[1];
                                tTable.Range.Copy();
                                range.Paste();

                                try
                                {
                                    // The pasted table is selected when the range reports one; a
                                    // failure here is ignored and does not undo the paste.
                                    if (range.Tables.Count >= 1)
                                    {
                                        var pastedTable = range.Tables[1];
                                        pastedTable.Select();
                                    }
                                }
                                catch { }

                                templateInserted = true;
                            }
                        }
                    }
                    catch { }
                    finally
                    {
                        if (templateDoc != null && WordApp.Documents.Count > openCount)
                        {
                            try { templateDoc.Close(SaveChanges: Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges); } catch { }
                        }
                    }
                }

                // A pasted template table is kept as it is: none of the width or cell formatting
                // below runs on it, and the status bar shows Pw() for landscape or PW() for
                // portrait.
                if (templateInserted)
                {
                    WordApp.StatusBar = isLandscape ? StringTables.StringTable.Pw() : StringTables.StringTable.PW();
                    return true;
                }

                // Fallback builds a 2×2 table at the range with borders off and rows left-aligned
                // at zero indent.
                var table = doc.Tables.Add(range, 2, 2);
                table.Borders.Enable = 0;
                table.Rows.Alignment = Microsoft.Office.Interop.Word.WdRowAlignment.wdAlignRowLeft;
                table.Rows.LeftIndent = 0f;

                try
                {
                    // Rows use at-least heights of 55 and 35.65 points, so a row can still grow
                    // when its text needs more room.
                    table.Rows[1].HeightRule = Microsoft.Office.Interop.Word.WdRowHeightRule.wdRowHeightAtLeast;
                    table.Rows[1].Height = 55f;
                    table.Rows[2].HeightRule = Microsoft.Office.Interop.Word.WdRowHeightRule.wdRowHeightAtLeast;
                    table.Rows[2].Height = 35.65f;
                }
                catch { }

                for (int i = 1; i <= 2; i++)
                {
                    try
                    {
                        table.Cell(i, 1).Width = leftColW;
                        table.Cell(i, 2).Width = rightColW;
                    }
                    catch { }
                }

                try
                {
                    if (table.Columns.Count >= 2)
                    {
                        table.Columns[1].PreferredWidthType = Microsoft.Office.Interop.Word.WdPreferredWidthType.wdPreferredWidthPoints;
                        table.Columns[1].PreferredWidth = leftColW;
                        table.Columns[1].Width = leftColW;
                        table.Columns[2].PreferredWidthType = Microsoft.Office.Interop.Word.WdPreferredWidthType.wdPreferredWidthPoints;
                        table.Columns[2].PreferredWidth = rightColW;
                        table.Columns[2].Width = rightColW;
                    }
                }
                catch { }

                var cell1 = table.Cell(1, 1);
                cell1.TopPadding = 0f;
                cell1.BottomPadding = 0f;
                cell1.LeftPadding = 5.4f;
                cell1.RightPadding = 5.4f;
                // PX() fills the top-left cell at 12 points. The bold pattern assumes at least
                // three paragraphs, with only the third bold; the inner try keeps a shorter text
                // from failing the whole method.
                cell1.Range.Text = StringTables.StringTable.PX();
                cell1.Range.Font.Name = StringTables.StringTable.eT();
                cell1.Range.Font.Size = 12;
                cell1.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell1.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
                cell1.Range.ParagraphFormat.SpaceBefore = 0f;
                cell1.Range.ParagraphFormat.SpaceAfter = 0f;

                try
                {
                    cell1.Range.Paragraphs[1].Range.Font.Bold = 0;
                    cell1.Range.Paragraphs[2].Range.Font.Bold = 0;
                    cell1.Range.Paragraphs[3].Range.Font.Bold = 1;
                }
                catch { }

                var cell2 = table.Cell(2, 1);
                cell2.TopPadding = 0f;
                cell2.BottomPadding = 0f;
                cell2.LeftPadding = 5.4f;
                cell2.RightPadding = 5.4f;
                cell2.Range.Text = StringTables.StringTable.Px();
                cell2.Range.Font.Name = StringTables.StringTable.eT();
                cell2.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell2.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
                cell2.Range.ParagraphFormat.SpaceBefore = 0f;
                cell2.Range.ParagraphFormat.SpaceAfter = 0f;

                var cell2Para1 = cell2.Range.Paragraphs[1];
                cell2Para1.Range.Font.Size = 12;
                cell2Para1.Range.Font.Bold = 0;
                try
                {
                    // The PY() text is searched in the first paragraph of the bottom-left cell,
                    // and its index is added to the paragraph's start position to form a document
                    // range of PY().Length characters that is made bold. If PY() is absent nothing
                    // is bolded.
                    string cell2FullText = cell2Para1.Range.Text ?? StringTables.StringTable.A();
                    int yearIndex = cell2FullText.IndexOf(StringTables.StringTable.PY());
                    if (yearIndex >= 0)
                    {
                        int yearStart = cell2Para1.Range.Start + yearIndex;
                        var yearRange = doc.Range(yearStart, yearStart + StringTables.StringTable.PY().Length);
                        yearRange.Font.Bold = 1;
                    }
                }
                catch { }

                // Paragraphs[2] is read outside an inner try, so if Px() yields a single paragraph
                // the indexer throws and the outer catch shows the error box with the table
                // already in the document.
                var cell2Para2 = cell2.Range.Paragraphs[2];
                cell2Para2.Range.Font.Size = 12;
                cell2Para2.Range.Font.Bold = 0;

                var cell3 = table.Cell(1, 2);
                cell3.TopPadding = 0f;
                cell3.BottomPadding = 0f;
                cell3.LeftPadding = 0f;
                cell3.RightPadding = 0f;
                // PV() fills the top-right cell; its first paragraph is 12 points bold and its
                // second 13 points bold, both with -5.4 point side indents and zero cell padding.
                cell3.Range.Text = StringTables.StringTable.PV();
                cell3.Range.Font.Name = StringTables.StringTable.eT();
                cell3.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell3.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                cell3.Range.ParagraphFormat.LineSpacing = 13.8f;
                cell3.Range.ParagraphFormat.SpaceBefore = 0f;
                cell3.Range.ParagraphFormat.SpaceAfter = 0f;
                cell3.Range.ParagraphFormat.LeftIndent = -5.4f;
                cell3.Range.ParagraphFormat.RightIndent = -5.4f;
                cell3.Range.ParagraphFormat.FirstLineIndent = 0f;

                var cell3Para1 = cell3.Range.Paragraphs[1];
                cell3Para1.Range.Font.Size = 12;
                cell3Para1.Range.Font.Bold = 1;
                cell3Para1.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell3Para1.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                cell3Para1.Range.ParagraphFormat.LineSpacing = 13.8f;
                cell3Para1.Range.ParagraphFormat.SpaceBefore = 0f;
                cell3Para1.Range.ParagraphFormat.SpaceAfter = 0f;
                cell3Para1.Range.ParagraphFormat.LeftIndent = -5.4f;
                cell3Para1.Range.ParagraphFormat.RightIndent = -5.4f;
                cell3Para1.Range.ParagraphFormat.FirstLineIndent = 0f;

                var cell3Para2 = cell3.Range.Paragraphs[2];
                cell3Para2.Range.Font.Size = 13;
                cell3Para2.Range.Font.Bold = 1;
                cell3Para2.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell3Para2.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                cell3Para2.Range.ParagraphFormat.LineSpacing = 13.8f;
                cell3Para2.Range.ParagraphFormat.SpaceBefore = 0f;
                cell3Para2.Range.ParagraphFormat.SpaceAfter = 0f;
                cell3Para2.Range.ParagraphFormat.LeftIndent = -5.4f;
                cell3Para2.Range.ParagraphFormat.RightIndent = -5.4f;
                cell3Para2.Range.ParagraphFormat.FirstLineIndent = 0f;

                var cell4 = table.Cell(2, 2);
                cell4.TopPadding = 0f;
                cell4.BottomPadding = 0f;
                cell4.LeftPadding = 5.4f;
                cell4.RightPadding = 5.4f;
                // The date comes from the local clock at insertion time and is passed to Py() as
                // its first three format arguments in day, month, year order; the cell is 13
                // points italic.
                var now = System.DateTime.Now;
                cell4.Range.Text = string.Format(StringTables.StringTable.Py(), now.Day, now.Month, now.Year);
                cell4.Range.Font.Name = StringTables.StringTable.eT();
                cell4.Range.Font.Size = 13;
                cell4.Range.Font.Italic = 1;
                cell4.Range.Font.Bold = 0;
                cell4.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell4.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
                cell4.Range.ParagraphFormat.SpaceBefore = 0f;
                cell4.Range.ParagraphFormat.SpaceAfter = 0f;

                try
                {
                    // A 78.65-point, 0.75-weight line is anchored to the third paragraph of the
                    // top-left cell, positioned relative to the column horizontally and the
                    // paragraph vertically, 17.6 points down. Landscape centres it in the left
                    // column at (311.8115 − 78.65) / 2 = 116.58; portrait starts it at 56.6.
                    var cell1Para3 = cell1.Range.Paragraphs[3];
                    float lineWidth = 78.65f;

                    float startX;
                    if (isLandscape) { startX = (leftColW - lineWidth) / 2f; }
                    else { startX = 56.6f; }

                    object lineRangeObj = cell1Para3.Range;
                    var line = doc.Shapes.AddLine(0, 0, lineWidth, 0, ref lineRangeObj);
                    line.Line.Weight = 0.75f;
                    line.Line.ForeColor.RGB = 0x000000;
                    line.RelativeHorizontalPosition = Microsoft.Office.Interop.Word.WdRelativeHorizontalPosition.wdRelativeHorizontalPositionColumn;
                    line.RelativeVerticalPosition = Microsoft.Office.Interop.Word.WdRelativeVerticalPosition.wdRelativeVerticalPositionParagraph;
                    line.Left = startX;
                    line.Top = 17.6f;
                }
                catch { }

                try
                {
                    float textLeft = 0f, textRight = 0f, textWidth = 0f;
                    // The line under the second top-right paragraph takes its left edge and width
                    // from DocumentChecker.TryGetTextBounds. When that fails it is 158.5 points
                    // wide, centred in landscape at (388.34705 − 158.5) / 2 = 114.92, or started
                    // at 41.55 in portrait.
                    bool hasTextBounds = DocumentChecker.TryGetTextBounds(cell3Para2, out textLeft, out textRight, out textWidth);
                    float mottoLineWidth = hasTextBounds ? textWidth : 158.5f;

                    float startX2;
                    if (hasTextBounds)
                    {
                        startX2 = textLeft;
                    }
                    else
                    {
                        if (isLandscape)
                            startX2 = (rightColW - mottoLineWidth) / 2f;
                        else
                            startX2 = 41.55f;
                    }

                    object lineRangeObj2 = cell3Para2.Range;
                    var line2 = doc.Shapes.AddLine(0, 0, mottoLineWidth, 0, ref lineRangeObj2);
                    line2.Line.Weight = 1f;
                    line2.Line.ForeColor.RGB = 0x000000;
                    line2.RelativeHorizontalPosition = Microsoft.Office.Interop.Word.WdRelativeHorizontalPosition.wdRelativeHorizontalPositionColumn;
                    line2.RelativeVerticalPosition = Microsoft.Office.Interop.Word.WdRelativeVerticalPosition.wdRelativeVerticalPositionParagraph;
                    line2.Left = startX2;
                    line2.Top = 17.2f;
                }
                catch { }

                try
                {
                    // FormatTwoColumnTable then reformats the whole table: widths computed from
                    // the page replace those set above, and the four cell formatters reapply their
                    // rules to the text just written, so the final bold pattern and sizes come
                    // from them.
                    FormatTwoColumnTable(table, isLandscape);
                }
                catch { }

                try { table.Select(); } catch { }

                // The status text is PZ() formatted with an orientation word, pA() for landscape
                // and Pz() for portrait.
                WordApp.StatusBar = string.Format(StringTables.StringTable.PZ(), isLandscape ? StringTables.StringTable.pA() : StringTables.StringTable.Pz());
                return true;
            }
            catch (Exception ex)
            {
                // Any unhandled exception shows an error box with pa() followed by the exception
                // message and returns false; whatever was already inserted stays in the document.
                System.Windows.Forms.MessageBox.Show(
                    StringTables.StringTable.pa() + ex.Message,
                    StringTables.StringTable.pB(),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Chèn bảng một dòng hai cột: tên đơn vị bên trái, tiêu đề bên phải.
        /// Ưu tiên dùng bảng trong tệp mẫu; nếu không có thì tự dựng bảng.
        /// </summary>
        public static bool FormatInfoTable(Microsoft.Office.Interop.Word.Application WordApp, Nullable<bool> landscape = null)
        {
            if (WordApp == null || WordApp.Documents.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(
                    StringTables.StringTable.Pv(), StringTables.StringTable.gb(),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }

            var doc = WordApp.ActiveDocument;

            try
            {
                doc.Activate();
                var range = WordApp.Selection.Range;

                bool isLandscape = DetectLandscape(WordApp, doc, range, landscape);

                if (AppSettings.IsHd05())
                {
                    return InsertHd05InfoTable(WordApp, doc, range, isLandscape);
                }

                // The fixed widths are equal halves in landscape (350.07928 each) and
                // 226.55/227.05 in portrait; FormatHalfWidthTable later replaces them with the
                // floor of half the content width and the remainder.
                float leftColW, rightColW;
                if (isLandscape)
                {
                    leftColW = 350.07928f;
                    rightColW = 350.07928f;
                }
                else
                {
                    leftColW = 226.55f;
                    rightColW = 227.05f;
                }

                // Unlike FormatHeaderTable, a caret inside a table moves to a new paragraph
                // inserted right after that table; if that fails, the range stays where the
                // selection put it.
                if (range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable) != null && (bool)range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable))
                {
                    try
                    {
                        var curTable = range.Tables[1];
                        var afterTable = curTable.Range;
                        afterTable.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                        afterTable.InsertParagraphAfter();
                        afterTable.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                        range = afterTable;
                    }
                    catch { }
                }

                string templatePath = FindTemplatePath(isLandscape);
                bool templateInserted = false;

                if (!string.IsNullOrEmpty(templatePath) && System.IO.File.Exists(templatePath))
                {
                    Microsoft.Office.Interop.Word.Document templateDoc = null;
                    int openCount = WordApp.Documents.Count; // tệp mẫu đang mở sẵn thì Open trả lại chính nó: không đóng
                    try
                    {
                        templateDoc = WordApp.Documents.Open(
                            FileName: templatePath,
                            Visible: false,
                            ReadOnly: true);

                        if (templateDoc != null)
                        {
                            Microsoft.Office.Interop.Word.Table tTable = null;
                            // Template table choice: landscape takes table 3 when there are at
                            // least three, otherwise the last table when there are exactly two;
                            // portrait takes table 2 when there are at least two. A template with
                            // one table gives no match and the table is built instead. Example:
                            // four tables in landscape gives table 3; two tables in landscape
                            // gives table 2.
                            if (isLandscape)
                            {
                                if (templateDoc.Tables.Count >= 3)
                                    tTable = templateDoc.Tables[3];
                                else if (templateDoc.Tables.Count >= 2)
                                    tTable = templateDoc.Tables[templateDoc.Tables.Count];
                            }
                            else if (templateDoc.Tables.Count >= 2)
                            {
                                tTable = templateDoc.Tables[2];
                            }

                            if (tTable != null)
                            {
                                tTable.Range.Copy();
                                range.Paste();

                                try
                                {
                                    if (range.Tables.Count >= 1)
                                    {
                                        var pastedTable = range.Tables[1];
                                        pastedTable.Select();
                                    }
                                }
                                catch { }

                                templateInserted = true;
                            }
                        }
                    }
                    catch { }
                    finally
                    {
                        if (templateDoc != null && WordApp.Documents.Count > openCount)
                        {
                            try { templateDoc.Close(SaveChanges: Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges); } catch { }
                        }
                    }
                }

                if (templateInserted)
                {
                    // A pasted template table is returned without further formatting, and the
                    // status bar shows pC() for landscape or pb() for portrait.
                    WordApp.StatusBar = isLandscape ? StringTables.StringTable.pC() : StringTables.StringTable.pb();
                    return true;
                }

                // Fallback is a 1×2 table; each row's left indent is cleared individually as well,
                // and auto-fit is set to fixed before the widths are written.
                var table = doc.Tables.Add(range, 1, 2);
                table.Borders.Enable = 0;
                table.Rows.Alignment = Microsoft.Office.Interop.Word.WdRowAlignment.wdAlignRowLeft;
                table.Rows.LeftIndent = 0f;
                for (int i = 1; i <= table.Rows.Count; i++)
                {
                    try
                    {
                        table.Rows[i].LeftIndent = 0f;
                    }
                    catch { }
                }

                try
                {
                    table.AutoFitBehavior(Microsoft.Office.Interop.Word.WdAutoFitBehavior.wdAutoFitFixed);
                }
                catch { }

                try
                {
                    table.Cell(1, 1).Width = leftColW;
                    table.Cell(1, 2).Width = rightColW;
                }
                catch { }

                try
                {
                    if (table.Columns.Count >= 2)
                    {
                        table.Columns[1].PreferredWidthType = Microsoft.Office.Interop.Word.WdPreferredWidthType.wdPreferredWidthPoints;
                        table.Columns[1].PreferredWidth = leftColW;
                        table.Columns[1].Width = leftColW;
                        table.Columns[2].PreferredWidthType = Microsoft.Office.Interop.Word.WdPreferredWidthType.wdPreferredWidthPoints;
                        table.Columns[2].PreferredWidth = rightColW;
                        table.Columns[2].Width = rightColW;
                    }
                }
                catch { }

                var leftCell = table.Cell(1, 1);
                leftCell.LeftPadding = 0f;
                leftCell.RightPadding = 0f;
                leftCell.TopPadding = 0f;
                leftCell.BottomPadding = 0f;
                // pc() fills the left cell: its first paragraph is 12 points bold italic, later
                // ones 11 points plain, all left-aligned with 13.8-point multiple spacing and no
                // indents.
                leftCell.Range.Text = StringTables.StringTable.pc();
                leftCell.Range.Font.Name = StringTables.StringTable.eT();
                leftCell.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft;
                leftCell.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                leftCell.Range.ParagraphFormat.LineSpacing = 13.8f;
                leftCell.Range.ParagraphFormat.SpaceBefore = 0f;
                leftCell.Range.ParagraphFormat.SpaceAfter = 0f;
                leftCell.Range.ParagraphFormat.LeftIndent = 0f;
                leftCell.Range.ParagraphFormat.RightIndent = 0f;
                leftCell.Range.ParagraphFormat.FirstLineIndent = 0f;

                var leftPara1 = leftCell.Range.Paragraphs[1];
                leftPara1.Range.Font.Size = 12;
                leftPara1.Range.Font.Bold = 1;
                leftPara1.Range.Font.Italic = 1;
                leftPara1.Range.ParagraphFormat.SpaceBefore = 0f;
                leftPara1.Range.ParagraphFormat.SpaceAfter = 0f;
                leftPara1.Range.ParagraphFormat.LeftIndent = 0f;
                leftPara1.Range.ParagraphFormat.RightIndent = 0f;
                leftPara1.Range.ParagraphFormat.FirstLineIndent = 0f;
                leftPara1.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                leftPara1.Range.ParagraphFormat.LineSpacing = 13.8f;

                for (int i = 2; i <= leftCell.Range.Paragraphs.Count; i++)
                {
                    try
                    {
                        var p = leftCell.Range.Paragraphs[i];
                        p.Range.Font.Size = 11;
                        p.Range.Font.Bold = 0;
                        p.Range.Font.Italic = 0;
                        p.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft;
                        p.Range.ParagraphFormat.SpaceBefore = 0f;
                        p.Range.ParagraphFormat.SpaceAfter = 0f;
                        p.Range.ParagraphFormat.LeftIndent = 0f;
                        p.Range.ParagraphFormat.RightIndent = 0f;
                        p.Range.ParagraphFormat.FirstLineIndent = 0f;
                        p.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                        p.Range.ParagraphFormat.LineSpacing = 13.8f;
                    }
                    catch { }
                }

                var rightCell = table.Cell(1, 2);
                rightCell.LeftPadding = 0f;
                rightCell.RightPadding = 0f;
                rightCell.TopPadding = 0f;
                rightCell.BottomPadding = 0f;
                // pD() fills the right cell, with every paragraph set to 14 points bold, upright
                // and centred.
                rightCell.Range.Text = StringTables.StringTable.pD();
                rightCell.Range.Font.Name = StringTables.StringTable.eT();
                rightCell.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                rightCell.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                rightCell.Range.ParagraphFormat.LineSpacing = 13.8f;
                rightCell.Range.ParagraphFormat.SpaceBefore = 0f;
                rightCell.Range.ParagraphFormat.SpaceAfter = 0f;
                rightCell.Range.ParagraphFormat.LeftIndent = 0f;
                rightCell.Range.ParagraphFormat.RightIndent = 0f;
                rightCell.Range.ParagraphFormat.FirstLineIndent = 0f;

                for (int i = 1; i <= rightCell.Range.Paragraphs.Count; i++)
                {
                    try
                    {
                        var p = rightCell.Range.Paragraphs[i];
                        p.Range.Font.Size = 14;
                        p.Range.Font.Bold = 1;
                        p.Range.Font.Italic = 0;
                        p.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                        p.Range.ParagraphFormat.SpaceBefore = 0f;
                        p.Range.ParagraphFormat.SpaceAfter = 0f;
                        p.Range.ParagraphFormat.LeftIndent = 0f;
                        p.Range.ParagraphFormat.RightIndent = 0f;
                        p.Range.ParagraphFormat.FirstLineIndent = 0f;
                        p.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                        p.Range.ParagraphFormat.LineSpacing = 13.8f;
                    }
                    catch { }
                }

                try
                {
                    FormatHalfWidthTable(table, isLandscape);
                }
                catch { }

                try { table.Select(); } catch { }

                WordApp.StatusBar = string.Format(StringTables.StringTable.pd(), isLandscape ? StringTables.StringTable.pA() : StringTables.StringTable.Pz());
                return true;
            }
            catch (Exception ex)
            {
                // Any unhandled exception shows an error box with pE() followed by the exception
                // message and returns false, leaving any inserted table in place.
                System.Windows.Forms.MessageBox.Show(
                    StringTables.StringTable.pE() + ex.Message,
                    StringTables.StringTable.pB(),
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Dựng bảng thể thức hai dòng hai cột theo chế độ thay thế
        /// </summary>
        private static bool InsertHd05HeaderTable(Microsoft.Office.Interop.Word.Application WordApp, Microsoft.Office.Interop.Word.Document doc, Microsoft.Office.Interop.Word.Range range, bool isLandscape)
        {
            // Builds the IsHd05() header table without a template: landscape widths
            // 311.8115/402.5203, portrait 198.2/269.3. The range arrives before
            // FormatHeaderTable's in-table handling, and no FormatTwoColumnTable pass follows, so
            // the styles set here are final. Any exception returns false without a message and
            // leaves what was inserted.
            try
            {
                float cell1W, cell2W;
                if (isLandscape)
                {
                    cell1W = 311.8115f;
                    cell2W = 402.52030f;
                }
                else
                {
                    cell1W = 198.2f;
                    cell2W = 269.3f;
                }

                var table = doc.Tables.Add(range, 2, 2);
                table.Borders.Enable = 0;
                table.AllowAutoFit = false;

                for (int i = 1; i <= 2; i++)
                {
                    try
                    {
                        table.Cell(i, 1).Width = cell1W;
                        table.Cell(i, 2).Width = cell2W;
                    }
                    catch { }
                }

                // pe() fills the top-left cell at 14 points; the bold step assumes three
                // paragraphs with only the second bold, and a shorter text makes the inner catch
                // skip the rest of that step.
                var titleCell = table.Cell(1, 1);
                titleCell.Range.Text = StringTables.StringTable.pe();
                titleCell.Range.Font.Name = StringTables.StringTable.eT();
                titleCell.Range.Font.Size = 14;
                titleCell.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                titleCell.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;

                try
                {
                    titleCell.Range.Paragraphs[1].Range.Font.Bold = 0;
                    titleCell.Range.Paragraphs[2].Range.Font.Bold = 1;
                    titleCell.Range.Paragraphs[3].Range.Font.Bold = 0;
                }
                catch { }

                var formCell = table.Cell(1, 2);
                // BA() fills the top-right cell at 15 points, bold and single-underlined, the same
                // style FormatNationalTitleCell gives paragraphs that contain BA().
                formCell.Range.Text = StringTables.StringTable.BA();
                formCell.Range.Font.Name = StringTables.StringTable.eT();
                formCell.Range.Font.Size = 15;
                formCell.Range.Font.Bold = 1;
                formCell.Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                formCell.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;

                var numberCell = table.Cell(2, 1);
                numberCell.Range.Text = StringTables.StringTable.pF();
                numberCell.Range.Font.Name = StringTables.StringTable.eT();
                numberCell.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;

                try
                {
                    // The first paragraph of pF() is 14 points plain; the second is 12 points,
                    // with Italic set to -1, Word's true value. If pF() yields a single paragraph,
                    // only the first paragraph's settings take effect.
                    var numberPara1 = numberCell.Range.Paragraphs[1];
                    numberPara1.Range.Font.Size = 14;
                    numberPara1.Range.Font.Bold = 0;

                    var numberPara2 = numberCell.Range.Paragraphs[2];
                    numberPara2.Range.Font.Size = 12;
                    numberPara2.Range.Font.Italic = -1;
                    numberPara2.Range.Font.Bold = 0;
                }
                catch { }

                var dateCell = table.Cell(2, 2);
                var now = System.DateTime.Now;
                // The date goes to pf() as day, month and year from the local clock, at 14 points
                // italic and not bold.
                dateCell.Range.Text = string.Format(StringTables.StringTable.pf(), now.Day, now.Month, now.Year);
                dateCell.Range.Font.Name = StringTables.StringTable.eT();
                dateCell.Range.Font.Size = 14;
                dateCell.Range.Font.Italic = -1;
                dateCell.Range.Font.Bold = 0;
                dateCell.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Dựng bảng một dòng hai cột theo chế độ thay thế
        /// </summary>
        private static bool InsertHd05InfoTable(Microsoft.Office.Interop.Word.Application WordApp, Microsoft.Office.Interop.Word.Document doc, Microsoft.Office.Interop.Word.Range range, bool isLandscape)
        {
            // One-row IsHd05() variant using the same fixed widths as InsertHd05HeaderTable; no
            // FormatHalfWidthTable pass follows, so these settings are final, and any exception
            // returns false without a message.
            try
            {
                float cell1W, cell2W;
                if (isLandscape)
                {
                    cell1W = 311.8115f;
                    cell2W = 402.52030f;
                }
                else
                {
                    cell1W = 198.2f;
                    cell2W = 269.3f;
                }

                var table = doc.Tables.Add(range, 1, 2);
                table.Borders.Enable = 0;
                table.AllowAutoFit = false;

                try
                {
                    table.Cell(1, 1).Width = cell1W;
                    table.Cell(1, 2).Width = cell2W;
                }
                catch { }

                var cell1 = table.Cell(1, 1);
                // pG() fills the left cell: the first paragraph is 14 points bold
                // single-underlined, later ones 12 points plain with no underline, and the cell's
                // left padding and the paragraphs' indents are cleared.
                cell1.Range.Text = StringTables.StringTable.pG();
                cell1.Range.Font.Name = StringTables.StringTable.eT();
                cell1.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft;

                try
                {
                    cell1.LeftPadding = 0;

                    var para1 = cell1.Range.Paragraphs[1];
                    para1.Range.Font.Size = 14;
                    para1.Range.Font.Bold = 1;
                    para1.Range.Font.Italic = 0;
                    para1.Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                    para1.LeftIndent = 0f;
                    para1.FirstLineIndent = 0f;

                    for (int i = 2; i <= cell1.Range.Paragraphs.Count; i++)
                    {
                        var p = cell1.Range.Paragraphs[i];
                        p.Range.Font.Size = 12;
                        p.Range.Font.Bold = 0;
                        p.Range.Font.Italic = 0;
                        p.Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineNone;
                        p.LeftIndent = 0f;
                        p.FirstLineIndent = 0f;
                    }
                }
                catch { }

                var cell2 = table.Cell(1, 2);
                cell2.Range.Text = StringTables.StringTable.pg();
                cell2.Range.Font.Name = StringTables.StringTable.eT();
                cell2.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;

                try
                {
                    // pg() fills the right cell; the first, second and last paragraphs become 14
                    // points bold, and with more than three paragraphs the middle ones keep the
                    // default size. With one paragraph, Paragraphs[2] throws and the inner catch
                    // skips the remaining steps.
                    var para1 = cell2.Range.Paragraphs[1];
                    para1.Range.Font.Size = 14;
                    para1.Range.Font.Bold = 1;

                    var para2 = cell2.Range.Paragraphs[2];
                    para2.Range.Font.Size = 14;
                    para2.Range.Font.Bold = 1;

                    var lastPara = cell2.Range.Paragraphs[cell2.Range.Paragraphs.Count];
                    lastPara.Range.Font.Size = 14;
                    lastPara.Range.Font.Bold = 1;
                }
                catch { }

                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
        #region Insert Templates

        /// <summary>
        /// Passes its arguments straight to FormatHeaderTable and returns that method's result.
        /// </summary>
        public static bool InsertHeaderTable(Microsoft.Office.Interop.Word.Application WordApp, Nullable<bool> landscape = null)
        {
            return FormatHeaderTable(WordApp, landscape);
        }

        /// <summary>
        /// Passes its arguments straight to FormatInfoTable and returns that method's result.
        /// </summary>
        public static bool InsertInfoTable(Microsoft.Office.Interop.Word.Application WordApp, Nullable<bool> landscape = null)
        {
            return FormatInfoTable(WordApp, landscape);
        }

        /// <summary>
        /// Chèn bảng thể thức theo mục cấu hình chọn theo tên hoặc theo chỉ số
        /// </summary>
        public static bool ApplyItemHeading(Microsoft.Office.Interop.Word.Application WordApp, int itemIndex, string itemTitle = null)
        {
            // Returns false without a dialog when Word or an open document is missing, when no
            // item matches, or on any exception.
            if (WordApp == null || WordApp.Documents.Count == 0) return false;

            try
            {
                var headerFooters = LayoutStore.Instance().HeaderFooters;

                HeaderFooterSettings item = null;
                if (!string.IsNullOrEmpty(itemTitle))
                {
                    // A non-empty title is matched exactly against Title with List.Find, which
                    // returns the first match when titles repeat; if nothing matches, itemIndex is
                    // used when it is in range. Example: an unknown title with itemIndex 2 and
                    // three items selects the third item.
                    item = headerFooters.Find(x => x.Title == itemTitle);
                }
                if (item == null && itemIndex >= 0 && itemIndex < headerFooters.Count)
                {
                    item = headerFooters[itemIndex];
                }

                if (item == null) return false;

                // Fields map to InsertEntryTable in order: Author as the agency name, HeaderText
                // as the unit name, Notes as the bottom-left text, FooterText as the place, then
                // TitleSize, HeaderSize, NotesSize and FooterSize; sizes of 0 or less become the
                // defaults there.
                return InsertEntryTable(WordApp, item.Author, item.HeaderText, item.Notes, item.FooterText, item.TitleSize, item.HeaderSize, item.NotesSize, item.FooterSize);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Chèn khối tiêu đề theo mục cấu hình chọn theo tên hoặc theo chỉ số
        /// </summary>
        public static bool ApplyCaptionHeading(Microsoft.Office.Interop.Word.Application WordApp, int captionIndex, string caption = null)
        {
            if (WordApp == null || WordApp.Documents.Count == 0) return false;

            try
            {
                var captions = LayoutStore.Instance().Captions;

                CaptionSettings item = null;
                if (!string.IsNullOrEmpty(caption))
                {
                    // Same lookup rule as ApplyItemHeading: an exact Caption match first, where
                    // the first entry wins among duplicates, then captionIndex when it is in
                    // range.
                    item = captions.Find(x => x.Caption == caption);
                }
                if (item == null && captionIndex >= 0 && captionIndex < captions.Count)
                {
                    item = captions[captionIndex];
                }

                if (item == null) return false;

                // Tag, Summary, Comment and Remark become InsertTitleBlock's four texts with the
                // four size fields; sizes of 0 or less fall back to 14, 14, 13 and 13 there.
                return InsertTitleBlock(WordApp, item.Tag, item.Summary, item.Comment, item.Remark, item.CaptionSize, item.SummarySize, item.CommentSize, item.RemarkSize);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Chèn bảng thể thức: tên cơ quan, Quốc hiệu - Tiêu ngữ, số hiệu và ngày tháng
        /// </summary>
        public static bool InsertEntryTable(Microsoft.Office.Interop.Word.Application WordApp, string tenCoQuan, string tenDonVi,
            string kyHieu, string diaDanh,
            float fTitleSU = 12, float fCompanySU = 12, float fPosSU = 12, float fDateSU = 13)
        {
            if (WordApp == null || WordApp.Documents.Count == 0) return false;

            var doc = WordApp.ActiveDocument;

            try
            {
                // Non-positive sizes are replaced with the defaults 12, 12, 12 and 13, so a stored
                // 0 behaves like an omitted argument.
                if (fTitleSU <= 0) fTitleSU = 12;
                if (fCompanySU <= 0) fCompanySU = 12;
                if (fPosSU <= 0) fPosSU = 12;
                if (fDateSU <= 0) fDateSU = 13;
                var range = WordApp.Selection.Range;
                bool isLandscape = DetectLandscape(WordApp, doc, range, null);
                // Usable width comes from the first section of the selection's range: page width
                // minus both side margins.
                var section = range.Sections[1];
                float contentWidth = section.PageSetup.PageWidth - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;
                float minRightColW = 265.00f;

                // The right column is 388.34705 in landscape or 265 in portrait, and the left
                // column takes the rest of the usable width. Example: usable 453.6 in portrait
                // gives left 188.6; usable 700.2 in landscape gives left 311.85.
                float rightColW = isLandscape ? 388.34705f : minRightColW;
                if (rightColW < minRightColW && !isLandscape) rightColW = minRightColW;

                float leftColW = contentWidth - rightColW;

                // The table is added directly at the selection range; there is no template and no
                // FormatTwoColumnTable pass on this path, so the widths written here stay as they
                // are.
                var boundTable = doc.Tables.Add(range, 2, 2);
                boundTable.Borders.Enable = 0;
                boundTable.Rows.Alignment = Microsoft.Office.Interop.Word.WdRowAlignment.wdAlignRowLeft;
                boundTable.Rows.LeftIndent = 0f;
                boundTable.AllowAutoFit = false;
                try
                {
                    boundTable.Cell(1, 1).Width = leftColW;
                    boundTable.Cell(1, 2).Width = rightColW;
                    boundTable.Cell(2, 1).Width = leftColW;
                    boundTable.Cell(2, 2).Width = rightColW;
                }
                catch { }

                var cell1 = boundTable.Cell(1, 1);
                cell1.LeftPadding = 5.4f; cell1.RightPadding = 5.4f;
                cell1.TopPadding = 0f; cell1.BottomPadding = 0f;
                string cell1Text = StringTables.StringTable.A();
                // Without an agency name the top-left cell holds only the upper-cased, trimmed
                // unit name. Otherwise the upper-cased agency name is swapped to ph() when it
                // equals ci() or pH(), or to pi() when it equals cS() or pI(), and is then joined
                // to the unit name with a().
                if (string.IsNullOrEmpty(tenCoQuan))
                {
                    cell1Text = (tenDonVi ?? StringTables.StringTable.A()).ToUpper().Trim();
                }
                else
                {
                    // Viết HOA theo kiểu văn bản công văn
                    string upperCase = tenCoQuan.ToUpper().Trim();
                    if (upperCase == StringTables.StringTable.ci() || upperCase == StringTables.StringTable.pH()) upperCase = StringTables.StringTable.ph();
                    else if (upperCase == StringTables.StringTable.cS() || upperCase == StringTables.StringTable.pI()) upperCase = StringTables.StringTable.pi();

                    cell1Text = upperCase + StringTables.StringTable.a() + (tenDonVi ?? StringTables.StringTable.A()).ToUpper().Trim();
                }

                cell1.Range.Text = cell1Text;
                cell1.Range.Font.Name = StringTables.StringTable.eT();

                // Kích thước font chuẩn
                cell1.Range.Font.Size = fCompanySU;
                cell1.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell1.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
                cell1.Range.ParagraphFormat.SpaceBefore = 0f;
                cell1.Range.ParagraphFormat.SpaceAfter = 0f;
                // The unit line is the last paragraph, or the one before it when the last is
                // blank; it gets bold and fCompanySU, while the other non-blank paragraphs get
                // fTitleSU without bold. Example: three paragraphs with an empty third make
                // paragraph 2 the unit line and give paragraph 1 fTitleSU.
                int paraCount = cell1.Range.Paragraphs.Count;
                for (int i = 1; i <= paraCount; i++)
                {
                    var p = cell1.Range.Paragraphs[i];
                    string pText = p.Range.Text != null ? p.Range.Text.Trim() : StringTables.StringTable.A();
                    if (string.IsNullOrEmpty(pText)) continue;
                    bool isUnitLine = (i == paraCount || (i == paraCount - 1 && string.IsNullOrWhiteSpace(cell1.Range.Paragraphs[paraCount].Range.Text)));
                    p.Range.Font.Bold = isUnitLine ? 1 : 0;
                    p.Range.Font.Name = StringTables.StringTable.eT();
                    p.Range.Font.Size = isUnitLine ? fCompanySU : fTitleSU;
                }

                var cell2 = boundTable.Cell(2, 1);
                cell2.LeftPadding = 5.4f; cell2.RightPadding = 5.4f;
                cell2.TopPadding = 0f; cell2.BottomPadding = 0f;
                // The bottom-left text wraps kyHieu, or gy() when it is empty, between pJ() and
                // pj(); the cell and then each of its paragraphs are set to fPosSU and not bold.
                cell2.Range.Text = StringTables.StringTable.pJ() + (string.IsNullOrEmpty(kyHieu) ? StringTables.StringTable.gy() : kyHieu) + StringTables.StringTable.pj();
                cell2.Range.Font.Name = StringTables.StringTable.eT();
                cell2.Range.Font.Size = fPosSU;
                cell2.Range.Font.Bold = 0;

                cell2.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell2.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
                cell2.Range.ParagraphFormat.SpaceBefore = 0f;
                cell2.Range.ParagraphFormat.SpaceAfter = 0f;

                foreach (Microsoft.Office.Interop.Word.Paragraph p in cell2.Range.Paragraphs)
                {
                    p.Range.Font.Bold = 0;
                    p.Range.Font.Name = StringTables.StringTable.eT();

                    // Kích thước font chuẩn
                    p.Range.Font.Size = fPosSU;
                }

                var cell3 = boundTable.Cell(1, 2);
                cell3.LeftPadding = 0f; cell3.RightPadding = 0f;
                cell3.TopPadding = 0f; cell3.BottomPadding = 0f;
                // PV() fills the top-right cell with its first paragraph at 12 points and its
                // second at 13 points, both bold; these fixed sizes do not use the size arguments.
                cell3.Range.Text = StringTables.StringTable.PV();
                cell3.Range.Font.Name = StringTables.StringTable.eT();
                cell3.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell3.Range.ParagraphFormat.SpaceBefore = 0f;
                cell3.Range.ParagraphFormat.SpaceAfter = 0f;
                cell3.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                cell3.Range.ParagraphFormat.LineSpacing = 13.8f;
                cell3.Range.ParagraphFormat.LeftIndent = -5.4f; cell3.Range.ParagraphFormat.RightIndent = -5.4f;
                cell3.Range.ParagraphFormat.FirstLineIndent = 0f;

                var c3p1 = cell3.Range.Paragraphs[1];
                // Kích thước font chuẩn
                c3p1.Range.Font.Size = 12f;
                c3p1.Range.Font.Bold = 1;
                c3p1.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                c3p1.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                c3p1.Range.ParagraphFormat.LineSpacing = 13.8f;
                c3p1.Range.ParagraphFormat.SpaceBefore = 0f;
                c3p1.Range.ParagraphFormat.SpaceAfter = 0f;
                c3p1.Range.ParagraphFormat.LeftIndent = -5.4f; c3p1.Range.ParagraphFormat.RightIndent = -5.4f;
                c3p1.Range.ParagraphFormat.FirstLineIndent = 0f;

                var c3p2 = cell3.Range.Paragraphs[2];
                // Kích thước font chuẩn
                c3p2.Range.Font.Size = 13f;
                c3p2.Range.Font.Bold = 1;
                c3p2.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                c3p2.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                c3p2.Range.ParagraphFormat.LineSpacing = 13.8f;
                c3p2.Range.ParagraphFormat.SpaceBefore = 0f;
                c3p2.Range.ParagraphFormat.SpaceAfter = 0f;
                c3p2.Range.ParagraphFormat.LeftIndent = -5.4f; c3p2.Range.ParagraphFormat.RightIndent = -5.4f;
                c3p2.Range.ParagraphFormat.FirstLineIndent = 0f;

                var cell4 = boundTable.Cell(2, 2);
                cell4.LeftPadding = 5.4f; cell4.RightPadding = 5.4f;
                cell4.TopPadding = 0f; cell4.BottomPadding = 0f;
                var now = System.DateTime.Now;
                string diaDanhText = string.IsNullOrEmpty(diaDanh) ? StringTables.StringTable.gy() : diaDanh;
                // The bottom-right text is pK() formatted with the place (gy() when empty) and
                // today's day, month and year, set italic at fDateSU with single spacing and no
                // indents.
                cell4.Range.Text = string.Format(StringTables.StringTable.pK(), diaDanhText, now.Day, now.Month, now.Year);
                cell4.Range.Font.Name = StringTables.StringTable.eT();
                cell4.Range.Font.Size = fDateSU;
                cell4.Range.Font.Italic = 1;
                cell4.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell4.Range.ParagraphFormat.SpaceBefore = 0f;
                cell4.Range.ParagraphFormat.SpaceAfter = 0f;

                cell4.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
                cell4.Range.ParagraphFormat.LeftIndent = 0f;
                cell4.Range.ParagraphFormat.RightIndent = 0f;
                cell4.Range.ParagraphFormat.FirstLineIndent = 0f;
                try
                {
                    float textLeft = 0f, textRight = 0f, textWidth = 0f;
                    // The line under the second top-right paragraph follows the same rule as
                    // FormatHeaderTable's: measured text bounds when available, else 158.5 points
                    // wide, centred in the right column in landscape or started at 41.55 in
                    // portrait, 17.2 points down.
                    bool hasTextBounds = DocumentChecker.TryGetTextBounds(c3p2, out textLeft, out textRight, out textWidth);
                    float lineWidth = hasTextBounds ? textWidth : 158.5f;
                    float startX = hasTextBounds ? textLeft : (isLandscape ? (rightColW - lineWidth) / 2f : 41.55f);
                    object lRange = c3p2.Range;
                    var line = doc.Shapes.AddLine(0, 0, lineWidth, 0, ref lRange);
                    line.Line.Weight = 1f;
                    line.Line.ForeColor.RGB = 0x000000;
                    line.RelativeHorizontalPosition = Microsoft.Office.Interop.Word.WdRelativeHorizontalPosition.wdRelativeHorizontalPositionColumn;
                    line.RelativeVerticalPosition = Microsoft.Office.Interop.Word.WdRelativeVerticalPosition.wdRelativeVerticalPositionParagraph;
                    line.Left = startX;
                    line.Top = 17.2f;
                }
                catch { }

                // FormatNationalTitleCell then reruns on the top-right cell; it may rewrite the
                // cell with PV() again and applies its own size rules based on the text, so its
                // result decides the final fonts there.
                try { FormatNationalTitleCell(cell3, isLandscape); } catch { }
                try { boundTable.Select(); } catch { }

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Chèn khối tiêu đề hai dòng hai cột (tên cơ quan, tên văn bản, số hiệu, ngày tháng)
        /// </summary>
        /// <param name="WordApp">Đối tượng Word Application</param>
        /// <param name="tenCoQuan">Tên cơ quan</param>
        /// <param name="tenDonVi">Tên đơn vị</param>
        /// <param name="kyHieu">Nội dung dòng dưới bên trái</param>
        /// <param name="diaDanh">Nội dung dòng ngày tháng</param>
        /// <returns>True nếu thành công</returns>
        public static bool InsertTitleBlock(Microsoft.Office.Interop.Word.Application WordApp, string tenCoQuan, string tenDonVi,
            string kyHieu, string diaDanh,
            float fTitleSU = 14, float fCompanySU = 14, float fPosSU = 13, float fDateSU = 13)
        {
            if (WordApp == null || WordApp.Documents.Count == 0) return false;

            var doc = WordApp.ActiveDocument;

            try
            {
                // Non-positive sizes are replaced with the defaults 14, 14, 13 and 13.
                if (fTitleSU <= 0) fTitleSU = 14;
                if (fCompanySU <= 0) fCompanySU = 14;
                if (fPosSU <= 0) fPosSU = 13;
                if (fDateSU <= 0) fDateSU = 13;
                var range = WordApp.Selection.Range;
                bool isLandscape = DetectLandscape(WordApp, doc, range, null);

                var section = range.Sections[1];
                float colWidth = section.PageSetup.PageWidth - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;

                // The right column is 402.5203 in landscape or 268 otherwise, and the left takes
                // the remaining usable width. Example: usable 453.6 in portrait gives left 185.6.
                float sideWidth = 268.0f;
                float colLarge = isLandscape ? 402.52030f : sideWidth;

                if (colLarge < sideWidth && !isLandscape) colLarge = sideWidth;

                float colSmall = colWidth - colLarge;
                // Only borders are disabled here; there is no row alignment, no AllowAutoFit
                // change and no formatter pass afterwards.
                var boundTable = doc.Tables.Add(range, 2, 2);
                boundTable.Borders.Enable = 0;
                try
                {
                    boundTable.Cell(1, 1).Width = colSmall;
                    boundTable.Cell(1, 2).Width = colLarge;
                    boundTable.Cell(2, 1).Width = colSmall;
                    boundTable.Cell(2, 2).Width = colLarge;
                }
                catch { }

                var cell1 = boundTable.Cell(1, 1);
                cell1.LeftPadding = 5.4f; cell1.RightPadding = 5.4f;
                cell1.TopPadding = 0f; cell1.BottomPadding = 0f;
                // With no agency name the cell holds only the upper-cased unit name, as one bold
                // paragraph at fCompanySU. Otherwise agency and unit are joined with a(), without
                // trimming; Paragraphs[2] must exist, or the indexer throws and the method returns
                // false with the table already inserted.
                if (string.IsNullOrEmpty(tenCoQuan))
                {
                    cell1.Range.Text = (tenDonVi ?? StringTables.StringTable.A()).ToUpper();
                    cell1.Range.Paragraphs[1].Range.Font.Bold = 1;
                    cell1.Range.Paragraphs[1].Range.Font.Size = fCompanySU;
                }
                else
                {
                    cell1.Range.Text = tenCoQuan.ToUpper() + StringTables.StringTable.a() + (tenDonVi ?? StringTables.StringTable.A()).ToUpper();
                    cell1.Range.Paragraphs[1].Range.Font.Bold = 0;
                    cell1.Range.Paragraphs[1].Range.Font.Size = fTitleSU;
                    cell1.Range.Paragraphs[2].Range.Font.Bold = 1;
                    cell1.Range.Paragraphs[2].Range.Font.Size = fCompanySU;
                }

                // Font name and paragraph layout are applied after the sizes and bold, and leave
                // those settings unchanged.
                cell1.Range.Font.Name = StringTables.StringTable.eT();
                cell1.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell1.Range.ParagraphFormat.SpaceBefore = 0f;
                cell1.Range.ParagraphFormat.SpaceAfter = 0f;
                cell1.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
                cell1.Range.ParagraphFormat.LeftIndent = 0f;
                cell1.Range.ParagraphFormat.RightIndent = 0f;
                cell1.Range.ParagraphFormat.FirstLineIndent = 0f;
                var cell2 = boundTable.Cell(2, 1);
                cell2.LeftPadding = 5.4f; cell2.RightPadding = 5.4f;
                cell2.TopPadding = 0f; cell2.BottomPadding = 0f;
                // The bottom-left text wraps kyHieu, or pL() when it is empty, between pk() and
                // pl(), at fPosSU.
                cell2.Range.Text = StringTables.StringTable.pk() + (string.IsNullOrEmpty(kyHieu) ? StringTables.StringTable.pL() : kyHieu) + StringTables.StringTable.pl();
                cell2.Range.Font.Name = StringTables.StringTable.eT();
                cell2.Range.Font.Size = fPosSU;
                cell2.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell2.Range.ParagraphFormat.SpaceBefore = 0f;
                cell2.Range.ParagraphFormat.SpaceAfter = 0f;
                cell2.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
                cell2.Range.ParagraphFormat.LeftIndent = 0f;
                cell2.Range.ParagraphFormat.RightIndent = 0f;
                cell2.Range.ParagraphFormat.FirstLineIndent = 0f;
                var cell3 = boundTable.Cell(1, 2);
                cell3.LeftPadding = 0f; cell3.RightPadding = 0f;
                cell3.TopPadding = 0f; cell3.BottomPadding = 0f;
                // The top-right cell holds BA() at 15 points bold; no line shape is drawn by this
                // builder.
                cell3.Range.Text = StringTables.StringTable.BA();
                cell3.Range.Font.Name = StringTables.StringTable.eT();
                cell3.Range.Font.Size = 15;
                cell3.Range.Font.Bold = 1;
                cell3.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell3.Range.ParagraphFormat.SpaceBefore = 0f;
                cell3.Range.ParagraphFormat.SpaceAfter = 0f;
                cell3.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
                cell3.Range.ParagraphFormat.LeftIndent = 0f;
                cell3.Range.ParagraphFormat.RightIndent = 0f;
                cell3.Range.ParagraphFormat.FirstLineIndent = 0f;

                var cell4 = boundTable.Cell(2, 2);
                cell4.LeftPadding = 5.4f; cell4.RightPadding = 5.4f;
                cell4.TopPadding = 0f; cell4.BottomPadding = 0f;
                var now = System.DateTime.Now;
                string diaDanhText = string.IsNullOrEmpty(diaDanh) ? StringTables.StringTable.gy() : diaDanh;
                // The date line uses pK() with the place (gy() when empty) and today's day, month
                // and year, italic at fDateSU.
                cell4.Range.Text = string.Format(StringTables.StringTable.pK(), diaDanhText, now.Day, now.Month, now.Year);
                cell4.Range.Font.Name = StringTables.StringTable.eT();
                cell4.Range.Font.Size = fDateSU;
                cell4.Range.Font.Italic = 1;
                cell4.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell4.Range.ParagraphFormat.SpaceBefore = 0f;
                cell4.Range.ParagraphFormat.SpaceAfter = 0f;
                cell4.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
                cell4.Range.ParagraphFormat.LeftIndent = 0f;
                cell4.Range.ParagraphFormat.RightIndent = 0f;
                cell4.Range.ParagraphFormat.FirstLineIndent = 0f;
                try { boundTable.Select(); } catch { }

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Chèn tiêu đề mục (chữ in hoa) và dòng phụ đề in nghiêng nếu có
        /// </summary>
        public static bool InsertSectionTitle(Microsoft.Office.Interop.Word.Application WordApp, string tieuDe, string phuDe)
        {
            if (WordApp == null || WordApp.Documents.Count == 0) return false;

            try
            {
                var selection = WordApp.Selection;
                var range = selection.Range;
                // A caret inside a table is moved to a new paragraph inserted after that table, so
                // the title is written below the table rather than into a cell.
                if (range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable) != null && (bool)range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable))
                {
                    var curTable = range.Tables[1];
                    range = curTable.Range;
                    range.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                    range.InsertParagraphAfter();
                    range.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                }

                // Setting Text replaces the range content, and the range then spans the new text,
                // so the formatting below covers the upper-cased title plus a(). A null tieuDe
                // throws on ToUpper and the method returns false before anything is written.
                range.Text = tieuDe.ToUpper() + StringTables.StringTable.a();
                range.Font.Name = StringTables.StringTable.eT();
                range.Font.Size = 14f;
                range.Font.Bold = 1;
                range.Font.Italic = 0;
                range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineNone;
                range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                range.ParagraphFormat.LeftIndent = 0f;
                range.ParagraphFormat.RightIndent = 0f;
                range.ParagraphFormat.FirstLineIndent = 0f;
                range.ParagraphFormat.SpaceBefore = 6f;
                range.ParagraphFormat.SpaceAfter = 3f;
                range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;

                if (!string.IsNullOrEmpty(phuDe))
                {
                    // The subtitle is written at the end of the title through a collapsed
                    // duplicate, so the title range itself is not moved; it is 13 points bold
                    // italic, with 0 points before and 6 after.
                    var subRange = range.Duplicate;
                    subRange.Collapse(Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseEnd);
                    subRange.Text = phuDe + StringTables.StringTable.a();
                    subRange.Font.Name = StringTables.StringTable.eT();
                    subRange.Font.Size = 13f;
                    subRange.Font.Bold = 1;
                    subRange.Font.Italic = 1;
                    subRange.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineNone;
                    subRange.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                    subRange.ParagraphFormat.LeftIndent = 0f;
                    subRange.ParagraphFormat.RightIndent = 0f;
                    subRange.ParagraphFormat.FirstLineIndent = 0f;
                    subRange.ParagraphFormat.SpaceBefore = 0f;
                    subRange.ParagraphFormat.SpaceAfter = 6f;
                    subRange.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle;
                }

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Chèn bảng một dòng hai cột: nơi nhận bên trái, chức vụ và người ký bên phải
        /// </summary>
        public static bool InsertSignatureTable(Microsoft.Office.Interop.Word.Application WordApp, string noiNhan, string chucVu, string nguoiKy,
            float fChucVu = 14, float fNguoiKy = 14, float fNoiNhan = 12, float fPhu = 11)
        {
            if (WordApp == null || WordApp.Documents.Count == 0) return false;

            try
            {
                // Non-positive sizes are replaced with the defaults 14, 14, 12 and 11.
                if (fChucVu <= 0) fChucVu = 14;
                if (fNguoiKy <= 0) fNguoiKy = 14;
                if (fNoiNhan <= 0) fNoiNhan = 12;
                if (fPhu <= 0) fPhu = 11;
                var doc = WordApp.ActiveDocument;
                var range = WordApp.Selection.Range;
                bool isLandscape = DetectLandscape(WordApp, doc, range, null);
                // These fixed widths are later replaced by FormatHalfWidthTable's split of the
                // floor of half the usable width and the remainder.
                float leftColW = isLandscape ? 350.07928f : 226.55f;
                float rightColW = isLandscape ? 350.07928f : 227.05f;

                var table = doc.Tables.Add(range, 1, 2);
                table.Borders.Enable = 0;
                table.Rows.Alignment = Microsoft.Office.Interop.Word.WdRowAlignment.wdAlignRowLeft;
                table.Rows.LeftIndent = 0f;

                try
                {
                    table.Cell(1, 1).Width = leftColW;
                    table.Cell(1, 2).Width = rightColW;
                }
                catch { }

                var cell1 = table.Cell(1, 1);
                cell1.LeftPadding = 0f; cell1.RightPadding = 0f;
                cell1.TopPadding = 0f; cell1.BottomPadding = 0f;
                // The left text is pm() followed by the trimmed recipients, or by pM() when none
                // are given; its first paragraph is fNoiNhan bold italic and later ones fPhu
                // plain, unbolded word by word.
                string noiNhanText = string.IsNullOrEmpty(noiNhan) ? StringTables.StringTable.pM() : noiNhan.Trim();
                cell1.Range.Text = StringTables.StringTable.pm() + noiNhanText;
                cell1.Range.Font.Name = StringTables.StringTable.eT();
                cell1.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft;
                cell1.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                cell1.Range.ParagraphFormat.LineSpacing = 13.8f;
                cell1.Range.ParagraphFormat.SpaceBefore = 0f;
                cell1.Range.ParagraphFormat.SpaceAfter = 0f;
                cell1.Range.ParagraphFormat.LeftIndent = 0f;
                cell1.Range.ParagraphFormat.RightIndent = 0f;
                cell1.Range.ParagraphFormat.FirstLineIndent = 0f;

                var c1p1 = cell1.Range.Paragraphs[1];
                c1p1.Range.Font.Size = fNoiNhan;
                c1p1.Range.Font.Bold = 1;
                c1p1.Range.Font.Italic = 1;
                c1p1.Range.ParagraphFormat.SpaceBefore = 0f;
                c1p1.Range.ParagraphFormat.SpaceAfter = 0f;
                c1p1.Range.ParagraphFormat.LeftIndent = 0f;
                c1p1.Range.ParagraphFormat.RightIndent = 0f;
                c1p1.Range.ParagraphFormat.FirstLineIndent = 0f;
                c1p1.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                c1p1.Range.ParagraphFormat.LineSpacing = 13.8f;

                for (int i = 2; i <= cell1.Range.Paragraphs.Count; i++)
                {
                    try
                    {
                        var p = cell1.Range.Paragraphs[i];
                        p.Range.Font.Size = fPhu;
                        p.Range.Font.Bold = 0;
                        p.Range.Font.Italic = 0;
                        UnboldWholeRange(p.Range);
                        p.Range.ParagraphFormat.SpaceBefore = 0f;
                        p.Range.ParagraphFormat.SpaceAfter = 0f;
                        p.Range.ParagraphFormat.LeftIndent = 0f;
                        p.Range.ParagraphFormat.RightIndent = 0f;
                        p.Range.ParagraphFormat.FirstLineIndent = 0f;
                        p.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                        p.Range.ParagraphFormat.LineSpacing = 13.8f;
                    }
                    catch { }
                }

                var cell2 = table.Cell(1, 2);
                cell2.LeftPadding = 0f; cell2.RightPadding = 0f;
                cell2.TopPadding = 0f; cell2.BottomPadding = 0f;
                // The right text joins the title (Cv() when null) and the signer (pn() when null)
                // with pN(); the checks use ??, so an empty string is kept rather than replaced.
                cell2.Range.Text = (chucVu ?? StringTables.StringTable.Cv()) + StringTables.StringTable.pN() + (nguoiKy ?? StringTables.StringTable.pn());
                cell2.Range.Font.Name = StringTables.StringTable.eT();
                cell2.Range.Font.Bold = 1;
                cell2.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell2.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                cell2.Range.ParagraphFormat.LineSpacing = 13.8f;
                cell2.Range.ParagraphFormat.SpaceBefore = 0f;
                cell2.Range.ParagraphFormat.SpaceAfter = 0f;
                cell2.Range.ParagraphFormat.LeftIndent = 0f;
                cell2.Range.ParagraphFormat.RightIndent = 0f;
                cell2.Range.ParagraphFormat.FirstLineIndent = 0f;

                int rightCount = cell2.Range.Paragraphs.Count;
                for (int i = 1; i <= rightCount; i++)
                {
                    try
                    {
                        var p = cell2.Range.Paragraphs[i];
                        p.Range.ParagraphFormat.SpaceBefore = 0f;
                        p.Range.ParagraphFormat.SpaceAfter = 0f;
                        p.Range.ParagraphFormat.LeftIndent = 0f;
                        p.Range.ParagraphFormat.RightIndent = 0f;
                        p.Range.ParagraphFormat.FirstLineIndent = 0f;
                        p.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                        p.Range.ParagraphFormat.LineSpacing = 13.8f;
                        string pText = p.Range.Text != null ? p.Range.Text.Trim() : StringTables.StringTable.A();
                        // The signer line is the last paragraph, or the one before it when the
                        // last is blank, and gets fNguoiKy; other non-blank lines get fChucVu, and
                        // all sized lines are bold. Example: four paragraphs with 2 and 3 blank
                        // give paragraph 4 fNguoiKy and paragraph 1 fChucVu, while 2 and 3 keep
                        // their size.
                        if (i == rightCount || (i == rightCount - 1 && string.IsNullOrEmpty(cell2.Range.Paragraphs[rightCount].Range.Text.Trim())))
                        {
                            p.Range.Font.Size = fNguoiKy;
                            p.Range.Font.Bold = 1;
                        }
                        else if (!string.IsNullOrEmpty(pText))
                        {
                            p.Range.Font.Size = fChucVu;
                            p.Range.Font.Bold = 1;
                        }
                    }
                    catch { }
                }

                // Bảng chia đôi đặt lại cỡ chữ mặc định: giữ cỡ chữ theo cấu hình của từng đoạn
                var sizes = new System.Collections.Generic.List<float>();
                // Sizes are restored by position in table.Range.Paragraphs, so they line up only
                // while FormatHalfWidthTable leaves the paragraph count unchanged; the bold,
                // italic and underline it sets are not restored.
                foreach (Microsoft.Office.Interop.Word.Paragraph p in table.Range.Paragraphs) sizes.Add(p.Range.Font.Size);
                try { FormatHalfWidthTable(table, isLandscape); } catch { }
                try { for (int i = 0; i < sizes.Count; i++) table.Range.Paragraphs[i + 1].Range.Font.Size = sizes[i]; } catch { }
                try { table.Select(); } catch { }

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Chèn chức vụ và người ký theo mục cấu hình; nếu con trỏ ở trong bảng thì ghi vào ô bên phải
        /// </summary>
        public static bool ApplySignerFromList(Microsoft.Office.Interop.Word.Application WordApp, int itemIndex, int groupIndex = 0, string itemName = null)
        {
            if (WordApp == null || WordApp.Documents.Count == 0) return false;

            try
            {
                // The item is looked up by Name and then by index, like the other Apply methods;
                // the group is chosen by index only. A missing item falls back to Cv() and pn() as
                // texts, and Weight or Priority of 0 or less both mean 14 points.
                var itemList = LayoutStore.Instance().Items;
                var groupList = LayoutStore.Instance().Groups;

                ItemSettings item = null;
                if (!string.IsNullOrEmpty(itemName))
                {
                    item = itemList.Find(x => x.Name == itemName);
                }
                if (item == null && itemIndex >= 0 && itemIndex < itemList.Count)
                {
                    item = itemList[itemIndex];
                }

                GroupInfo group = groupIndex >= 0 && groupIndex < groupList.Count ? groupList[groupIndex] : null;
                string chucVu = item != null ? item.Category : StringTables.StringTable.Cv();
                string nguoiKy = item != null ? item.Group : StringTables.StringTable.pn();
                float fChucVu = item != null && item.Weight > 0f ? item.Weight : 14f;
                float fNguoiKy = item != null && item.Priority > 0f ? item.Priority : 14f;

                var selection = WordApp.Selection;
                // Inside a table the text goes into an existing cell instead of a new table: with
                // two or more columns, column 2 of the selection's row (the last row when that row
                // cannot be read); with one column, the selected cell. Example: a caret in row 3
                // of a two-column table fills cell (3,2).
                if (selection != null && selection.Range != null &&
                    selection.Range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable) != null &&
                    (bool)selection.Range.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdWithInTable))
                {
                    var curTable = selection.Range.Tables[1];
                    Microsoft.Office.Interop.Word.Cell targetCell = null;
                    if (curTable.Columns.Count >= 2)
                    {
                        int rowIndex = 1;
                        try
                        {
                            rowIndex = selection.Range.Cells[1].RowIndex;
                        }
                        catch
                        {
                            rowIndex = curTable.Rows.Count;
                        }
                        targetCell = curTable.Cell(rowIndex, 2);
                    }
                    else if (curTable.Columns.Count == 1)
                    {
                        targetCell = selection.Range.Cells[1];
                    }

                    if (targetCell != null)
                    {
                        targetCell.LeftPadding = 5.4f; targetCell.RightPadding = 5.4f;
                        targetCell.TopPadding = 0f; targetCell.BottomPadding = 0f;
                        // The target cell's content is replaced by chucVu, pO() and nguoiKy joined
                        // in that order; a null part concatenates as empty text.
                        targetCell.Range.Text = chucVu + StringTables.StringTable.pO() + nguoiKy;
                        targetCell.Range.Font.Name = StringTables.StringTable.eT();
                        targetCell.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                        targetCell.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                        targetCell.Range.ParagraphFormat.LineSpacing = 13.8f;
                        targetCell.Range.ParagraphFormat.SpaceBefore = 0f;
                        targetCell.Range.ParagraphFormat.SpaceAfter = 0f;
                        targetCell.Range.ParagraphFormat.LeftIndent = 0f;
                        targetCell.Range.ParagraphFormat.RightIndent = 0f;
                        targetCell.Range.ParagraphFormat.FirstLineIndent = 0f;

                        int count = targetCell.Range.Paragraphs.Count;
                        for (int i = 1; i <= count; i++)
                        {
                            try
                            {
                                var p = targetCell.Range.Paragraphs[i];
                                p.Range.ParagraphFormat.SpaceBefore = 0f;
                                p.Range.ParagraphFormat.SpaceAfter = 0f;
                                p.Range.ParagraphFormat.LeftIndent = 0f;
                                p.Range.ParagraphFormat.RightIndent = 0f;
                                p.Range.ParagraphFormat.FirstLineIndent = 0f;
                                p.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                                p.Range.ParagraphFormat.LineSpacing = 13.8f;
                                string pText = p.Range.Text != null ? p.Range.Text.Trim() : StringTables.StringTable.A();
                                // Same signer-line rule as InsertSignatureTable: the last
                                // paragraph, or the one before a blank last paragraph, gets
                                // fNguoiKy and other non-blank lines fChucVu, all bold, but here
                                // italic is cleared as well.
                                if (i == count || (i == count - 1 && string.IsNullOrEmpty(targetCell.Range.Paragraphs[count].Range.Text.Trim())))
                                {
                                    p.Range.Font.Size = fNguoiKy;
                                    p.Range.Font.Bold = 1;
                                    p.Range.Font.Italic = 0;
                                }
                                else if (!string.IsNullOrEmpty(pText))
                                {
                                    p.Range.Font.Size = fChucVu;
                                    p.Range.Font.Bold = 1;
                                    p.Range.Font.Italic = 0;
                                }
                            }
                            catch { }
                        }

                        // The selection moves to the filled cell and the status bar shows po()
                        // formatted with the signer; the group is not used on this path.
                        targetCell.Select();
                        WordApp.StatusBar = string.Format(StringTables.StringTable.po(), nguoiKy);
                        return true;
                    }
                }

                // Outside a table a new signature table is built; the group's Description feeds
                // the left cell (pM() without a group), and PrimarySize and SecondarySize of 0 or
                // less fall back to 12 and 11.
                string noiNhan = group != null ? group.Description : StringTables.StringTable.pM();
                float fNoiNhan = group != null && group.PrimarySize > 0f ? group.PrimarySize : 12f;
                float fPhu = group != null && group.SecondarySize > 0f ? group.SecondarySize : 11f;
                return InsertSignatureTable(WordApp, noiNhan, chucVu, nguoiKy, fChucVu, fNguoiKy, fNoiNhan, fPhu);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Chèn tên đơn vị tại vị trí con trỏ theo mục cấu hình
        /// </summary>
        public static bool ApplyGroupRecipients(Microsoft.Office.Interop.Word.Application WordApp, int groupIndex, string groupName = null)
        {
            if (WordApp == null || WordApp.Documents.Count == 0) return false;

            try
            {
                var groupList = LayoutStore.Instance().Groups;

                GroupInfo group = null;
                if (!string.IsNullOrEmpty(groupName))
                {
                    // An exact Name match is tried first, where the first entry wins among
                    // duplicates, then groupIndex when it lies in range.
                    group = groupList.Find(x => x.Name == groupName);
                }
                if (group == null && groupIndex >= 0 && groupIndex < groupList.Count)
                {
                    group = groupList[groupIndex];
                }

                if (group != null)
                {
                    float fNoiNhan = group.PrimarySize > 0f ? group.PrimarySize : 12f;
                    float fPhu = group.SecondarySize > 0f ? group.SecondarySize : 11f;
                    // The text replaces the current selection's content: pm(), the group's
                    // Description, then a(). The range then covers the inserted text; its first
                    // paragraph becomes bold italic at PrimarySize (12 when not positive) and
                    // later paragraphs plain at SecondarySize (11), all left-aligned.
                    var selection = WordApp.Selection;
                    var range = selection.Range;
                    range.Text = StringTables.StringTable.pm() + group.Description + StringTables.StringTable.a();
                    range.Font.Name = StringTables.StringTable.eT();
                    int count = range.Paragraphs.Count;
                    if (count >= 1)
                    {
                        var para1 = range.Paragraphs[1];
                        para1.Range.Font.Size = fNoiNhan;
                        para1.Range.Font.Bold = 1;
                        para1.Range.Font.Italic = 1;
                        para1.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft;
                        para1.Range.ParagraphFormat.SpaceBefore = 0f;
                        para1.Range.ParagraphFormat.SpaceAfter = 0f;
                        para1.Range.ParagraphFormat.LeftIndent = 0f;
                        para1.Range.ParagraphFormat.RightIndent = 0f;
                        para1.Range.ParagraphFormat.FirstLineIndent = 0f;
                        para1.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                        para1.Range.ParagraphFormat.LineSpacing = 13.8f;

                        for (int i = 2; i <= count; i++)
                        {
                            var p = range.Paragraphs[i];
                            p.Range.Font.Size = fPhu;
                            p.Range.Font.Bold = 0;
                            p.Range.Font.Italic = 0;
                            p.Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineNone;
                            p.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft;
                            p.Range.ParagraphFormat.SpaceBefore = 0f;
                            p.Range.ParagraphFormat.SpaceAfter = 0f;
                            p.Range.ParagraphFormat.LeftIndent = 0f;
                            p.Range.ParagraphFormat.RightIndent = 0f;
                            p.Range.ParagraphFormat.FirstLineIndent = 0f;
                            p.Range.ParagraphFormat.LineSpacingRule = Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple;
                            p.Range.ParagraphFormat.LineSpacing = 13.8f;
                            UnboldWholeRange(p.Range);
                        }
                    }
                    return true;
                }
                // A group that matches neither by name nor by index returns false without changing
                // the document.
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Chèn đoạn tiêu đề hai dòng tại vị trí con trỏ
        /// </summary>
        public static bool InsertDocumentHeading(Microsoft.Office.Interop.Word.Application WordApp)
        {
            if (WordApp == null || WordApp.Documents.Count == 0) return false;

            try
            {
                var doc = WordApp.ActiveDocument;
                var selection = WordApp.Selection;
                object anchor = selection.Range;
                // Paragraphs.Add inserts a new paragraph at the selection, and its range then
                // receives pP() followed by a().
                var para = doc.Paragraphs.Add(ref anchor);
                var range = para.Range; // vùng của đoạn mới, nở ra theo hai dòng được ghi vào
                range.Text = StringTables.StringTable.pP() + StringTables.StringTable.a();
                range.Font.Name = StringTables.StringTable.eT();
                // Paragraph 1 is 14 points bold and paragraph 2 is 13 points italic; if the text
                // yields a single paragraph, the Paragraphs[2] access throws and false is returned
                // with the text already in place.
                range.Paragraphs[1].Range.Font.Size = 14f;
                range.Paragraphs[1].Range.Font.Bold = 1;
                range.Paragraphs[2].Range.Font.Size = 13f;
                range.Paragraphs[2].Range.Font.Italic = 1;
                range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Chèn dòng hình thức bản sao và ngày tháng dạng bảng một dòng hai cột
        /// </summary>
        public static bool InsertTopBanner(Microsoft.Office.Interop.Word.Application WordApp, string hinhThuc = "SAO Y")
        {
            if (WordApp == null || WordApp.Documents.Count == 0) return false;

            try
            {
                var doc = WordApp.ActiveDocument;
                var selection = WordApp.Selection;
                // A borderless 1×2 table is added at the selection; no widths, paddings or
                // alignments are set here, so the layout is whatever Tables.Add produces.
                var table = doc.Tables.Add(selection.Range, 1, 2);
                table.Borders.Enable = 0;

                var leftCell = table.Cell(1, 1);
                // The left text is the upper-cased form (pp() when null is passed) followed by
                // pQ(), at 12 points with only the first paragraph bold; the default argument
                // applies only when the caller omits the parameter.
                leftCell.Range.Text = (hinhThuc ?? StringTables.StringTable.pp()).ToUpper() + StringTables.StringTable.pQ();
                leftCell.Range.Font.Name = StringTables.StringTable.eT();
                leftCell.Range.Font.Size = 12f;
                leftCell.Range.Paragraphs[1].Range.Font.Bold = 1;

                var rightCell = table.Cell(1, 2);
                var now = System.DateTime.Now;
                // The right cell is pq() formatted with today's day, month and year, 12 points
                // italic.
                rightCell.Range.Text = string.Format(StringTables.StringTable.pq(), now.Day, now.Month, now.Year);
                rightCell.Range.Font.Name = StringTables.StringTable.eT();
                rightCell.Range.Font.Size = 12f;
                rightCell.Range.Font.Italic = 1;
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
