/*
 * Checks an open Word document against a set of Vietnamese administrative-document layout rules,
 * records each finding as an ErrorInfo, and can then colour the offending text and append a report
 * table. CheckDocument creates the list, and RunNativeChecker fills it: it reads the full text
 * once, builds the character intervals of all non-report tables, and calls the rule groups in a
 * fixed order, each adding to the same list. Most groups catch their own COM exceptions, so a
 * failing call costs only that group's findings. CheckQuyenHanKy reads the KY09 entries that
 * CheckBodyAndSignature has already added, so their order matters. The report written by
 * InsertErrorSummaryTable is recognised by IsSummaryTable and by its start position, and most
 * rules skip it; HighlightErrorsInDoc finds the text to colour from each entry's type and target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using System.Text.RegularExpressions;

namespace DALNELOR.TheThucVanBan
{
    public partial class CheckerEngine
    {
        /// <summary>
        /// Points per millimetre, that is 72 points per inch divided by 25.4 mm per inch; dividing
        /// a Word point value by it gives millimetres, e.g. 85.04 pt / 2.83465 = 30.0 mm.
        /// </summary>
        public const float MM_TO_PT = 2.83465f;

        // ── Hàm chuẩn hóa khoảng trắng Việt Nam ──────────────────────
        public static string NormalizeVietnamese(string input)
        {
            // A null or empty input returns "", so callers can chain Trim, Contains and StartsWith
            // without their own null checks.
            if (string.IsNullOrEmpty(input)) return "";
            // Word ends every paragraph's text with \r and a table cell's text with \r plus
            // character 7. Both become spaces and the ends are trimmed, so "ABC\r\a" yields "ABC",
            // while a \r inside the text remains as a single space.
            return input.Replace("\r", " ").Replace("\x07", " ").Trim();
        }

        // ── Kiểm tra Bảng Tổng Hợp Lỗi (5 cột, STT, Mã, Mô tả...) ───────────
        public static bool IsSummaryTable(Table tbl)
        {
            // Recognises the report table by its shape alone: exactly five columns, "STT" in cell
            // (1,1) and "Mã" in cell (1,2), which is the header that InsertErrorSummaryTable
            // writes. A null table gives false.
            if (tbl == null) return false;
            try
            {
                if (tbl.Columns.Count == 5)
                {
                    // Cell(1,2) throws when the first row has fewer than two cells; the empty
                    // catch then turns that into false.
                    string c1 = tbl.Cell(1, 1).Range.Text;
                    string c2 = tbl.Cell(1, 2).Range.Text;
                    if (c1 != null && c2 != null && c1.Contains("STT"))
                    {
                        if (c2.Contains("Mã") || c2.Contains("Mã lỗi")) return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Decides whether a range belongs to the appended report area. It tests the position
        /// first, then the report's title, date and legend texts, and finally whether the range
        /// sits in a table that IsSummaryTable accepts. Passing summaryStart lets a caller skip
        /// recomputing the start for every range.
        /// </summary>
        public static bool IsSummaryTableRange(Range rng, int summaryStart = -1)
        {
            if (rng == null) return false;
            try
            {
                // A negative argument means the caller has no start position, so
                // GetSummaryTableStart is asked for one from the document.
                if (summaryStart < 0) summaryStart = GetSummaryTableStart(rng.Document);
                // Ten characters of slack before the start also count as inside, e.g. with a start
                // of 5000 a range at 4991 is inside and one at 4989 is not.
                if (rng.Start >= summaryStart - 10) return true; // Đang ở vùng bảng tổng hợp

                string txt = rng.Text;
                if (!string.IsNullOrEmpty(txt))
                {
                    // These are the opening texts of the title, the date line and the colour
                    // legend that InsertErrorSummaryTable writes, so those paragraphs are
                    // recognised even when the position test misses them.
                    if (txt.Contains("BẢNG TỔNG HỢP LỖI") || txt.StartsWith("Ngày kiểm tra:") || txt.StartsWith("Chú thích màu:")) return true;
                }

                // wdWithInTable comes back boxed as a bool; Tables[1] of a range inside a table is
                // the table that holds it.
                if ((bool)rng.get_Information(WdInformation.wdWithInTable))
                {
                    Table tbl = rng.Tables[1];
                    if (IsSummaryTable(tbl)) return true;
                }
            }
            catch { }
            // Any COM failure falls through to false, so an unreadable range is treated as
            // ordinary document content.
            return false;
        }

        // ── Hàm kiểm tra chính ───────────────────────────────────────
        public static List<ErrorInfo> CheckDocument(Document doc, bool checkRuler = false, int rulerTolerancePct = 5)
        {
            // The returned list is never null; a null document gives an empty list.
            var errors = new List<ErrorInfo>();
            if (doc == null) return errors;

            // RunNativeChecker fills the list in place. checkRuler switches on CheckRulerLines,
            // and rulerTolerancePct widens that method's accepted ranges.
            RunNativeChecker(doc, errors, checkRuler, rulerTolerancePct);
            return errors;
        }

        // ── CHECKER NATIVE C# INTERNAL LOGIC ──
        private static void RunNativeChecker(Document doc, List<ErrorInfo> errors, bool checkRuler, int rulerTolerancePct = 5)
        {
            // 1. Nạp Toàn bộ văn bản gốc
            string docAllText = "";
            // A failed read leaves the text as "". That makes the text-gated rules below (subject
            // line, salutation, recipients, appendix and document type) return without scanning.
            try { docAllText = doc.Content.Text ?? ""; } catch { }

            // 2. Nạp Khoảng sinh tọa độ bảng (Table Intervals)
            List<Tuple<int, int>> tableIntervals = new List<Tuple<int, int>>();
            // Intervals are [Start, End) character positions of every table except the report,
            // including the header and signature tables. If enumeration fails part-way, the
            // intervals gathered so far are kept.
            try
            {
                for (int i = 1; i <= doc.Tables.Count; i++)
                {
                    Table tbl = doc.Tables[i];
                    if (!IsSummaryTable(tbl))
                    {
                        tableIntervals.Add(Tuple.Create(tbl.Range.Start, tbl.Range.End));
                    }
                }
            }
            catch { }

            // Half-open test: for a table spanning 120..480, position 479 is inside and 480, the
            // first character after the table, is outside.
            Func<int, bool> isInsideTable = (pos) => {
                for (int k = 0; k < tableIntervals.Count; k++)
                {
                    if (pos >= tableIntervals[k].Item1 && pos < tableIntervals[k].Item2) return true;
                }
                return false;
            };

            // ── Chạy lần lượt từng cụm quy tắc kỹ thuật ──
            CheckPageSetup(doc, errors);
            // The fixed order matters where one rule reads entries that another added (see
            // CheckQuyenHanKy); otherwise each rule works on the document on its own.
            CheckTrailingEmptyPage(doc, errors);
            CheckTableOverflow(doc, errors);
            CheckHeaderTable(doc, errors, checkRuler);
            CheckTrichYeu(doc, errors, docAllText);
            CheckKinhGui(doc, errors, docAllText);
            CheckBodyAndSignature(doc, errors, isInsideTable, docAllText);
            CheckNoiNhan(doc, errors, docAllText);
            CheckSignatureAndPageSplit(doc, errors, docAllText);
            // Runs after CheckBodyAndSignature because it seeds its duplicate filter from the KY09
            // entries that method added, so a text such as "KT.GIÁM ĐỐC" that both match with the
            // same wording is reported only once.
            CheckQuyenHanKy(doc, errors);
            CheckPageNumbering(doc, errors);
            CheckPhuLuc(doc, errors, docAllText);
            CheckTheLoaiVaQuyetDinh(doc, errors, docAllText);
            CheckAllFontTimesNewRoman(doc, errors);
            // Spelling findings go into the same list, after all layout rules.
            SpellingChecker.CheckSpelling(doc, errors);
            // Drawn-line checks run only on request and come last, after every text rule.
            if (checkRuler)
            {
                CheckRulerLines(doc, errors, rulerTolerancePct);
            }
        }

        /// <summary>
        /// Checks the horizontal line shapes drawn in the header under the issuing agency name and
        /// under the motto. It estimates where each line should start and how long it should be,
        /// classifies each line shape anchored in the header, and reports a wrong cell, wrong
        /// length, wrong position or a missing line. All lengths are in points, and
        /// rulerTolerancePct widens the accepted ranges.
        /// </summary>
        private static void CheckRulerLines(Document doc, List<ErrorInfo> errors, int rulerTolerancePct = 5)
        {
            try
            {
                PageSetup ps = doc.PageSetup;
                // Usable text width of the first section, e.g. a 595.3 pt page with 85.0 pt and
                // 42.5 pt margins gives 467.8 pt.
                float contentWidthPt = ps.PageWidth - ps.LeftMargin - ps.RightMargin;
                // Fallback boundary between the left and right header halves, at 45% of the text
                // width, e.g. 85.0 + 467.8 × 0.45 ≈ 295.5 pt from the page edge. It is used only
                // when a line cannot be classified by its cell or its text.
                float agencyLineMinRight = ps.LeftMargin + contentWidthPt * 0.45f;

                // 1. Lấy chiều rộng của Cột 1 (Cơ quan) trong bảng Quốc hiệu/Tiêu ngữ
                Table headerTbl = null;
                // 198.43 pt / 2.83465 = 70 mm; this value stays in use when the first table has
                // fewer than two columns.
                float col1Width = 198.43f; // Mặc định 7cm
                int headerStart = -1;
                int headerEnd = -1;

                if (doc.Tables.Count >= 1)
                {
                    try
                    {
                        // The header is taken to be the document's first table, whatever it
                        // contains.
                        headerTbl = doc.Tables[1];
                        headerStart = headerTbl.Range.Start;
                        headerEnd = headerTbl.Range.End;
                        if (headerTbl.Columns.Count >= 2)
                        {
                            col1Width = headerTbl.Columns[1].Width;
                            // With two or more columns, the boundary becomes the left margin plus
                            // the first column's width, e.g. 85.0 + 198.4 = 283.4 pt, replacing
                            // the 45% estimate.
                            agencyLineMinRight = ps.LeftMargin + col1Width; // Toàn bộ chiều rộng cơ quan ban hành
                        }
                    }
                    catch { }
                }

                // 2. Lấy cỡ chữ và đoạn văn của dòng Tiêu ngữ
                float tieunguFontSize = 13.0f;
                // pTN stays null when no motto paragraph is found. TryMeasureTieuNguBounds then
                // fails and the fixed lengths below apply.
                Paragraph pTN = null;
                try
                {
                    if (headerTbl != null && headerTbl.Columns.Count >= 2)
                    {
                        Cell cellRight = headerTbl.Cell(1, 2);
                        foreach (Paragraph p in cellRight.Range.Paragraphs)
                        {
                            string pText = NormalizeVietnamese(p.Range.Text).Trim();
                            // The first paragraph in the right cell that contains either motto
                            // phrase is taken, and its font size replaces the 13 pt default.
                            if (pText.Contains("Độc lập") || pText.Contains("Hạnh phúc"))
                            {
                                tieunguFontSize = p.Range.Font.Size;
                                pTN = p;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Without a two-column header table, only the first 25 document paragraphs
                        // are searched for the motto.
                        int scanLimit = Math.Min(doc.Paragraphs.Count, 25);
                        for (int i = 1; i <= scanLimit; i++)
                        {
                            string pText = NormalizeVietnamese(doc.Paragraphs[i].Range.Text).Trim();
                            if (pText.Contains("Độc lập") || pText.Contains("Hạnh phúc"))
                            {
                                tieunguFontSize = doc.Paragraphs[i].Range.Font.Size;
                                pTN = doc.Paragraphs[i];
                                break;
                            }
                        }
                    }
                }
                catch { }

                // 3. Ước lượng độ rộng tên cơ quan ban hành (dòng cuối trong ô (1,1))
                float agencyFontSize = 12f;
                // These length and size defaults keep the width estimate usable when the left cell
                // yields no agency line.
                int agencyTextLen = 27;
                Paragraph pAgency = null;
                try
                {
                    if (headerTbl != null && headerTbl.Columns.Count >= 2)
                    {
                        Cell cellLeft = headerTbl.Cell(1, 1);
                        var agencyLines = new List<Paragraph>();
                        foreach (Paragraph p in cellLeft.Range.Paragraphs)
                        {
                            string pText = NormalizeVietnamese(p.Range.Text).Trim();
                            // Blank paragraphs and paragraphs under three characters are not
                            // counted as agency lines.
                            if (string.IsNullOrEmpty(pText) || pText.Length < 3) continue;

                            // The agency block ends at the document-number line, a subject line
                            // starting "v/v" or a "TRÍCH YẾU" label; nothing below that point is
                            // collected.
                            if (pText.StartsWith("Số:", StringComparison.OrdinalIgnoreCase) ||
                                pText.StartsWith("SỐ:", StringComparison.OrdinalIgnoreCase) ||
                                pText.ToLower().StartsWith("v/v") ||
                                pText.ToUpper().Contains("TRÍCH YẾU"))
                            {
                                break;
                            }

                            agencyLines.Add(p);
                        }

                        if (agencyLines.Count > 0)
                        {
                            // The lowest collected line is treated as the issuing agency, so when
                            // a parent agency sits above it, the estimate uses the bottom line.
                            pAgency = agencyLines[agencyLines.Count - 1];
                            agencyFontSize = pAgency.Range.Font.Size;
                            string agencyText = NormalizeVietnamese(pAgency.Range.Text).Replace("\r", "").Replace("\x07", "").Trim();
                            if (agencyText.Length > 0) agencyTextLen = agencyText.Length;
                        }
                    }
                }
                catch { }
                // Rough width of the agency line: its character count times 7 pt at 12.5 pt or
                // larger, otherwise times 6.4 pt. For example, 27 characters give 172.8 pt at 12
                // pt and 189 pt at 13 pt.
                float agencyTextWidth = agencyTextLen * (agencyFontSize >= 12.5f ? 7f : 6.4f);

                // 3.5 Tính toán offset X của gạch Tiêu ngữ (để hiển thị tham chiếu UI)
                float tNguStartLeft = 0f;
                float tNguEndRight = 0f;
                float tNguWidthPt = 0f;
                // When the motto paragraph can be measured, its text width becomes the required
                // line length, and its left and right edges become the expected line ends.
                bool hasTNguBounds = TryMeasureTieuNguBounds(pTN, out tNguStartLeft, out tNguEndRight, out tNguWidthPt);
                // 158.5 pt is the default when measuring fails and the font size selects none of
                // the other cases below.
                float tieunguLineReq = hasTNguBounds ? tNguWidthPt : 158.50f;
                if (!hasTNguBounds)
                {
                    // Sizes within 0.3 pt of 14 and of 13 use fixed lengths. Any other size scales
                    // linearly at 12.192307 pt per point, which gives 158.5 at 13 pt, e.g. 12 pt →
                    // 146.3 pt.
                    if (Math.Abs(tieunguFontSize - 14.0f) < 0.3f) tieunguLineReq = 170.50f;
                    else if (Math.Abs(tieunguFontSize - 13.0f) < 0.3f) tieunguLineReq = 158.50f;
                    else tieunguLineReq = (float)Math.Round(tieunguFontSize * 12.192307f, 1);
                }

                // 4. Duyệt qua tất cả các hình dạng để tìm sai sót
                bool hasAgencyLine = false;
                // Each flag turns true once a line of that kind passes classification, even if it
                // then fails its length or position check.
                bool hasTieuNguLine = false;

                // Document.Shapes holds only floating shapes, and only those of type msoLine are
                // inspected; lines drawn as inline shapes or as other shape types are not checked.
                if (doc.Shapes != null && doc.Shapes.Count > 0)
                {
                    foreach (Microsoft.Office.Interop.Word.Shape shape in doc.Shapes)
                    {
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine)
                        {
                            Range anchorRange = null;
                            // A shape whose anchor cannot be read is skipped.
                            try { anchorRange = shape.Anchor; } catch { }

                            if (anchorRange != null)
                            {
                                // Kiểm tra xem đường kẻ có nằm trong Tiêu đề trang 1 không
                                if (headerTbl != null)
                                {
                                    // When there is a header table, only lines anchored within
                                    // that table's range are checked; anchors before or after it
                                    // are skipped.
                                    if (anchorRange.Start < headerStart) continue;
                                    if (anchorRange.End <= headerEnd) { } // Nằm trong bảng header trang 1
                                    else continue;
                                }
                                else
                                {
                                    // Without a header table, only anchors within the first 800
                                    // characters are considered.
                                    if (anchorRange.Start > 800) continue;
                                }

                                // Lấy ô chứa đường kẻ
                                Cell ownerCell = null;
                                // Cells[1] throws when the anchor is outside a table. The owner
                                // cell then stays null, and the text and position fallback below
                                // decides the line's kind.
                                try { if (anchorRange.Cells.Count > 0) ownerCell = anchorRange.Cells[1]; } catch { }

                                // Đường kẻ Cơ quan đặt sai ô
                                if (ownerCell != null && ownerCell.ColumnIndex == 1 && ownerCell.RowIndex >= 2)
                                {
                                    errors.Add(new ErrorInfo("SKIP", "", "CQ04_ROW", "Đường kẻ cơ quan đặt sai vị trí (nằm ở dòng Số ký hiệu)",
                                        "Đường kẻ phải nằm ở ô (1,1) dưới tên cơ quan ban hành",
                                        string.Format("Đang nằm ở ô ({0},1) đè vào dòng Số ký hiệu", ownerCell.RowIndex), ""));
                                    continue;
                                }
                                // Đường kẻ Tiêu ngữ đặt sai ô
                                else if (ownerCell != null && ownerCell.ColumnIndex >= 2 && ownerCell.RowIndex >= 2)
                                {
                                    // The same applies to the right column: a line in row 2 or
                                    // below is reported and skipped without setting
                                    // hasTieuNguLine.
                                    errors.Add(new ErrorInfo("SKIP", "", "QH07_ROW", "Đường kẻ Tiêu ngữ đặt sai vị trí (nằm ở dòng Địa danh, ngày tháng)",
                                        "Đường kẻ phải nằm ở ô (1,2) dưới dòng Tiêu ngữ",
                                        string.Format("Đang nằm ở ô ({0},2)", ownerCell.RowIndex), ""));
                                    continue;
                                }
                                else
                                {
                                    // isMinistryLineLocal leads to the agency-line (CQ04) checks
                                    // and isAgencyLineLocal to the motto-line (QH07) checks. Row
                                    // 1, column 1 selects the first; row 1, column 2 or beyond
                                    // selects the second.
                                    bool isAgencyLineLocal = false;
                                    bool isMinistryLineLocal = false;

                                    if (ownerCell != null)
                                    {
                                        if (ownerCell.ColumnIndex == 1 && ownerCell.RowIndex == 1)
                                        {
                                            isMinistryLineLocal = true;
                                        }
                                        else if (ownerCell.ColumnIndex >= 2 && ownerCell.RowIndex == 1)
                                        {
                                            isAgencyLineLocal = true;
                                        }
                                    }
                                    else
                                    {
                                        // Dự phòng: xét theo nội dung đoạn chứa đường kẻ
                                        string cellText = "";
                                        // Without a cell, the text of the anchor paragraph
                                        // decides: a number line is a misplacement, motto or
                                        // national-name words mean a motto line, and agency
                                        // keywords mean an agency line.
                                        try { cellText = NormalizeVietnamese(anchorRange.Paragraphs[1].Range.Text).Trim(); } catch { }

                                        if (cellText.Contains("Số:") || cellText.Contains("SỐ:"))
                                        {
                                            errors.Add(new ErrorInfo("SKIP", "", "CQ04_ROW", "Đường kẻ cơ quan đặt sai vị trí (nằm ở dòng Số ký hiệu)",
                                                "Đường kẻ phải nằm dưới tên cơ quan ban hành", "Đang nằm ở dòng Số ký hiệu", ""));
                                            continue;
                                        }
                                        else if (cellText.Contains("Độc lập") || cellText.Contains("Hạnh phúc") || cellText.Contains("VIỆT NAM"))
                                        {
                                            isAgencyLineLocal = true;
                                        }
                                        else
                                        {
                                            if (cellText.Length > 0 && (cellText.Contains("ỦY BAN") || cellText.Contains("CÔNG TY") || cellText.Contains("TẬP ĐOÀN") || cellText.Contains("BỘ ") || cellText.Contains("SỞ ")))
                                            {
                                                isMinistryLineLocal = true;
                                            }
                                            else
                                            {
                                                // Last resort, by horizontal position: with a
                                                // boundary of 283.4 pt, a line at Left 100 counts as
                                                // an agency line and one at Left 320 as a motto
                                                // line. An unreadable Left stays 0 and so counts as
                                                // an agency line.
                                                float shapeLeftPos = 0f;
                                                try { shapeLeftPos = shape.Left; } catch { }

                                                if (shapeLeftPos < agencyLineMinRight)
                                                    isMinistryLineLocal = true;
                                                else
                                                    isAgencyLineLocal = true;
                                            }
                                        }
                                    }

                                    if (isMinistryLineLocal)
                                    {
                                        hasAgencyLine = true;
                                        // The accepted agency-line length is 30% to 52% of the
                                        // estimated agency width, clamped to 40–85 pt. For
                                        // example, 172.8 pt gives 51.8 to 89.9, which is clamped
                                        // to 51.8–85.
                                        float agencyLineMin = agencyTextWidth * 0.30f;
                                        float agencyLineMax = agencyTextWidth * 0.52f;
                                        if (agencyLineMin < 40f) agencyLineMin = 40f;
                                        if (agencyLineMax > 85f) agencyLineMax = 85f;
                                        // Keeps the band from inverting when a wide estimate
                                        // pushes the minimum above the clamped maximum, e.g. 300
                                        // pt gives 90 to 85, so the minimum drops to 85.
                                        if (agencyLineMin > agencyLineMax) agencyLineMin = agencyLineMax;

                                        // The tolerance widens both ends, e.g. 5% turns 51.8–85
                                        // into 49.2–89.25.
                                        agencyLineMin *= (1.0f - rulerTolerancePct / 100.0f);
                                        agencyLineMax *= (1.0f + rulerTolerancePct / 100.0f);

                                        // The message quotes 33%–50% of the estimate, not the
                                        // clamped and widened limits that are actually tested
                                        // below.
                                        string expectedDesc = string.Format("Dài 1/3 - 1/2 cơ quan (~0.4, khoảng {0:F0}-{1:F0}pt, sai số {2}%)",
                                            agencyTextWidth * 0.33f, agencyTextWidth * 0.50f, rulerTolerancePct);

                                        if (shape.Width < agencyLineMin || shape.Width > agencyLineMax)
                                        {
                                            errors.Add(new ErrorInfo("SKIP", "", "CQ04",
                                                "Đường kẻ dưới Tên cơ quan sai độ dài",
                                                expectedDesc,
                                                string.Format("Dài {0:F0}pt ({1})", shape.Width, shape.Width > agencyLineMax ? "> 1/2 cơ quan" : "< 1/3 cơ quan"), ""));
                                        }

                                        // Kiểm tra vị trí căn giữa tên cơ quan ban hành
                                        try
                                        {
                                            float expectedLeft = 0f;
                                            bool measuredTxt = false;
                                            // The line should be centred under the measured text
                                            // of the issuing-agency paragraph.
                                            if (pAgency != null && pAgency.Range.Characters.Count > 0)
                                            {
                                                Range firstC = pAgency.Range.Characters[1];
                                                // The second-to-last character is used so that the
                                                // paragraph or cell-end mark is not measured; 8 pt
                                                // is added to its left position as an allowance for
                                                // its width.
                                                Range lastC = pAgency.Range.Characters[pAgency.Range.Characters.Count - 1];
                                                float tnStart = Convert.ToSingle(firstC.get_Information(WdInformation.wdHorizontalPositionRelativeToTextBoundary));
                                                float tnEnd = Convert.ToSingle(lastC.get_Information(WdInformation.wdHorizontalPositionRelativeToTextBoundary)) + 8f;
                                                if (tnStart > 0f && tnEnd > tnStart)
                                                {
                                                    // For example, with text from 20 to 188 pt and a 60
                                                    // pt line, expectedLeft = 20 + (168 − 60) / 2 = 74.
                                                    expectedLeft = tnStart + (tnEnd - tnStart - shape.Width) / 2f;
                                                    measuredTxt = true;
                                                }
                                            }
                                            if (!measuredTxt)
                                            {
                                                // The fallback centres the line in its cell, or in
                                                // the default column width, e.g. (198.43 − 60) / 2 ≈
                                                // 69.2 pt.
                                                float cellWidth = (ownerCell != null) ? ownerCell.Width : col1Width;
                                                expectedLeft = (cellWidth - shape.Width) / 2f;
                                            }

                                            float diffLeft = Math.Abs(shape.Left - expectedLeft);
                                            // The position tolerance is half the percentage of the
                                            // line width, but never under 8 pt; at 5%, a 60 pt
                                            // line gives 1.5 pt, so 8 pt applies.
                                            float margErrMin = Math.Max(8f, shape.Width * (rulerTolerancePct / 100.0f) * 0.5f);
                                            if (diffLeft > margErrMin)
                                            {
                                                errors.Add(new ErrorInfo("SKIP", "", "CQ04_VT",
                                                    "Đường kẻ dưới Tên cơ quan sai vị trí",
                                                    string.Format("Căn giữa tên cơ quan (Left≈{0:F0}pt)", expectedLeft),
                                                    string.Format("Left={0:F0}pt (lệch {1:F0}pt)", shape.Left, diffLeft), ""));
                                            }
                                        }
                                        catch { }
                                    }
                                    else if (isAgencyLineLocal)
                                    {
                                        hasTieuNguLine = true;

                                        // With measured bounds the band is tight, ±max(2.5, width
                                        // × pct × 0.35), e.g. 160 pt at 5% gives ±2.8. Without
                                        // them it is ± pct of the required length, e.g. 158.5 at
                                        // 5% gives ±7.9, accepting 150.6–166.4.
                                        float expectedMinLen = hasTNguBounds
                                            ? Math.Max(2.5f, tNguWidthPt * (rulerTolerancePct / 100.0f) * 0.35f)
                                            : (tieunguLineReq * (rulerTolerancePct / 100.0f));
                                        float lenMin = tieunguLineReq - expectedMinLen;
                                        float lenMax = tieunguLineReq + expectedMinLen;
                                        string lenDesc = hasTNguBounds
                                            ? string.Format("Dài bằng tiêu ngữ (~{0:F1}pt, từ đầu Đ đến hết c)", tieunguLineReq)
                                            : string.Format("Dài bằng tiêu ngữ font {0:F0} (~{1:F1}pt, sai số {2}%)",
                                                tieunguFontSize, tieunguLineReq, rulerTolerancePct);

                                        if (shape.Width < lenMin || shape.Width > lenMax)
                                        {
                                            errors.Add(new ErrorInfo("SKIP", "", "QH07_LEN",
                                                "Đường kẻ dưới Tiêu ngữ sai độ dài", lenDesc,
                                                string.Format("Dài {0:F1}pt ({1})", shape.Width,
                                                    shape.Width > lenMax ? "quá dài, thò ra ngoài chữ" : "quá ngắn so với chữ"), ""));
                                        }

                                        // Kiểm tra vị trí (Đầu chữ Đ và Đuôi chữ c - Font Size Agnostic)
                                        try
                                        {
                                            // The expected start and end come from the motto
                                            // measurement taken before the loop, when that
                                            // measurement succeeded.
                                            float expectedTNStart = hasTNguBounds ? tNguStartLeft : 0f;
                                            float expectedTNEnd = hasTNguBounds ? tNguEndRight : 0f;
                                            bool tnPosMeasured2 = hasTNguBounds;

                                            // Otherwise the motto paragraph in the line's own cell
                                            // is measured. If that fails, only its first
                                            // character's position is used, with the end at that
                                            // start plus the required length, and this is accepted
                                            // only when the start lies inside the cell.
                                            if (!tnPosMeasured2 && ownerCell != null)
                                            {
                                                // Đo phụ trợ từ ô chứa đường kẻ
                                                foreach (Paragraph p in ownerCell.Range.Paragraphs)
                                                {
                                                    string ptxt = NormalizeVietnamese(p.Range.Text).Trim();
                                                    if (ptxt.Contains("Độc lập") || ptxt.Contains("Hạnh phúc"))
                                                    {
                                                        try
                                                        {
                                                            float pStart = 0f, localRight = 0f, pWidth = 0f;
                                                            if (TryMeasureTieuNguBounds(p, out pStart, out localRight, out pWidth))
                                                            {
                                                                expectedTNStart = pStart;
                                                                expectedTNEnd = localRight;
                                                                tnPosMeasured2 = true;
                                                            }
                                                            else if (p.Range.Characters.Count > 0)
                                                            {
                                                                Range firstC = p.Range.Characters[1];
                                                                float tnStart2 = Convert.ToSingle(firstC.get_Information(WdInformation.wdHorizontalPositionRelativeToTextBoundary));
                                                                if (tnStart2 > 0f && tnStart2 < ownerCell.Width)
                                                                {
                                                                    expectedTNStart = tnStart2;
                                                                    expectedTNEnd = expectedTNStart + tieunguLineReq;
                                                                    tnPosMeasured2 = true;
                                                                }
                                                            }
                                                            // Only the first motto paragraph in the cell is
                                                            // tried, whether or not it could be measured.
                                                            break;
                                                        }
                                                        catch { break; }
                                                    }
                                                }
                                            }

                                            // The last resort centres the required length in the
                                            // column, e.g. (255 − 158.5) / 2 gives a 48.25 pt
                                            // start and a 206.75 pt end.
                                            if (!tnPosMeasured2)
                                            {
                                                float defaultCol2Width = 255.0f;
                                                if (ownerCell != null)
                                                {
                                                    try { defaultCol2Width = ownerCell.Width; } catch { }
                                                }
                                                else if (headerTbl != null && headerTbl.Columns.Count >= 2)
                                                {
                                                    try { defaultCol2Width = headerTbl.Columns[2].Width; } catch { }
                                                }
                                                expectedTNStart = (defaultCol2Width - tieunguLineReq) / 2f;
                                                expectedTNEnd = expectedTNStart + tieunguLineReq;
                                            }
                                            float diffShapeLeft = Math.Abs(shape.Left - expectedTNStart);
                                            float diffShapeEnd = Math.Abs((shape.Left + shape.Width) - expectedTNEnd);

                                            // Measured bounds allow max(2.5, length × pct × 0.4),
                                            // e.g. 160 × 0.05 × 0.4 = 3.2 pt. Otherwise the
                                            // allowance is max(8, length × pct × 0.5), e.g. 158.5
                                            // at 5% gives 3.96, so 8 pt applies.
                                            float posErrMargin = hasTNguBounds
                                                ? Math.Max(2.5f, tieunguLineReq * (rulerTolerancePct / 100.0f) * 0.4f)
                                                : Math.Max(8f, tieunguLineReq * (rulerTolerancePct / 100.0f) * 0.5f);
                                            // The line's end is compared only when the motto was
                                            // measured before the loop; with any fallback, only
                                            // the start is judged.
                                            if (diffShapeLeft > posErrMargin || (hasTNguBounds && diffShapeEnd > posErrMargin))
                                            {
                                                string extraExpect = "";
                                                // The detail text names whichever end is off, or
                                                // both.
                                                if (diffShapeLeft > posErrMargin && diffShapeEnd > posErrMargin)
                                                    extraExpect = string.Format("Lệch đầu Đ {0:F1}pt, lệch đuôi c {1:F1}pt", diffShapeLeft, diffShapeEnd);
                                                else if (diffShapeLeft > posErrMargin)
                                                    extraExpect = string.Format("Lệch đầu Đ {0:F1}pt (Left={1:F1}pt vs chuẩn {2:F1}pt)", diffShapeLeft, shape.Left, expectedTNStart);
                                                else
                                                    extraExpect = string.Format("Lệch đuôi c {0:F1}pt (kết thúc={1:F1}pt vs chuẩn {2:F1}pt)", diffShapeEnd, shape.Left + shape.Width, expectedTNEnd);

                                                errors.Add(new ErrorInfo("SKIP", "", "QH07_VT", "Đường kẻ dưới Tiêu ngữ sai vị trí",
                                                    string.Format("Thẳng đầu chữ Đ (Left≈{0:F1}pt) và kết thúc ở chữ c", expectedTNStart), extraExpect, ""));
                                            }
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }
                }

                // Missing-line errors are raised only for a two-column header table; with any
                // other header layout, no line is demanded.
                if (headerTbl != null && headerTbl.Columns.Count >= 2)
                {
                    if (!hasAgencyLine)
                    {
                        errors.Add(new ErrorInfo("SKIP", "", "CQ04_MISS", "Thiếu đường kẻ dưới Tên cơ quan ban hành",
                            "Có đường kẻ dài 1/3 - 1/2 tên cơ quan, căn giữa ô (1,1)",
                            "Chưa có đường kẻ dưới tên cơ quan ban hành", ""));
                    }
                    // hasTieuNguLine stays false when every right-column line was misplaced in a
                    // lower row, so such a document gets both QH07_ROW and QH07_MISS.
                    if (!hasTieuNguLine)
                    {
                        errors.Add(new ErrorInfo("SKIP", "", "QH07_MISS", "Thiếu đường kẻ dưới Tiêu ngữ",
                            string.Format("Có đường kẻ dài bằng tiêu ngữ (~{0:F1}pt)", tieunguLineReq),
                            "Chưa có đường kẻ dưới dòng Tiêu ngữ", ""));
                    }
                }
            }
            catch { }
        }

        /// <summary>Đo vị trí từ ký tự hiển thị đầu đến cuối của đoạn (pt).</summary>
        public static bool TryMeasureTieuNguBounds(Paragraph pTN, out float leftPt, out float rightPt, out float widthPt)
        {
            // The outputs are zeroed first, so a false result always leaves zeros.
            leftPt = 0f;
            rightPt = 0f;
            widthPt = 0f;

            if (pTN == null)
                return false;

            try
            {
                Characters chars = pTN.Range.Characters;
                if (chars == null || chars.Count == 0)
                    return false;

                // Tìm ký tự hiển thị đầu tiên (Độc)
                Range firstC = null;
                // Scans forward for the first character that IsVisibleChar accepts, skipping
                // leading spaces and marks; a character that throws is skipped.
                for (int k = 1; k <= chars.Count; k++)
                {
                    try
                    {
                        string ct = chars[k].Text;
                        if (IsVisibleChar(ct))
                        {
                            firstC = chars[k];
                            break;
                        }
                    }
                    catch { }
                }

                // A paragraph with no visible character cannot be measured.
                if (firstC == null)
                    return false;

                // Tìm ký tự hiển thị cuối cùng (c)
                Range lastC = null;
                // Scans backward for the last visible character, skipping the trailing paragraph
                // or cell mark.
                for (int k = chars.Count; k >= 1; k--)
                {
                    try
                    {
                        string ct = chars[k].Text;
                        if (IsVisibleChar(ct))
                        {
                            lastC = chars[k];
                            break;
                        }
                    }
                    catch { }
                }

                if (lastC == null)
                    return false;

                float left = Convert.ToSingle(firstC.get_Information(WdInformation.wdHorizontalPositionRelativeToTextBoundary));
                // A copy is collapsed so that lastC itself is not moved; the collapsed point after
                // the last character gives that character's right edge.
                Range rightAnchor = lastC.Duplicate;
                rightAnchor.Collapse(WdCollapseDirection.wdCollapseEnd);
                float right = Convert.ToSingle(rightAnchor.get_Information(WdInformation.wdHorizontalPositionRelativeToTextBoundary));

                // Both positions are relative to the text boundary, and a zero left position
                // counts as a failed measurement. For example, left 48.3 and right 206.1 give a
                // width of 157.8 pt.
                if (left > 0f && right > left)
                {
                    leftPt = left;
                    rightPt = right;
                    widthPt = right - left;
                    return true;
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Returns true at the first letter, digit, punctuation mark or symbol. A CR, LF, tab or
        /// character 7 met before any such character makes it return false at once.
        /// </summary>
        public static bool IsVisibleChar(string t)
        {
            if (string.IsNullOrEmpty(t)) return false;
            foreach (char c in t)
            {
                if (c == '\r' || c == '\n' || c == '\x07' || c == '\t' || c == (char)7 || c == (char)0x0D)
                    return false;
                // Spaces pass neither test, so " " gives false and " a" gives true.
                if (char.IsLetterOrDigit(c) || char.IsPunctuation(c) || char.IsSymbol(c))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Compares every section's paper size and margins, converted to millimetres, against A4
        /// and against the margins from UserConfig.
        /// </summary>
        private static void CheckPageSetup(Document doc, List<ErrorInfo> errors)
        {
            try
            {
                // Loads the user configuration before its margin values are read.
                UserConfig.EnsureLoaded();
                float reqTop = UserConfig.TopMarginMm;
                float reqBot = UserConfig.BottomMarginMm;
                float reqLeft = UserConfig.LeftMarginMm;
                float reqRight = UserConfig.RightMarginMm;

                int sectIdx = 0;
                foreach (Section sect in doc.Sections)
                {
                    sectIdx++;
                    PageSetup ps = sect.PageSetup;
                    // Dividing point values by MM_TO_PT gives millimetres, e.g. 595.3 pt → 210.0
                    // mm.
                    float pw = ps.PageWidth / MM_TO_PT;
                    float ph = ps.PageHeight / MM_TO_PT;
                    float top = ps.TopMargin / MM_TO_PT;
                    float bot = ps.BottomMargin / MM_TO_PT;
                    float left = ps.LeftMargin / MM_TO_PT;
                    float right = ps.RightMargin / MM_TO_PT;

                    // A4 in either orientation is accepted with 6 mm of slack per side. For
                    // example, a 215.9 × 279.4 mm page fails because its height is 17.6 mm off.
                    bool isA4Port = Math.Abs(pw - 210) <= 6 && Math.Abs(ph - 297) <= 6;
                    bool isA4Land = Math.Abs(pw - 297) <= 6 && Math.Abs(ph - 210) <= 6;
                    // The section number appears in the message only when the document has more
                    // than one section.
                    string secPrefix = doc.Sections.Count > 1 ? string.Format(" (Phần {0})", sectIdx) : "";

                    if (!isA4Port && !isA4Land)
                    {
                        errors.Add(new ErrorInfo("SKIP", "", "P01", "Sai khổ giấy" + secPrefix + " (phải là A4 dọc 210x297mm hoặc A4 ngang 297x210mm)", "A4 (210 x 297mm hoặc 297 x 210mm)", string.Format("{0:F0} x {1:F0}mm", pw, ph), "Khổ giấy"));
                    }
                    // Each margin may differ by up to 1 mm, e.g. 31.5 mm against a required 30 mm
                    // is reported as 1.5 mm off.
                    float dLeft = Math.Abs(left - reqLeft);
                    if (dLeft > 1.0f)
                        errors.Add(new ErrorInfo("SKIP", "", "P02", "Sai lề trái" + secPrefix + string.Format(" (chuẩn {0:F1}mm theo cấu hình)", reqLeft), string.Format("{0:F1}mm", reqLeft), string.Format("{0:F1}mm (lệch {1:F1}mm)", left, dLeft), "Lề trang"));

                    float dRight = Math.Abs(right - reqRight);
                    if (dRight > 1.0f)
                        errors.Add(new ErrorInfo("SKIP", "", "P03", "Sai lề phải" + secPrefix + string.Format(" (chuẩn {0:F1}mm theo cấu hình)", reqRight), string.Format("{0:F1}mm", reqRight), string.Format("{0:F1}mm (lệch {1:F1}mm)", right, dRight), "Lề trang"));

                    float dTop = Math.Abs(top - reqTop);
                    if (dTop > 1.0f)
                        errors.Add(new ErrorInfo("SKIP", "", "P04", "Sai lề trên" + secPrefix + string.Format(" (chuẩn {0:F1}mm theo cấu hình)", reqTop), string.Format("{0:F1}mm", reqTop), string.Format("{0:F1}mm (lệch {1:F1}mm)", top, dTop), "Lề trang"));

                    float dBot = Math.Abs(bot - reqBot);
                    if (dBot > 1.0f)
                        errors.Add(new ErrorInfo("SKIP", "", "P05", "Sai lề dưới" + secPrefix + string.Format(" (chuẩn {0:F1}mm theo cấu hình)", reqBot), string.Format("{0:F1}mm", reqBot), string.Format("{0:F1}mm (lệch {1:F1}mm)", bot, dBot), "Lề trang"));
                }
            }
            catch { }
        }

        /// <summary>
        /// Reports a final page whose paragraphs are all empty, for documents longer than one page.
        /// </summary>
        private static void CheckTrailingEmptyPage(Document doc, List<ErrorInfo> errors)
        {
            try
            {
                if (doc == null || doc.Paragraphs == null || doc.Paragraphs.Count == 0)
                    return;

                int pageCount = 0;
                try
                {
                    // If the page statistics fail, the count stays 0 and the check is skipped.
                    pageCount = doc.ComputeStatistics(WdStatistic.wdStatisticPages);
                }
                catch { }

                if (pageCount <= 1)
                    return;

                bool hasLastPageContent = false;
                int emptyParaCount = 0;

                // Walks backward from the last paragraph for as long as paragraphs still end on
                // the last page.
                for (int i = doc.Paragraphs.Count; i >= 1; i--)
                {
                    Paragraph p = doc.Paragraphs[i];

                    int pageNum = 0;
                    try
                    {
                        // wdActiveEndPageNumber gives the page on which the paragraph ends. An
                        // error leaves 0, which differs from the page count and so stops the walk.
                        pageNum = (int)p.Range.get_Information(WdInformation.wdActiveEndPageNumber);
                    }
                    catch { }

                    if (pageNum != pageCount)
                        break; // Đã thoát khỏi trang cuối

                    bool hasContent = false;
                    try
                    {
                        // A paragraph inside a table, or one holding a table or an inline picture,
                        // counts as content whatever its text.
                        if ((bool)p.Range.get_Information(WdInformation.wdWithInTable) ||
                            p.Range.Tables.Count > 0 ||
                            p.Range.InlineShapes.Count > 0)
                        {
                            hasContent = true;
                        }
                    }
                    catch { }

                    if (!hasContent && p.Range.Text != null)
                    {
                        // Removes paragraph marks, cell marks, line breaks, tabs, spaces and the
                        // page-break character; anything left counts as content.
                        string cleanText = p.Range.Text.Replace("\r", "").Replace("\x07", "").Replace("\n", "").Replace("\t", "").Replace(" ", "").Replace("\x0C", "").Trim();
                        if (!string.IsNullOrEmpty(cleanText))
                        {
                            hasContent = true;
                        }
                    }

                    if (hasContent)
                    {
                        hasLastPageContent = true;
                        break;
                    }

                    // Counts empty paragraphs, so that a last page with no paragraph at all is not
                    // reported.
                    emptyParaCount++;
                }

                // Reported only when the walk found no content on the last page and at least one
                // empty paragraph there.
                if (!hasLastPageContent && emptyParaCount > 0)
                {
                    errors.Add(new ErrorInfo("SKIP", "", "TR01", "Trang cuối là trang trống (thừa trang trắng sau bảng nơi nhận, ký tên)",
                        "Không có trang trắng thừa",
                        string.Format("Trang {0} bị trống", pageCount), "Trang cuối"));
                }
            }
            catch { }
        }

        /// <summary>
        /// Compares each non-report table's summed column width with the text width of its page.
        /// </summary>
        private static void CheckTableOverflow(Document doc, List<ErrorInfo> errors)
        {
            try
            {
                if (doc.Tables == null || doc.Tables.Count == 0) return;

                PageSetup ps = doc.PageSetup;
                float defaultContentW = ps.PageWidth - ps.LeftMargin - ps.RightMargin;
                // A page counts as landscape if Word says so or if it is wider than it is high.
                bool isDefaultLandscape = (ps.Orientation == WdOrientation.wdOrientLandscape || ps.PageWidth > ps.PageHeight);
                bool isMultiSection = doc.Sections.Count > 1;

                for (int i = 1; i <= doc.Tables.Count; i++)
                {
                    Table tbl = doc.Tables[i];
                    if (IsSummaryTable(tbl)) continue;

                    // Lấy chiều rộng & khổ giấy thực tế của bảng (hỗ trợ trang đứng/ngang xen kẽ)
                    float contentW = defaultContentW;
                    bool isLandscape = isDefaultLandscape;
                    // With several sections, the width and orientation come from the section that
                    // holds the table, so a landscape section is judged by its own width.
                    if (isMultiSection)
                    {
                        try
                        {
                            PageSetup secPs = tbl.Range.Sections[1].PageSetup;
                            contentW = secPs.PageWidth - secPs.LeftMargin - secPs.RightMargin;
                            isLandscape = (secPs.Orientation == WdOrientation.wdOrientLandscape || secPs.PageWidth > secPs.PageHeight);
                        }
                        catch { }
                    }

                    // 28.35 points per centimetre, e.g. 467.8 pt → 16.50 cm.
                    float maxW = contentW / 28.35f;

                    float tblWidth = 0f;
                    // Column widths are summed; a column whose width cannot be read adds nothing.
                    for (int c = 1; c <= tbl.Columns.Count; c++)
                    {
                        try { tblWidth += tbl.Columns[c].Width; } catch { }
                    }

                    float overPt = tblWidth - contentW;
                    // 3 pt of slack: a 475 pt table on 467.8 pt of text width is 7.2 pt over and
                    // is reported, while a 469 pt table is not.
                    if (overPt > 3.0f)
                    {
                        // overCm holds the whole table width in centimetres; diffCm holds only the
                        // excess.
                        float overCm = tblWidth / 28.35f;
                        float diffCm = overPt / 28.35f;
                        string tblDesc = isLandscape ? "khổ ngang" : "khổ dọc";
                        // Table 1 is reported with type SKIP and no target, so it is listed but
                        // not coloured. Other tables use type TABLE with their index as the
                        // target, which HighlightErrorsInDoc parses.
                        string tblName = (i == 1) ? "Bảng Quốc hiệu/Cơ quan (Bảng 1)" : string.Format("Bảng {0}", i);
                        string tblCode = (i == 1) ? "SKIP" : "TABLE";
                        string tblTarget = (i == 1) ? "" : i.ToString();

                        errors.Add(new ErrorInfo(tblCode, tblTarget, "P03",
                            string.Format("{0} bị lấn lề phải trên trang {1}", tblName, tblDesc),
                            string.Format("Rộng tối đa {0:F2}cm ({1})", maxW, tblDesc),
                            string.Format("Rộng {0:F2}cm (vượt {1:F2}cm)", overCm, diffCm),
                            string.Format("Bảng {0}", i)));
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks the first table as the header: the national name and the motto in cell (1,2), the
        /// date line, the issuing agency in cell (1,1) and the document number. Anything not found
        /// there is searched for in the body before it is reported missing.
        /// </summary>
        private static void CheckHeaderTable(Document doc, List<ErrorInfo> errors, bool checkRuler)
        {
            try
            {
                bool hasQuocHieu = false;
                bool hasTieuNgu = false;
                bool hasSoKyHieu = false;

                if (doc.Tables.Count >= 1)
                {
                    Table headerTbl = doc.Tables[1];
                    try
                    {
                        // Cell (1,2) is assumed to hold the national name and the motto; if it
                        // does not exist, this whole block is skipped.
                        Cell cellRight = headerTbl.Cell(1, 2);
                        foreach (Paragraph para in cellRight.Range.Paragraphs)
                        {
                            string txt = NormalizeVietnamese(para.Range.Text);
                            if (string.IsNullOrEmpty(txt)) continue;
                            string txtUpper = txt.ToUpper();

                            // The national name is recognised from an uppercase copy, so any
                            // letter case matches here.
                            if (txtUpper.Contains("XÃ HỘI CHỦ NGHĨA VIỆT NAM") || txtUpper.Contains("CỘNG HÒA") || txtUpper.Contains("CỘNG HOÀ"))
                            {
                                hasQuocHieu = true;
                                // CT01_QH is raised when the uppercase text uses the spelling
                                // "HOÀ" or contains " HOÀ ".
                                if (txtUpper.Contains("CỘNG HOÀ") || txtUpper.Contains(" HOÀ "))
                                {
                                    errors.Add(new ErrorInfo("HEADER", "CỘNG HOÀ", "CT01_QH", "Quốc hiệu sai chính tả (phải dùng 'HÒA' thay vì 'HOÀ' theo chuẩn Nhà nước)", "CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM", txt, ""));
                                }
                                // This is tested on the original text, so any lower-case letter in
                                // the phrase raises QH01.
                                if (!txt.Contains("CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM") && !txt.Contains("CỘNG HOÀ XÃ HỘI CHỦ NGHĨA VIỆT NAM"))
                                {
                                    errors.Add(new ErrorInfo("HEADER", txt, "QH01", "Quốc hiệu phải viết in hoa toàn bộ", "CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM", txt, ""));
                                }
                                float qhSize = para.Range.Font.Size;
                                // The 11.5–13.5 range accepts 12 and 13 pt; 11 or 14 pt fails.
                                if (qhSize < 11.5f || qhSize > 13.5f)
                                {
                                    errors.Add(new ErrorInfo("HEADER", "CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM", "QH02", "Cỡ chữ Quốc hiệu chưa chuẩn (phải 12-13pt)", "12 - 13pt", string.Format("{0}pt", qhSize), ""));
                                }
                                // Font.Bold is 0 only when the whole range is not bold. Partly
                                // bold text returns Word's undefined value and passes.
                                if (para.Range.Font.Bold == 0)
                                {
                                    errors.Add(new ErrorInfo("HEADER", "CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM", "QH03", "Quốc hiệu phải in đậm", "In đậm, đứng", "Không in đậm", ""));
                                }
                            }
                            if (txtUpper.Contains("ĐỘC LẬP") && txtUpper.Contains("HẠNH PHÚC"))
                            {
                                hasTieuNgu = true;
                                // Catches hyphens written without spaces around them and doubled
                                // spaces next to a hyphen; QH08 below then usually fires as well,
                                // because the exact phrase is missing.
                                if (txt.Contains("Độc lập-") || txt.Contains("-Tự do") || txt.Contains("Tự do-") || txt.Contains("-Hạnh phúc") || txt.Contains("-  ") || txt.Contains("  -"))
                                {
                                    errors.Add(new ErrorInfo("HEADER", txt, "QH04", "Tiêu ngữ thiếu khoảng trắng quanh dấu gạch nối (phải là 'Độc lập - Tự do - Hạnh phúc')", "Độc lập - Tự do - Hạnh phúc", txt, ""));
                                }
                                if (!txt.Contains("Độc lập - Tự do - Hạnh phúc"))
                                {
                                    errors.Add(new ErrorInfo("HEADER", "Độc lập - Tự do - Hạnh phúc", "QH08", "Tiêu ngữ sai quy cách chữ hoa/thường hoặc dấu nối", "Độc lập - Tự do - Hạnh phúc", txt, ""));
                                }
                                float tnSize = para.Range.Font.Size;
                                // The 12.5–14.5 range accepts 13 and 14 pt.
                                if (tnSize < 12.5f || tnSize > 14.5f)
                                {
                                    errors.Add(new ErrorInfo("HEADER", "Độc lập - Tự do - Hạnh phúc", "TN02", "Cỡ chữ Tiêu ngữ chưa chuẩn (phải 13-14pt)", "13 - 14pt", string.Format("{0}pt", tnSize), ""));
                                }
                                if (para.Range.Font.Bold == 0)
                                {
                                    errors.Add(new ErrorInfo("HEADER", "Độc lập - Tự do - Hạnh phúc", "TN03", "Tiêu ngữ phải in đậm", "In đậm, đứng", "Không in đậm", ""));
                                }
                            }
                        }
                    }
                    catch { }

                    // Ngày tháng dòng 2
                    try
                    {
                        // The date line is expected in row 2 of the right column; in a one-row
                        // table, the motto cell is searched instead.
                        if (headerTbl.Rows.Count >= 2)
                        {
                            CheckDateParagraph(headerTbl.Cell(2, 2).Range, errors);
                        }
                        else
                        {
                            CheckDateParagraph(headerTbl.Cell(1, 2).Range, errors);
                        }
                    }
                    catch { }

                    // Cơ quan ban hành
                    try
                    {
                        // The left cell of row 1 is handed to CheckCoQuanHeader for the agency
                        // lines.
                        Cell cellLeft = headerTbl.Cell(1, 1);
                        CheckCoQuanHeader(cellLeft.Range, errors);
                    }
                    catch { }

                    // Số ký hiệu
                    try
                    {
                        // Only rows 1 and 2 of the left column are searched, and the first row
                        // containing "Số:" ends the search.
                        for (int r = 1; r <= Math.Min(headerTbl.Rows.Count, 2); r++)
                        {
                            string cellTxt = NormalizeVietnamese(headerTbl.Cell(r, 1).Range.Text);
                            if (cellTxt.IndexOf("Số:", StringComparison.OrdinalIgnoreCase) >= 0 || cellTxt.IndexOf("SỐ:", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                hasSoKyHieu = true;
                                foreach (Paragraph p in headerTbl.Cell(r, 1).Range.Paragraphs)
                                {
                                    string ptxt = NormalizeVietnamese(p.Range.Text).Trim();
                                    // The size rule applies only to paragraphs that begin with
                                    // "Số:", not to the other lines in that cell.
                                    if (ptxt.StartsWith("Số:", StringComparison.OrdinalIgnoreCase) || ptxt.StartsWith("SỐ:", StringComparison.OrdinalIgnoreCase))
                                    {
                                        float sizeSo = p.Range.Font.Size;
                                        if (sizeSo < 11.5f || sizeSo > 13.5f)
                                        {
                                            errors.Add(new ErrorInfo("HEADER", ptxt, "SK06", "Cỡ chữ số hiệu sai (phải 12-13pt)", "12 - 13pt", string.Format("{0}pt", sizeSo), ""));
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                    catch { }
                }

                // Fallback scan of all paragraphs. It only sets the found flags and checks no
                // formatting, so header items outside the first table escape the format rules.
                if (!hasQuocHieu || !hasTieuNgu || !hasSoKyHieu)
                {
                    foreach (Paragraph para in doc.Paragraphs)
                    {
                        string txt = NormalizeVietnamese(para.Range.Text).ToUpper();
                        if (!hasQuocHieu)
                        {
                            if (txt.Contains("CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM") || txt.Contains("CỘNG HOÀ XÃ HỘI CHỦ NGHĨA VIỆT NAM") || txt.Contains("XÃ HỘI CHỦ NGHĨA VIỆT NAM"))
                            {
                                hasQuocHieu = true;
                            }
                        }
                        if (!hasTieuNgu && txt.Contains("ĐỘC LẬP") && txt.Contains("HẠNH PHÚC"))
                        {
                            hasTieuNgu = true;
                        }
                        if (!hasSoKyHieu)
                        {
                            // Here "SỐ :", with a space before the colon, is also accepted.
                            if (txt.StartsWith("SỐ:") || txt.Contains("SỐ :") || txt.Contains("SỐ:"))
                            {
                                hasSoKyHieu = true;
                            }
                        }
                    }
                }

                // These entries carry type SKIP because there is no text to colour.
                if (!hasQuocHieu) errors.Add(new ErrorInfo("SKIP", "", "QH00", "Thiếu Quốc hiệu", "CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM", "Không tìm thấy", ""));
                if (!hasTieuNgu) errors.Add(new ErrorInfo("SKIP", "", "TN00", "Thiếu Tiêu ngữ", "Độc lập - Tự do - Hạnh phúc", "Không tìm thấy", ""));
                if (!hasSoKyHieu) errors.Add(new ErrorInfo("SKIP", "", "SK01", "Thiếu Số ký hiệu văn bản ('Số: .../...')", "Có dòng 'Số: .../...'", "Không tìm thấy 'Số:'", ""));
            }
            catch { }
        }

        /// <summary>
        /// Treats each paragraph of the range that contains "ngày", "tháng" and "năm" as a
        /// place-and-date line.
        /// </summary>
        private static void CheckDateParagraph(Range rng, List<ErrorInfo> errors)
        {
            try
            {
                foreach (Paragraph para in rng.Paragraphs)
                {
                    string txt = NormalizeVietnamese(para.Range.Text);
                    if (string.IsNullOrEmpty(txt)) continue;

                    if (txt.ToLower().Contains("ngày") && txt.ToLower().Contains("tháng") && txt.ToLower().Contains("năm"))
                    {
                        // Catches a one-digit day, e.g. "ngày 5 tháng" gives the expected form
                        // "ngày 05". "ngày 15 tháng" does not match, because a space must follow
                        // the single digit.
                        Match mDay = Regex.Match(txt, @"ngày\s+(\d)\s+tháng", RegexOptions.IgnoreCase);
                        if (mDay.Success)
                        {
                            errors.Add(new ErrorInfo("HEADER", mDay.Value, "SK02", "Ngày < 10 thiếu số 0 đứng trước (phải là 'ngày 0" + mDay.Groups[1].Value + "')", "ngày 0" + mDay.Groups[1].Value, mDay.Value, ""));
                        }

                        // Only months 1 and 2 are flagged, e.g. "tháng 2 năm" → "tháng 02". "tháng
                        // 12 năm" does not match, because a space must follow the single digit.
                        Match mMonth = Regex.Match(txt, @"tháng\s+([12])\s+năm", RegexOptions.IgnoreCase);
                        if (mMonth.Success)
                        {
                            errors.Add(new ErrorInfo("HEADER", mMonth.Value, "SK03", "Tháng 1, 2 thiếu số 0 đứng trước (phải là 'tháng 0" + mMonth.Groups[1].Value + "')", "tháng 0" + mMonth.Groups[1].Value, mMonth.Value, ""));
                        }

                        // Only a fully upright line is reported; a partly italic line returns the
                        // undefined value and passes.
                        if (para.Range.Font.Italic == 0)
                        {
                            errors.Add(new ErrorInfo("HEADER", txt, "SK05", "Địa danh, ngày tháng phải in nghiêng toàn bộ", "In nghiêng", "Không in nghiêng", ""));
                        }

                        float dtSz = para.Range.Font.Size;
                        // The 12.5–14.5 range accepts 13 and 14 pt.
                        if (dtSz < 12.5f || dtSz > 14.5f)
                        {
                            errors.Add(new ErrorInfo("HEADER", txt, "G05", "Cỡ chữ ngày tháng chưa chuẩn (phải 13-14pt)", "13 - 14pt", string.Format("{0}pt", dtSz), ""));
                        }

                        // Right or centred alignment is accepted.
                        if (para.Alignment != WdParagraphAlignment.wdAlignParagraphRight && para.Alignment != WdParagraphAlignment.wdAlignParagraphCenter)
                        {
                            errors.Add(new ErrorInfo("HEADER", txt, "SK07", "Địa danh, ngày tháng chưa căn lề phải (hoặc căn giữa)", "Căn lề phải", "Chưa căn phải", ""));
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Collects the agency lines at the top of the left header cell and checks their boldness
        /// and size. A single line is the issuing agency; with two or more, the last is the issuing
        /// agency and those above it are parent agencies.
        /// </summary>
        private static void CheckCoQuanHeader(Range rng, List<ErrorInfo> errors)
        {
            try
            {
                var validLines = new List<Paragraph>();
                foreach (Paragraph para in rng.Paragraphs)
                {
                    string txt = NormalizeVietnamese(para.Range.Text).Trim();
                    if (string.IsNullOrEmpty(txt)) continue;

                    // Lines under three characters are ignored without ending the block.
                    if (txt.Length < 3) continue;

                    // Dừng gom dòng nếu chạm mốc Số ký hiệu văn bản hoặc dấu gạch ngang
                    if (txt.StartsWith("Số:", StringComparison.OrdinalIgnoreCase) ||
                        txt.StartsWith("SỐ:", StringComparison.OrdinalIgnoreCase) ||
                        txt.ToLower().StartsWith("v/v") ||
                        txt.ToUpper().Contains("TRÍCH YẾU") ||
                        txt.Contains("___") || txt.Contains("–––"))
                    {
                        // The block ends at the number line, a subject line, a "TRÍCH YẾU" label,
                        // or a divider typed as underscores or dashes.
                        break;
                    }

                    validLines.Add(para);
                }

                // When no line was collected, nothing is checked.
                if (validLines.Count == 1)
                {
                    // Chỉ có 1 dòng cơ quan ban hành trong ô trái (phải in đậm, cỡ 12-13)
                    Paragraph p = validLines[0];
                    string txt = NormalizeVietnamese(p.Range.Text).Trim();

                    // Bold == 0 means wholly not bold; mixed bold passes.
                    if (p.Range.Font.Bold == 0)
                    {
                        errors.Add(new ErrorInfo("HEADER", txt, "CQ02", "Tên cơ quan ban hành phải in đậm", "Chữ in hoa, đậm, đứng", txt, ""));
                    }

                    float sz = p.Range.Font.Size;
                    if (sz < 11.5f || sz > 13.5f)
                    {
                        errors.Add(new ErrorInfo("HEADER", txt, "G02", "Cỡ chữ cơ quan ban hành sai (phải 12-13pt)", "12 - 13pt", string.Format("{0}pt", sz), ""));
                    }
                }
                else if (validLines.Count >= 2)
                {
                    // Cơ quan chủ quản (dòng trên, không in đậm) và Cơ quan ban hành (dòng dưới, yêu cầu in đậm)
                    int lastIdx = validLines.Count - 1;
                    // The bottom line is the issuing agency and must be bold.
                    Paragraph pBanHanh = validLines[lastIdx];

                    // Kiểm tra dòng dưới (Cơ quan ban hành)
                    string txtBanHanh = NormalizeVietnamese(pBanHanh.Range.Text).Trim();
                    if (pBanHanh.Range.Font.Bold == 0)
                    {
                        errors.Add(new ErrorInfo("HEADER", txtBanHanh, "CQ02", "Tên cơ quan ban hành phải in đậm", "Chữ in hoa, đậm, đứng", txtBanHanh, ""));
                    }
                    float szBanHanh = pBanHanh.Range.Font.Size;
                    if (szBanHanh < 11.5f || szBanHanh > 13.5f)
                    {
                        errors.Add(new ErrorInfo("HEADER", txtBanHanh, "G02", "Cỡ chữ cơ quan ban hành sai (phải 12-13pt)", "12 - 13pt", string.Format("{0}pt", szBanHanh), ""));
                    }

                    // Kiểm tra các dòng trên (Cơ quan chủ quản)
                    for (int i = 0; i < lastIdx; i++)
                    {
                        Paragraph pChuQuan = validLines[i];
                        string txtChuQuan = NormalizeVietnamese(pChuQuan.Range.Text).Trim();
                        // Bold != 0 also flags a parent-agency line that is only partly bold,
                        // because mixed formatting returns a non-zero undefined value.
                        if (pChuQuan.Range.Font.Bold != 0)
                        {
                            errors.Add(new ErrorInfo("HEADER", txtChuQuan, "CQ01", "Tên cơ quan chủ quản không được in đậm (phải in thường, đứng)", "Chữ in hoa, đứng, không đậm", txtChuQuan, ""));
                        }
                        float szChuQuan = pChuQuan.Range.Font.Size;
                        if (szChuQuan < 11.5f || szChuQuan > 13.5f)
                        {
                            errors.Add(new ErrorInfo("HEADER", txtChuQuan, "G01", "Cỡ chữ cơ quan chủ quản sai (phải 12-13pt)", "12 - 13pt", string.Format("{0}pt", szChuQuan), ""));
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Splits a "Căn cứ" paragraph that continues into another sentence, returning the basis
        /// text, the '.' or ';' that ends it, and the rest. A false result means no split:
        /// canCuPart then holds the input, delimiter is '\0' and restPart is "".
        /// </summary>
        public static bool TrySplitCanCuParagraph(string text, out string canCuPart, out char delimiter, out string restPart)
        {
            canCuPart = text ?? "";
            delimiter = '\0';
            restPart = "";
            // A null or empty input returns false with canCuPart set to "".
            if (string.IsNullOrEmpty(text)) return false;

            // Removes paragraph marks, cell marks and line feeds before matching.
            string txt = NormalizeVietnamese(text).Replace("\r", "").Replace("\x07", "").Replace("\n", "").Trim();
            // Only text that starts with "Căn cứ", in any case, is split.
            if (!txt.StartsWith("Căn cứ", StringComparison.OrdinalIgnoreCase)) return false;

            // The lazy basis group stops at the first '.' or ';' that is followed by whitespace
            // and then either a listed opening phrase or a letter run reaching a ':'. IgnoreCase
            // applies throughout, e.g. "Căn cứ Luật A; Xét đề nghị:" gives "Căn cứ Luật A", ';'
            // and "Xét đề nghị:".
            Match m = Regex.Match(txt, @"^(?<cancu>Căn cứ[\s\S]+?)(?<delim>[\.;])\s+(?<rest>(?:Sau khi|Để|Thực hiện|Theo đó|Nhằm|Xét|Nay|Công ty|Tổng công ty|Ban|Kính đề nghị|Đề nghị|Chúng tôi|[A-ZÀ-Ỹ][^\r\n]*[:]))", RegexOptions.IgnoreCase);
            if (m.Success)
            {
                string pot = m.Groups["cancu"].Value.Trim();
                // A candidate ending in the letters TP, GS or TS is refused, so a dot right after
                // those letters never splits the paragraph.
                if (!pot.EndsWith("TP", StringComparison.OrdinalIgnoreCase) && !pot.EndsWith("GS", StringComparison.OrdinalIgnoreCase) && !pot.EndsWith("TS", StringComparison.OrdinalIgnoreCase))
                {
                    canCuPart = pot;
                    delimiter = m.Groups["delim"].Value[0];
                    // The rest starts right after the untrimmed basis group and its delimiter,
                    // both of which begin at position 0.
                    restPart = txt.Substring(m.Groups["cancu"].Length + m.Groups["delim"].Length).Trim();
                    return true;
                }
            }

            // Fallback for text ending in ':' whose delimiter is not followed by whitespace, e.g.
            // "Căn cứ Luật A;Theo đề nghị:" is split at the ';'.
            if (txt.EndsWith(":"))
            {
                int splitIdx = -1;
                char delimChar = '\0';
                // Scans backward from just before the final colon for the last '.' or ';' not
                // preceded by "TP"; index 6 is the first position after the six characters of "Căn
                // cứ".
                for (int i = txt.Length - 2; i >= 6; i--)
                {
                    if (txt[i] == '.' || txt[i] == ';')
                    {
                        if (i < 2 || !txt.Substring(i - 2, 2).Equals("TP", StringComparison.OrdinalIgnoreCase))
                        {
                            splitIdx = i;
                            delimChar = txt[i];
                            break;
                        }
                    }
                }
                // Without a delimiter in that span, the text is left unsplit.
                if (splitIdx > 0)
                {
                    canCuPart = txt.Substring(0, splitIdx).Trim();
                    delimiter = delimChar;
                    restPart = txt.Substring(splitIdx + 1).Trim();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Scans body paragraphs that lie outside tables and before the report. It checks
        /// organisation-name capitalisation, signing prefixes, repeated spaces, the end marker,
        /// justification, first-line indent and spacing around punctuation, then checks how the
        /// "Căn cứ" paragraphs end.
        /// </summary>
        private static void CheckBodyAndSignature(Document doc, List<ErrorInfo> errors, Func<int, bool> isInsideTable = null, string docAllText = null)
        {
            try
            {
                // Rebuilds the same non-report table intervals that RunNativeChecker builds, for
                // callers that pass no predicate.
                if (isInsideTable == null)
                {
                    List<Tuple<int, int>> intervals = new List<Tuple<int, int>>();
                    try
                    {
                        for (int j = 1; j <= doc.Tables.Count; j++)
                        {
                            Table tbl = doc.Tables[j];
                            if (!IsSummaryTable(tbl)) intervals.Add(Tuple.Create(tbl.Range.Start, tbl.Range.End));
                        }
                    }
                    catch { }
                    isInsideTable = (pos) => {
                        for (int k = 0; k < intervals.Count; k++)
                        {
                            if (pos >= intervals[k].Item1 && pos < intervals[k].Item2) return true;
                        }
                        return false;
                    };
                }

                var signatureParas = new List<Paragraph>();
                int signatureCount = 0;
                Table signatureTable = null;

                // The signature table is the last non-report table with two or more columns that
                // contains a signing title, "NƠI NHẬN" or a signing prefix;
                // CheckSignatureAndPageSplit uses the same rule.
                for (int j = doc.Tables.Count; j >= 1; j--)
                {
                    Table tbl = doc.Tables[j];
                    if (IsSummaryTable(tbl)) continue;
                    try
                    {
                        if (tbl.Columns.Count >= 2)
                        {
                            string tTxt = NormalizeVietnamese(tbl.Range.Text).ToUpper();
                            if (tTxt.Contains("GIÁM ĐỐC") || tTxt.Contains("TRƯỞNG PHÒNG") || tTxt.Contains("CHỦ TỊCH") || tTxt.Contains("TRƯỞNG BAN") || tTxt.Contains("ĐỘI TRƯỞNG") || tTxt.Contains("NƠI NHẬN") || tTxt.Contains("KT.") || tTxt.Contains("TL.") || tTxt.Contains("TM."))
                            {
                                signatureTable = tbl;
                                break;
                            }
                        }
                    }
                    catch { }
                }

                // Despite its name, this holds the report's start position, used with the same
                // ten-character slack as IsSummaryTableRange.
                int summaryEnd = GetSummaryTableStart(doc);

                // Paragraphs are copied once so that the loops below can index them and look
                // ahead.
                var allParas = new List<Paragraph>();
                foreach (Paragraph p in doc.Paragraphs)
                {
                    allParas.Add(p);
                }

                Paragraph signatureStartPara = null;
                // The last non-empty paragraph outside tables, before the report and before the
                // signature table, is the one place where the end marker is allowed.
                for (int i = allParas.Count - 1; i >= 0; i--)
                {
                    Paragraph p = allParas[i];
                    Microsoft.Office.Interop.Word.Range rng = p.Range;

                    if (rng.Start >= summaryEnd - 10 || isInsideTable(rng.Start)) continue;
                    if (signatureTable != null && rng.Start >= signatureTable.Range.Start) continue;

                    string txt = rng.Text != null ? rng.Text.Replace("\r", "").Replace("\x07", "").Replace("\n", "").Trim() : "";
                    if (txt.Length > 0)
                    {
                        signatureStartPara = p;
                        break;
                    }
                }

                int signatureBorderStart = (signatureStartPara != null) ? signatureStartPara.Range.Start : -1;

                // Among the first 30 paragraphs outside tables, an exact document-type heading and
                // the next non-empty paragraph within three are recorded by start position, which
                // exempts them from the body rules.
                var potentialTitles = new HashSet<int>();
                int scanLimit = Math.Min(allParas.Count, 30);
                for (int i = 0; i < scanLimit; i++)
                {
                    Paragraph p = allParas[i];
                    Microsoft.Office.Interop.Word.Range rng = p.Range;
                    if (isInsideTable(rng.Start)) continue;

                    string txt = NormalizeVietnamese(rng.Text).Trim();
                    if (string.IsNullOrEmpty(txt)) continue;

                    string upper = txt.ToUpper();
                    bool isPotential = upper == "QUYẾT ĐỊNH" || upper.StartsWith("QUYẾT ĐỊNH:") ||
                                       upper == "TỜ TRÌNH" || upper == "BÁO CÁO" || upper == "THÔNG BÁO" ||
                                       upper == "CHỈ THỊ" || upper == "KẾ HOẠCH" || upper == "PHƯƠNG ÁN" ||
                                       upper == "BIÊN BẢN" || upper == "QUY CHẾ" || upper == "QUY ĐỊNH" ||
                                       upper == "HƯỚNG DẪN" || upper == "CHƯƠNG TRÌNH" || upper == "ĐỀ ÁN";
                    if (isPotential)
                    {
                        potentialTitles.Add(rng.Start);
                        for (int k = i + 1; k <= Math.Min(i + 3, allParas.Count - 1); k++)
                        {
                            Paragraph nextP = allParas[k];
                            string nextTxt = NormalizeVietnamese(nextP.Range.Text).Trim();
                            if (!string.IsNullOrEmpty(nextTxt))
                            {
                                potentialTitles.Add(nextP.Range.Start);
                                break;
                            }
                        }
                    }
                }

                foreach (Paragraph p in allParas)
                {

                    Microsoft.Office.Interop.Word.Range rng = p.Range;

                    // Paragraphs from ten characters before the report onward are skipped.
                    if (rng.Start >= summaryEnd - 10) continue; // BỎ QUA BẢNG TỔNG HỢP

                    // BỎ QUA ĐOẠN VĂN NẰM BÊN TRONG BẢNG (như bảng Trích yếu v/v)
                    if (isInsideTable(rng.Start)) continue;

                    string rawTxt = rng.Text;
                    if (string.IsNullOrEmpty(rawTxt)) continue;
                    string txt = NormalizeVietnamese(rawTxt);
                    // Paragraphs shorter than three characters after trimming are skipped.
                    if (txt.Length < 3) continue;

                    // signatureParas collects every "Căn cứ" paragraph in document order, for the
                    // ending check after the loop.
                    if (txt.StartsWith("Căn cứ", StringComparison.OrdinalIgnoreCase))
                    {
                        signatureParas.Add(p);
                    }

                    // BẮT LỖI VIẾT SAI HOA/THƯỜNG CỦA TÊN ĐƠN VỊ (EVN, BỘ, TỔNG CÔNG TY...)
                    if (txt.IndexOf("miền bắc", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        // For each of these fixed organisation names, a cheap IndexOf test gates a
                        // case-insensitive regex. A match is reported unless it equals the
                        // expected mixed-case form or the all-capitals form exactly.
                        MatchCollection mcTct = Regex.Matches(txt, @"\b(tổng\s+công\s+ty\s+điện\s+lực\s+miền\s+bắc)\b", RegexOptions.IgnoreCase);
                        foreach (Match m in mcTct)
                        {
                            string found = m.Value;
                            if (found != "Tổng công ty Điện lực miền Bắc" && found != "TỔNG CÔNG TY ĐIỆN LỰC MIỀN BẮC")
                            {
                                errors.Add(new ErrorInfo("TEXT", found, "CQ05", "Tên Tổng công ty sai chữ hoa/thường (chữ 'Bắc' phải viết hoa)",
                                    "Tổng công ty Điện lực miền Bắc", found, ""));
                            }
                        }
                    }

                    if (txt.IndexOf("công thương", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        // The same rule applies to the next fixed name, and to the two after it.
                        MatchCollection mcSo = Regex.Matches(txt, @"\b(sở\s+công\s+thương)\b", RegexOptions.IgnoreCase);
                        foreach (Match m in mcSo)
                        {
                            string found = m.Value;
                            if (found != "Sở Công Thương" && found != "SỞ CÔNG THƯƠNG")
                            {
                                errors.Add(new ErrorInfo("TEXT", found, "CQ05b", "Tên Sở sai chữ hoa/thường (phải là 'Sở Công Thương')",
                                    "Sở Công Thương", found, ""));
                            }
                        }
                    }

                    if (txt.IndexOf("ninh bình", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        MatchCollection mcCty = Regex.Matches(txt, @"\b(công\s+ty\s+điện\s+lực\s+ninh\s+bình)\b", RegexOptions.IgnoreCase);
                        foreach (Match m in mcCty)
                        {
                            string found = m.Value;
                            if (found != "Công ty Điện lực Ninh Bình" && found != "CÔNG TY ĐIỆN LỰC NINH BÌNH")
                            {
                                errors.Add(new ErrorInfo("TEXT", found, "CQ05c", "Tên Công ty sai chữ hoa/thường (phải là 'Công ty Điện lực Ninh Bình')",
                                    "Công ty Điện lực Ninh Bình", found, ""));
                            }
                        }
                    }

                    if (txt.IndexOf("việt nam", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        MatchCollection mcTd = Regex.Matches(txt, @"\b(tập\s+đoàn\s+điện\s+lực\s+việt\s+nam)\b", RegexOptions.IgnoreCase);
                        foreach (Match m in mcTd)
                        {
                            string found = m.Value;
                            if (found != "Tập đoàn Điện lực Việt Nam" && found != "TẬP ĐOÀN ĐIỆN LỰC VIỆT NAM")
                            {
                                errors.Add(new ErrorInfo("TEXT", found, "CQ05d", "Tên Tập đoàn sai chữ hoa/thường (phải là 'Tập đoàn Điện lực Việt Nam')",
                                    "Tập đoàn Điện lực Việt Nam", found, ""));
                            }
                        }
                    }

                    // KIỂM TRA ĐỊNH DẠNG EVNNPC (Chữ 'NPC' phải in nghiêng)
                    if (rawTxt.Contains("EVNNPC"))
                    {
                        // Paragraphs containing the token in exact case go to CheckEVNNPCItalic
                        // for per-letter italic checks.
                        CheckEVNNPCItalic(p, errors);
                    }

                    // BẮT LỖI KHÔNG GÕ DẤU CÁCH SAU KT./TM./TL./TUQ.
                    if (txt.IndexOf("KT.", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        txt.IndexOf("TM.", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        txt.IndexOf("TL.", StringComparison.OrdinalIgnoreCase) >= 0 ||
                        txt.IndexOf("TUQ.", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        // Pattern: (KT|TM|TL|TUQ)\.(ChuCaiHoa...) - bắt cả khoảng trắng giữa
                        Match mStick = Regex.Match(txt, @"\b(KT|TM|TL|TUQ)\.([A-ZÀ-Ỹ]+(?:\s+[A-ZÀ-Ỹ]+)*)");
                        // Only the first match per paragraph is reported, and the prefix itself
                        // must be upper case. The class [A-ZÀ-Ỹ] spans code points U+00C0 to
                        // U+1EF8, which also include many lower-case accented letters. For
                        // example, "KT.GIÁM ĐỐC" gives the expected form "KT. GIÁM ĐỐC".
                        if (mStick.Success)
                        {
                            string wholeVal = mStick.Value;
                            string groupPrefix = mStick.Groups[1].Value;
                            string groupPos = mStick.Groups[2].Value;
                            string normalized = groupPrefix + ". " + groupPos;

                            errors.Add(new ErrorInfo("TEXT", wholeVal, "KY09", "Quyền hạn ký dính liền chức vụ (thiếu dấu cách sau '.')",
                                normalized, wholeVal, ""));
                        }
                    }

                    // BẮT LỖI GÕ CÁCH LIÊN TIẾP (Nhiều dấu cách liên tiếp)
                    if (Regex.IsMatch(txt, @"\S\s{2,}\S"))
                    {
                        // The target is two spaces, which HighlightErrorsInDoc treats as a request
                        // to colour every double space in the document.
                        errors.Add(new ErrorInfo("TEXT", "  ", "ND05", "Nhiều dấu cách liên tiếp",
                            "Chỉ 1 dấu cách giữa các từ", "1 đoạn có 2+ dấu cách", ""));
                    }

                    // --- KIỂM TRA KÝ HIỆU KẾT THÚC VĂN BẢN ---
                    bool hasEnding = (txt.Contains("./.") || txt.Contains("./") ||
                                     txt.Contains(". /.") || txt.Contains(". / .") || txt.Contains("/./"));
                    // "./" is contained in "./.", so any paragraph holding the standard marker
                    // counts, and each such paragraph raises signatureCount.
                    if (hasEnding)
                    {
                        signatureCount++;
                        // Only the paragraph found as the last body paragraph may carry the
                        // marker; a marker anywhere else is reported as KT05.
                        bool isAtSignatureStart = (signatureBorderStart >= 0 && rng.Start == signatureBorderStart);
                        if (isAtSignatureStart)
                        {
                            string cleanTrim = txt.Replace("\r", "").Replace("\x07", "").Replace("\n", "").Trim();
                            bool isWeird = false;
                            // In the allowed paragraph, text ending exactly in "./." passes, while
                            // an ending such as ". /.", "/./" or a bare "./" is reported as KT02.
                            if (!cleanTrim.EndsWith("./.") && (cleanTrim.EndsWith(". /.") || cleanTrim.EndsWith(". / .") || cleanTrim.EndsWith("/./") || (cleanTrim.EndsWith("./") && !cleanTrim.EndsWith("./.")) || (cleanTrim.EndsWith("/.") && !cleanTrim.EndsWith("./.")) || cleanTrim.EndsWith(". /")))
                            {
                                isWeird = true;
                            }
                            if (isWeird)
                            {
                                errors.Add(new ErrorInfo("TEXT", "./", "KT02", "Ký hiệu kết thúc văn bản sai định dạng (phải là './.')",
                                    "./.", cleanTrim, ""));
                            }
                        }
                        else
                        {
                            // The target names the exact marker when it is present, so that
                            // highlighting can find it.
                            string foundStr = txt.Contains("./.") ? "./." : "./";
                            errors.Add(new ErrorInfo("TEXT", foundStr, "KT05", "Ký hiệu './.' xuất hiện sai vị trí (chỉ được xuất hiện 1 lần duy nhất ở cuối nội dung)",
                                "Chỉ đặt 1 ký hiệu './.' ở cuối nội dung", txt, ""));
                        }
                    }
                    // Headings and opening phrases are exempt from the alignment and indent rules
                    // below.
                    bool isParagraphHeading = potentialTitles.Contains(rng.Start) ||
                                              txt.StartsWith("Căn cứ", StringComparison.OrdinalIgnoreCase) ||
                                              txt.StartsWith("Kính gửi", StringComparison.OrdinalIgnoreCase) ||
                                              txt.StartsWith("Nơi nhận", StringComparison.OrdinalIgnoreCase) ||
                                              txt.StartsWith("V/v", StringComparison.OrdinalIgnoreCase) ||
                                              txt.StartsWith("Về việc", StringComparison.OrdinalIgnoreCase) ||
                                              txt.StartsWith("Điều ", StringComparison.OrdinalIgnoreCase) ||
                                              txt.StartsWith("Chương ", StringComparison.OrdinalIgnoreCase) ||
                                              txt.StartsWith("Mục ", StringComparison.OrdinalIgnoreCase) ||
                                              txt.StartsWith("Phần ", StringComparison.OrdinalIgnoreCase);

                    // Only paragraphs longer than 45 characters count as body text here.
                    if (txt.Length > 45 && !isParagraphHeading)
                    {
                        if (p.Alignment != WdParagraphAlignment.wdAlignParagraphJustify)
                        {
                            errors.Add(new ErrorInfo("TEXT", txt.Length > 25 ? txt.Substring(0, 25) : txt, "N04", "Đoạn văn nội dung không căn đều 2 bên (Justify)",
                                "Căn đều (Justify)", "Chưa căn đều", ""));
                        }

                        // First-line indent in centimetres. Zero or negative indents pass;
                        // positive ones must be 0.9–1.35 cm, e.g. 0.5 cm fails and 1.27 cm passes.
                        float indLeftContent = p.FirstLineIndent / 28.3465f;
                        if (indLeftContent > 0.05f)
                        {
                            if (indLeftContent < 0.9f || indLeftContent > 1.35f)
                                errors.Add(new ErrorInfo("TEXT", txt.Length > 25 ? txt.Substring(0, 25) : txt, "N03", "Thụt lùi đầu dòng sai quy định (phải 1.0cm hoặc 1.27cm)",
                                    "1.0cm hoặc 1.27cm", string.Format("{0:F2}cm", indLeftContent), ""));
                        }

                        // Kiểm tra khoảng trắng trước dấu phẩy
                        if (txt.Contains(" ,"))
                        {
                            errors.Add(new ErrorInfo("TEXT", " ,", "N05a", "Thừa khoảng trắng trước dấu phẩy",
                                ", ", " ,", ""));
                        }

                        // Kiểm tra thiếu khoảng trắng sau dấu chấm (bỏ qua số thập phân "1.0", ".doc", "./")
                        Match mDotSpace = Regex.Match(txt, @"\.(?![/.0-9\s])[A-ZÀ-Ỹ]");
                        // A dot followed directly by a capital letter, e.g. "ngày.Theo" gives the
                        // target ".T" and the expected ". T". Decimals and "./" never match,
                        // because a letter must follow the dot.
                        if (mDotSpace.Success)
                        {
                            errors.Add(new ErrorInfo("TEXT", mDotSpace.Value, "N05b", "Thiếu khoảng trắng sau dấu chấm",
                                ". " + mDotSpace.Value.Substring(1), mDotSpace.Value, ""));
                        }
                    }
                }

                // This adds one overall entry with the count, on top of the KT05 raised for each
                // misplaced marker.
                if (signatureCount > 1)
                {
                    errors.Add(new ErrorInfo("TEXT", "./.", "KT05", "Có nhiều hơn 1 ký hiệu kết thúc văn bản",
                        "Duy nhất 1 ký hiệu './.' ở cuối nội dung", string.Format("Có {0} ký hiệu kết thúc", signatureCount), ""));
                }

                // KIỂM TRA CÁC ĐOẠN VĂN CĂN CỨ KẾT THÚC BẰNG DẤU ; (TRỪ ĐOẠN CUỐI CÙNG LÀ DẤU .)
                if (signatureParas.Count > 0)
                {
                    // Every basis except the last must end with ';', and the last with '.'. When a
                    // paragraph continues past its basis, the delimiter found by
                    // TrySplitCanCuParagraph is judged instead of the paragraph's last character.
                    for (int j = 0; j < signatureParas.Count; j++)
                    {
                        Paragraph p = signatureParas[j];
                        string txt = NormalizeVietnamese(p.Range.Text).Replace("\r", "").Replace("\x07", "").Trim();
                        bool isLast = (j == signatureParas.Count - 1);

                        string splitCanCu;
                        char mainDelim;
                        string restPart;
                        bool isSplit = TrySplitCanCuParagraph(txt, out splitCanCu, out mainDelim, out restPart);

                        if (!isLast)
                        {
                            // For example, "Căn cứ Luật A;" passes as a middle basis, while "Căn
                            // cứ Luật A," yields CC01 with its last 25 characters as the target.
                            char getEnding = isSplit ? mainDelim : (txt.Length > 0 ? txt[txt.Length - 1] : '\0');
                            if (getEnding != ';')
                            {
                                string pErrContent = isSplit ? splitCanCu : txt;
                                if (pErrContent.Length > 25) pErrContent = pErrContent.Substring(pErrContent.Length - 25);
                                errors.Add(new ErrorInfo("TEXT", pErrContent, "CC01", "Căn cứ phải kết thúc bằng dấu ;",
                                    "Kết thúc bằng dấu ; (QĐ 739 / NĐ 30)", "'" + pErrContent + "' không có dấu ;", ""));
                            }
                        }
                        else
                        {
                            char getEnding = isSplit ? mainDelim : (txt.Length > 0 ? txt[txt.Length - 1] : '\0');
                            if (getEnding != '.')
                            {
                                string pErrContent = isSplit ? splitCanCu : txt;
                                if (pErrContent.Length > 25) pErrContent = pErrContent.Substring(pErrContent.Length - 25);
                                errors.Add(new ErrorInfo("TEXT", pErrContent, "CC01", "Căn cứ cuối cùng phải kết thúc bằng dấu .",
                                    "Kết thúc bằng dấu . (QĐ 739 / NĐ 30)", "'" + pErrContent + "' không có dấu .", ""));
                            }
                        }
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// Checks each exact-case occurrence of the six-letter token in the paragraph: its first
        /// three letters must be upright and its last three italic.
        /// </summary>
        private static void CheckEVNNPCItalic(Paragraph p, List<ErrorInfo> errors)
        {
            try
            {
                // A duplicate range is searched so the paragraph's own range is untouched; each
                // successful Execute moves rng onto the match.
                Range rng = p.Range.Duplicate;
                Find find = rng.Find;
                find.ClearFormatting();
                find.Text = "EVNNPC";
                find.MatchCase = true;
                find.Forward = true;
                find.Wrap = WdFindWrap.wdFindStop;

                while (find.Execute())
                {
                    // Stops when a match begins at or past the paragraph's end, so only this
                    // paragraph is judged.
                    if (rng.Start >= p.Range.End) break;
                    Microsoft.Office.Interop.Word.Range evnRng = p.Range.Document.Range(rng.Start, rng.Start + 3);
                    Microsoft.Office.Interop.Word.Range npcRng = p.Range.Document.Range(rng.Start + 3, rng.End);

                    bool evnIsNormal = evnRng.Font.Italic == 0;
                    int italicVal = npcRng.Font.Italic;
                    // 9999999 is Word's undefined value for mixed italic, so partly italic letters
                    // do not count as italic.
                    bool npcIsItalic = (italicVal != 0 && italicVal != 9999999);

                    if (!evnIsNormal || !npcIsItalic)
                    {
                        // The preview takes four characters on each side, clipped to the paragraph
                        // without its mark; an empty preview falls back to the token itself.
                        int expandStart = Math.Max(p.Range.Start, rng.Start - 4);
                        int expandEnd = Math.Min(p.Range.End - 1, rng.End + 4);
                        string preview = p.Range.Document.Range(expandStart, expandEnd).Text ?? "EVNNPC";
                        preview = preview.Replace("\r", "").Replace("\x07", "").Trim();
                        if (string.IsNullOrEmpty(preview)) preview = "EVNNPC";
                        errors.Add(new ErrorInfo("TEXT", preview, "CQ06", "EVNNPC: chữ 'NPC' phải in nghiêng (EVNNPC)", "EVN in đứng, NPC in nghiêng",
                            npcIsItalic ? "'EVN' bị in nghiêng" : "'NPC' không in nghiêng", ""));
                        // Only the first faulty occurrence in the paragraph is reported.
                        break;
                    }
                    // Collapsing moves the search start past the match.
                    rng.Collapse(WdCollapseDirection.wdCollapseEnd);
                }
            }
            catch { }
        }

        /// <summary>
        /// Finds the recipient block ("Nơi nhận:") in the first table that holds it, or otherwise
        /// in plain paragraphs. It checks the label's formatting and indent, then checks each
        /// recipient line listed below it.
        /// </summary>
        private static void CheckNoiNhan(Document doc, List<ErrorInfo> errors, string docAllText = null)
        {
            try
            {
                // Reads the full text only when the caller passes none.
                if (docAllText == null)
                {
                    try { docAllText = doc.Content.Text ?? ""; } catch { }
                }

                // Documents without the phrase are skipped.
                if (docAllText.IndexOf("Nơi nhận", StringComparison.OrdinalIgnoreCase) < 0)
                    return;

                bool hasNoiNhan = false;
                var noiNhanList = new List<string>();

                // 1. TÌM TRONG BẢNG NỘI DUNG (Tables)
                if (doc.Tables != null && doc.Tables.Count > 0)
                {
                    // Tables are tried in order, and the first one with a matching cell is used.
                    for (int i = 1; i <= doc.Tables.Count; i++)
                    {
                        Table tbl = doc.Tables[i];
                        if (IsSummaryTable(tbl)) continue;

                        try
                        {
                            if (tbl.Range.Text.IndexOf("Nơi nhận", StringComparison.OrdinalIgnoreCase) < 0)
                                continue;
                        }
                        catch { }

                        Cell targetCell = null;
                        try
                        {
                            // Cell (1,1) is tried first; otherwise every cell is scanned row by
                            // row and the first match wins.
                            Cell testCell = tbl.Cell(1, 1);
                            if (testCell.Range.Text != null && testCell.Range.Text.IndexOf("Nơi nhận", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                targetCell = testCell;
                            }
                        }
                        catch { }

                        if (targetCell == null)
                        {
                            try
                            {
                                for (int r = 1; r <= tbl.Rows.Count; r++)
                                {
                                    for (int c = 1; c <= tbl.Columns.Count; c++)
                                    {
                                        try
                                        {
                                            Cell cAuto = tbl.Cell(r, c);
                                            if (cAuto.Range.Text != null && cAuto.Range.Text.IndexOf("Nơi nhận", StringComparison.OrdinalIgnoreCase) >= 0)
                                            {
                                                targetCell = cAuto;
                                                break;
                                            }
                                        }
                                        catch { }
                                    }
                                    if (targetCell != null) break;
                                }
                            }
                            catch { }
                        }

                        if (targetCell != null)
                        {
                            hasNoiNhan = true;
                            
                            // Kiểm tra vị trí thụt lề của bảng và ô nội dung
                            float ctLeftPad = targetCell.LeftPadding;
                            float tblLeftInd = 0f;
                            try { tblLeftInd = tbl.Rows.LeftIndent; } catch { }

                            Paragraph cellFirstPara = (targetCell.Range.Paragraphs.Count > 0) ? targetCell.Range.Paragraphs[1] : null;
                            float cellIndent = (cellFirstPara != null) ? cellFirstPara.LeftIndent : 0f;

                            // Cell padding, row indent and first-paragraph indent are added
                            // together. Any one of them over 1 pt is reported, with the sum shown
                            // in mm, e.g. 5.4 pt of padding alone gives 1.9 mm.
                            float totalIndent = ctLeftPad + tblLeftInd + cellIndent;
                            if (ctLeftPad > 1f || tblLeftInd > 1f || cellIndent > 1f)
                            {
                                errors.Add(new ErrorInfo("TEXT", "Nơi nhận:", "NN00",
                                    "Từ 'Nơi nhận:' bị thụt lề (phải sát lề trái, thẳng hàng với mép bảng và văn bản bên trên)",
                                    "Sát lề trái, thẳng hàng (0mm)",
                                    string.Format("Bị thụt lề {0:F1}mm", totalIndent / CheckerEngine.MM_TO_PT),
                                    string.Format("Bảng {0}", i)));
                            }

                            bool isInsideNoiNhanSection = false;
                            // Every non-empty paragraph after the label line in the same cell
                            // counts as a recipient line.
                            foreach (Paragraph p in targetCell.Range.Paragraphs)
                            {
                                string txt = NormalizeVietnamese(p.Range.Text).Trim();
                                if (txt.StartsWith("Nơi nhận:", StringComparison.OrdinalIgnoreCase))
                                {
                                    isInsideNoiNhanSection = true;
                                    if (p.Range.Font.Italic == 0 || p.Range.Font.Bold == 0)
                                    {
                                        errors.Add(new ErrorInfo("TEXT", "Nơi nhận:", "NN01",
                                            "Từ 'Nơi nhận:' phải in đậm và in nghiêng",
                                            "In đậm, in nghiêng (cỡ 12)",
                                            "Chưa đúng định dạng", ""));
                                    }
                                }
                                else if (isInsideNoiNhanSection && !string.IsNullOrEmpty(txt))
                                {
                                    noiNhanList.Add(txt);
                                }
                            }
                            // Only the first table that holds the label is checked.
                            break;
                        }
                    }
                }

                // 2. FALLBACK TÌM PARAGRAPH LỚP NGOÀI
                if (!hasNoiNhan)
                {
                    // Fallback over all paragraphs when no table holds the label; collection stops
                    // at the first line that IsSignatureTitle accepts.
                    bool isInsideNoiNhanSectionFallback = false;
                    foreach (Paragraph p in doc.Paragraphs)
                    {
                        string txt = NormalizeVietnamese(p.Range.Text).Trim();
                        if (txt.StartsWith("Nơi nhận:", StringComparison.OrdinalIgnoreCase))
                        {
                            isInsideNoiNhanSectionFallback = true;
                            if (p.LeftIndent > 1.0f || p.FirstLineIndent > 1.0f)
                            {
                                errors.Add(new ErrorInfo("TEXT", "Nơi nhận:", "NN00",
                                    "Từ 'Nơi nhận:' bị thụt lề (phải sát lề trái, thẳng hàng với văn bản bên trên)",
                                    "Sát lề trái, thẳng hàng (0mm)",
                                    string.Format("Bị thụt lề {0:F1}mm", (p.LeftIndent + p.FirstLineIndent) / CheckerEngine.MM_TO_PT),
                                    ""));
                            }
                            if (p.Range.Font.Italic == 0 || p.Range.Font.Bold == 0)
                            {
                                errors.Add(new ErrorInfo("TEXT", "Nơi nhận:", "NN01",
                                    "Từ 'Nơi nhận:' phải in đậm và in nghiêng",
                                    "In đậm, in nghiêng (cỡ 12)",
                                    "Chưa đúng định dạng", ""));
                            }
                        }
                        else if (isInsideNoiNhanSectionFallback && !string.IsNullOrEmpty(txt))
                        {
                            // Because IsSignatureTitle accepts any line containing a title such as
                            // "GIÁM ĐỐC", a recipient line like "- Giám đốc Công ty;" ends the
                            // list here.
                            if (IsSignatureTitle(txt)) break;
                            noiNhanList.Add(txt);
                        }
                    }
                }

                // 3. KIỂM TRA DANH MỤC ĐƠN VỊ GẠCH ĐẦU DÒNG
                if (noiNhanList.Count > 0)
                {
                    // Each line must start with '-' or an en dash; every line but the last must
                    // end with ';', and the last with '.'. For example, "- Như trên;" followed by
                    // "- Lưu: VT." passes.
                    bool hasLuuVT = false;
                    for (int i = 0; i < noiNhanList.Count; i++)
                    {
                        string line = noiNhanList[i];
                        bool isLast = (i == noiNhanList.Count - 1);

                        // Both "Lưu: VT" and "Lưu:VT" count as the storage line.
                        if (line.IndexOf("Lưu: VT", StringComparison.OrdinalIgnoreCase) >= 0 ||
                            line.IndexOf("Lưu:VT", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            hasLuuVT = true;
                        }

                        if (!line.StartsWith("-") && !line.StartsWith("–"))
                        {
                            errors.Add(new ErrorInfo("TEXT", line.Length > 25 ? line.Substring(0, 25) : line, "NN02",
                                "Dòng nơi nhận thiếu gạch đầu dòng '-'",
                                "- [Nội dung]", line, ""));
                        }

                        if (!isLast)
                        {
                            if (!line.EndsWith(";"))
                            {
                                errors.Add(new ErrorInfo("TEXT", line.Length > 25 ? line.Substring(line.Length - 25) : line, "NN04",
                                    "Dòng nơi nhận phải kết thúc bằng dấu chấm phẩy ';'",
                                    "- [Nội dung];", line, ""));
                            }
                        }
                        else
                        {
                            if (!line.EndsWith("."))
                            {
                                errors.Add(new ErrorInfo("TEXT", line.Length > 25 ? line.Substring(line.Length - 25) : line, "NN06",
                                    "Dòng nơi nhận cuối cùng phải kết thúc bằng dấu chấm '.'",
                                    "- [Nội dung cuối].", line, ""));
                            }
                        }
                    }

                    // The storage line is demanded only when "GIÁM ĐỐC" appears anywhere in the
                    // text.
                    string upper = (docAllText ?? "").ToUpper();
                    if (upper.Contains("GIÁM ĐỐC") || upper.Contains("PHÓ GIÁM ĐỐC"))
                    {
                        if (!hasLuuVT)
                        {
                            errors.Add(new ErrorInfo("TEXT", "Nơi nhận:", "NN03",
                                "Thiếu '- Lưu: VT' trong danh sách nơi nhận (bắt buộc với công văn cấp Công ty)",
                                "- Lưu: VT, ...", "Không tìm thấy Lưu: VT", ""));
                        }
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// Returns true when the text contains one of the listed titles anywhere, or starts with a
        /// signing prefix; it is case-insensitive through the uppercase copy.
        /// </summary>
        private static bool IsSignatureTitle(string text)
        {
            if (string.IsNullOrEmpty(text)) return false;
            string upper = text.ToUpper();
            return upper.Contains("GIÁM ĐỐC") || upper.Contains("TRƯỞNG PHÒNG") ||
                   upper.Contains("CHỦ TỊCH") || upper.Contains("TRƯỞNG BAN") ||
                   upper.Contains("ĐỘI TRƯỞNG") ||
                   upper.StartsWith("KT.") || upper.StartsWith("TL.") ||
                   upper.StartsWith("TM.") || upper.StartsWith("TUQ.");
        }

        // ── Kiểm tra Chữ ký, Vị trí ký tên & Ngắt trang ──
        private static void CheckSignatureAndPageSplit(Document doc, List<ErrorInfo> errors, string docAllText)
        {
            // Finds the signature table and checks four things: that it sits on one page, that the
            // end marker is not on an earlier page, that the title and signer name are formatted
            // as required, and that 6–7 empty lines separate them.
            try
            {
                // 1. Tìm Table Chữ ký ở cuối văn bản (bỏ qua bảng tổng hợp ở cuối file)
                Table signatureTable = null;
                // Same selection rule as in CheckBodyAndSignature: the last qualifying non-report
                // table.
                for (int i = doc.Tables.Count; i >= 1; i--)
                {
                    Table tbl = doc.Tables[i];
                    if (IsSummaryTable(tbl)) continue;

                    try
                    {
                        if (tbl.Columns.Count >= 2)
                        {
                            string tTxt = NormalizeVietnamese(tbl.Range.Text).ToUpper();
                            if (tTxt.Contains("GIÁM ĐỐC") || tTxt.Contains("TRƯỞNG PHÒNG") || tTxt.Contains("CHỦ TỊCH") || tTxt.Contains("TRƯỞNG BAN") || tTxt.Contains("ĐỘI TRƯỞNG") || tTxt.Contains("NƠI NHẬN") || tTxt.Contains("KT.") || tTxt.Contains("TL.") || tTxt.Contains("TM."))
                            {
                                signatureTable = tbl;
                                break;
                            }
                        }
                    }
                    catch { }
                }

                if (signatureTable != null)
                {
                    int tblStart = signatureTable.Range.Start;
                    int tblEnd = signatureTable.Range.End;
                    // End points one past the table, so End − 1 is its last character; clamping to
                    // the start keeps an empty range valid.
                    int endSafe = Math.Max(tblStart, tblEnd - 1);

                    // a) Kiểm tra Ngắt trang Bảng chữ ký
                    int pageStart = (int)doc.Range(tblStart, tblStart).get_Information(WdInformation.wdActiveEndPageNumber);
                    int pageEnd = (int)doc.Range(endSafe, endSafe).get_Information(WdInformation.wdActiveEndPageNumber);

                    // b) Quét các ô ký trong bảng cuối
                    Cell cellRight = null;
                    // The signing block is read from the rightmost cell of row 1.
                    try { cellRight = signatureTable.Cell(1, signatureTable.Columns.Count); } catch { }

                    Paragraph pPosition = null;
                    string posText = "";
                    int posPage = 0;

                    Paragraph pName = null;
                    string nameText = "";
                    int namePage = 0;

                    int emptyLinesInRight = 0;
                    bool foundSignatureTitle = false;

                    if (cellRight != null)
                    {
                        foreach (Paragraph p in cellRight.Range.Paragraphs)
                        {
                            string rTxt = NormalizeVietnamese(p.Range.Text).Replace("\r", "").Replace("\x07", "").Replace("\n", "").Trim();
                            // When the table is on one page, every paragraph shares that page;
                            // only a split table asks Word for each paragraph's page.
                            int pPage = (pageStart == pageEnd) ? pageStart : (int)p.Range.get_Information(WdInformation.wdActiveEndPageNumber);

                            // The first title line becomes the position; later title lines set
                            // nothing new.
                            if (IsSignatureTitle(rTxt))
                            {
                                if (pPosition == null)
                                {
                                    pPosition = p;
                                    posText = rTxt;
                                    posPage = pPage;
                                }
                                foundSignatureTitle = true;
                            }
                            else if (foundSignatureTitle)
                            {
                                // After a title, empty paragraphs are counted, and the last
                                // non-title paragraph of three or more characters becomes the
                                // name, so later lines override earlier ones.
                                if (string.IsNullOrEmpty(rTxt))
                                {
                                    emptyLinesInRight++;
                                }
                                else if (rTxt.Length >= 3 && !IsSignatureTitle(rTxt))
                                {
                                    pName = p;
                                    nameText = rTxt;
                                    namePage = pPage;
                                }
                            }
                        }
                    }

                    // A split table, or a title and name on different pages, gives a single KY06.
                    if (pageStart != pageEnd || (posPage > 0 && namePage > 0 && posPage != namePage))
                    {
                        string pageErrDesc = "";
                        if (posPage > 0 && namePage > 0 && posPage != namePage)
                        {
                            pageErrDesc = string.Format("Chức vụ ký ở trang {0}, họ tên người ký ('{1}') ở trang {2}", posPage, string.IsNullOrEmpty(nameText) ? "Người ký" : nameText, namePage);
                        }
                        else
                        {
                            pageErrDesc = string.Format("Bảng chữ ký bị ngắt từ trang {0} sang trang {1}", pageStart, pageEnd);
                        }

                        // The highlight target falls back to the title, and then to "GIÁM ĐỐC",
                        // when no name was read.
                        string pageErrName = !string.IsNullOrEmpty(nameText) ? nameText : (!string.IsNullOrEmpty(posText) ? posText : "GIÁM ĐỐC");
                        errors.Add(new ErrorInfo("TEXT", pageErrName, "KY06",
                            "Bảng chữ ký bị ngắt sang 2 trang (phải nằm trọn vẹn trong cùng một trang)",
                            "Toàn bộ bảng ký nằm trong 1 trang duy nhất",
                            pageErrDesc, ""));
                    }

                    // c) Tìm vị trí dấu kết thúc văn bản './.' (đoạn cuối cùng chứa ký hiệu)
                    Paragraph pEndMarker = null;
                    // The last paragraph in the document whose text is a marker or ends with one
                    // is kept, because each match overwrites the previous one.
                    if (!string.IsNullOrEmpty(docAllText))
                    {
                        if (docAllText.Contains("./") || docAllText.Contains(". / ."))
                        {
                            foreach (Paragraph p in doc.Paragraphs)
                            {
                                string pTxt = NormalizeVietnamese(p.Range.Text).Replace("\r", "").Replace("\x07", "").Replace("\n", "").Trim();
                                // Nhận diện các cách viết ký hiệu kết thúc thường gặp
                                if (pTxt == "./." || pTxt == "./" || pTxt.EndsWith("./.") || pTxt.EndsWith("./") || pTxt.Contains("Trân trọng./."))
                                {
                                    pEndMarker = p;
                                }
                            }
                        }
                    }

                    if (pEndMarker != null)
                    {
                        int endMarkerPage = (int)pEndMarker.Range.get_Information(WdInformation.wdActiveEndPageNumber);
                        // Reported when the table starts on a later page than the marker.
                        if (pageStart > endMarkerPage)
                        {
                            errors.Add(new ErrorInfo("TEXT", "./.", "KY08",
                                "Dấu kết thúc './.' khác trang với bảng chữ ký (chữ ký mồ côi sang trang mới)",
                                "'./.' và bảng chữ ký phải cùng nằm trên một trang",
                                string.Format("'./.' ở trang {0}, bảng chữ ký ở trang {1}", endMarkerPage, pageStart), ""));
                        }
                    }

                    // d) Kiểm tra định dạng chức vụ & Tên người ký
                    if (pPosition != null && !string.IsNullOrEmpty(posText))
                    {
                        // A title equal to its upper-case form counts as upper case; partly bold
                        // titles pass the bold test.
                        bool isUpper = (posText == posText.ToUpper());
                        bool isBold = (pPosition.Range.Font.Bold != 0);
                        if (!isUpper || !isBold)
                        {
                            errors.Add(new ErrorInfo("TEXT", posText, "KY01",
                                "Chức vụ ký phải viết in hoa và in đậm",
                                "Chữ in hoa, đứng, in đậm (cỡ 13-14)",
                                posText, ""));
                        }
                    }

                    if (pName != null && !string.IsNullOrEmpty(nameText))
                    {
                        // An all-capitals name longer than three characters is reported as KY02.
                        if (nameText == nameText.ToUpper() && nameText.Length > 3)
                        {
                            errors.Add(new ErrorInfo("TEXT", nameText, "KY02",
                                "Họ tên người ký không được in hoa toàn bộ (phải viết hoa chữ cái đầu)",
                                "Viết hoa chữ cái đầu (Title Case), in đậm, đứng",
                                nameText + " (In hoa toàn bộ)", ""));
                        }
                        if (pName.Range.Font.Bold == 0)
                        {
                            errors.Add(new ErrorInfo("TEXT", nameText, "KY03",
                                "Họ tên người ký phải in đậm",
                                "In đậm, đứng (cỡ 13-14)",
                                nameText + " (Không in đậm)", ""));
                        }
                    }

                    // e) Kiểm tra khoảng cách giữa chức vụ & tên người ký (phải đúng 6-7 dòng)
                    if (pPosition != null && pName != null && pageStart == pageEnd)
                    {
                        // Checked only when the table is on one page, e.g. 5 empty lines give KY04
                        // and 8 give KY05.
                        if (emptyLinesInRight < 6)
                        {
                            errors.Add(new ErrorInfo("TEXT", posText, "KY04",
                                "Khoảng cách chữ ký quá ngắn (thiếu không gian ký và đóng dấu tròn cơ quan)",
                                "Khoảng cách từ 6 - 7 dòng trống",
                                string.Format("Chỉ có {0} dòng trống (chuẩn là 6 - 7 dòng)", emptyLinesInRight), ""));
                        }
                        else if (emptyLinesInRight > 7)
                        {
                            errors.Add(new ErrorInfo("TEXT", posText, "KY05",
                                "Khoảng cách chữ ký quá dài (dễ gây tràn trang hoặc ngắt đôi bảng ký)",
                                "Khoảng cách từ 6 - 7 dòng trống",
                                string.Format("Có {0} dòng trống (quá rộng, chuẩn là 6 - 7 dòng)", emptyLinesInRight), ""));
                        }
                    }
                }
            }
            catch { }
        }

        // ── Kiểm tra Quyền hạn ký dính liền chức vụ ──
        private static void CheckQuyenHanKy(Document doc, List<ErrorInfo> errors)
        {
            // Scans the whole document text line by line with six patterns, looking for signing
            // prefixes (KT, TM, TL, TUQ, Q) that are stuck to the title, spaced wrongly, written
            // in lower case or missing their dot.
            try
            {
                string docAllText = "";
                // Reads the text again rather than taking it from RunNativeChecker.
                try { docAllText = doc.Content.Text ?? ""; } catch { }

                // Quick check to skip regex processing if no authorized markers exist
                if (docAllText.IndexOf("KT.", StringComparison.OrdinalIgnoreCase) < 0 &&
                    docAllText.IndexOf("TL.", StringComparison.OrdinalIgnoreCase) < 0 &&
                    docAllText.IndexOf("TM.", StringComparison.OrdinalIgnoreCase) < 0 &&
                    docAllText.IndexOf("TUQ.", StringComparison.OrdinalIgnoreCase) < 0 &&
                    docAllText.IndexOf("Q.", StringComparison.OrdinalIgnoreCase) < 0 &&
                    docAllText.IndexOf("KT ", StringComparison.OrdinalIgnoreCase) < 0 &&
                    docAllText.IndexOf("TL ", StringComparison.OrdinalIgnoreCase) < 0 &&
                    docAllText.IndexOf("TM ", StringComparison.OrdinalIgnoreCase) < 0 &&
                    docAllText.IndexOf("TUQ ", StringComparison.OrdinalIgnoreCase) < 0)
                {
                    // Returns when no form of any prefix appears anywhere.
                    return;
                }

                // Title alternatives for the patterns that must be sure a title follows: the Q.
                // pattern and the missing-dot pattern.
                string positions = @"(?:GIÁM\s*ĐỐC|TỔNG\s*GIÁM\s*ĐỐC|TRƯỞNG\s*PHÒNG|PHÓ\s*GIÁM\s*ĐỐC|CHỦ\s*TỊCH|TRƯỞNG\s*BAN|PHÓ\s*BAN|HỘI\s*ĐỒNG|ỦY\s*BAN|BAN\s*GIÁM\s*ĐỐC|CỤC\s*TRƯỞNG|CHI\s*CỤC\s*TRƯỞNG|HIỆU\s*TRƯỞNG|ĐỘI\s*TRƯỞNG)";
                // One word of Vietnamese letters in either case; the patterns repeat it with
                // whitespace to take in the whole title.
                string nameChars = @"[A-ZÀÁẢÃẠĂẮẰẲẴẶÂẤẦẨẪẬĐÈÉẺẼẸÊẾỀỂỄỆÌÍỈĨỊÒÓỎÕỌÔỐỒỔỖỘƠỚỜỞỠỢÙÚỦŨỤƯỨỪỬỮỰỲÝỶỸỴa-zàáảãạăắằẳẵặâấầẩẫậđèéẻẽẹêếềểễệìíỉĩịòóỏõọôốồổỗộơớờởỡợùúủũụưứừửữựỳýỷỹỵ]+";

                // Case 1: Dính chức vụ (KT.GIÁM ĐỐC, TM.PHÓ GIÁM ĐỐC, TL.TRƯỞNG PHÒNG...)
                Regex rxStick = new Regex(@"\b(KT|TM|TL|TUQ)\.(" + nameChars + @"(?:\s+" + nameChars + @")*)");
                // The lone Q prefix matches only before a listed title, so text with "Q." followed
                // by other words does not match.
                Regex rxStickQ = new Regex(@"\b(Q)\.(" + positions + @"(?:\s+" + nameChars + @")*)");

                // Case 2: Có khoảng trắng trước dấu chấm (KT . GIÁM ĐỐC)
                Regex rxSpaceBefore = new Regex(@"\b(KT|TM|TL|TUQ)\s+\.\s*(" + nameChars + @"(?:\s+" + nameChars + @")*)");

                // Case 3: Có 2 dấu cách trở lên sau dấu chấm (KT.  GIÁM ĐỐC)
                Regex rxMultiSpace = new Regex(@"\b(KT|TM|TL|TUQ|Q)\.\s{2,}(" + nameChars + @"(?:\s+" + nameChars + @")*)");

                // Case 4: Viết thường hoặc không khớp chữ hoa (kt. giám đốc, Kt. Giám đốc, tl. phó phòng...)
                Regex rxLowercase = new Regex(@"\b(kt|Kt|tm|Tm|tl|Tl|tuq|Tuq|q)\.\s*(" + nameChars + @"(?:\s+" + nameChars + @")*)");

                // Case 5: Thiếu dấu chấm sau chữ viết tắt (KT GIÁM ĐỐC, TL PHÓ PHÒNG...)
                Regex rxMissingDot = new Regex(@"\b(KT|TM|TL|TUQ)\s+(" + positions + @"(?:\s+" + nameChars + @")*)");

                // Seeded with the KY09 targets already reported, and each matched text is then
                // added, so any one text is reported at most once across all patterns and lines.
                var seen = new HashSet<string>(errors.Where(e => e.Code == "KY09").Select(e => e.Target));

                Action<string, string> scanBlock = (rawText, loc) => {
                    if (string.IsNullOrEmpty(rawText)) return;
                    // Splits on paragraph marks, line feeds and cell marks, dropping the empty
                    // pieces.
                    string[] lines = rawText.Split(new[] { "\r", "\n", "\x07" }, StringSplitOptions.RemoveEmptyEntries);
                    
                    foreach (var line in lines)
                    {
                        string lineStr = line.Trim();
                        if (string.IsNullOrEmpty(lineStr)) continue;
                        // Dash lines are recipient entries; these, the storage line and the motto
                        // are skipped.
                        if (lineStr.StartsWith("-") || lineStr.StartsWith("–")) continue; // Bỏ qua Nơi nhận
                        if (lineStr.Contains("Lưu: VT") || lineStr.Contains("Lưu : VT") || lineStr.Contains("Lưu:VT")) continue; // Bỏ Lưu VT
                        if (lineStr.Contains("Độc lập - Tự do - Hạnh phúc")) continue;

                        // Runs one pattern over the current line and turns each new match into a
                        // KY09 entry, with the prefix upper-cased and one space after the dot.
                        Action<Regex, string, bool> processRx = (rx, desc, isQ) => {
                            foreach (Match m in rx.Matches(lineStr))
                            {
                                string found = m.Value.Trim();
                                if (seen.Contains(found)) continue;
                                seen.Add(found);

                                // For example, "kt. giám đốc" gives the expected form "KT. giám
                                // đốc"; only the prefix case is corrected.
                                string prefix = isQ ? "Q" : m.Groups[1].Value.ToUpper();
                                string pos = (isQ ? m.Groups[2].Value : m.Groups[2].Value).Trim();

                                string normalized = prefix + ". " + pos;
                                errors.Add(new ErrorInfo("TEXT", found, "KY09", desc, normalized, found, loc));
                            }
                        };

                        // The patterns run in this order, so a text matched by an earlier pattern
                        // is reported under that pattern's description. The lower-case pattern
                        // also matches a correctly spaced "Kt. Giám đốc", so the prefix's case
                        // alone triggers it.
                        processRx(rxStick, "Quyền hạn ký dính liền chức vụ (thiếu dấu cách sau '.')", false);
                        processRx(rxStickQ, "Quyền hạn ký dính liền chức vụ (thiếu dấu cách sau '.')", true);
                        processRx(rxSpaceBefore, "Quyền hạn ký có khoảng trắng trước dấu '.'", false);
                        processRx(rxMultiSpace, "Quyền hạn ký có nhiều hơn 1 dấu cách sau '.'", false);
                        processRx(rxLowercase, "Quyền hạn ký viết thường (phải in hoa)", false);
                        processRx(rxMissingDot, "Quyền hạn ký thiếu dấu '.' sau chữ viết tắt", false);
                    }
                    return;
                };

                // The whole document is scanned as one block, and the label is passed as each
                // entry's last argument.
                scanBlock(docAllText, "Khối chữ ký");
            }
            catch { }
        }

        // ── Kiểm tra Font toàn văn bản (phải là Times New Roman) ──
        private static void CheckAllFontTimesNewRoman(Document doc, List<ErrorInfo> errors)
        {
            // Reports the first paragraph outside the report whose font name does not contain
            // "times", and stops at that one finding.
            try
            {
                // Nếu mặc định của cả văn bản đã là Times New Roman, thoát ngay lập tức
                string docGlobalFont = "";
                // Word returns an empty name when a range mixes fonts, so a document with mixed
                // fonts goes on to the per-paragraph scan.
                try { docGlobalFont = doc.Content.Font.Name; } catch { }
                if (!string.IsNullOrEmpty(docGlobalFont) && docGlobalFont.IndexOf("times", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return;
                }

                // Truy quét từng đoạn (Paragraph) để bắt lỗi font
                int summaryStart = GetSummaryTableStart(doc);
                foreach (Paragraph p in doc.Paragraphs)
                {
                    try
                    {
                        // A paragraph with mixed fonts also has an empty name and is passed over.
                        string fontName = p.Range.Font.Name;
                        if (!string.IsNullOrEmpty(fontName) && fontName.IndexOf("times", StringComparison.OrdinalIgnoreCase) < 0)
                        {
                            Microsoft.Office.Interop.Word.Range pRng = p.Range;
                            // Skips report paragraphs, with the same ten-character slack.
                            if (summaryStart > 0 && pRng.Start >= summaryStart - 10) continue;

                            // Bỏ qua các đoạn trống hoặc chỉ toàn khoảng trắng/dòng xuống dòng "\r"
                            string txt = pRng.Text;
                            // Paragraphs of two characters or fewer after trimming are ignored.
                            if (string.IsNullOrEmpty(txt) || txt.Trim().Length <= 2) continue;

                            string displayText = NormalizeVietnamese(txt);
                            errors.Add(new ErrorInfo("TEXT", (displayText.Length > 20 ? displayText.Substring(0, 20) : displayText),
                                "F01", "Font chữ không phải Times New Roman", "Times New Roman", fontName, ""));
                            break; // Chỉ báo lỗi font đầu tiên phát hiện được
                        }
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks the first subject line ("v/v" or "về việc") among the first 35 paragraphs. The
        /// rules are: correct capitalisation, no final dot, a lower-case first letter of the
        /// subject unless it starts with an allowed keyword, and, for the "V/v" form, no bold or
        /// italic.
        /// </summary>
        private static void CheckTrichYeu(Document doc, List<ErrorInfo> errors, string docAllText)
        {
            try
            {
                if (string.IsNullOrEmpty(docAllText)) return;
                // Documents containing neither phrase are skipped.
                if (docAllText.IndexOf("v/v", StringComparison.OrdinalIgnoreCase) < 0 &&
                    docAllText.IndexOf("về việc", StringComparison.OrdinalIgnoreCase) < 0)
                    return;

                int paraScan = 0;
                foreach (Paragraph p in doc.Paragraphs)
                {
                    paraScan++;
                    if (paraScan > 35) break;

                    string raw = p.Range.Text;
                    if (string.IsNullOrEmpty(raw)) continue;
                    string txt = NormalizeVietnamese(raw).Trim();
                    if (string.IsNullOrEmpty(txt)) continue;

                    string lower = txt.ToLower();
                    // The start test is case-insensitive, and only the first matching paragraph is
                    // checked.
                    if (lower.StartsWith("v/v") || lower.StartsWith("về việc"))
                    {
                        // 1. Kiểm tra viết hoa chính xác chữ "v", "V/v" hoặc "Về việc"
                        if (txt.StartsWith("v/v"))
                        {
                            // "v/v" and "V/V" are flagged; "V/v" passes.
                            errors.Add(new ErrorInfo("TEXT", txt.Length > 25 ? txt.Substring(0, 25) : txt, "VV01", "Trích yếu sai định dạng 'v/v' (chữ V đầu phải viết hoa)",
                                "V/v", txt, ""));
                        }
                        else if (txt.StartsWith("V/V"))
                        {
                            errors.Add(new ErrorInfo("TEXT", txt.Length > 25 ? txt.Substring(0, 25) : txt, "VV01", "Trích yếu sai định dạng 'V/V' (chữ v sau phải viết thường)",
                                "V/v", txt, ""));
                        }

                        // 2. Kiểm tra đuôi bắt buộc không có dấu chấm
                        if (txt.EndsWith("."))
                        {
                            // The target is the last 25 characters, so that highlighting finds the
                            // end of the line.
                            string tailFragment = txt.Length > 25 ? txt.Substring(txt.Length - 25) : txt;
                            errors.Add(new ErrorInfo("TEXT", tailFragment, "VV03", "Trích yếu không được có dấu chấm cuối câu",
                                "Không có dấu chấm ở cuối (Điều 9 QĐ 739)", tailFragment, ""));
                        }

                        // 3. Kiểm tra chữ cái đầu phải viết thường sau V/v (trừ khi là Tên riêng/Cơ quan)
                        string subjectText = "";
                        // Only "V/v" and "Về việc" yield a subject; the other forms leave it empty
                        // and skip the capital-letter rule.
                        if (txt.StartsWith("V/v")) subjectText = txt.Substring(3).Trim();
                        else if (txt.StartsWith("Về việc")) subjectText = txt.Substring(7).Trim();

                        if (subjectText.StartsWith(":")) subjectText = subjectText.Substring(1).Trim();

                        if (!string.IsNullOrEmpty(subjectText) && char.IsUpper(subjectText[0]))
                        {
                            // Cho phép các tên cơ quan, tên riêng phổ biến và chức danh
                            string[] safeKeywords = new string[] { "Sở", "Công ty", "Ban", "UBND", "Bộ", "Tổng", "Quy", "Quyết", "Thông", "Chỉ", "Nghị", "EVN", "DALNELOR", "Hội đồng" };
                            // For example, "V/v Tổ chức hội nghị" is flagged because "Tổ" does not
                            // start any of the keywords, while "V/v Sở ..." passes.
                            bool isSafe = false;
                            foreach (string kw in safeKeywords)
                            {
                                if (subjectText.StartsWith(kw, StringComparison.OrdinalIgnoreCase))
                                {
                                    isSafe = true;
                                    break;
                                }
                            }

                            if (!isSafe)
                            {
                                errors.Add(new ErrorInfo("TEXT", subjectText.Length > 20 ? subjectText.Substring(0, 20) : subjectText, "VV04", "Sau 'V/v' chữ cái đầu phải viết thường (trừ tên riêng/cơ quan)",
                                    "Viết thường sau V/v (Điều 9)", subjectText.Length > 20 ? subjectText.Substring(0, 20) : subjectText, ""));
                            }
                        }

                        // 4. Kiểm tra định dạng (in đứng, không đậm/in nghiêng); "Về việc" dưới tên loại văn bản là trích yếu in đậm (TL05)
                        if (!lower.StartsWith("v/v")) break;
                        // A line starting with "về việc" leaves the loop before the bold and
                        // italic checks.
                        if (p.Range.Font.Bold != 0)
                        {
                            errors.Add(new ErrorInfo("TEXT", txt.Length > 25 ? txt.Substring(0, 25) : txt, "VV02", "Trích yếu không được in đậm (phải in đứng, không đậm)",
                                "Không đậm", "Bị in đậm", ""));
                        }
                        if (p.Range.Font.Italic != 0)
                        {
                            errors.Add(new ErrorInfo("TEXT", txt.Length > 25 ? txt.Substring(0, 25) : txt, "VV02", "Trích yếu không được in nghiêng (phải in đứng)",
                                "Không nghiêng", "Bị in nghiêng", ""));
                        }

                        break;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks the salutation block. When "Kính gửi:" stands alone and two or more recipient
        /// lines follow, each line must start with a dash and be indented at least 1.4 cm; each
        /// must end with ';', except the last, which ends with '.'.
        /// </summary>
        private static void CheckKinhGui(Document doc, List<ErrorInfo> errors, string docAllText)
        {
            try
            {
                if (string.IsNullOrEmpty(docAllText)) return;
                if (docAllText.IndexOf("Kính gửi", StringComparison.OrdinalIgnoreCase) < 0) return;

                // Lấy tối đa 50 đoạn đầu văn bản
                var firstParas = new List<Paragraph>();
                // Only the first 50 paragraphs are considered.
                int collectLimit = 0;
                foreach (Paragraph p in doc.Paragraphs)
                {
                    firstParas.Add(p);
                    collectLimit++;
                    if (collectLimit >= 50) break;
                }

                Paragraph targetPara = null;
                int targetIndex = -1;
                for (int i = 0; i < firstParas.Count; i++)
                {
                    Paragraph p = firstParas[i];
                    string txt = NormalizeVietnamese(p.Range.Text).Trim();
                    // A space before the colon is accepted, and the first match is used.
                    if (txt.StartsWith("Kính gửi:", StringComparison.OrdinalIgnoreCase) ||
                        txt.StartsWith("Kính gửi :", StringComparison.OrdinalIgnoreCase))
                    {
                        targetPara = p;
                        targetIndex = i;
                        break;
                    }
                }

                if (targetPara == null) return;

                string txtTarget = NormalizeVietnamese(targetPara.Range.Text).Trim();

                string afterColon = "";
                int idxColon = txtTarget.IndexOf(":");
                if (idxColon >= 0 && idxColon < txtTarget.Length - 1)
                {
                    afterColon = txtTarget.Substring(idxColon + 1).Trim();
                }

                // Nếu đơn vị ngay sau dấu hai chấm trên CÙNG DÒNG, bỏ qua thuật toán quét
                if (!string.IsNullOrEmpty(afterColon) && afterColon.Length > 3)
                {
                    // A recipient of more than three characters on the same line as the colon
                    // means a single recipient, and nothing further is checked.
                    return;
                }

                // Quét list đơn vị bên dưới (tối đa 15 dòng)
                var dests = new List<Paragraph>();
                // Looks at up to 15 following paragraphs, skipping empty ones.
                for (int i = targetIndex + 1; i <= Math.Min(targetIndex + 15, firstParas.Count - 1); i++)
                {
                    Paragraph nextP = firstParas[i];
                    string nextT = NormalizeVietnamese(nextP.Range.Text).Trim();
                    if (string.IsNullOrEmpty(nextT)) continue;

                    string lowerT = nextT.ToLower();
                    // Collection stops at body phrases, a recipient label, an end marker, or a
                    // line over 80 characters without a dash, which is taken as body text.
                    if (lowerT.Contains("căn cứ") || lowerT.Contains("thực hiện") || lowerT.Contains("nơi nhận") ||
                        lowerT.Contains("./.") || (nextT.Length > 80 && !nextT.StartsWith("-") && !nextT.StartsWith("–")))
                    {
                        break;
                    }

                    dests.Add(nextP);
                    // A line ending with '.' is the last recipient.
                    if (nextT.EndsWith(".")) break;
                }

                // A single collected line is not checked.
                if (dests.Count >= 2)
                {
                    for (int i = 0; i < dests.Count; i++)
                    {
                        Paragraph p = dests[i];
                        string line = NormalizeVietnamese(p.Range.Text).Trim();
                        bool isLast = (i == dests.Count - 1);

                        // 1. Kiểm tra gạch đầu dòng '-'
                        if (!line.StartsWith("-") && !line.StartsWith("–"))
                        {
                            errors.Add(new ErrorInfo("TEXT", line.Length > 25 ? line.Substring(0, 25) : line, "KG03",
                                "Dòng Kính gửi thiếu dấu gạch đầu dòng '-' (khi có từ 2 đơn vị trở lên)",
                                "- [Tên đơn vị]", line, ""));
                        }

                        // 2. Kiểm tra thẳng hàng & thụt vào (>= 1.5cm để thẳng với vị trí của dấu :)
                        float indCm = p.LeftIndent / 28.3465f;
                        // 28.3465 pt per cm; an indent below 1.4 cm is reported, e.g. 1.27 cm →
                        // KG04.
                        if (indCm < 1.4f)
                        {
                            errors.Add(new ErrorInfo("TEXT", line.Length > 25 ? line.Substring(0, 25) : line, "KG04",
                                "Các dòng kính gửi chưa thẳng hàng với dấu ':' (thụt lề < 1.5cm)",
                                "Thụt lề thẳng dấu ':' (>=1.5cm)", string.Format("{0:F2}cm", indCm), ""));
                        }

                        // 3. Kiểm tra dấu kết thúc ; hoặc .
                        if (!isLast)
                        {
                            if (!line.EndsWith(";"))
                            {
                                errors.Add(new ErrorInfo("TEXT", line.Length > 25 ? line.Substring(line.Length - 25) : line, "KG01",
                                    "Dòng Kính gửi phải kết thúc bằng dấu ';'",
                                    "- [Tên đơn vị];", line, ""));
                            }
                        }
                        else
                        {
                            if (!line.EndsWith("."))
                            {
                                errors.Add(new ErrorInfo("TEXT", line.Length > 25 ? line.Substring(line.Length - 25) : line, "KG02",
                                    "Dòng cuối cùng Kính gửi phải kết thúc bằng dấu '.'",
                                    "- [Tên đơn vị cuối].", line, ""));
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks every paragraph that starts with "phụ lục" in any case. It must not be all
        /// capitals, must be centred, must have no colon and must be bold, and the first non-empty
        /// paragraph among the next three must be in capitals.
        /// </summary>
        private static void CheckPhuLuc(Document doc, List<ErrorInfo> errors, string docAllText)
        {
            try
            {
                if (string.IsNullOrEmpty(docAllText)) return;
                if (docAllText.IndexOf("Phụ lục", StringComparison.OrdinalIgnoreCase) < 0 && 
                    docAllText.IndexOf("PHỤ LỤC", StringComparison.OrdinalIgnoreCase) < 0)
                    return;

                // Đệm các đoạn để quét linh hoạt
                var paras = new List<Paragraph>();
                // Paragraphs are copied so that the title lookahead can index them.
                foreach (Paragraph p in doc.Paragraphs)
                {
                    paras.Add(p);
                }

                for (int i = 0; i < paras.Count; i++)
                {
                    Paragraph p = paras[i];
                    string raw = p.Range.Text;
                    if (string.IsNullOrEmpty(raw)) continue;
                    string txt = NormalizeVietnamese(raw).Trim();
                    if (string.IsNullOrEmpty(txt)) continue;

                    string lower = txt.ToLower();
                    if (lower.StartsWith("phụ lục"))
                    {
                        string rawSubstr = txt;

                        // 1. Kiểm tra không được viết IN HOA toàn bộ ("PHỤ LỤC")
                        if (rawSubstr.StartsWith("PHỤ LỤC"))
                        {
                            // Only an all-capitals opening is flagged; "Phụ lục" passes.
                            errors.Add(new ErrorInfo("TEXT", rawSubstr.Length > 20 ? rawSubstr.Substring(0, 20) : rawSubstr, "PL05", "'Phụ lục' viết IN HOA toàn bộ (chỉ viết hoa chữ cái đầu: 'Phụ lục')",
                                "Phụ lục", rawSubstr, ""));
                        }

                        // 2. Kiểm tra căn giữa
                        if (p.Alignment != WdParagraphAlignment.wdAlignParagraphCenter)
                        {
                            errors.Add(new ErrorInfo("TEXT", rawSubstr.Length > 25 ? rawSubstr.Substring(0, 25) : rawSubstr, "PL01", "'Phụ lục' không căn giữa (phải căn giữa)",
                                "Căn giữa (Center)", "Không căn giữa", ""));
                        }

                        // 3. Kiểm tra không được có dấu hai chấm ":"
                        if (rawSubstr.Contains(":"))
                        {
                            // Any colon in the paragraph counts, not only one right after the
                            // number.
                            errors.Add(new ErrorInfo("TEXT", rawSubstr.Length > 25 ? rawSubstr.Substring(0, 25) : rawSubstr, "PL02", "'Phụ lục' có dấu ':' (không được dùng dấu hai chấm)",
                                "Không có dấu :", rawSubstr, ""));
                        }

                        // 4. Kiểm tra in đậm
                        if (p.Range.Font.Bold == 0)
                        {
                            errors.Add(new ErrorInfo("TEXT", rawSubstr.Length > 25 ? rawSubstr.Substring(0, 25) : rawSubstr, "PL04", "'Phụ lục' chưa in đậm (phải in đậm đứng)",
                                "In đậm (Bold)", "Không in đậm", ""));
                        }

                        // 5. Quét 3 dòng tiếp theo để tìm Tiêu đề (phải viết IN HOA)
                        for (int j = i + 1; j <= Math.Min(i + 3, paras.Count - 1); j++)
                        {
                            // The first non-empty paragraph among the next three decides: all
                            // capitals passes and anything else is PL03. If none is found, nothing
                            // is checked.
                            Paragraph nextP = paras[j];
                            string nextRaw = nextP.Range.Text;
                            if (string.IsNullOrEmpty(nextRaw)) continue;
                            string nextTxt = NormalizeVietnamese(nextRaw).Trim();
                            if (string.IsNullOrEmpty(nextTxt)) continue;

                            // Bắt gặp chữ in hoa toàn bộ -> hợp lệ
                            if (nextTxt == nextTxt.ToUpper())
                            {
                                break;
                            }
                            else
                            {
                                errors.Add(new ErrorInfo("TEXT", nextTxt.Length > 30 ? nextTxt.Substring(0, 30) : nextTxt,
                                    "PL03", "Tiêu đề Phụ lục không IN HOA toàn bộ (phải viết IN HOA)",
                                    "IN HOA TOÀN BỘ", nextTxt, ""));
                                break;
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Finds the document-type heading among the first 35 paragraphs and checks its format and
        /// the subject line under it. It then applies per-type rules for the number abbreviation
        /// and the salutation, and, for decisions, checks the command line, the articles and the
        /// clauses.
        /// </summary>
        private static void CheckTheLoaiVaQuyetDinh(Document doc, List<ErrorInfo> errors, string docAllText)
        {
            try
            {
                if (string.IsNullOrEmpty(docAllText)) return;

                // Any of the type names appearing anywhere in the text, in any case, lets the
                // check go on.
                bool isQuyetDinh = (docAllText.IndexOf("QUYẾT ĐỊNH", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                    docAllText.IndexOf("TỜ TRÌNH", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                    docAllText.IndexOf("BÁO CÁO", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                    docAllText.IndexOf("THÔNG BÁO", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                    docAllText.IndexOf("CHỈ THỊ", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                    docAllText.IndexOf("KẾ HOẠCH", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                    docAllText.IndexOf("PHƯƠNG ÁN", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                    docAllText.IndexOf("BIÊN BẢN", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                    docAllText.IndexOf("QUY CHẾ", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                    docAllText.IndexOf("QUY ĐỊNH", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                    docAllText.IndexOf("HƯỚNG DẪN", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                    docAllText.IndexOf("CHƯƠNG TRÌNH", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                    docAllText.IndexOf("ĐỀ ÁN", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                    docAllText.IndexOf("DỰ ÁN", StringComparison.OrdinalIgnoreCase) >= 0 ||
                                    docAllText.IndexOf("CÔNG ĐIỆN", StringComparison.OrdinalIgnoreCase) >= 0);

                if (!isQuyetDinh) return;

                bool hasQDHeader = false;
                string docType = "";
                int paraCount = 0;

                // Đệm các đoạn đầu văn bản để duyệt nhiều lần
                var paraCache = new List<Paragraph>();
                // Only the first 35 paragraphs are searched for the heading.
                foreach (Paragraph p in doc.Paragraphs)
                {
                    paraCache.Add(p);
                    paraCount++;
                    if (paraCount >= 35) break;
                }

                for (int i = 0; i < paraCache.Count; i++)
                {
                    Paragraph p = paraCache[i];
                    string raw = p.Range.Text;
                    if (string.IsNullOrEmpty(raw)) continue;
                    string txt = NormalizeVietnamese(raw).Trim();
                    if (string.IsNullOrEmpty(txt)) continue;

                    string upper = txt.ToUpper();
                    if (upper == "QUYẾT ĐỊNH" || upper.StartsWith("QUYẾT ĐỊNH:"))
                    {
                        hasQDHeader = true;
                        docType = "QUYẾT ĐỊNH";
                        // A decision heading is checked for centring, bold and size; its subject
                        // line is not checked in this branch.
                        if (p.Alignment != WdParagraphAlignment.wdAlignParagraphCenter)
                            errors.Add(new ErrorInfo("TEXT", "QUYẾT ĐỊNH", "QD05", "Tên loại 'QUYẾT ĐỊNH' phải căn giữa", "Căn giữa (Center)", "Không căn giữa", ""));
                        if (p.Range.Font.Bold == 0)
                            errors.Add(new ErrorInfo("TEXT", "QUYẾT ĐỊNH", "QD05", "Tên loại 'QUYẾT ĐỊNH' phải in đậm", "In đậm (Bold)", "Không in đậm", ""));
                        float qdFgSize = p.Range.Font.Size;
                        if (qdFgSize < 12.5f || qdFgSize > 14.5f)
                            errors.Add(new ErrorInfo("TEXT", "QUYẾT ĐỊNH", "TL03", "Cỡ chữ tên loại 'QUYẾT ĐỊNH' không chuẩn (phải 13-14pt)", "13 hoặc 14pt", string.Format("{0}pt", qdFgSize), ""));
                        break;
                    }
                    else if (upper == "TỜ TRÌNH" || upper == "BÁO CÁO" || upper == "THÔNG BÁO" || upper == "CHỈ THỊ" ||
                             upper == "KẾ HOẠCH" || upper == "PHƯƠNG ÁN" || upper == "BIÊN BẢN" || upper == "QUY CHẾ" ||
                             upper == "QUY ĐỊNH" || upper == "HƯỚNG DẪN" || upper == "CHƯƠNG TRÌNH" || upper == "ĐỀ ÁN" ||
                             upper == "DỰ ÁN" || upper == "CÔNG ĐIỆN" || upper == "BIÊN BẢN GHI NHỚ")
                    {
                        // Any other exact type heading sets docType; only the first heading found
                        // is checked.
                        docType = upper;

                        if (p.Alignment != WdParagraphAlignment.wdAlignParagraphCenter)
                            errors.Add(new ErrorInfo("TEXT", upper, "TL01", "Tên loại văn bản phải căn giữa", "Căn giữa (Center)", "Không căn giữa", ""));

                        if (p.Range.Font.Bold == 0)
                            errors.Add(new ErrorInfo("TEXT", upper, "TL01", "Tên loại văn bản phải in đậm", "In đậm (Bold)", "Không in đậm", ""));

                        // The heading was matched on its uppercase copy, so a heading typed in
                        // lower case reaches this point and is flagged.
                        if (txt != upper)
                            errors.Add(new ErrorInfo("TEXT", txt, "TL02", "Tên loại văn bản phải viết in hoa toàn bộ", upper, txt, ""));

                        float ttFgSize = p.Range.Font.Size;
                        if (ttFgSize < 12.5f || ttFgSize > 14.5f)
                            errors.Add(new ErrorInfo("TEXT", upper, "TL03", "Cỡ chữ tên loại văn bản không chuẩn (phải 13-14pt)", "13 hoặc 14pt", string.Format("{0}pt", ttFgSize), ""));

                        // Kiểm tra trích yếu nội dung ở dòng sau
                        for (int j = i + 1; j <= Math.Min(i + 3, paraCache.Count - 1); j++)
                        {
                            // The first non-empty paragraph among the next three is taken as the
                            // subject line and must be centred and bold.
                            Paragraph nextP = paraCache[j];
                            string nextTxt = NormalizeVietnamese(nextP.Range.Text).Trim();
                            if (!string.IsNullOrEmpty(nextTxt))
                            {
                                if (nextP.Alignment != WdParagraphAlignment.wdAlignParagraphCenter)
                                    errors.Add(new ErrorInfo("TEXT", nextTxt.Length > 25 ? nextTxt.Substring(0, 25) : nextTxt, "TL04", "Trích yếu nội dung văn bản chưa căn giữa", "Căn giữa (Center)", "Không căn giữa", ""));

                                if (nextP.Range.Font.Bold == 0)
                                {
                                    errors.Add(new ErrorInfo("TEXT", nextTxt.Length > 25 ? nextTxt.Substring(0, 25) : nextTxt, "TL05", "Trích yếu văn bản phải in đậm", "In đậm (Bold)", "Không in đậm", ""));
                                }
                                break;
                            }
                        }

                        break;
                    }
                }

                // Kiểm tra các mục bắt buộc theo loại văn bản (Số và ký hiệu, Kính gửi)
                if (!string.IsNullOrEmpty(docType))
                {
                    // The per-type rules search the whole uppercased text, e.g. a BÁO CÁO without
                    // "/BC-" gives SP01.
                    string normFullTxt = (docAllText ?? "").ToUpper();
                    // A spaced or an unspaced colon both count.
                    bool hasKinhGui = normFullTxt.Contains("KÍNH GỬI:") || normFullTxt.Contains("KÍNH GỬI :");

                    if (docType == "BÁO CÁO")
                    {
                        if (!normFullTxt.Contains("/BC-") && !normFullTxt.Contains("/BC -"))
                            errors.Add(new ErrorInfo("HEADER", "Báo cáo", "SP01", "Số ký hiệu Báo cáo thiếu chữ viết tắt '/BC-'", "Chứa '/BC-'", "Không có /BC-", ""));
                        if (!hasKinhGui)
                            errors.Add(new ErrorInfo("TEXT", "BÁO CÁO", "SP02", "Văn bản loại 'BÁO CÁO' bắt buộc phải có mục 'Kính gửi:'", "Có 'Kính gửi:'", "Không tìm thấy", ""));
                    }
                    else if (docType == "TỜ TRÌNH")
                    {
                        if (!normFullTxt.Contains("/TTR-") && !normFullTxt.Contains("/TTR -"))
                            errors.Add(new ErrorInfo("HEADER", "Tờ trình", "SP01", "Số ký hiệu Tờ trình thiếu chữ viết tắt '/TTr-'", "Chứa '/TTr-'", "Không có /TTr-", ""));
                        if (!hasKinhGui)
                            errors.Add(new ErrorInfo("TEXT", "TỜ TRÌNH", "SP02", "Văn bản loại 'TỜ TRÌNH' bắt buộc phải có mục 'Kính gửi:'", "Có 'Kính gửi:'", "Không tìm thấy", ""));
                    }
                    else if (docType == "THÔNG BÁO")
                    {
                        if (!normFullTxt.Contains("/TB-") && !normFullTxt.Contains("/TB -"))
                            errors.Add(new ErrorInfo("HEADER", "Thông báo", "SP01", "Số ký hiệu Thông báo thiếu chữ viết tắt '/TB-'", "Chứa '/TB-'", "Không có /TB-", ""));
                        if (hasKinhGui)
                            errors.Add(new ErrorInfo("TEXT", "THÔNG BÁO", "SP03", "Văn bản loại 'THÔNG BÁO' không được có mục 'Kính gửi:'", "Không có 'Kính gửi:'", "Đang có 'Kính gửi:'", ""));
                    }
                    else if (docType == "CHỈ THỊ")
                    {
                        if (!normFullTxt.Contains("/CT-") && !normFullTxt.Contains("/CT -"))
                            errors.Add(new ErrorInfo("HEADER", "Chỉ thị", "SP01", "Số ký hiệu Chỉ thị thiếu chữ viết tắt '/CT-'", "Chứa '/CT-'", "Không có /CT-", ""));
                        if (hasKinhGui)
                            errors.Add(new ErrorInfo("TEXT", "CHỈ THỊ", "SP03", "Văn bản loại 'CHỈ THỊ' không được có mục 'Kính gửi:'", "Không có 'Kính gửi:'", "Đang có 'Kính gửi:'", ""));
                    }
                }

                // The article and command checks run only when a decision heading was found.
                if (hasQDHeader)
                {
                    // Matches "Điều", a number, then '.' or ':' at the start of a paragraph.
                    var regDieu = new Regex(@"^Điều\s+(\d+)[\.:]", RegexOptions.IgnoreCase);
                    bool titleSeen = false;
                    foreach (Paragraph p in doc.Paragraphs)
                    {
                        string raw = p.Range.Text;
                        if (string.IsNullOrEmpty(raw)) continue;
                        string txt = NormalizeVietnamese(raw).Trim();
                        if (string.IsNullOrEmpty(txt)) continue;

                        // Dòng lệnh QUYẾT ĐỊNH bắt buộc phải có dấu hai chấm (dòng "QUYẾT ĐỊNH" đầu tiên là tên loại văn bản)
                        if (txt.Equals("QUYẾT ĐỊNH", StringComparison.OrdinalIgnoreCase))
                        {
                            // The first exact "QUYẾT ĐỊNH" paragraph is the heading. Any later one
                            // lacks the colon of the command line and is reported as QD10.
                            if (titleSeen) errors.Add(new ErrorInfo("TEXT", txt, "QD10", "Dòng lệnh QUYẾT ĐỊNH phải có dấu hai chấm ':' ở cuối ('QUYẾT ĐỊNH:')",
                                "QUYẾT ĐỊNH:", txt, ""));
                            titleSeen = true;
                        }

                        Match m = regDieu.Match(txt);
                        if (m.Success)
                        {
                            // Unlike the body rule, a zero indent is also flagged here, e.g. both
                            // 0 cm and 1.5 cm fail.
                            float indLeftReq = p.FirstLineIndent / 28.3465f;
                            if (indLeftReq < 0.9f || indLeftReq > 1.35f)
                                errors.Add(new ErrorInfo("TEXT", txt.Length > 15 ? txt.Substring(0, 15) : txt, "QD01", "Lùi đầu dòng 'Điều' sai quy định (phải 1.0cm hoặc 1.27cm)",
                                    "1.0cm hoặc 1.27cm", string.Format("{0:F2}cm", indLeftReq), ""));

                            // A colon after the article number is reported as QD02.
                            if (txt.StartsWith("Điều " + m.Groups[1].Value + ":"))
                                errors.Add(new ErrorInfo("TEXT", txt.Length > 15 ? txt.Substring(0, 15) : txt, "QD02", "Sau số thứ tự Điều phải dùng dấu chấm '.' (không dùng dấu ':')",
                                    "Điều X.", txt, ""));

                            if (p.Range.Font.Bold == 0)
                                errors.Add(new ErrorInfo("TEXT", txt.Length > 15 ? txt.Substring(0, 15) : txt, "QD03", "Tiêu đề 'Điều' chưa in đậm", "In đậm, đứng", "Không in đậm", ""));
                            if (p.Range.Font.Italic != 0)
                                errors.Add(new ErrorInfo("TEXT", txt.Length > 15 ? txt.Substring(0, 15) : txt, "QD03", "Tiêu đề 'Điều' không được in nghiêng", "Đứng thẳng", "In nghiêng", ""));
                        }
                        // A paragraph starting with a number, a dot and a space is treated as a
                        // clause; italic text there is reported as QD04.
                        if (Regex.IsMatch(txt, @"^\d+\.\s+") && p.Range.Font.Italic != 0)
                        {
                            errors.Add(new ErrorInfo("TEXT", txt.Length > 10 ? txt.Substring(0, 10) : txt, "QD04", "Số thứ tự Khoản không được in nghiêng",
                                "Đứng thẳng", "In nghiêng", ""));
                        }
                    }
                }
            }
            catch { }
        }

        // ══════════════════════════════════════════════════════════════
        // 6. BÔI MÀU LỖI (HIGHLIGHT)
        // ══════════════════════════════════════════════════════════════
        public static int HighlightErrorsInDoc(Document doc, List<ErrorInfo> errors)
        {
            // Colours the findings in the document and returns how many ranges were coloured; SKIP
            // entries and entries without a target are passed over.
            if (doc == null || errors == null || errors.Count == 0) return 0;
            int count = 0;

            try
            {
                // Each TEXT target is searched only once, however many entries share it.
                var exactSeenTermsSet = new HashSet<string>();

                foreach (ErrorInfo err in errors)
                {
                    string type = err.Type;
                    string target = err.Target;
                    if (type == "SKIP" || string.IsNullOrEmpty(target)) continue;

                    // An all-whitespace target, as ND05 uses, means every double space in the
                    // document is coloured.
                    if (type == "TEXT" && target.Trim().Length == 0 && target.Length > 0)
                    {
                        // Highlight các chỗ có nhiều dấu cách liên tiếp
                        Range rngSpace = doc.Content;
                        // Finds each pair of spaces across the whole content.
                        Find findSpace = rngSpace.Find;
                        findSpace.ClearFormatting();
                        findSpace.Text = "  ";
                        findSpace.Forward = true;
                        findSpace.Wrap = WdFindWrap.wdFindStop;

                        while (findSpace.Execute())
                        {
                            int wordStart = rngSpace.Start;
                            int wordEnd = rngSpace.End;
                            // The context is clipped to the paragraph, with End − 1 leaving out
                            // its mark.
                            int paraStart = rngSpace.Paragraphs[1].Range.Start;
                            int paraEnd = rngSpace.Paragraphs[1].Range.End - 1;
                            // For example, a pair at 100–102 in a paragraph spanning 80–200
                            // colours 95–107.
                            int expandStart = Math.Max(paraStart, wordStart - 5);
                            int expandEnd = Math.Min(paraEnd, wordEnd + 5);
                            Microsoft.Office.Interop.Word.Range extendedRng = doc.Range(expandStart, expandEnd);
                            extendedRng.HighlightColorIndex = WdColorIndex.wdYellow;
                            extendedRng.Font.Color = WdColor.wdColorRed;
                            count++;
                            // Collapsing past the match makes the next search continue after it.
                            rngSpace.Collapse(WdCollapseDirection.wdCollapseEnd);
                        }
                    }
                    else if (type == "HEADER" && doc.Tables.Count >= 1)
                    {
                        // HEADER targets are searched only in the first table, matching case.
                        Range rngHeader = doc.Tables[1].Range;
                        Find findHdr = rngHeader.Find;
                        findHdr.ClearFormatting();
                        findHdr.Text = target;
                        findHdr.MatchCase = true;
                        findHdr.Forward = true;
                        findHdr.Wrap = WdFindWrap.wdFindStop;

                        while (findHdr.Execute())
                        {
                            rngHeader.HighlightColorIndex = WdColorIndex.wdYellow;
                            rngHeader.Font.Color = WdColor.wdColorRed;
                            count++;
                            rngHeader.Collapse(WdCollapseDirection.wdCollapseEnd);
                            // After collapsing, the end is reset to the table's end so that the
                            // search stays inside the table.
                            rngHeader.End = doc.Tables[1].Range.End;
                        }
                    }
                    else if (type == "TABLE")
                    {
                        int tblIdx;
                        // TABLE targets hold a 1-based table index; an unparsable or out-of-range
                        // index colours nothing.
                        if (int.TryParse(target, out tblIdx) && tblIdx >= 1 && tblIdx <= doc.Tables.Count)
                        {
                            try
                            {
                                Table tbl = doc.Tables[tblIdx];
                                tbl.Range.HighlightColorIndex = WdColorIndex.wdYellow;
                                tbl.Range.Font.Color = WdColor.wdColorRed;
                            }
                            catch { }
                            // The table is counted even when colouring it throws.
                            count++;
                        }
                    }
                    else if (type == "TEXT")
                    {
                        // Mỗi chuỗi đích chỉ được tìm và bôi màu một lần
                        if (!exactSeenTermsSet.Contains(target))
                        {
                            exactSeenTermsSet.Add(target);

                            Range rngMain = doc.Content;
                            Find findMain = rngMain.Find;
                            findMain.ClearFormatting();
                            findMain.Text = target;
                            findMain.MatchCase = true;
                            findMain.Forward = true;
                            findMain.Wrap = WdFindWrap.wdFindStop;

                            // Every exact-case occurrence of a TEXT target in the document is
                            // coloured.
                            while (findMain.Execute())
                            {
                                string docTextFull = rngMain.Text ?? "";
                                // For targets that contain the token, an occurrence that is
                                // already formatted correctly is skipped: its first three letters
                                // upright and the next three italic, checked letter by letter.
                                if (target.Contains("EVNNPC"))
                                {
                                    // The offset is taken within the matched text, so it locates
                                    // the token inside a longer preview target.
                                    int matchOffset = docTextFull.IndexOf("EVNNPC", StringComparison.Ordinal);
                                    if (matchOffset >= 0)
                                    {
                                        try
                                        {
                                            Microsoft.Office.Interop.Word.Range evnRng = doc.Range(rngMain.Start + matchOffset, rngMain.Start + matchOffset + 3);
                                            Microsoft.Office.Interop.Word.Range npcRng = doc.Range(rngMain.Start + matchOffset + 3, rngMain.Start + matchOffset + 6);
                                            bool evnIsNormal = true;
                                            for (int c = 1; c <= evnRng.Characters.Count; c++)
                                            {
                                                if (evnRng.Characters[c].Font.Italic != 0) { evnIsNormal = false; break; }
                                            }
                                            bool npcIsItalic = true;
                                            for (int c = 1; c <= npcRng.Characters.Count; c++)
                                            {
                                                if (npcRng.Characters[c].Font.Italic == 0) { npcIsItalic = false; break; }
                                            }
                                            if (evnIsNormal && npcIsItalic)
                                            {
                                                rngMain.Collapse(WdCollapseDirection.wdCollapseEnd);
                                                continue;
                                            }
                                        }
                                        catch { }
                                    }
                                }

                                // Applies a yellow highlight and red text, both of which
                                // ClearHighlights resets across the whole document.
                                rngMain.HighlightColorIndex = WdColorIndex.wdYellow;
                                rngMain.Font.Color = WdColor.wdColorRed;
                                count++;
                                rngMain.Collapse(WdCollapseDirection.wdCollapseEnd);
                            }
                        }
                    }
                }
            }
            catch { }
            return count;
        }

        // ══════════════════════════════════════════════════════════════
        // 7. BẢNG TỔNG HỢP LỖI PHÍA SAU VĂN BẢN
        // ══════════════════════════════════════════════════════════════
        public static void InsertErrorSummaryTable(Document doc, List<ErrorInfo> errors)
        {
            // Appends the report on a new page at the end: a title, the check time, one table row
            // per finding and a colour legend, then bookmarks the whole block. An empty list adds
            // nothing.
            if (doc == null || errors == null || errors.Count == 0) return;

            try
            {
                // Loại bỏ bảng tổng hợp cũ trước khi chèn bảng mới
                ClearOldSummaryTable(doc);

                Range endRange = doc.Content;
                endRange.Collapse(WdCollapseDirection.wdCollapseEnd);
                // The position just before the page break is kept as the start of the bookmarked
                // block.
                int firstPageStart = endRange.Start;
                endRange.InsertBreak(WdBreakType.wdPageBreak);

                // The end range is fetched again after every insertion. InsertAfter on a collapsed
                // range extends it over the new text, so the font settings that follow apply to
                // that text only.
                endRange = doc.Content;
                endRange.Collapse(WdCollapseDirection.wdCollapseEnd);

                // This title is one of the texts that IsSummaryTableRange recognises.
                endRange.InsertAfter("BẢNG TỔNG HỢP LỖI\r");
                endRange.Font.Name = "Times New Roman";
                endRange.Font.Size = 14;
                endRange.Font.Bold = 1;
                endRange.Font.Color = WdColor.wdColorDarkBlue;
                endRange.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;

                endRange = doc.Content;
                endRange.Collapse(WdCollapseDirection.wdCollapseEnd);
                string dateLine = "Ngày kiểm tra: {0}\r\r";
                // Date and time of the check, day first, on a 24-hour clock.
                string headerDate = string.Format(dateLine, DateTime.Now.ToString("dd/MM/yyyy HH:mm"));
                endRange.InsertAfter(headerDate);
                endRange.Font.Name = "Times New Roman";
                endRange.Font.Size = 11;
                endRange.Font.Bold = 0;
                endRange.Font.Color = WdColor.wdColorBlack;
                endRange.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;

                endRange = doc.Content;
                endRange.Collapse(WdCollapseDirection.wdCollapseEnd);

                // One header row plus one row per finding.
                int rows = errors.Count + 1;
                Microsoft.Office.Interop.Word.Table tbl = doc.Tables.Add(endRange, rows, 5);

                PageSetup ps = doc.PageSetup;
                float usableWidth = ps.PageWidth - ps.LeftMargin - ps.RightMargin;
                // 453.54 pt is 160 mm, used when the text width is under 350 pt.
                if (usableWidth < 350f) usableWidth = 453.54f; // Mặc định 16cm

                tbl.Rows.Alignment = WdRowAlignment.wdAlignRowCenter;
                tbl.AllowAutoFit = false;
                tbl.PreferredWidthType = WdPreferredWidthType.wdPreferredWidthPoints;
                tbl.PreferredWidth = usableWidth;

                // The first four columns take 6.5%, 11.5%, 35% and 23.5%, rounded to 0.1 pt, and
                // column 5 takes the remainder so the widths sum exactly. For example, 453.54 pt
                // gives 29.5, 52.2, 158.7, 106.6 and 106.54.
                float w1 = (float)Math.Round(usableWidth * 0.065f, 1);
                float w2 = (float)Math.Round(usableWidth * 0.115f, 1);
                float w3 = (float)Math.Round(usableWidth * 0.350f, 1);
                float w4 = (float)Math.Round(usableWidth * 0.235f, 1);
                float w5 = usableWidth - (w1 + w2 + w3 + w4);

                float[] colWidths = new float[] { w1, w2, w3, w4, w5 };
                for (int c = 1; c <= 5; c++)
                {
                    try
                    {
                        tbl.Columns[c].PreferredWidthType = WdPreferredWidthType.wdPreferredWidthPoints;
                        tbl.Columns[c].PreferredWidth = colWidths[c - 1];
                        tbl.Columns[c].Width = colWidths[c - 1];
                    }
                    catch { }
                }

                // IsSummaryTable recognises the report by "STT" in (1,1) and "Mã" in (1,2) with
                // five columns; changing these headers would stop the report from being skipped by
                // the rules.
                tbl.Cell(1, 1).Range.Text = "STT";
                tbl.Cell(1, 2).Range.Text = "Mã lỗi";
                tbl.Cell(1, 3).Range.Text = "Mô tả lỗi";
                tbl.Cell(1, 4).Range.Text = "Yêu cầu chuẩn";
                tbl.Cell(1, 5).Range.Text = "Nội dung thực tế";

                for (int c = 1; c <= 5; c++)
                {
                    Cell hcell = tbl.Cell(1, c);
                    hcell.Range.Font.Bold = 1;
                    hcell.Range.Font.Name = "Times New Roman";
                    hcell.Range.Font.Size = 11;
                    hcell.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
                    hcell.Range.Shading.BackgroundPatternColor = (WdColor)0xF5EBE1;
                    
                    try
                    {
                        hcell.PreferredWidthType = WdPreferredWidthType.wdPreferredWidthPoints;
                        hcell.PreferredWidth = colWidths[c - 1];
                        hcell.Width = colWidths[c - 1];
                    }
                    catch { }
                }

                tbl.Range.Font.Name = "Times New Roman";
                tbl.Range.Font.Size = 10;

                for (int idx = 0; idx < errors.Count; idx++)
                {
                    ErrorInfo err = errors[idx];
                    int rowIndex = idx + 2;
                    // Keeps each row from breaking across pages.
                    try { tbl.Rows[rowIndex].AllowBreakAcrossPages = 0; } catch { }

                    // Long texts are cut by TruncateStr to 80 characters for the description and
                    // 60 for the other two columns.
                    string descStr = TruncateStr(err.Desc, 80);
                    string expStr = TruncateStr(err.Expected, 60);
                    string actStr = TruncateStr(err.Actual, 60);

                    tbl.Cell(rowIndex, 1).Range.Text = (idx + 1).ToString();
                    tbl.Cell(rowIndex, 2).Range.Text = err.Code;
                    tbl.Cell(rowIndex, 3).Range.Text = descStr;
                    tbl.Cell(rowIndex, 4).Range.Text = expStr;
                    tbl.Cell(rowIndex, 5).Range.Text = actStr;

                    tbl.Cell(rowIndex, 1).Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
                    tbl.Cell(rowIndex, 2).Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
                    tbl.Cell(rowIndex, 3).Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                    tbl.Cell(rowIndex, 4).Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                    tbl.Cell(rowIndex, 5).Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;

                    Range codeCell = tbl.Cell(rowIndex, 2).Range;
                    codeCell.Font.Bold = 1;
                    // Codes of entries that get coloured in the text are red; SKIP entries get a
                    // second fixed colour.
                    if (err.Type == "TEXT" || err.Type == "TABLE" || err.Type == "HEADER")
                        codeCell.Font.Color = WdColor.wdColorRed;
                    else
                        codeCell.Font.Color = (WdColor)0xC80000;
                }

                tbl.Borders.Enable = 1;
                try
                {
                    tbl.TopPadding = 4;
                    tbl.BottomPadding = 4;
                    tbl.LeftPadding = 6;
                    tbl.RightPadding = 6;
                }
                catch { }

                endRange = doc.Content;
                endRange.Collapse(WdCollapseDirection.wdCollapseEnd);
                // The legend's opening "Chú thích màu:" is also recognised by IsSummaryTableRange.
                endRange.InsertAfter("\rChú thích màu: ĐỎ = Bôi màu trực tiếp  |  XANH = Chỉ báo trong bảng\r");
                endRange.Font.Name = "Times New Roman";
                endRange.Font.Size = 10;
                endRange.Font.Bold = 0;
                endRange.Font.Color = WdColor.wdColorBlack;
                endRange.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;

                int lastPageEnd = doc.Content.End;
                Microsoft.Office.Interop.Word.Range tagRange = doc.Range(firstPageStart, lastPageEnd);
                object tagRangeObj = tagRange;
                // The bookmark covers everything from before the page break to the document's end,
                // under one fixed name.
                doc.Bookmarks.Add("DALNELOR_BANG_LOI", ref tagRangeObj);
            }
            catch { }
        }

        /// <summary>
        /// For example, a 100-character text with maxLen 80 becomes 77 characters plus "...", 80 in
        /// all; null gives "".
        /// </summary>
        private static string TruncateStr(string s, int maxLen)
        {
            if (string.IsNullOrEmpty(s)) return "";
            if (s.Length <= maxLen) return s;
            return s.Substring(0, maxLen - 3) + "...";
        }

        /// <summary>
        /// Removes all highlighting, resets every character's colour to automatic across the whole
        /// document, then removes the report.
        /// </summary>
        public static void ClearHighlights(Document doc)
        {
            if (doc == null) return;
            try
            {
                doc.Content.HighlightColorIndex = WdColorIndex.wdNoHighlight;
                doc.Content.Font.Color = WdColor.wdColorAutomatic;
                ClearOldSummaryTable(doc);
            }
            catch { }
        }
    }
}
