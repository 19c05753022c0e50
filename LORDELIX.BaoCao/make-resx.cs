// Writes a form's .resx with plain placeholder images (the first commit has none): a 16x16 coloured square per
// image, an icon, or an image list of N such squares. The 010 and 012 forms' .resx were made with:
//   mcs make-resx.cs -r:System.Drawing -r:System.Windows.Forms && M="mono make-resx.exe"; d=src/xForms
//   $M $d/xfrmTT_NhapTuTruc.resx btnUpdate.ImageOptions.Image=image btnClose.ImageOptions.Image=image btnPrint.ImageOptions.Image=image btnReturns.ImageOptions.Image=image btnReceive.ImageOptions.Image=image '$this.Icon=icon'
//   $M $d/xfrmDanhSachCDDaIn.resx btnClose.ImageOptions.Image=image btnMoKhoa.ImageOptions.Image=image '$this.Icon=icon'
//   $M $d/xfrmEQUIP_DieuChuyen.resx btnPrint.ImageOptions.Image=image btnMove.ImageOptions.Image=image imglist.ImageStream=list:4
//   $M $d/xfrmDSToaThuoc.resx '$this.Icon=icon'
//   $M $d/XtraForm2.resx editorButtonImageOptions4.Image=image
//   $M ../LORDELIX.CLS/src/xfrmCLS.resx btnToEMR.ImageOptions.Image=image imglist.ImageStream=list:6 '$this.Icon=icon'
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

/// <summary>Serializes as an ImageListStreamer holding count placeholder images (Mono's own streamer cannot write its mask).</summary>
[Serializable]
class ImageStream : System.Runtime.Serialization.ISerializable
{
    int count;
    public ImageStream(int count) { this.count = count; }
    public void GetObjectData(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
    {
        var ms = new System.IO.MemoryStream();
        var w = new System.IO.BinaryWriter(ms);
        w.Write(new byte[] { (byte)'M', (byte)'S', (byte)'F', (byte)'t', (byte)'I', (byte)'L', 1, 1 });
        w.Write((ushort)count); w.Write((ushort)count); w.Write((ushort)4); w.Write((ushort)16); w.Write((ushort)16);
        w.Write(0xFFFFFFFFu); w.Write((ushort)0x21); for (int i = 0; i < 4; i++) w.Write((short)-1);
        int rows = (count + 3) / 4;
        var main = new Bitmap(64, rows * 16);
        using (var g = Graphics.FromImage(main))
            for (int i = 0; i < count; i++) g.DrawImage(MkResx.Square(((char)('A' + i)).ToString(), i), (i % 4) * 16, (i / 4) * 16);
        var bmp = new System.IO.MemoryStream();
        main.Save(bmp, System.Drawing.Imaging.ImageFormat.Bmp);
        byte[] b = bmp.ToArray(); // the list's bitmap counts its headers in bfSize and its pixels in biSizeImage
        int off = BitConverter.ToInt32(b, 10);
        BitConverter.GetBytes(off).CopyTo(b, 2);
        BitConverter.GetBytes(b.Length - off).CopyTo(b, 34);
        ms.Write(b, 0, b.Length);
        new Bitmap(64, rows * 16).Save(ms, System.Drawing.Imaging.ImageFormat.Bmp); // black mask: every pixel shown
        var rle = (System.IO.MemoryStream)typeof(ImageListStreamer).GetMethod("GetRLEStream", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
            .Invoke(null, new object[] { ms, 4 });
        si.SetType(typeof(ImageListStreamer));
        si.AddValue("Data", rle.ToArray(), typeof(byte[]));
    }
}

static class MkResx
{
    public static Bitmap Square(string text, int i)
    {
        var colors = new[] { Color.SteelBlue, Color.SeaGreen, Color.DarkOrange, Color.Firebrick, Color.SlateGray, Color.Goldenrod };
        var b = new Bitmap(16, 16);
        using (var g = Graphics.FromImage(b))
        {
            g.Clear(colors[i % colors.Length]);
            g.DrawString(text.Substring(0, 1).ToUpper(), new Font(FontFamily.GenericSansSerif, 7f, FontStyle.Bold), Brushes.White, 2, 1);
        }
        return b;
    }

    static int Main(string[] a)
    {
        using (var w = new ResXResourceWriter(a[0]))
        {
            int n = 0;
            for (int k = 1; k < a.Length; k++)
            {
                string key = a[k].Substring(0, a[k].LastIndexOf('=')), kind = a[k].Substring(a[k].LastIndexOf('=') + 1);
                string label = key.TrimStart('$');
                if (kind == "image") w.AddResource(key, Square(label, n++));
                else if (kind == "icon") w.AddResource(key, Icon.FromHandle(Square("L", n++).GetHicon()));
                else
                {
                    w.AddResource(key, new ImageStream(int.Parse(kind.Substring(5))));
                }
            }
        }
        return 0;
    }
}
