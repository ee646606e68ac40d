using System;
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio.Example
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            // "--debug" shows the proxies' debug rows too (an edge point shows only such rows).
            PropertyGridControl.ShowDebugProperties = Array.IndexOf(Environment.GetCommandLineArgs(), "--debug") > 0;
            Document document = SampleDocument.Create();
            Session.Current = new Session();
            InteractionWindow.ActiveWindow = new InteractionWindow(document);
            System.Windows.Forms.Application.Run(new MainForm(Session.Current, document));
        }
    }
}
