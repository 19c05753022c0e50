// Writes src/xForms/xfrm25NoitruYHCT_05CNSong.resx: the control's three button images and its image list
// (Edit, Save, abort, Print), as plain placeholder icons (the first commit has no images).
// mcs make-resx.cs -r:System.Drawing -r:System.Windows.Forms && mono make-resx.exe
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

static class MakeResx
{
    static Bitmap Icon(Color c, string letter)
    {
        var b = new Bitmap(16, 16);
        using (var g = Graphics.FromImage(b))
        using (var f = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold))
        {
            g.Clear(c);
            g.DrawString(letter, f, Brushes.White, 2, 1);
        }
        return b;
    }

    static void Main()
    {
        Bitmap edit = Icon(Color.SteelBlue, "E"), save = Icon(Color.SeaGreen, "S"), abort = Icon(Color.Firebrick, "X"), print = Icon(Color.DimGray, "P");
        // Mono's ImageList.ImageStream leaves the images out of the streamer it serializes: hand them over.
        var stream = (ImageListStreamer)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ImageListStreamer));
        var f = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        typeof(ImageListStreamer).GetField("images", f).SetValue(stream, new Image[] { edit, save, abort, print });
        typeof(ImageListStreamer).GetField("image_size", f).SetValue(stream, new Size(16, 16));
        using (var w = new ResXResourceWriter("src/xForms/xfrm25NoitruYHCT_05CNSong.resx"))
        {
            w.AddResource("btnClose.ImageOptions.Image", abort);
            w.AddResource("btnPrint.ImageOptions.Image", print);
            w.AddResource("btnEdit.ImageOptions.Image", edit);
            w.AddResource("imglist.ImageStream", stream);
        }
    }
}
