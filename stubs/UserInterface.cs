// Stand-in for the CAD host's Windows Forms framework (UIFoundation, its helpers and controls):
// plain Windows Forms with the host's theming left out.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UIFoundation
{
    /// <summary>The host's base for docked panels.</summary>
    public class BasePanel : UserControl
    {
    }
}

namespace OblaLio
{
    /// <summary>Whether the host is busy pinging its server or taking a lock; the stand-in never is.</summary>
    public static class Pinger
    {
        public static bool InPingOrAcquiringLock { get; set; }
    }

    public static class MenuManager
    {
        /// <summary>Empties a context menu before it is filled again.</summary>
        public static void ResetMenu(ContextMenuStrip menu)
        {
            menu.Items.Clear();
        }
    }

    public class ApplicationHelper
    {
        public static ApplicationHelper Instance { get; } = new ApplicationHelper();

        /// <summary>Whether the host runs inside another program's window.</summary>
        public bool IsEmbedded { get; set; }

        /// <summary>Whether the host runs as its simplified discovery product.</summary>
        public bool IsDisco { get; set; }

        public static void SetPropertyGridBackgroundColor(PropertyGrid grid)
        {
            grid.BackColor = SystemColors.Control;
            grid.HelpBackColor = SystemColors.Control;
            grid.LineColor = SystemColors.ControlDark;
        }
    }

    /// <summary>The host's reduced ("minimal") user interface, which the stand-in does not use.</summary>
    public class MinimalHelper
    {
        public static MinimalHelper Instance { get; } = new MinimalHelper();

        public bool IsMinimalSr { get; set; }

        public void SetMinimalControlColors(Control control, bool recursive, bool dark)
        {
            control.BackColor = dark ? SystemColors.ControlDarkDark : SystemColors.Control;
            if (recursive)
            {
                foreach (Control child in control.Controls)
                    SetMinimalControlColors(child, true, dark);
            }
        }
    }

    public static class WM
    {
        public const int WM_LBUTTONUP = 0x0202;
        public const int WM_RBUTTONUP = 0x0205;
    }

    public static class WindowsMessages
    {
        public const int WM_LBUTTONUP = WM.WM_LBUTTONUP;
        public const int WM_RBUTTONUP = WM.WM_RBUTTONUP;
    }
}

namespace OblaLio.UserInterface
{
    /// <summary>Lines and Solid are the body intersections' names for Hatch and None.</summary>
    public enum HatchFillStyle
    {
        None,
        Hatch,
        Lines = Hatch,
        Solid = None
    }
}
