using System.Drawing;

namespace LORDELIX.XML4750.Properties
{
    /// <summary>
    /// The pictures the prints use: the numbered tick boxes of the transfer letter (1 or 2, ticked or not) and
    /// "none", the blank picture put where a signature or result image is missing. Each access gives a new image.
    /// </summary>
    internal static class Resources
    {
        internal static Image none
        {
            get { return new Bitmap(1, 1); }
        }

        internal static Image mot_chon { get { return Box("1", true); } }
        internal static Image mot_khong { get { return Box("1", false); } }
        internal static Image hai_chon { get { return Box("2", true); } }
        internal static Image hai_khong { get { return Box("2", false); } }

        static Image Box(string number, bool ticked)
        {
            var bmp = new Bitmap(48, 46);
            using (var g = Graphics.FromImage(bmp))
            using (var pen = new Pen(Color.Black, 2))
            using (var font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                g.Clear(Color.White);
                g.DrawRectangle(pen, 2, 2, 43, 41);
                g.DrawString(number, font, Brushes.Black, 6, 12);
                if (ticked)
                {
                    g.DrawLine(pen, 22, 10, 40, 36);
                    g.DrawLine(pen, 40, 10, 22, 36);
                }
            }
            return bmp;
        }
    }
}
