/*
 * Tests cover SelectionDialog. ClassifyItem maps a record to one FixOptions category. After OK,
 * the dialog returns the checked records and the union of their categories, and OK is disabled
 * while nothing is checked.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DALNELOR.TheThucVanBan;
using Xunit;
using Record = DALNELOR.TheThucVanBan.Record;

namespace TheThucVanBan.Tests
{
    /// <summary>Hộp thoại chọn lỗi cần sửa (SelectionDialog).</summary>
    public class SelectionDialogTests
    {
        /// <summary>
        /// Codes map by family, and suffixed codes such as QH07_LEN or CT01_QH get their own
        /// category. F01 with a table text maps to BangTranLe, and the unknown code ZZ01 maps to
        /// CanCu or None depending on its text.
        /// </summary>
        [Theory]
        [InlineData("P01", "Lề trên sai", FixOptions.PageSetup)]
        [InlineData("P02B", "", FixOptions.BangTranLe)]
        [InlineData("F01", "Bảng lấn lề phải", FixOptions.BangTranLe)]
        [InlineData("QH07_LEN", "", FixOptions.DuongKe)]
        [InlineData("CT01_QH", "", FixOptions.QuocHieuTieuNgu)]
        [InlineData("QH01", "", FixOptions.QuocHieuTieuNgu)]
        [InlineData("CQ01", "", FixOptions.TenCoQuan)]
        [InlineData("SK02", "", FixOptions.SoNgayThang)]
        [InlineData("G01", "", FixOptions.SoNgayThang)]
        [InlineData("VV03", "", FixOptions.TrichYeu)]
        [InlineData("CC01", "", FixOptions.CanCu)]
        [InlineData("NN01", "", FixOptions.NoiNhan)]
        [InlineData("KY01", "", FixOptions.ChuKyBangKy)]
        [InlineData("KT02", "", FixOptions.DauKetThuc)]
        [InlineData("ND05", "", FixOptions.CanDeuJustify)]
        [InlineData("SP01", "", FixOptions.KhoangTrangThua)]
        [InlineData("CT02", "", FixOptions.ChinhTa)]
        [InlineData("QD05", "", FixOptions.QuyetDinhPhuLuc)]
        [InlineData("TR01", "", FixOptions.XoaTrangTrang)]
        [InlineData("ZZ01", "Nội dung căn cứ chưa đúng", FixOptions.CanCu)]
        [InlineData("ZZ01", "khác", FixOptions.None)]
        public void ClassifyItemByCodeFamily(string code, string text, FixOptions expected)
        {
            Assert.Equal(expected, SelectionDialog.ClassifyItem(new Record("Lỗi", "", code, text)));
        }

        [Fact]
        public void OkReturnsCheckedRecordsAndUnionOfCategories()
        {
            var records = new List<Record> { new Record("Lỗi", "", "P01", "Lề trên"), new Record("Lỗi", "", "NN01", "Nơi nhận"), new Record("Lỗi", "", "CC01", "Căn cứ") };
            var dialog = new SelectionDialog(records);
            dialog.Show();
            var list = Ui.Get<ListView>(dialog, "listView");
            // Unchecking CC01 drops CanCu. That leaves PageSetup | NoiNhan from P01 and NN01,
            // returned in list order.
            list.Items[2].Checked = false;
            ((Button)dialog.AcceptButton).PerformClick();

            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(new[] { records[0], records[1] }, dialog.GetSelectedItems());
            Assert.Equal(FixOptions.PageSetup | FixOptions.NoiNhan, dialog.GetSelectedCategory());
        }

        [Fact]
        public void NoneCheckedDisablesOk()
        {
            var dialog = new SelectionDialog(new List<Record> { new Record("Lỗi", "", "P01", "Lề trên") });
            dialog.Show();
            Assert.True(((Button)dialog.AcceptButton).Enabled);
            // Deselect all disables the accept button, and select all enables it again.
            Ui.Get<Button>(dialog, "deselectAllButton").PerformClick();
            Assert.False(((Button)dialog.AcceptButton).Enabled);
            Ui.Get<Button>(dialog, "selectAllButton").PerformClick();
            Assert.True(((Button)dialog.AcceptButton).Enabled);
        }
    }
}
