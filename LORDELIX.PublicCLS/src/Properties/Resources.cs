using System.Drawing;

namespace LORDELIX.PublicCLS.Properties
{
    /// <summary>The part's images: none, the blank picture a report shows where a signature or logo is missing.</summary>
    internal static class Resources
    {
        internal static Bitmap none
        {
            get
            {
                Bitmap bitmap = new Bitmap(120, 60);
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.White);
                return bitmap;
            }
        }
    }
}
