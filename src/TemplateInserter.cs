/*
 * Inserts an official letter header table and a recipients-and-signature footer table into the
 * active Word document. Each of the two insert methods follows the same path: it requires an open
 * document and picks page orientation through DetectIsLandscape. It then moves the insertion point
 * out of any table the cursor is in. Next it tries to copy a table from a template .docx located
 * by GetTemplatePath. If no template table is pasted, it builds the table cell by cell with fixed
 * widths, texts and fonts. A template is opened hidden and read-only, and it is closed only when
 * opening it raised the document count. Success is reported on Word's status bar, and an unhandled
 * error is shown in a message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using Word = Microsoft.Office.Interop.Word;

namespace DALNELOR.TheThucVanBan
{
    public static class TemplateInserter
    {
        /// <summary>
        /// Probes candidate template files in a fixed order and returns the first one that exists.
        /// The order is the assembly folder, then its parent folder, then a hard-coded absolute
        /// folder and two subfolders of it. In the first two folders the orientation-specific name
        /// is tried before the fallback name. Returns null when nothing is found, and also when any
        /// path or file call throws, because the whole search sits in an empty catch.
        /// </summary>
        public static string GetTemplatePath(bool isLandscape = false)
        {
            try
            {
                string landscapeName = "DALNELOR_VB mẫu ngang ok.docx";
                string portraitName = "DALNELOR_VB mẫu dọc ok.docx";
                
                string selectedTemplate = isLandscape ? landscapeName : portraitName;
                // In portrait a generic, orientation-less template name is tried after the
                // portrait-specific one. In landscape both variables hold the same name.
                string fallbackTemplate = isLandscape ? landscapeName : "DALNELOR_VB mẫu ok.docx"; // Fallback for older versions

                // Every relative probe starts from the folder of the executing assembly's file.
                string assemblyDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                
                // 1. Tìm file mẫu cùng thư mục DLL
                string localPath = Path.Combine(assemblyDir, selectedTemplate);
                if (File.Exists(localPath)) return localPath;

                string fallbackLocalPath = Path.Combine(assemblyDir, fallbackTemplate);
                if (File.Exists(fallbackLocalPath)) return fallbackLocalPath;

                // 2. Thử trỏ ra thư mục cha nếu DLL nằm trong thư mục con (Debug/Release)
                string parentDir = Path.GetDirectoryName(assemblyDir);
                // GetDirectoryName gives null when assemblyDir is already a drive root, so this
                // guard skips the parent probe in that case.
                if (!string.IsNullOrEmpty(parentDir))
                {
                    string parentPath = Path.Combine(parentDir, selectedTemplate);
                    if (File.Exists(parentPath)) return parentPath;
                    
                    string fallbackParentPath = Path.Combine(parentDir, fallbackTemplate);
                    if (File.Exists(fallbackParentPath)) return fallbackParentPath;
                }

                // 3. Fallback tuyệt đối cho môi trường phát triển hiện tại
                string fallbackDir = @"e:\CODE\03. the thuc van ban";
                // This last stage tries only the orientation-specific name: first in the fixed
                // folder, then in its Online and Offline subfolders.
                string fallbackPath = Path.Combine(fallbackDir, selectedTemplate);
                if (File.Exists(fallbackPath)) return fallbackPath;

                string fallbackOnlinePath = Path.Combine(fallbackDir, "DALNELOR_WordAddin_DLL_Online", selectedTemplate);
                if (File.Exists(fallbackOnlinePath)) return fallbackOnlinePath;

                string fallbackOfflinePath = Path.Combine(fallbackDir, "DALNELOR_WordAddin_DLL_Offline", selectedTemplate);
                if (File.Exists(fallbackOfflinePath)) return fallbackOfflinePath;
            }
            catch { }
            
            // Callers treat null as "no template", which sends them to the hand-built table.
            return null;
        }

        /// <summary>
        /// Decides portrait or landscape. An explicit forceLandscape wins outright. Otherwise the
        /// page setup is checked at the Selection, then at the first section of targetRange, then
        /// for the whole document, and the first probe that reports landscape returns true. Each
        /// probe has its own empty catch, so a COM failure in one simply moves on to the next.
        /// </summary>
        private static bool DetectIsLandscape(Word.Application app, Word.Document doc, Word.Range targetRange, bool? forceLandscape)
        {
            if (forceLandscape.HasValue)
                return forceLandscape.Value;
                
            // 1. Kiểm tra hướng giấy từ vùng chọn (Selection)
            try
            {
                if (app.Selection != null && app.Selection.PageSetup != null)
                {
                    Word.PageSetup currentPage = app.Selection.PageSetup;
                    // A page whose width exceeds its height also counts as landscape, even when
                    // its Orientation property does not report landscape.
                    if (currentPage.Orientation == Word.WdOrientation.wdOrientLandscape || currentPage.PageWidth > currentPage.PageHeight)
                        return true;
                }
            }
            catch { }
            
            // 2. Kiểm tra hướng giấy từ vị trí con trỏ mục tiêu cụ thể (targetRange)
            try
            {
                if (targetRange != null && targetRange.Sections.Count > 0)
                {
                    // A range spanning several sections is judged by its first section only.
                    Word.PageSetup pSetup = targetRange.Sections[1].PageSetup;
                    if (pSetup.Orientation == Word.WdOrientation.wdOrientLandscape || pSetup.PageWidth > pSetup.PageHeight)
                        return true;
                }
            }
            catch { }
            
            // 3. Kiểm tra hướng giấy từ chung của tài liệu (document fallback)
            try
            {
                if (doc != null && doc.PageSetup != null)
                {
                    Word.PageSetup docPage = doc.PageSetup;
                    if (docPage.Orientation == Word.WdOrientation.wdOrientLandscape || docPage.PageWidth > docPage.PageHeight)
                        return true;
                }
            }
            catch { }
            
            // Reached when every probe either failed or found a portrait page, so portrait is the
            // default.
            return false;
        }

        /// <summary>
        /// Inserts the two-by-two header table at the cursor. Template path: it pastes the
        /// template's first table and rewrites the date paragraph in cell (2,2). Fallback path: it
        /// builds an empty borderless table, fills four cells and draws two short horizontal lines.
        /// Returns true on either path. Returns false only when no document is open or an exception
        /// escapes the inner empty catches. Many formatting steps swallow their own errors, so a
        /// true result can still carry partial formatting.
        /// </summary>
        public static bool InsertHeaderTable(Word.Application app, bool? forceLandscape = null)
        {
            // The null test comes first, so app.Documents is never read on a null app.
            if (app == null || app.Documents.Count == 0)
            {
                MessageBox.Show("Vui lòng mở một tài liệu Word để chèn bảng mẫu!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            Word.Document doc = app.ActiveDocument;
            
            try
            {
                // Activating the active document makes app.Selection refer to it before its Range
                // is taken as the insertion point.
                doc.Activate();
                Word.Range selectedRange = app.Selection.Range;

                // Xác định hướng giấy dựa trên tham số truyền vào hoặc hướng giấy hiện tại
                bool isLandscape = DetectIsLandscape(app, doc, selectedRange, forceLandscape);
                
                float col1Width, col2Width;
                // The two columns sum to the usable text width. Landscape gives 311.81 + 388.35 =
                // 700.16 pt, about 24.7 cm. Portrait gives 198.2 + 255.15 = 453.35 pt, about 16.0
                // cm. These are the widths named in the final status text.
                if (isLandscape)
                {
                    // Phân bổ lề chuẩn cho ngang: col1 = 311.81 pt và col2 = 388.34 pt
                    col1Width = 311.8115f;  // 11 cm
                    col2Width = 388.34705f;  // 13.7 cm
                }
                else
                {
                    // Phân bổ lề chuẩn cho dọc: col1 = 198.2 pt và col2 = 255.15 pt
                    col1Width = 198.2f;   // 7 cm
                    col2Width = 255.15f;  // 9 cm
                }

                // 0. Nếu con trỏ đang nằm trong bảng, tách bảng để chèn bảng mẫu phía trên
                if (selectedRange.get_Information(Word.WdInformation.wdWithInTable) != null && (bool)selectedRange.get_Information(Word.WdInformation.wdWithInTable))
                {
                    try
                    {
                        // The cursor's table is split at the start of its first cell. This leaves
                        // an empty paragraph above that table, and the header goes there rather
                        // than into a cell of the existing table.
                        Word.Table t = selectedRange.Tables[1];
                        t.Cell(1, 1).Range.Select();
                        app.Selection.Collapse(Word.WdCollapseDirection.wdCollapseStart);
                        app.Selection.SplitTable();
                        selectedRange = app.Selection.Range;
                        selectedRange.Collapse(Word.WdCollapseDirection.wdCollapseStart);
                    }
                    catch
                    {
                        // If splitting fails, the header goes to the very start of the document
                        // instead. If even that fails, the in-table range is kept.
                        try { selectedRange = doc.Range(0, 0); } catch { }
                    }
                }

                // The template lookup uses the orientation decided above, so the pasted table
                // matches the fallback widths' page format.
                string templatePath = GetTemplatePath(isLandscape);
                bool templateSuccess = false;

                if (!string.IsNullOrEmpty(templatePath) && File.Exists(templatePath))
                {
                    Word.Document sourceDoc = null;
                    int openCount = app.Documents.Count; // tệp mẫu đang mở sẵn thì Open trả lại chính nó: không đóng
                    try
                    {
                        // The header is taken from the template's first table. A template without
                        // any table leaves templateSuccess false and leads to the hand-built
                        // table.
                        sourceDoc = app.Documents.Open(templatePath, ReadOnly: true, Visible: false);
                        if (sourceDoc != null && sourceDoc.Tables.Count >= 1)
                        {
                            Word.Table templateTable = sourceDoc.Tables[1];
                            // Copy and Paste go through the system clipboard, so whatever the user
                            // had copied is replaced.
                            templateTable.Range.Copy();
                            selectedRange.Paste();
                            
                            // Sau khi dán, cập nhật ngày tháng năm hiện tại vào bảng vừa chèn
                            try
                            {
                                // The pasted table's date paragraph in cell (2,2) is overwritten
                                // with today's date. If this fails, the template's own text stays.
                                if (selectedRange.Tables.Count >= 1)
                                {
                                    Word.Table pastedTable = selectedRange.Tables[1];
                                    
                                    DateTime now = DateTime.Now;
                                    Word.Cell dateCell = pastedTable.Cell(2, 2);
                                    // D2 pads day and month to two digits, so a day of 5 prints as
                                    // 05.
                                    dateCell.Range.Paragraphs[1].Range.Text = string.Format("Thành Mẫu, ngày {0:D2} tháng {1:D2} năm {2}", now.Day, now.Month, now.Year);
                                    dateCell.Range.Paragraphs[1].Range.Font.Italic = 1;
                                    
                                    // Chọn toàn bộ bảng
                                    pastedTable.Select();
                                }
                            }
                            catch { }

                            // Success is set even if the date update threw, because that step has
                            // its own empty catch.
                            templateSuccess = true;
                        }
                    }
                    catch { }
                    finally
                    {
                        // Example: with two documents open, opening a template that was not
                        // already open makes the count three, so it is closed unsaved. If the
                        // template was already open, the count stays at two and the user's copy is
                        // left open.
                        if (sourceDoc != null && app.Documents.Count > openCount)
                        {
                            try { sourceDoc.Close(Word.WdSaveOptions.wdDoNotSaveChanges); } catch { }
                        }
                    }
                }

                if (templateSuccess)
                {
                    string successStatus = isLandscape
                        ? "DALNELOR: Đã chèn bảng Quốc hiệu & Cơ quan chuẩn file mẫu DALNELOR_VB mẫu ngang ok thành công!"
                        : "DALNELOR: Đã chèn bảng Quốc hiệu & Cơ quan chuẩn file mẫu DALNELOR_VB mẫu dọc ok thành công!";
                    // Returning here skips the whole hand-built path below.
                    app.StatusBar = successStatus;
                    return true;
                }

                // 2. Xây dựng động dựa trên giá trị lề sinh động
                Word.Table tableHeader = doc.Tables.Add(selectedRange, 2, 2, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                // Borders are disabled so the header shows as free-standing text blocks.
                tableHeader.Borders.Enable = 0;
                tableHeader.Rows.Alignment = Word.WdRowAlignment.wdAlignRowLeft;
                // Left-aligned rows with zero indent put column 1 exactly at the left margin, so
                // the two widths fill the text width.
                tableHeader.Rows.LeftIndent = 0;

                // 3. Cài đặt chiều cao tối thiểu cho hàng
                try
                {
                    // "At least" heights give each row a minimum size but still let it grow when
                    // its text needs more room.
                    tableHeader.Rows[1].HeightRule = Word.WdRowHeightRule.wdRowHeightAtLeast;
                    tableHeader.Rows[1].Height = 55f; // 55 pt
                    tableHeader.Rows[2].HeightRule = Word.WdRowHeightRule.wdRowHeightAtLeast;
                    tableHeader.Rows[2].Height = 35.65f; // 35.65 pt
                }
                catch { }

                // 4. Cài đặt chiều rộng cột
                for (int i = 1; i <= 2; i++)
                {
                    try
                    {
                        // Widths are set per cell first. Each row has its own try, so a failure in
                        // one row does not stop the other.
                        tableHeader.Cell(i, 1).Width = col1Width;
                        tableHeader.Cell(i, 2).Width = col2Width;
                    }
                    catch { }
                }

                try
                {
                    // Whole-column access can throw when cell widths differ. The guarded block
                    // then pins both columns with a preferred width in points as well as an actual
                    // width.
                    if (tableHeader.Columns.Count >= 2)
                    {
                        tableHeader.Columns[1].PreferredWidthType = Word.WdPreferredWidthType.wdPreferredWidthPoints;
                        tableHeader.Columns[1].PreferredWidth = col1Width;
                        tableHeader.Columns[1].Width = col1Width;

                        tableHeader.Columns[2].PreferredWidthType = Word.WdPreferredWidthType.wdPreferredWidthPoints;
                        tableHeader.Columns[2].PreferredWidth = col2Width;
                        tableHeader.Columns[2].Width = col2Width;
                    }
                }
                catch { }

                // 5. Điền nội dung vào Ô (Row 1, Cell 1)
                Word.Cell cell1_1 = tableHeader.Cell(1, 1);
                // Vertical padding is zero, and 5.4 pt of horizontal padding is kept on each side
                // of the cell.
                cell1_1.TopPadding = 0.0f;
                cell1_1.BottomPadding = 0.0f;
                cell1_1.LeftPadding = 5.4f; // 0.19 cm
                cell1_1.RightPadding = 5.4f; // 0.19 cm
                // Each "\r" starts a new paragraph inside the cell, giving three paragraphs. The
                // bold settings below index exactly these three, and only the third is bold.
                cell1_1.Range.Text = "CƠ QUAN CHỦ QUẢN\rTẬP ĐOÀN MẪU\rĐƠN VỊ VÍ DỤ";
                cell1_1.Range.Font.Name = "Times New Roman";
                cell1_1.Range.Font.Size = 12;
                cell1_1.Range.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell1_1.Range.ParagraphFormat.LineSpacingRule = Word.WdLineSpacing.wdLineSpaceSingle;
                cell1_1.Range.ParagraphFormat.SpaceBefore = 0;
                cell1_1.Range.ParagraphFormat.SpaceAfter = 0;
                try
                {
                    cell1_1.Range.Paragraphs[1].Range.Font.Bold = 0;
                    cell1_1.Range.Paragraphs[2].Range.Font.Bold = 0;
                    cell1_1.Range.Paragraphs[3].Range.Font.Bold = 1;
                }
                catch { }

                // Ô (Row 2, Cell 1)
                Word.Cell cell2_1 = tableHeader.Cell(2, 1);
                cell2_1.TopPadding = 0.0f;
                cell2_1.BottomPadding = 0.0f;
                cell2_1.LeftPadding = 5.4f; // 0.19 cm
                cell2_1.RightPadding = 5.4f; // 0.19 cm
                // This creates two paragraphs: a number line with a gap for the number, and a
                // subject line.
                cell2_1.Range.Text = "Số:       /DALNELOR-KT\rV/v góp ý dự thảo yêu cầu kỹ thuật";
                cell2_1.Range.Font.Name = "Times New Roman";
                cell2_1.Range.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell2_1.Range.ParagraphFormat.LineSpacingRule = Word.WdLineSpacing.wdLineSpaceSingle;
                cell2_1.Range.ParagraphFormat.SpaceBefore = 0;
                cell2_1.Range.ParagraphFormat.SpaceAfter = 0;

                Word.Paragraph pCell2_1_P1 = cell2_1.Range.Paragraphs[1];
                pCell2_1_P1.Range.Font.Size = 12;
                pCell2_1_P1.Range.Font.Bold = 0;
                try
                {
                    // The marker's character offset within the paragraph text is added to the
                    // paragraph's document start to get a document range. For example, if idx is
                    // 10 and the paragraph starts at 100, characters 110 to 122 (the marker's 12
                    // characters) become bold. If the marker is not found, nothing is bolded.
                    string txt = pCell2_1_P1.Range.Text ?? "";
                    int idx = txt.IndexOf("/DALNELOR-KT");
                    if (idx >= 0)
                    {
                        int start = pCell2_1_P1.Range.Start + idx;
                        Word.Range boldRange = doc.Range(start, start + "/DALNELOR-KT".Length);
                        boldRange.Font.Bold = 1;
                    }
                }
                catch { }

                // The subject line stays regular 12 pt, so only the marker in paragraph 1 is bold.
                Word.Paragraph pCell2_1_P2 = cell2_1.Range.Paragraphs[2];
                pCell2_1_P2.Range.Font.Size = 12;
                pCell2_1_P2.Range.Font.Bold = 0;

                // Ô (Row 1, Cell 2)
                Word.Cell cell1_2 = tableHeader.Cell(1, 2);
                cell1_2.TopPadding = 0.0f;
                cell1_2.BottomPadding = 0.0f;
                cell1_2.LeftPadding = 5.4f; // 0.19 cm
                cell1_2.RightPadding = 5.4f; // 0.19 cm
                // This creates two paragraphs: the national title and the motto below it. The
                // underline drawn later is anchored to the motto.
                cell1_2.Range.Text = "CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM\rĐộc lập - Tự do - Hạnh phúc";
                cell1_2.Range.Font.Name = "Times New Roman";
                cell1_2.Range.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell1_2.Range.ParagraphFormat.LineSpacingRule = Word.WdLineSpacing.wdLineSpaceSingle;
                cell1_2.Range.ParagraphFormat.SpaceBefore = 0;
                cell1_2.Range.ParagraphFormat.SpaceAfter = 0;

                Word.Paragraph pCell1_2_P1 = cell1_2.Range.Paragraphs[1];
                pCell1_2_P1.Range.Font.Size = 12;
                pCell1_2_P1.Range.Font.Bold = 1;
                // Exact spacing pins the title's line height to 12.75 pt in landscape or 15 pt in
                // portrait, whatever the font size.
                pCell1_2_P1.Range.ParagraphFormat.LineSpacingRule = Word.WdLineSpacing.wdLineSpaceExactly;
                pCell1_2_P1.Range.ParagraphFormat.LineSpacing = isLandscape ? 12.75f : 15.0f; // 0.45 cm hoặc 0.53 cm

                Word.Paragraph pCell1_2_P2 = cell1_2.Range.Paragraphs[2];
                // The motto is larger than the title line: 13 pt against 12 pt.
                pCell1_2_P2.Range.Font.Size = 13;
                pCell1_2_P2.Range.Font.Bold = 1;

                // Ô (Row 2, Cell 2)
                Word.Cell cell2_2 = tableHeader.Cell(2, 2);
                cell2_2.TopPadding = 0.0f;
                cell2_2.BottomPadding = 0.0f;
                cell2_2.LeftPadding = 5.4f; // 0.19 cm
                cell2_2.RightPadding = 5.4f; // 0.19 cm
                DateTime now2 = DateTime.Now;
                // This uses the same text format as the date update on the template path, so both
                // paths produce identical date lines.
                cell2_2.Range.Text = string.Format("Thành Mẫu, ngày {0:D2} tháng {1:D2} năm {2}", now2.Day, now2.Month, now2.Year);
                cell2_2.Range.Font.Name = "Times New Roman";
                cell2_2.Range.Font.Size = 13;
                cell2_2.Range.Font.Italic = 1;
                cell2_2.Range.Font.Bold = 0;
                cell2_2.Range.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cell2_2.Range.ParagraphFormat.LineSpacingRule = Word.WdLineSpacing.wdLineSpaceSingle;
                cell2_2.Range.ParagraphFormat.SpaceBefore = 0;
                cell2_2.Range.ParagraphFormat.SpaceAfter = 0;

                // Vẽ các đường Shapes Line
                try
                {
                    // 1. Đường kẻ dưới Paragraph 3 (tên đơn vị ban hành)
                    Word.Paragraph p3 = cell1_1.Range.Paragraphs[3];
                    // The underline below the third line of cell (1,1) is 78.65 pt long.
                    float lineWidth1 = 78.65f; // 78.65 pt
                    // In landscape the line is centred in column 1: (311.81 - 78.65) / 2 = 116.58
                    // pt from the column edge. In portrait a fixed 56.6 pt offset is used.
                    float left1 = isLandscape ? (col1Width - lineWidth1) / 2.0f : 56.6f; // CENTER hoặc cách 56.6 pt
                    
                    object o1 = p3.Range;
                    // AddLine takes its anchor as a ref object. Anchoring to the paragraph's range
                    // ties the shape to that paragraph, so it moves with it.
                    Word.Shape line1 = doc.Shapes.AddLine(0.0f, 0.0f, lineWidth1, 0.0f, ref o1);
                    line1.Line.Weight = 0.75f;
                    line1.Line.ForeColor.RGB = 0;
                    // With column-relative and paragraph-relative positioning, Left and Top below
                    // are offsets from the column edge and from the top of the anchoring
                    // paragraph.
                    line1.RelativeHorizontalPosition = Word.WdRelativeHorizontalPosition.wdRelativeHorizontalPositionColumn;
                    line1.RelativeVerticalPosition = Word.WdRelativeVerticalPosition.wdRelativeVerticalPositionParagraph;
                    line1.Left = left1;
                    line1.Top = 17.6f; // Nằm sát đáy
                }
                catch { }

                try
                {
                    // 2. Đường kẻ ở Paragraph 2: "Độc lập - Tự do - Hạnh phúc" - Đo chiều rộng thực tế
                    float measL = 0.0f, measB = 0.0f, measW = 0.0f;
                    // When this measurement succeeds, its left and width outputs place and size
                    // the motto's underline. Only the bottom output is left unused here.
                    bool measured = CheckerEngine.TryMeasureTieuNguBounds(pCell1_2_P2, out measL, out measB, out measW);
                    float actualWidth = measured ? measW : 158.5f; // fallback 158.5 pt
                    // Without a measurement the line is 158.5 pt wide. In landscape it is centred
                    // in column 2: (388.35 - 158.5) / 2 = 114.92 pt. In portrait it sits at a
                    // fixed 41.55 pt.
                    float actualLeft = measured ? measL : (isLandscape ? (col2Width - actualWidth) / 2.0f : (41.55f));

                    object o2 = pCell1_2_P2.Range;
                    Word.Shape line2 = doc.Shapes.AddLine(0.0f, 0.0f, actualWidth, 0.0f, ref o2);
                    line2.Line.Weight = 1.0f;
                    line2.Line.ForeColor.RGB = 0;
                    line2.RelativeHorizontalPosition = Word.WdRelativeHorizontalPosition.wdRelativeHorizontalPositionColumn;
                    line2.RelativeVerticalPosition = Word.WdRelativeVerticalPosition.wdRelativeVerticalPositionParagraph;
                    line2.Left = actualLeft;
                    line2.Top = 17.2f;
                }
                catch { }

                try
                {
                    // Selecting the new table lets the user see it straight away. The template
                    // path does the same with the pasted table.
                    tableHeader.Select();
                }
                catch { }

                app.StatusBar = string.Format("DALNELOR: Đã chèn bảng Quốc hiệu & Cơ quan (Chuẩn lề 2-2-3-2) cho KHỔ {0} thành công!", 
                    isLandscape ? "NGANG (24.7cm)" : "DỌC (16.0cm)");
                return true;
            }
            catch (Exception ex)
            {
                // Any exception not caught inside the steps above ends here. The user sees its
                // message, and anything already inserted stays in the document.
                MessageBox.Show("Có lỗi khi chèn bảng Quốc hiệu/Cơ quan:\n" + ex.Message, "Lỗi chèn bảng", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Inserts the one-row, two-column recipients-and-signature table at the cursor. The steps
        /// mirror InsertHeaderTable: orientation, leaving a table, pasting from the template, then
        /// a hand-built fallback. The difference is that the cursor's table is left whole and the
        /// footer is placed after it, not above.
        /// </summary>
        public static bool InsertFooterTable(Word.Application app, bool? forceLandscape = null)
        {
            if (app == null || app.Documents.Count == 0)
            {
                MessageBox.Show("Vui lòng mở một tài liệu Word để chèn bảng mẫu!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            Word.Document doc = app.ActiveDocument;
            
            try
            {
                doc.Activate();
                Word.Range selectedRange = app.Selection.Range;

                // Xác định hướng giấy dựa trên tham số truyền vào hoặc hướng giấy hiện tại
                bool isLandscape = DetectIsLandscape(app, doc, selectedRange, forceLandscape);
                
                float col1Width, col2Width;
                // Landscape uses two equal columns: 2 x 350.08 = 700.16 pt, about 24.7 cm.
                // Portrait uses 226.55 + 227.05 = 453.6 pt, about 16.0 cm.
                if (isLandscape)
                {
                    // Phân bổ lề chuẩn cho ngang: col1 = 350.08 pt và col2 = 350.08 pt
                    col1Width = 350.07928f;  // 12.35 cm
                    col2Width = 350.07928f;  // 12.35 cm
                }
                else
                {
                    // Phân bổ lề chuẩn cho dọc: col1 = 226.55 pt và col2 = 227.05 pt
                    col1Width = 226.55f;  // 8.0 cm
                    col2Width = 227.05f;  // 8.01 cm
                }

                // 0. Nếu con trỏ đang nằm trong bảng, chèn một đoạn mới ngay sau bảng để đặt bảng mẫu
                if (selectedRange.get_Information(Word.WdInformation.wdWithInTable) != null && (bool)selectedRange.get_Information(Word.WdInformation.wdWithInTable))
                {
                    try
                    {
                        // A new paragraph is added right after the cursor's table, and the range
                        // is collapsed into it. The footer then lands below that table instead of
                        // inside it. If this fails, the original in-table range is kept.
                        Word.Table currentTable = selectedRange.Tables[1];
                        Word.Range afterTableRange = currentTable.Range;
                        afterTableRange.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
                        afterTableRange.InsertParagraphAfter();
                        afterTableRange.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
                        selectedRange = afterTableRange;
                    }
                    catch { }
                }

                string templatePath = GetTemplatePath(isLandscape);
                bool templateSuccess = false;

                if (!string.IsNullOrEmpty(templatePath) && File.Exists(templatePath))
                {
                    Word.Document sourceDoc = null;
                    int openCount = app.Documents.Count; // tệp mẫu đang mở sẵn thì Open trả lại chính nó: không đóng
                    try
                    {
                        sourceDoc = app.Documents.Open(templatePath, ReadOnly: true, Visible: false);
                        if (sourceDoc != null)
                        {
                            // Trong file DALNELOR_VB mẫu ngang ok.docx, bảng thứ 3 (index 3) là bảng Nơi nhận & Ký tên
                            Word.Table templateTable = null;
                            // Landscape takes the template's third table, or its last table when
                            // there are only two. Portrait takes the second table. With fewer
                            // tables than that, templateTable stays null and the footer is built
                            // by hand.
                            if (isLandscape)
                            {
                                if (sourceDoc.Tables.Count >= 3)
                                    templateTable = sourceDoc.Tables[3];
                                else if (sourceDoc.Tables.Count >= 2)
                                    templateTable = sourceDoc.Tables[sourceDoc.Tables.Count]; // Lấy bảng cuối cùng
                            }
                            else
                            {
                                if (sourceDoc.Tables.Count >= 2)
                                    templateTable = sourceDoc.Tables[2];
                            }

                            if (templateTable != null)
                            {
                                templateTable.Range.Copy();
                                selectedRange.Paste();
                                
                                // Sau khi dán xong, kiểm tra và đảm bảo toàn bộ bảng được Paste là ở dạng Selected (hoặc ở vị trí trỏ)
                                try
                                {
                                    // Only the selection depends on the range seeing the pasted
                                    // table. The paste itself counts as success either way.
                                    if (selectedRange.Tables.Count >= 1)
                                    {
                                        selectedRange.Tables[1].Select();
                                    }
                                }
                                catch { }
                                
                                templateSuccess = true;
                            }
                        }
                    }
                    catch { }
                    finally
                    {
                        // The same open-count test as in the header is used: the template is
                        // closed only if Open raised the number of open documents.
                        if (sourceDoc != null && app.Documents.Count > openCount)
                        {
                            try { sourceDoc.Close(Word.WdSaveOptions.wdDoNotSaveChanges); } catch { }
                        }
                    }
                }

                if (templateSuccess)
                {
                    string successStatus = isLandscape
                        ? "DALNELOR: Đã chèn bảng Nơi nhận & Ký tên chuẩn file mẫu DALNELOR_VB mẫu ngang ok thành công!"
                        : "DALNELOR: Đã chèn bảng Nơi nhận & Ký tên chuẩn file mẫu DALNELOR_VB mẫu dọc ok thành công!";
                    app.StatusBar = successStatus;
                    return true;
                }

                // 2. Chèn bảng mới nếu không mở được file mẫu
                Word.Table tableFooter = doc.Tables.Add(selectedRange, 1, 2, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                tableFooter.Borders.Enable = 0;
                tableFooter.Rows.Alignment = Word.WdRowAlignment.wdAlignRowLeft;
                tableFooter.Rows.LeftIndent = 0;

                // Each row's indent is also set on its own, inside its own try, so a row that
                // refuses does not stop the others.
                for (int i = 1; i <= tableFooter.Rows.Count; i++)
                {
                    try
                    {
                        tableFooter.Rows[i].LeftIndent = 0;
                    }
                    catch { }
                }

                try
                {
                    // Fixed autofit stops Word from resizing the columns to fit their content, so
                    // the widths set next hold.
                    tableFooter.AutoFitBehavior(Word.WdAutoFitBehavior.wdAutoFitFixed);
                }
                catch { }

                // 3. Canh chỉnh lại độ rộng cột
                try
                {
                    tableFooter.Cell(1, 1).Width = col1Width;
                    tableFooter.Cell(1, 2).Width = col2Width;
                }
                catch { }

                try
                {
                    if (tableFooter.Columns.Count >= 2)
                    {
                        tableFooter.Columns[1].PreferredWidthType = Word.WdPreferredWidthType.wdPreferredWidthPoints;
                        tableFooter.Columns[1].PreferredWidth = col1Width;
                        tableFooter.Columns[1].Width = col1Width;

                        tableFooter.Columns[2].PreferredWidthType = Word.WdPreferredWidthType.wdPreferredWidthPoints;
                        tableFooter.Columns[2].PreferredWidth = col2Width;
                        tableFooter.Columns[2].Width = col2Width;
                    }
                }
                catch { }

                // 4. Điền nội dung ô trái (Row 1, Cell 1) - Nơi nhận
                Word.Cell cellLeft = tableFooter.Cell(1, 1);
                // Zero left padding aligns the recipients list with the table's left edge. The
                // right cell keeps padding on both sides.
                cellLeft.LeftPadding = 0;
                cellLeft.RightPadding = 5.4f;
                cellLeft.TopPadding = 0;
                cellLeft.BottomPadding = 0;
                // This creates five paragraphs: a heading followed by four recipient lines.
                cellLeft.Range.Text = "Nơi nhận:\r- Như trên;\r- Giám đốc Công ty (để b/c);\r- Các Phó Giám đốc Công ty (để p/h c/đ);\r- Lưu: VT, KT.";
                cellLeft.Range.Font.Name = "Times New Roman";
                cellLeft.Range.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;
                cellLeft.Range.ParagraphFormat.LineSpacingRule = Word.WdLineSpacing.wdLineSpaceSingle;
                cellLeft.Range.ParagraphFormat.SpaceBefore = 0;
                cellLeft.Range.ParagraphFormat.SpaceAfter = 0;

                Word.Paragraph pLeftP1 = cellLeft.Range.Paragraphs[1];
                pLeftP1.Range.Font.Size = 12;
                pLeftP1.Range.Font.Bold = 1;
                // Only the heading is bold italic, at 12 pt. The loop below makes every later
                // paragraph regular 11 pt.
                pLeftP1.Range.Font.Italic = 1;

                // The loop starts at 2 so the heading formatting above is kept. Each paragraph has
                // its own try, so one failure does not skip the rest.
                for (int i = 2; i <= cellLeft.Range.Paragraphs.Count; i++)
                {
                    try
                    {
                        Word.Paragraph p = cellLeft.Range.Paragraphs[i];
                        p.Range.Font.Size = 11;
                        p.Range.Font.Bold = 0;
                        p.Range.Font.Italic = 0;
                        p.Range.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;
                    }
                    catch { }
                }

                // 5. Điền nội dung ô phải (Row 1, Cell 2) - Giám đốc
                Word.Cell cellRight = tableFooter.Cell(1, 2);
                cellRight.LeftPadding = 5.4f;
                cellRight.RightPadding = 5.4f;
                cellRight.TopPadding = 0;
                cellRight.BottomPadding = 0;
                // After the two title lines, seven empty paragraphs leave room for a signature,
                // and a name line follows them, for ten paragraphs in all.
                cellRight.Range.Text = "KT. GIÁM ĐỐC\rPHÓ GIÁM ĐỐC\r\r\r\r\r\r\r\rNguyễn Văn A";
                cellRight.Range.Font.Name = "Times New Roman";
                cellRight.Range.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                cellRight.Range.ParagraphFormat.LineSpacingRule = Word.WdLineSpacing.wdLineSpaceSingle;
                cellRight.Range.ParagraphFormat.SpaceBefore = 0;
                cellRight.Range.ParagraphFormat.SpaceAfter = 0;

                // Every paragraph in the cell, the empty ones included, becomes 14 pt bold and
                // centred. Because the empty paragraphs are also 14 pt, they set the height of the
                // signature gap.
                for (int i = 1; i <= cellRight.Range.Paragraphs.Count; i++)
                {
                    try
                    {
                        Word.Paragraph p = cellRight.Range.Paragraphs[i];
                        p.Range.Font.Size = 14;
                        p.Range.Font.Bold = 1;
                        p.Range.Font.Italic = 0;
                        p.Range.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                    }
                    catch { }
                }

                try
                {
                    tableFooter.Select();
                }
                catch { }

                // The status text names the page width for the chosen orientation.
                app.StatusBar = string.Format("DALNELOR: Đã chèn bảng Nơi nhận & Ký tên (Chuẩn lề 2-2-3-2) cho KHỔ {0} thành công!", 
                    isLandscape ? "NGANG (24.7cm)" : "DỌC (16.0cm)");
                return true;
            }
            catch (Exception ex)
            {
                // As in the header, anything already pasted or built before the failure stays in
                // the document.
                MessageBox.Show("Có lỗi khi chèn bảng Nơi nhận & Ký tên:\n" + ex.Message, "Lỗi chèn bảng", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
