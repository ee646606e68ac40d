// Stand-in for the DotNetBar renderer (DevComponents.DotNetBar.Rendering): a global Office 2007
// renderer whose colour table holds the system colours; and for its controls
// (DevComponents.DotNetBar.Controls) as thin subclasses of the Windows Forms controls they stand for.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public abstract class BaseRenderer
    {
    }

    public class LegacyColors
    {
        public Color PanelBackground { get; set; } = SystemColors.Control;

        public Color DockSiteBackColor { get; set; } = SystemColors.ControlDark;

        public Color DockSiteBackColor2 { get; set; } = SystemColors.Control;
    }

    public class Office2007ColorTable
    {
        public LegacyColors LegacyColors { get; } = new LegacyColors();
    }

    public class Office2007Renderer : BaseRenderer
    {
        public Office2007ColorTable ColorTable { get; set; } = new Office2007ColorTable();
    }

    public static class GlobalManager
    {
        public static BaseRenderer Renderer { get; set; } = new Office2007Renderer();
    }
}

namespace DevComponents.DotNetBar.Controls
{
    using System.Windows.Forms;

    /// <summary>DotNetBar's slider: a track bar from 0 to 100, without ticks.</summary>
    public class Slider : TrackBar
    {
        public Slider()
        {
            AutoSize = false;
            Maximum = 100;
            TickStyle = TickStyle.None;
        }

        public bool FocusCuesEnabled { get; set; }

        public bool LabelVisible { get; set; }
    }
}
