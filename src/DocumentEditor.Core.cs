/*
 * Applies automatic corrections to a Word document for the findings DocumentChecker produces.
 * FixErrors takes the selected findings, or reruns DocumentChecker.Check when given null. It keeps
 * those whose SelectionDialog category overlaps the requested flags and hands each one to FixItem.
 * FixItem dispatches by category, finding code or matching text to one fixer: page setup, table
 * widths, trailing blanks, header lines, signing authority, signature gap, spacing, text
 * replacement or ApplyFormat. Text replacements go into a shared edits dictionary, so a later
 * format fix can still find a line whose wording changed. Scans skip the appended error report
 * through GetReportStart or IsReportTable.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Word;
using StringTables;

namespace DALNELOR.TheThucVanBan
{
    #region ChuanHoaVanBanPhatHanh
    public partial class DocumentEditor
    {
        /// <summary>
        /// Sửa các lỗi đã chọn thuộc các nhóm trong categories (items null → soát lại cả văn bản). Trả về số lỗi đã sửa.
        /// </summary>
        public static int FixErrors(Document doc, List<Record> items, FixOptions categories)
        {
            // Nothing is touched when there is no document or no category is requested, and 0 is
            // returned.
            if (doc == null || categories == FixOptions.None) return 0;
            if (items == null) items = DocumentChecker.Check(doc);
            int count = 0;
            Dictionary<string, string> edits = new Dictionary<string, string>();
            foreach (Record item in items)
            {
                FixOptions kind = SelectionDialog.ClassifyItem(item);
                // A finding is fixed only when its category shares at least one bit with
                // categories. For example, a finding classified as PageSetup is skipped when
                // categories holds only ChinhTa.
                if (item == null || (kind & categories) == 0) continue;
                // An exception while fixing one finding is swallowed so the rest still run. count
                // only grows when FixItem reports a change.
                try
                {
                    if (FixItem(doc, item, kind, edits)) count++;
                }
                catch { }
            }
            // Runs once after the loop whenever the TenCoQuan flag is requested, whether or not
            // any finding fell in that category.
            if ((categories & FixOptions.TenCoQuan) != 0) FixEvnNpcItalic(doc);
            return count;
        }

        private static bool FixItem(Document doc, Record item, FixOptions kind, Dictionary<string, string> edits)
        {
            string code = item.Code() ?? StringTable.A();
            // Snapshot of the text before this finding's fix. Later branches use it to test
            // whether the reported wording is present.
            string content = doc.Content.Text;
            // FixTableWidths shrinks every overflowing table at once. So the first overflow
            // finding returns true, and later ones return false when no table is left over the
            // tolerance.
            if (IsTableOverflowFinding(item) || kind == FixOptions.BangTranLe) return FixTableWidths(doc);
            if (kind == FixOptions.PageSetup || IsRightMarginFinding(item))
            {
                // StringTable.ff() is also the value CheckPageNumbering puts in its record for a
                // missing page number. Here, numbers are added only to the primary header of
                // section 1.
                if (code == StringTable.ff())
                {
                    doc.Sections[1].Headers[1].PageNumbers.Add();
                    return true;
                }
                if (code == StringTable.eS())
                {
                    // Sets the font name on every paragraph before the appended report, so the
                    // report table keeps its own font.
                    ForEachBodyParagraph(doc, p => p.Range.Font.Name = StringTable.eT());
                    return true;
                }
                // Any other page-setup or right-margin finding resets paper size and all margins
                // in every section, so several such findings repeat the same work.
                FixPageSetup(doc);
                return true;
            }
            // Both the blank-page and the header-line fixers rework the whole document rather than
            // the one finding.
            if (IsBlankPageFinding(item) || kind == FixOptions.XoaTrangTrang) return RemoveTrailingBlanks(doc);
            if (IsIssuerLineFinding(item) || IsMottoLineFinding(item) || kind == FixOptions.DuongKe) return RedrawHeaderLines(doc);
            if (code == StringTable.cv()) return NormalizeSigningAuthority(doc, content);
            if (code == StringTable.eD() || code == StringTable.eF()) return FixSignatureGap(doc, item.Target());
            // The replacement is repeated until no DoubleSpace text remains, so longer runs are
            // reduced pass by pass. The branch reports success even when nothing was found.
            if (kind == FixOptions.KhoangTrangThua || item.Expected() == StringTable.cy())
            {
                while (doc.Content.Text.Contains(StringTable.DoubleSpace())) ReplaceExact(doc, StringTable.DoubleSpace(), StringTable.B());
                return true;
            }
            string expected = item.Expected() ?? StringTable.A();
            string actual = item.Actual() ?? StringTable.A();
            // Văn bản Đảng không có tiêu ngữ: bỏ dòng tiêu ngữ (cùng dấu ngắt đoạn trước nó), dòng quốc hiệu đã thay là tiêu đề duy nhất
            if (code == StringTable.BK() && actual.ToUpper().Contains(StringTable.BJ()) && actual.ToUpper().Contains(StringTable.Bj()))
            {
                // Find.Execute moves found onto the first match, so its first paragraph is the
                // line to drop.
                Range found = doc.Content;
                if (!found.Find.Execute(actual)) return false;
                Range line = found.Paragraphs[1].Range;
                // The span starts one character before the line and ends before the line's own
                // mark. Example: a line at 100–130 with its mark at 129 deletes 99–129, so the
                // paragraph before now ends with this line's mark.
                doc.Range(line.Start - 1, line.End - 1).Delete();
                return true;
            }
            // Dòng "QUYẾT ĐỊNH" đầu tiên là tên loại văn bản: dấu hai chấm chỉ thêm vào dòng lệnh sau nó
            if (code == StringTable.gO())
            {
                // Paragraphs are compared after CleanText and trimming. The first exact match is
                // taken as the title and left alone, and only the second receives the
                // StringTable.CV() text.
                bool titleSeen = false;
                foreach (Paragraph p in doc.Paragraphs)
                {
                    if (DocumentChecker.CleanText(p.Range.Text).Trim() != actual) continue;
                    // Inserting at End - 1 puts the text just before the paragraph mark. Returning
                    // at once stops it from reaching a third matching line.
                    if (titleSeen) { doc.Range(p.Range.End - 1, p.Range.End - 1).InsertAfter(StringTable.CV()); return true; }
                    titleSeen = true;
                }
                return false;
            }
            // Plain text replacement is used for spelling findings, or when the expected value is
            // not a format description and the reported text is in the document. Otherwise the
            // finding falls through to ApplyFormat.
            if (kind == FixOptions.ChinhTa || (!IsFormatDescription(expected) && actual.Length > 0 && content.Contains(actual)))
            {
                // This guard matters for ChinhTa findings, which enter the branch even when the
                // wording is no longer present or nothing is expected.
                if (actual.Length == 0 || expected.Length == 0 || !content.Contains(actual)) return false;
                ReplaceExact(doc, actual, expected, content);
                // Remembered so ApplyFormat can rewrite a later finding's target to the new
                // wording before searching for it.
                edits[actual] = expected;
                return true;
            }
            return ApplyFormat(doc, item, edits);
        }

        // ── Khổ giấy và lề theo cấu hình (hoặc cố định theo HD05) ──
        private static void FixPageSetup(Document doc)
        {
            // The settings are loaded before any margin is read. The HD05 standard overrides them
            // with fixed 20/20/30/15 mm margins.
            AppSettings.EnsureLoaded();
            bool isHd05 = AppSettings.IsHd05();
            foreach (Section section in doc.Sections)
            {
                PageSetup setup = section.PageSetup;
                // Orientation is kept from the current sheet, and a square page counts as
                // portrait. The sheet becomes 210 × 297 mm, or 297 × 210 mm when landscape.
                bool landscape = setup.PageWidth > setup.PageHeight;
                setup.PageWidth = (landscape ? 297f : 210f) * PointsPerMillimetre;
                setup.PageHeight = (landscape ? 210f : 297f) * PointsPerMillimetre;
                // Millimetre values are multiplied by PointsPerMillimetre because Word's PageSetup
                // measures in points.
                setup.TopMargin = (isHd05 ? 20f : AppSettings.TopMarginMm()) * PointsPerMillimetre;
                setup.BottomMargin = (isHd05 ? 20f : AppSettings.BottomMarginMm()) * PointsPerMillimetre;
                setup.LeftMargin = (isHd05 ? 30f : AppSettings.LeftMarginMm()) * PointsPerMillimetre;
                setup.RightMargin = (isHd05 ? 15f : AppSettings.RightMarginMm()) * PointsPerMillimetre;
            }
        }

        // ── Bảng tràn lề: thu các cột theo tỉ lệ cho vừa chiều rộng vùng chữ ──
        private static bool FixTableWidths(Document doc)
        {
            bool changed = false;
            for (int i = 1; i <= doc.Tables.Count; i++)
            {
                Table table = doc.Tables[i];
                // The checker's own report table is never resized.
                if (DocumentChecker.IsReportTable(table)) continue;
                PageSetup setup = table.Range.Sections[1].PageSetup;
                // Available width comes from the page setup of the section holding the table, so
                // tables in a landscape section get the wider text area.
                float available = setup.PageWidth - setup.LeftMargin - setup.RightMargin;
                float total = 0f;
                for (int c = 1; c <= table.Columns.Count; c++) total += table.Columns[c].Width;
                // Tables up to 3 points wider than the text area are left as they are.
                if (total - available <= 3.0f) continue;
                // Every column is scaled by one factor to keep their proportions. Example: 453 pt
                // available and 500 pt of columns give 0.906, so a 100 pt column becomes 90.6 pt.
                float scale = available / total;
                // Auto-fit is turned off so Word does not re-expand the columns, and the left
                // indent is zeroed so the shrunk table starts at the margin.
                table.AllowAutoFit = false;
                table.Rows.LeftIndent = 0f;
                for (int c = 1; c <= table.Columns.Count; c++) table.Columns[c].Width = table.Columns[c].Width * scale;
                changed = true;
            }
            return changed;
        }

        // ── Trang trắng thừa cuối văn bản: xoá các đoạn trống và ngắt trang ở cuối ──
        private static bool RemoveTrailingBlanks(Document doc)
        {
            bool changed = false;
            int reportStart = DocumentChecker.GetReportStart(doc);
            // Walks backwards from the last paragraph and stops at index 2, so the first paragraph
            // is never deleted.
            for (int i = doc.Paragraphs.Count; i >= 2; i--)
            {
                Range range = doc.Paragraphs[i].Range;
                // Paragraphs of the appended report are passed over, not treated as content, so
                // blanks just above the report can still be removed.
                if (range.Start >= reportStart) continue;
                // Stops at the first paragraph that is inside a table or still has text once
                // StringTable a, aT and aS are stripped and trimmed.
                if ((bool)range.get_Information(WdInformation.wdWithInTable)) break;
                string text = range.Text.Replace(StringTable.a(), StringTable.A()).Replace(StringTable.aT(), StringTable.A()).Replace(StringTable.aS(), StringTable.A()).Trim();
                if (text.Length > 0) break;
                range.Delete();
                changed = true;
            }
            return changed;
        }

        // ── Đường kẻ dưới tên cơ quan (1/3 - 1/2 độ dài) và dưới tiêu ngữ (bằng độ dài tiêu ngữ) ──
        private static bool RedrawHeaderLines(Document doc)
        {
            // Expects the header layout as the first table of the document with at least two
            // columns: issuer on the left, motto on the right.
            if (doc.Tables.Count < 1 || doc.Tables[1].Columns.Count < 2) return false;
            Table table = doc.Tables[1];
            // Existing line shapes anchored inside that table are deleted first, going backwards
            // so the Shapes indices stay valid.
            for (int i = doc.Shapes.Count; i >= 1; i--)
            {
                Shape shape = doc.Shapes[i];
                if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoLine && shape.Anchor.Start >= table.Range.Start && shape.Anchor.End <= table.Range.End) shape.Delete();
            }
            Paragraph issuer = LastTextParagraph(table.Cell(1, 1).Range);
            Paragraph motto = null;
            foreach (Paragraph p in table.Cell(1, 2).Range.Paragraphs)
            {
                string text = DocumentChecker.CleanText(p.Range.Text);
                // The last paragraph of cell (1,2) containing StringTable.f() or G() becomes the
                // motto line.
                if (text.Contains(StringTable.f()) || text.Contains(StringTable.G())) motto = p;
            }
            float left, right, width;
            if (issuer != null)
            {
                float size = issuer.Range.Font.Size;
                // Width is estimated from the character count, then clamped to 40–85 pt. At 13 pt,
                // 30 characters give 30 × 7.0 × 0.4 = 84 pt. At 12 pt, 10 characters give 25.6 pt,
                // which is raised to 40 pt.
                float lineWidth = Math.Min(85f, Math.Max(40f, DocumentChecker.CleanText(issuer.Range.Text).Length * (size >= 12.5f ? 7.0f : 6.4f) * 0.4f));
                Characters chars = issuer.Range.Characters;
                // Characters is 1-based and its last item is the paragraph mark. So the span runs
                // from the first to the last visible character, plus 8 pt for that character's own
                // width.
                left = Convert.ToSingle(chars[1].get_Information(WdInformation.wdHorizontalPositionRelativeToTextBoundary));
                right = Convert.ToSingle(chars[chars.Count - 1].get_Information(WdInformation.wdHorizontalPositionRelativeToTextBoundary)) + 8f;
                // The line is centred under the measured text. When the positions are unusable
                // (right not past left), it is centred in the cell width instead.
                AddLine(doc, issuer, right > left ? left + (right - left - lineWidth) / 2f : (table.Cell(1, 1).Width - lineWidth) / 2f, lineWidth);
            }
            if (motto != null && DocumentChecker.TryGetTextBounds(motto, out left, out right, out width)) AddLine(doc, motto, left, width);
            // Reports success whenever the header table exists, even if neither line could be
            // placed.
            return true;
        }

        private static Paragraph LastTextParagraph(Range cell)
        {
            Paragraph last = null;
            foreach (Paragraph p in cell.Paragraphs)
                if (DocumentChecker.CleanText(p.Range.Text).Length > 0) last = p;
            return last;
        }

        private static void AddLine(Document doc, Paragraph anchor, float left, float width)
        {
            object range = anchor.Range;
            // A horizontal segment of the given width is anchored to the paragraph, so it moves
            // with that paragraph.
            Shape line = doc.Shapes.AddLine(0, 0, width, 0, ref range);
            line.RelativeHorizontalPosition = WdRelativeHorizontalPosition.wdRelativeHorizontalPositionColumn;
            line.RelativeVerticalPosition = WdRelativeVerticalPosition.wdRelativeVerticalPositionParagraph;
            line.Left = left;
            // Left is measured from the column, and Top is 17.2 pt below the top of the anchor
            // paragraph.
            line.Top = 17.2f;
        }

        // ── Quyền hạn ký (KT. / TM. / TL. / TUQ.): cùng các mẫu mà DocumentChecker dùng để phát hiện ──
        private static bool NormalizeSigningAuthority(Document doc, string content)
        {
            string titlePart = StringTable.eM();
            string wordPart = StringTable.em();
            DocumentHolder holder = new DocumentHolder { Document = doc };
            // The collector is given the same document holder and the document text captured
            // before this finding's fix.
            RangeFilter filter = new RangeFilter { Holder = holder, Text = content, Ranges = new List<Tuple<int, int>>() };
            MatchCollector collector = new MatchCollector
            {
                Filter = filter,
                Holder = holder,
                NoSpaceAfterDotPattern = new Regex(StringTable.eN() + wordPart + StringTable.en() + wordPart + StringTable.eO()),
                ActingTitlePattern = new Regex(StringTable.eo() + titlePart + StringTable.en() + wordPart + StringTable.eO()),
                SpaceBeforeDotPattern = new Regex(StringTable.eP() + wordPart + StringTable.en() + wordPart + StringTable.eO()),
                ExtraSpacesAfterDotPattern = new Regex(StringTable.ep() + wordPart + StringTable.en() + wordPart + StringTable.eO()),
                LowerCasePrefixPattern = new Regex(StringTable.eQ() + wordPart + StringTable.en() + wordPart + StringTable.eO()),
                MissingDotPattern = new Regex(StringTable.eq() + titlePart + StringTable.en() + wordPart + StringTable.eO()),
                SeenMatches = new HashSet<string>()
            };
            // Splits on '\a' as well as line breaks because Word ends each table cell with that
            // character, so signature blocks in tables give separate lines.
            foreach (string line in content.Split(new char[] { '\r', '\n', '\a' }, StringSplitOptions.RemoveEmptyEntries)) collector.ProcessLine(line);
            // Success means at least one match was recorded. SeenMatches is a set, so repeated
            // identical matches count once.
            return collector.SeenMatches.Count > 0;
        }

        // ── Khoảng trống chữ ký: 6 dòng trống giữa chức vụ và họ tên người ký ──
        private static bool FixSignatureGap(Document doc, string title)
        {
            if (string.IsNullOrEmpty(title)) return false;
            Range found = doc.Content;
            // The signer title must be found, and inside a table, because the gap is measured
            // inside that cell.
            if (!found.Find.Execute(title) || !(bool)found.get_Information(WdInformation.wdWithInTable)) return false;
            Range cell = found.Cells[1].Range;
            int blanks = 0;
            Paragraph name = null;
            foreach (Paragraph p in cell.Paragraphs)
            {
                string text = DocumentChecker.CleanText(p.Range.Text);
                // Paragraphs ending before the found title, and further title lines, are skipped.
                // Empty paragraphs are then counted until the first non-empty one, which is taken
                // as the signer's name.
                if (p.Range.End <= found.Start || IsSignerTitle(text)) continue;
                if (text.Length == 0) blanks++;
                else { name = p; break; }
            }
            if (name == null) return false;
            Range at = name.Range;
            at.Collapse(WdCollapseDirection.wdCollapseStart);
            // Six to seven blank lines are accepted. Example: 3 blanks get 3 insertions before the
            // name, and 9 blanks lose 2, leaving 7.
            for (; blanks < 6; blanks++) at.InsertBefore(StringTable.a());
            for (; blanks > 7; blanks--)
            {
                // Each pass deletes the paragraph mark just before the name, which removes one
                // empty paragraph.
                Range blank = doc.Range(name.Range.Start - 1, name.Range.Start);
                blank.Delete();
            }
            return true;
        }

        // ── Định dạng chữ và đoạn theo lỗi: in đậm, nghiêng, gạch chân, in hoa, cỡ chữ, căn lề ──
        private static bool IsFormatDescription(string text)
        {
            // Lower-cased so the FormatWords pattern matches regardless of case. A null text is
            // treated as StringTable.A().
            string lower = (text ?? StringTable.A()).ToLower();
            return Regex.IsMatch(lower, StringTable.FormatWords());
        }

        private static bool ApplyFormat(Document doc, Record item, Dictionary<string, string> edits)
        {
            string target = DocumentChecker.CleanText(item.Target());
            // Dòng đã bị một lỗi trước sửa chữ: tìm theo chữ mới
            foreach (KeyValuePair<string, string> edit in edits) target = target.Replace(edit.Key, edit.Value);
            if (target.Length == 0) return false;
            Range found = doc.Content;
            // Case-sensitive search. The first match's whole paragraph receives the formatting.
            found.Find.MatchCase = true;
            if (!found.Find.Execute(target)) return false;
            Range range = found.Paragraphs[1].Range;
            // The rule text combines description and expected value, lower-cased, so a keyword in
            // either one triggers the format.
            string rule = ((item.Desc() ?? StringTable.A()) + StringTable.B() + (item.Expected() ?? StringTable.A())).ToLower();
            bool any = false;
            // The negative pattern is tested first and wins. The plain bold keyword is only used
            // when the negation does not match. Italic below works the same way.
            if (Regex.IsMatch(rule, StringTable.FormatNotBold())) { range.Font.Bold = 0; any = true; }
            else if (rule.Contains(StringTable.FormatBold())) { range.Font.Bold = 1; any = true; }
            if (Regex.IsMatch(rule, StringTable.FormatNotItalic())) { range.Font.Italic = 0; any = true; }
            else if (rule.Contains(StringTable.FormatItalic())) { range.Font.Italic = 1; any = true; }
            if (rule.Contains(StringTable.FormatUnderline())) { range.Font.Underline = WdUnderline.wdUnderlineSingle; any = true; }
            if (Regex.IsMatch(rule, StringTable.FormatUpper()) && !Regex.IsMatch(rule, StringTable.FormatNotUpper()))
            {
                // The range ends before the paragraph mark so the mark is not sent through
                // ReplaceExact.
                Range text = doc.Range(range.Start, range.End - 1);
                string upper = text.Text.ToUpper();
                if (upper != text.Text) { ReplaceExact(doc, text.Text, upper); any = true; }
            }
            Match size = Regex.Match(rule, StringTable.FormatSize());
            if (size.Success)
            {
                // The size may be captured in either group. Group 1 is used when it has text. A
                // comma decimal is turned into a point, so "13,5" parses as 13.5, and sizes under
                // 6 pt are ignored.
                string value = size.Groups[1].Success && size.Groups[1].Length > 0 ? size.Groups[1].Value : size.Groups[2].Value;
                float points;
                if (float.TryParse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out points) && points >= 6f) { range.Font.Size = points; any = true; }
            }
            if (rule.Contains(StringTable.FormatCenter())) { range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter; any = true; }
            // When both centre and justify keywords appear, justify wins because it is set last.
            if (rule.Contains(StringTable.FormatJustify())) { range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphJustify; any = true; }
            // Flush left removes both left and first-line indent.
            if (rule.Contains(StringTable.FormatFlushLeft())) { range.ParagraphFormat.LeftIndent = 0f; range.ParagraphFormat.FirstLineIndent = 0f; any = true; }
            return any;
        }

        private static void ForEachBodyParagraph(Document doc, Action<Paragraph> action)
        {
            // GetReportStart returns int.MaxValue when there is no report, so every paragraph is
            // visited then.
            int reportStart = DocumentChecker.GetReportStart(doc);
            foreach (Paragraph p in doc.Paragraphs)
                if (p.Range.Start < reportStart) action(p);
        }
    }
    #endregion
}
