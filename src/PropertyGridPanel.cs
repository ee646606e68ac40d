/*
 * Hosts a WinForms PropertyGrid in a panel that shows a set of selected objects, applying shared
 * property values to multi-object proxies before they are displayed. When the user selects an
 * editable property, the panel focuses the grid and sends Ctrl+A so the value text is selected. A
 * shared flag stops this while the panel changes the selection, refreshes the grid or swaps the
 * objects itself. On load it removes a trailing "Property Pages" toolbar button, applies colors,
 * and installs an application message filter that turns mouse-up on the grid's inner view into a
 * context menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Collections = OblaLio.Collections.Walk;


namespace OblaLio
{
	public class PropertyGridPanel : UIFoundation.BasePanel, INotifyDisposed
	{
		#region Constructor
		public PropertyGridPanel(OblaLio.UserInterface.ISession session, IPropertiesDockItem parent)
			: base()
		{
			InitializeComponent();
			this.parent = parent;

			if ( MinimalHelper.Instance.IsMinimalSr )
			{
				MinimalHelper.Instance.SetMinimalControlColors( this, true, false );
			}

			propertyGrid1.SelectedGridItemChanged += new SelectedGridItemChangedEventHandler( propertyGrid1_SelectedGridItemChanged );
		}
		#endregion

		private void propertyGrid1_SelectedGridItemChanged( object sender, SelectedGridItemChangedEventArgs e )
		{
			// Skips selections made while ignoreSelection is set, non-property rows such as
			// categories, and properties that offer a list of standard values.
			if ( !ignoreSelection && e.NewSelection != null && e.NewSelection.GridItemType == GridItemType.Property && CanEdit( e.NewSelection ) )
			{
				// Queued messages are processed before Ctrl+A is sent. When embedded, SendWait
				// blocks until the keys are handled instead of returning at once.
				SendKeys.Flush();
				Control gridControl = sender as Control;
				if ( gridControl != null && gridControl.CanFocus && !gridControl.Focused )
				{
					gridControl.Focus();
				}

				if (ApplicationHelper.Instance.IsEmbedded)
					SendKeys.SendWait( "^a" );
				else
					SendKeys.Send("^a");
			}
		}

		bool CanEdit( GridItem gridItem )
		{
			// A converter that supplies a standard values list (enums, booleans, drop-downs) makes
			// the property count as not editable, so no select-all is sent.
			if ( gridItem.PropertyDescriptor.Converter.GetStandardValuesSupported() )
			{ return false; }

			return true;
		}

		/// <summary>
		/// Static, so the value is shared by every panel instance.
		/// </summary>
		public static bool ShowDebugProperties
		{
			get { return showDebugProperties; }
			set { showDebugProperties = value; }
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			// Painting is skipped entirely while Pinger reports a ping or lock acquisition in
			// progress.
			if ( Pinger.InPingOrAcquiringLock )
				return;
			base.OnPaint( e );
		}

		public bool IsScrolledToTop
		{
			get
			{
				// Climbs to the root item and reports whether the selection is the root's first
				// child, since the loop returns on its first pass. No selection, an empty root or
				// a disposed grid all count as scrolled to top.
				try
				{
					GridItem parent = propertyGrid1.SelectedGridItem;
					if ( parent == null ) return true;

					while ( parent.Parent != null )
						parent = parent.Parent;

					foreach ( GridItem child in parent.GridItems )
					{
						return (object)propertyGrid1.SelectedGridItem == child;
					}

					return true;
				}
				catch ( ObjectDisposedException ) { return true; }
			}
		}

		public void ScrollToTop()
		{
			// Selects the root's first child inside a SetFlag scope on ignoreSelection, so the
			// selection handler does not send Ctrl+A.
			using ( new SetFlag( ignoreSelection, true, true ) )
			{
				GridItem parent = propertyGrid1.SelectedGridItem;
				if ( parent == null ) return;

				while ( parent.Parent != null )
					parent = parent.Parent;

				foreach ( GridItem child in parent.GridItems )
				{
					propertyGrid1.SelectedGridItem = child;
					break;
				}
			}
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// The grid keeps its toolbar in a non-public field named "toolStrip". If that field is
			// absent, ?. yields null and the removal is skipped. Only the last item is removed,
			// and only when its tooltip is exactly "Property Pages".
			ToolStrip toolStrip = propertyGrid1.GetType().GetField("toolStrip",
																					 BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(propertyGrid1) as ToolStrip;
			if (toolStrip != null && toolStrip.Items.Count > 0) {
				string tooltipText = toolStrip.Items[toolStrip.Items.Count - 1].ToolTipText;
				if (!string.IsNullOrEmpty(tooltipText) && tooltipText.Equals("Property Pages"))
					toolStrip.Items.RemoveAt(toolStrip.Items.Count - 1);
			}
			UpdateColorScheme();
			// The inner view is taken as the child at (4,4), else the first visible child. It can
			// still be null, which the filter checks for.
			var propContentControl = propertyGrid1.GetChildAtPoint(new Point( 4, 4 )) ?? propertyGrid1.Controls.Cast<Control>().FirstOrDefault(control => control.Visible);
			System.Windows.Forms.Application.AddMessageFilter( new PropertyGridMessageFilter( propContentControl, OnPropGridViewMouseUp ) );
			contextMenu = new System.Windows.Forms.ContextMenuStrip();
		}

		public void UpdateColorScheme() {
			ApplicationHelper.SetPropertyGridBackgroundColor(propertyGrid1);
		}
		void OnPropGridViewMouseUp( object sender, MouseEventArgs e )
		{
			// The menu is rebuilt on each right-button release. The selected object adds items for
			// the selected property only if it implements IHasContextMenu.
			if ( e.Button == MouseButtons.Right )
			{
				MenuManager.ResetMenu( contextMenu );
				var paragraphs = propertyGrid1.SelectedObject as IHasContextMenu;
				if ( paragraphs != null )
				{
					paragraphs.PopulateMenu( contextMenu, propertyGrid1.SelectedGridItem.PropertyDescriptor );
				}
				contextMenu.Show( this, e.Location );
			}
		}

		System.Windows.Forms.ContextMenuStrip contextMenu;

		private readonly IPropertiesDockItem parent;

		/// <summary>
		/// Watches only messages addressed to one control's window handle and forwards left or
		/// right button-up as MouseEventArgs.
		/// </summary>
		class PropertyGridMessageFilter : IMessageFilter
		{
			private readonly Control control;
			private readonly MouseEventHandler mouseEventHandler;

			public PropertyGridMessageFilter( Control control, MouseEventHandler mouseEventHandler )
			{
				this.control = control;
				this.mouseEventHandler = mouseEventHandler;
			}

			public bool PreFilterMessage( ref Message m )
			{
				if ( control != null && !control.IsDisposed && m.HWnd == control.Handle)
				{
					if (mouseEventHandler != null) {
						MouseButtons buttons = MouseButtons.None;
						switch (m.Msg) {
						case WindowsMessages.WM_LBUTTONUP:
							buttons = MouseButtons.Left;
							break;
						case WindowsMessages.WM_RBUTTONUP:
							buttons = MouseButtons.Right;
							break;
						}
						if (buttons != MouseButtons.None) {
							// LParam packs client coordinates with x in the low 16 bits and y in
							// the high bits, so 0x00280064 gives x=100, y=40.
							MouseEventArgs e = new MouseEventArgs(buttons, 1, m.LParam.ToInt32() & 0xffff, m.LParam.ToInt32() >> 16, 0);
							mouseEventHandler(control, e);
						}
					}
				}
				// Never consumes a message, so normal dispatch always continues.
				return false;
			}
		}

		public object SelectedObject
		{
			get { return propertyGrid1.SelectedObject; }
		}

		public IList<object> SelectedObjects
		{
			get { return propertyGrid1.SelectedObjects; }
		}

		public GridItem SelectedGridItem
		{
			get { return propertyGrid1.SelectedGridItem; }
			set { propertyGrid1.SelectedGridItem = value; }
		}

		public void RefreshPropertyGrid()
		{
			// Refreshing can reselect an item, so it runs under ignoreSelection to avoid a stray
			// Ctrl+A.
			using (new SetFlag(ignoreSelection, true, true))
			{
				propertyGrid1.Refresh();
			}
		}

		public void ToggleGridItems()
		{
			// Starts from the root above the current selection; with nothing selected, nothing is
			// changed.
			GridItem parent = propertyGrid1.SelectedGridItem;
			if (parent == null) return;

			while (parent.Parent != null)
				parent = parent.Parent;

			ToggleGridItemRecursive(parent);
		}

		static void ToggleGridItemRecursive(GridItem root)
		{
			if (root == null) return;

			try
			{
				PropertyDataDescriptor pdd = root.PropertyDescriptor as PropertyDataDescriptor;
				if (pdd != null)
				{
					// Items whose ToggleExpand is null keep their expanded state, but their
					// children are still visited. A disposed item silently ends the walk of that
					// branch.
					if (pdd.PropertyData.ToggleExpand != null) root.Expanded = pdd.PropertyData.ToggleExpand.Value;
				}

				foreach (GridItem child in root.GridItems)
					ToggleGridItemRecursive(child);
			}
			catch (ObjectDisposedException) { }
		}

		public bool HelpVisible
		{
			get { return propertyGrid1.HelpVisible; }
			set { propertyGrid1.HelpVisible = value; }
		}

		public void SetSelectedObjects(object[] selectedObjects, ICollection<ICommonProperties> commonProxies)
		{
			// Every common-properties object is applied to each IMultiPropertyProxy among the
			// selected objects before the grid sees them.
			foreach (ICommonProperties commonProxy in commonProxies)
			{
				foreach (IMultiPropertyProxy proxy in Collections.Walk.Filter<IMultiPropertyProxy>(selectedObjects))
				{
					commonProxy.ApplyToProxy(proxy);
				}
			}

			using (new SetFlag(ignoreSelection, true, true))
			{
				// Something buggy in proxies is causing PropetyGrid to not refresh
				ResetHack();
				propertyGrid1.SelectedObjects = selectedObjects;
			}

			this.commonProperties = commonProxies;
		}

		public void SelectItem(GridItem item)
		{
			using (new SetFlag(ignoreSelection, true, true))
			{
				item.Select();
			}
		}

		#region ResetHack
		/// <summary>
		/// Cycles the grid through a throwaway Mock object and then null, so the following
		/// assignment starts from an empty grid.
		/// </summary>
		void ResetHack()
		{
			propertyGrid1.SelectedObject = new Mock();
			propertyGrid1.SelectedObject = null;
		}

		class Mock
		{
			public int Property
			{
				get { return 0; }
			}
		}
		#endregion

		public event PropertyValueChangedEventHandler PropertyValueChanged;

		/// <summary>
		/// Re-raises the grid's value-change event unchanged, and does nothing when no handler is
		/// attached.
		/// </summary>
		private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			if ( PropertyValueChanged != null )
				PropertyValueChanged( s, e );
		}

		private ICollection<ICommonProperties> commonProperties;
		/// <summary>
		/// Read by the selection handler and set through SetFlag scopes. It starts false, so user
		/// selections trigger select-all.
		/// </summary>
		private Flag ignoreSelection = new Flag( false );

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.propertyGrid1.HelpVisible = false;
			this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.propertyGrid1.Size = new System.Drawing.Size(150, 150);
			this.propertyGrid1.TabIndex = 0;
			this.propertyGrid1.ToolbarVisible = false;
			this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
			// 
			// PropertyGridPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.propertyGrid1);
			this.Name = "PropertyGridPanel";
			this.ResumeLayout(false);

		}
		#endregion
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private static bool showDebugProperties;
		/// <summary>
		/// Explicit implementation that exposes the control's own IsDisposed through
		/// INotifyDisposed.
		/// </summary>
		bool INotifyDisposed.IsDisposed
		{
			get { return IsDisposed; }
		}
	}
}
