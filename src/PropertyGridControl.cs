/*
 * Hosts a WinForms PropertyGrid inside a docked properties panel and keeps what it shows in step
 * with the session. Each session update runs UpdateContext, which refreshes the selected proxies
 * and the common-property proxies. When any of them has gone stale, or a refresh is forced, it
 * passes the refreshed set to the parent dock item through ResetPropertyGrid and then
 * SetPropertyGrid. SetSelectedObjects stores the common proxies that UpdateContext refreshes
 * later, so until it has run there are none to carry over. OnLoad installs a message filter that
 * turns right-button releases on the grid's view into a context menu filled by the selected
 * object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio {
    public partial class PropertyGridControl : UserControl, INotifyDisposed
    {
        /// <summary>
        /// Created in OnLoad and reused for every right click; MenuManager.ResetMenu empties it
        /// before each fill.
        /// </summary>
        ContextMenuStrip contextMenu;
        readonly IPropertiesDockItem parent;
        /// <summary>
        /// Replaced as a whole by SetSelectedObjects; UpdateContext reads it to build refreshed
        /// copies for the parent.
        /// </summary>
        ICollection<ICommonProperties> commonProperties = new List<ICommonProperties>();

        public PropertyGridControl(Session session, IPropertiesDockItem parent) {
            InitializeComponent();
            this.parent = parent;
            // Registers SessionUpdated, so each session update runs UpdateContext without forcing
            // a rebuild.
            session.HandleUpdated(this, SessionUpdated);
        }

        /// <summary>
        /// Static, so the setting is shared by every grid in the process; it is the one the proxies
        /// read.
        /// </summary>
        public static bool ShowDebugProperties {
            get { return PropertyGridPanel.ShowDebugProperties; }
            set { PropertyGridPanel.ShowDebugProperties = value; }
        }

        protected override void OnPaint(PaintEventArgs e) {
            // While a ping or lock acquisition is in progress, this paint message is not passed to
            // the base control at all.
            if (Pinger.InPingOrAcquiringLock) {
                return;
            }

            base.OnPaint(e);
        }

        public bool IsScrolledToTop {
            // Climbs from the selected item to the root, then compares the selection with the
            // root's first child only, because the loop returns on its first pass. No selection,
            // or a root with no children, counts as being at the top.
            get {
                GridItem item = propertyGrid1.SelectedGridItem;
                if (item != null) {
                    while (item.Parent != null) {
                        item = item.Parent;
                    }
                    foreach (GridItem child in item.GridItems) {
                        return ReferenceEquals(propertyGrid1.SelectedGridItem, child);
                    }
                }
                return true;
            }
        }

        public void ScrollToTop() {
            // Uses the same climb to the root as IsScrolledToTop and selects the root's first
            // child. Nothing changes when no item is selected or the root has no children.
            GridItem item = propertyGrid1.SelectedGridItem;
            if (item != null) {
                while (item.Parent != null) {
                    item = item.Parent;
                }
                foreach (GridItem child in item.GridItems) {
                    propertyGrid1.SelectedGridItem = child;
                    break;
                }
            }
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            Type t = propertyGrid1.GetType();
            // Reads the grid's non-public toolStrip field by reflection. If that field does not
            // exist, the null-conditional leaves toolStrip null and the button removal is skipped.
            ToolStrip toolStrip = t.GetField("toolStrip", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(propertyGrid1) as ToolStrip;
            if (toolStrip != null && toolStrip.Items.Count > 0) {
                string toolTipText = toolStrip.Items[toolStrip.Items.Count - 1].ToolTipText;
                // Only the last toolbar button is checked, and it is removed only when its tooltip
                // is exactly "Property Pages".
                if (!String.IsNullOrEmpty(toolTipText) && toolTipText.Equals("Property Pages")) {
                    // Remove the PropertyPages button as we don't use that ..
                    toolStrip.Items.RemoveAt(toolStrip.Items.Count - 1);
                }
            }

            UpdateColorScheme();

            // The child at (4,4) is taken as the grid's view area (or, where that child is a border
            // around the view, as under Mono, the border's child there); mouse-up messages for it
            // are caught by the message filter, since the view control doesn't raise the events
            // itself.
            Control viewControl = propertyGrid1.GetChildAtPoint(new Point(4, 4));
            // If the first child has no child of its own at (4,4), the first child is kept. If
            // there is no child at all, viewControl stays null and the filter ignores every
            // message.
            viewControl = viewControl?.GetChildAtPoint(new Point(4, 4)) ?? viewControl;
            // The filter returns false for every message, so the grid still handles its own clicks
            // and the handler only observes them.
            System.Windows.Forms.Application.AddMessageFilter(new PropertyGridMessageFilter(viewControl, OnPropGridViewMouseUp));

            contextMenu = new ContextMenuStrip();
            // The grid's own menu (Mono gives it one) would cover this one.
            propertyGrid1.ContextMenu = null;
        }

        /// <summary>
        /// Copies three legacy colours from the global DotNetBar renderer, but only when that
        /// renderer is an Office2007Renderer with a colour table. Otherwise the grid keeps its
        /// current colours.
        /// </summary>
        public void UpdateColorScheme() {
            DevComponents.DotNetBar.Rendering.Office2007Renderer renderer = DevComponents.DotNetBar.Rendering.GlobalManager.Renderer
                as DevComponents.DotNetBar.Rendering.Office2007Renderer;
            if (renderer != null) {
                DevComponents.DotNetBar.Rendering.Office2007ColorTable colorTable = renderer.ColorTable;
                if (colorTable != null) {
                    propertyGrid1.BackColor = colorTable.LegacyColors.PanelBackground;
                    propertyGrid1.HelpBackColor = colorTable.LegacyColors.DockSiteBackColor2;
                    propertyGrid1.LineColor = colorTable.LegacyColors.DockSiteBackColor;
                }
            }
        }

        void SessionUpdated(object sender, EventArgs eventArgs) {
            UpdateContext(false);
        }

        public void UpdateContext(bool forceUpdate) {
            // A hidden grid is left untouched, and no refreshed copies are made for it.
            if (!Visible)
                return;

            ICollection<object> objects = new List<object>();
            bool clearSelection = false;
            // A proxy whose target is deleted is dropped and flags a rebuild. A multi-proxy is
            // replaced by its refreshed copy, or dropped with a rebuild flagged when the copy is
            // null. Any other object is kept as it is. Example: with three proxies of which one
            // has a deleted target, objects ends with two and clearSelection is true.
            foreach (object obj in propertyGrid1.SelectedObjects) {
                IPropertyProxy proxy = obj as IPropertyProxy;
                if (proxy != null && proxy.Target != null && proxy.Target.IsDeleted) {
                    clearSelection = true;
                }
                else {
                    IMultiPropertyProxy multiProxy = obj as IMultiPropertyProxy;
                    if (multiProxy != null) {
                        object newProxy = multiProxy.CreateRefreshedCopy();
                        if (newProxy != null) {
                            objects.Add(newProxy);
                        }
                        else {
                            clearSelection = true;
                        }
                    }
                    else {
                        objects.Add(obj);
                    }
                }
            }

            List<ICommonProperties> commonProxies = new List<ICommonProperties>();
            // commonProperties is set only by SetSelectedObjects; before that it is empty and this
            // loop does nothing.
            foreach (ICommonProperties commonProperties in this.commonProperties) {
                ICommonProperties commonProxy = commonProperties.CreateRefreshedCopy();
                if (commonProxy != null) {
                    commonProxies.Add(commonProxy);
                }
                else {
                    clearSelection = true;
                }
            }

            // Without a flag or a forced update, the refreshed copies are discarded and the grid
            // keeps its current objects. With a null parent, nothing is passed on either way.
            if (clearSelection || forceUpdate) {
                if (parent != null) {
                    // The grid is reset before the new objects and common proxies are set.
                    parent.ResetPropertyGrid();
                    parent.SetPropertyGrid(CollectionHelper.ToArray<object>(objects), commonProxies);
                }
            }
        }

        void OnPropGridViewMouseUp(object sender, MouseEventArgs e) {
            // Only the right button opens the menu. The selected object fills it when it
            // implements IHasContextMenu, and the descriptor of the selected grid item is passed
            // along. Otherwise the emptied menu is shown.
            if (e.Button == MouseButtons.Right) {
                MenuManager.ResetMenu(contextMenu);

                IHasContextMenu hasMenu = propertyGrid1.SelectedObject as IHasContextMenu;
                if (hasMenu != null) {
                    hasMenu.PopulateMenu(contextMenu, propertyGrid1.SelectedGridItem.PropertyDescriptor);
                }

                contextMenu.Show(this, e.Location);
            }
        }

        public object SelectedObject {
            get { return propertyGrid1.SelectedObject; }
        }

        public IList<object> SelectedObjects {
            get { return propertyGrid1.SelectedObjects; }
        }

        public GridItem SelectedGridItem {
            get { return propertyGrid1.SelectedGridItem; }
            set { propertyGrid1.SelectedGridItem = value; }
        }

        public void RefreshPropertyGrid() {
            propertyGrid1.Refresh();
        }

        public void ToggleGridItems() {
            // Starts from the root of the selected item's tree. With nothing selected, nothing is
            // toggled.
            GridItem root = propertyGrid1.SelectedGridItem;
            if (root == null) {
                return;
            }
            while (root.Parent != null) {
                root = root.Parent;
            }

            ToggleGridItemRecursive(root);
        }

        /// <summary>
        /// Visits every item depth-first. An item whose descriptor is a PropertyDataDescriptor with
        /// a non-null ToggleExpand takes that value as its Expanded state. A null ToggleExpand
        /// leaves the item as it is, and its children are still visited.
        /// </summary>
        static void ToggleGridItemRecursive(GridItem root) {
            if (root == null) {
                return;
            }
            PropertyDataDescriptor descriptor = root.PropertyDescriptor as PropertyDataDescriptor;
            if (descriptor != null) {
                bool? toggleExpand = descriptor.PropertyData.ToggleExpand;
                if (toggleExpand != null) {
                    root.Expanded = descriptor.PropertyData.ToggleExpand.Value;
                }
            }
            foreach (GridItem child in root.GridItems) {
                ToggleGridItemRecursive(child);
            }
        }

        public bool HelpVisible {
            get { return propertyGrid1.HelpVisible; }
            set { propertyGrid1.HelpVisible = value; }
        }

        public void SetSelectedObjects(object[] selectedObjects, ICollection<ICommonProperties> commonProxies) {
            // Every common proxy is applied to every IMultiPropertyProxy among the objects before
            // the grid receives the array, so the grid reads values that already include them.
            // Example: two common proxies and three multi-proxies make six ApplyToProxy calls.
            foreach (ICommonProperties commonProxy in commonProxies) {
                foreach (IMultiPropertyProxy proxy in Walk.Filter<IMultiPropertyProxy>(selectedObjects)) {
                    commonProxy.ApplyToProxy(proxy);
                }
            }
            
            propertyGrid1.SelectedObjects = selectedObjects;
            // Kept for UpdateContext, which refreshes these proxies on each session update.
            commonProperties = commonProxies;
        }

        public event PropertyValueChangedEventHandler PropertyValueChanged;
        /// <summary>
        /// Re-raises the grid's event to outside listeners, passing the original sender and
        /// arguments unchanged.
        /// </summary>
        void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
            if (PropertyValueChanged != null) {
                PropertyValueChanged(s, e);
            }
        }

        /// <summary>
        /// Forwards mouse-up messages aimed at one control's window to a handler, because that
        /// control raises no such events itself.
        /// </summary>
        private class PropertyGridMessageFilter : IMessageFilter
        {
            readonly Control control;
            readonly MouseEventHandler mouseEventHandler;

            public PropertyGridMessageFilter(Control control, MouseEventHandler mouseEventHandler) {
                this.control = control;
                this.mouseEventHandler = mouseEventHandler;
            }

            public bool PreFilterMessage(ref Message m) {
                // Reacts only to messages addressed to the watched control's handle while the
                // control is not disposed.
                if (control != null && !control.IsDisposed && m.HWnd == control.Handle && mouseEventHandler != null) {
                    MouseButtons button = MouseButtons.None;
                    switch (m.Msg) {
                        case WM.WM_LBUTTONUP:
                            button = MouseButtons.Left;
                            break;
                        case WM.WM_RBUTTONUP:
                            button = MouseButtons.Right;
                            break;
                    }
                    if (button != MouseButtons.None) {
                        // The x position comes from the low 16 bits of LParam and the y position
                        // from the bits above them. Example: an LParam of 0x00200010 gives x 16
                        // and y 32. The click count is 1 and the wheel delta is 0.
                        MouseEventArgs arg = new MouseEventArgs(button, 1, m.LParam.ToInt32() & 0xFFFF, m.LParam.ToInt32() >> 16, 0);
                        mouseEventHandler(control, arg);
                    }
                }
                // Returning false lets every message continue to its normal dispatch.
                return false;
            }
        }
    }
}
