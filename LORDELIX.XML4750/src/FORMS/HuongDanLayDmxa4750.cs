/*
 * Shows a fixed window of steps for getting the 4750 address catalogue as an Excel sheet and
 * importing it, all in one docked label; it reads no input and changes no data.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LORDELIX.XML4750.FORMS
{
    /// <summary>How to get the 4750 address catalogue and import it (opened from the address catalogue screen).</summary>
    public class HuongDanLayDmxa4750 : Form
    {
        public HuongDanLayDmxa4750()
        {
            Text = "Hướng dẫn lấy danh mục địa phương";
            Size = new Size(620, 330);
            StartPosition = FormStartPosition.CenterScreen;
            // A fixed tool window cannot be resized by the user, so the 620 × 330 size set above
            // has to hold the whole text.
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // Docked to fill the form with 12 pixels of padding, the label wraps the steps to the
            // window width, and the blank lines between them keep each step apart.
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(12),
                Font = new Font(FontFamily.GenericSansSerif, 9.5f),
                Text = "1. Tải danh mục đơn vị hành chính (phường xã, quận huyện, tỉnh thành phố) theo Quyết định 4750 "
                    + "từ trang danh mục hành chính của Tổng cục Thống kê, dạng Excel.\n\n"
                    + "2. Đặt tên sheet đầu tiên là 'dmdiaphuong4750'. Dòng đầu là tiêu đề cột: Mã PX, Phường Xã, Tên Tiếng Anh, "
                    + "Cấp, Mã QH, Quận Huyện, Mã TP, Tỉnh Thành Phố.\n\n"
                    + "3. Trên màn hình danh mục, bấm 'Import Excel' và chọn tập tin. Dòng đã có (cùng mã tỉnh + huyện + xã) được cập nhật, "
                    + "dòng mới được thêm; mỗi dòng được đặt sẵn một tên viết tắt.\n\n"
                    + "Danh mục 2 cấp (tỉnh - xã): bấm 'Import Excel 2 Cấp'; bảng cần các cột Mã số, Tên đơn vị hành chính, Tỉnh "
                    + "(hoặc maxa, tenxa, tentinh) và có thể có Mã tỉnh."
            });
        }
    }
}
