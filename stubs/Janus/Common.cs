// Stand-in for the Janus WinForms controls (Janus.Windows.Common): the visual-style manager the designers hand to
// every control, its colour schemes and the super-tip settings. Appearance only: kept, not drawn.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace Janus.Windows.Common
{
    public enum VisualStyle { Standard, Office2003, Office2007, Office2010 }

    /// <summary>One colour scheme of a VisualStyleManager.</summary>
    public class JanusColorScheme
    {
        public string Name { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public Color HighlightTextColor { get; set; }
        public Color Office2007CustomColor { get; set; }
    }

    public class JanusColorSchemeCollection : Collection<JanusColorScheme> { }

    /// <summary>Holds the colour schemes the controls of a form share.</summary>
    public class VisualStyleManager : Component
    {
        public VisualStyleManager(IContainer container) { if (container != null) container.Add(this); }

        public JanusColorSchemeCollection ColorSchemes { get; } = new JanusColorSchemeCollection();
        public string DefaultColorScheme { get; set; }
    }

    /// <summary>Tool-tip settings of a command, group or menu.</summary>
    public class SuperTipSettings
    {
        public object ImageListProvider { get; set; }
    }
}
