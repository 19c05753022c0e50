// Stand-in for DevExpress.Utils, DevExpress.Utils.Menu and DevExpress.Data (DevExpress 17.1, not served by any
// registry): appearance and format bags, tool tips, image helpers and the popup-menu items the screens use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.Utils
{
    /// <summary>A point in report units (the layout code positions every report control with one).</summary>
    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class TextOptions { public HorzAlignment HAlignment { get; set; } }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
    }

    public class AppearanceObject
    {
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
    }

    /// <summary>A display format: FormatString applied with string.Format("{0:" + FormatString + "}") when set.</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }

        public string Format(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(value);
            try { return string.Format(FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}", value); }
            catch (FormatException) { return Convert.ToString(value); }
        }
    }

    public class ImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
    }

    public class ToolTipItem { public string Text { get; set; } }

    public class ToolTipItemCollection : List<ToolTipItem> { }

    public class SuperToolTip { public ToolTipItemCollection Items { get; } = new ToolTipItemCollection(); }

    public class ImageCollection { public List<Image> Images { get; } = new List<Image>(); }

    public static class ImageHelper
    {
        /// <summary>Cuts an embedded image strip into images of the given size. The strip is read from the given
        /// assembly; where that assembly holds no such resource, blank images of that size stand in for the icons.</summary>
        public static ImageCollection CreateImageCollectionFromResources(string name, Assembly asm, Size size, Color transparent)
        {
            var result = new ImageCollection();
            var stream = asm.GetManifestResourceStream(name);
            using (var strip = stream != null ? new Bitmap(stream) : new Bitmap(size.Width * 8, size.Height))
            {
                for (int x = 0; x + size.Width <= strip.Width; x += size.Width)
                {
                    var image = strip.Clone(new Rectangle(x, 0, size.Width, size.Height), strip.PixelFormat);
                    if (!transparent.IsEmpty) image.MakeTransparent(transparent);
                    result.Images.Add(image);
                }
            }
            return result;
        }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem(string caption, EventHandler click, Image image) { Caption = caption; Click += click; Image = image; }
        public string Caption { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;
        internal void OnClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class DXMenuItemCollection : List<DXMenuItem> { }

    public class DXPopupMenu { public DXMenuItemCollection Items { get; } = new DXMenuItemCollection(); }
}

// Namespaces the files import without using anything from them.
namespace DevExpress.Data.Filtering { internal class Namespace { } }
namespace DevExpress.Services.Implementation { internal class Namespace { } }
namespace DevExpress.Utils.Controls { internal class Namespace { } }
