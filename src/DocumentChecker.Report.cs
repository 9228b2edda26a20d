using System;
using System.Collections.Generic;
using StringTables;

namespace DALNELOR.TheThucVanBan
{
    public partial class DocumentChecker
    {
        /// <summary>Vị trí đầu bảng tổng hợp lỗi (bookmark của AppendReport); không có bảng → int.MaxValue.</summary>
        public static int GetReportStart(Microsoft.Office.Interop.Word.Document doc)
        {
            try
            {
                // The bookmark covers everything AppendReport inserted, so its start is where
                // document content ends. int.MaxValue makes every position count as before the
                // report.
                if (doc != null && doc.Bookmarks.Exists(StringTable.d())) return doc.Bookmarks[StringTable.d()].Range.Start;
            }
            catch { }
            return int.MaxValue;
        }

        /// <summary>Xoá bảng tổng hợp lỗi đã chèn (ngắt trang, tiêu đề, bảng, chú thích) cùng bookmark của nó.</summary>
        public static void RemoveReport(Microsoft.Office.Interop.Word.Document doc)
        {
            try
            {
                if (doc == null || !doc.Bookmarks.Exists(StringTable.d())) return;
                // The range is taken before the bookmark is deleted. Deleting the bookmark removes
                // no text, and the lookup would fail once it is gone.
                Microsoft.Office.Interop.Word.Range range = doc.Bookmarks[StringTable.d()].Range;
                doc.Bookmarks[StringTable.d()].Delete();
                range.Delete();
            }
            catch { }
        }

        /// <summary>
        /// Only the page numbering rule runs here. It is called from RunChecks after the signing
        /// authority check.
        /// </summary>
        private static void CheckOtherRules(Microsoft.Office.Interop.Word.Document doc, List<Record> findings)
        {
            CheckPageNumbering(doc, findings);
        }

        /// <summary>Văn bản nhiều trang phải đánh số trang ở phần đầu trang (Nghị định 30, Phụ lục I).</summary>
        private static void CheckPageNumbering(Microsoft.Office.Interop.Word.Document doc, List<Record> findings)
        {
            try
            {
                int pageCount = doc.ComputeStatistics(Microsoft.Office.Interop.Word.WdStatistic.wdStatisticPages, Type.Missing);
                // A one-page document needs no page number. A failed statistics call throws and is
                // swallowed.
                if (pageCount <= 1) return;
                foreach (Microsoft.Office.Interop.Word.Section section in doc.Sections)
                {
                    // Only each section's primary header (index 1) is checked. A page number in
                    // any one section's header satisfies the whole document.
                    if (section.Headers[1].PageNumbers.Count > 0) return;
                }
                findings.Add(new Record(StringTable.i(), StringTable.A(), StringTable.ff(), StringTable.PageNumberMissing(), StringTable.PageNumberExpected(), string.Format(StringTable.PageNumberActual(), pageCount), StringTable.PageNumberLocation()));
            }
            catch { }
        }
    }
}
