using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio.Example
{
    /// <summary>The document's objects on the left; the property panel of the selected ones on the right.</summary>
    public class MainForm : Form
    {
        private readonly ListBox objectList = new ListBox();
        private readonly PropertiesDockItem dockItem = new PropertiesDockItem();

        public MainForm(Session session, Document document)
        {
            Text = "Property panel example";
            ClientSize = new Size(760, 480);

            dockItem.Control = new PropertyGridControl(session, dockItem) { Dock = DockStyle.Fill, HelpVisible = true };
            // As the host does, the grid rebuilds its proxies after each change to the document (once the
            // edit that made it is done), so rows that an edit or a menu command adds, removes or renames show.
            session.HandleUpdated(dockItem.Control, (sender, e) =>
            {
                if (dockItem.Control.IsHandleCreated)
                    dockItem.Control.BeginInvoke((Action)(() => dockItem.Control.UpdateContext(true)));
            });
            objectList.Dock = DockStyle.Left;
            objectList.Width = 220;
            objectList.SelectionMode = SelectionMode.MultiExtended;
            objectList.Items.AddRange(document.Objects.ToArray());
            objectList.SelectedIndexChanged += (sender, e) => ShowSelection();

            Controls.Add(dockItem.Control);
            Controls.Add(objectList);
            dockItem.ResetPropertyGrid();
        }

        public ListBox ObjectList
        {
            get { return objectList; }
        }

        public PropertyGridControl Grid
        {
            get { return dockItem.Control; }
        }

        private void ShowSelection()
        {
            dockItem.ResetPropertyGrid();
            InteractionWindow.ActiveWindow.RootContext.Selection = objectList.SelectedItems.Cast<IEvaluation>().ToList();
            var proxies = ProxyFactory.CreateProxies(objectList.SelectedItems.Cast<IEvaluation>());
            var commonProxies = ProxyFactory.CreateCommonProperties(objectList.SelectedItems.Cast<IEvaluation>());
            // With no proxy to apply them to, the common properties are shown by themselves.
            if (proxies.Length == 0)
                dockItem.SetPropertyGrid(commonProxies.Cast<object>().ToArray(), new ICommonProperties[0]);
            else
                dockItem.SetPropertyGrid(proxies, commonProxies);
        }
    }
}
