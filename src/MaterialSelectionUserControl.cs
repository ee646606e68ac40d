/*
 * Drop-down editor for choosing a material, either from the document's own materials (first tab,
 * list view) or from the shared material library (second tab, list box). New, copy, delete and
 * rename in the local list are only queued as MaterialSelectionChange entries in applyChangesList.
 * OK, Enter or a double-click append an Apply entry for selectedMaterial, pass the whole queue to
 * MaterialSelectionApplyChangesCommand.Execute and close the drop-down; Escape and Cancel close it
 * without executing anything. selectedMaterial follows the latest selection in either list, and
 * CanApplyChange reports whether the user confirmed.
 */
using Microsoft.Win32.SafeHandles;
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;

namespace OblaLio
{
	public class MaterialSelectionUserControl : UserControl
	{
		/// <summary>
		/// SelectedMaterial is null unless exactly one item is selected; each item's Tag holds its
		/// MaterialWrapper.
		/// </summary>
		private class MaterialListView : ListView
		{
			public MaterialSelectionUserControl.MaterialWrapper SelectedMaterial
			{
				get
				{
					if (base.SelectedIndices.Count != 1)
					{
						return null;
					}
					return (base.SelectedItems[0].Tag as MaterialSelectionUserControl.MaterialWrapper);
				}
			}

			/// <summary>
			/// Yields lazily, so each enumeration reads the items present at that moment; the name
			/// searches in newButton_Click and buttonCopy_Click rely on this.
			/// </summary>
			public IEnumerable<MaterialSelectionUserControl.MaterialWrapper> MaterialWrappers
			{
				get
				{
					foreach (ListViewItem item in base.Items)
					{
						yield return item.Tag as MaterialSelectionUserControl.MaterialWrapper;
					}
				}
			}
		}

		/// <summary>
		/// Stands for either a document material or a bare name for entries made in this control.
		/// Name uses the explicit name first, then the material's name, then the unknown-material
		/// name.
		/// </summary>
		private class MaterialWrapper
		{
			private IMaterial material;

			private string name;

			public IMaterial Material => material;

			public string Name
			{
				get
				{
					if (!string.IsNullOrEmpty(name))
					{
						return name;
					}
					if (material != null)
					{
						return material.Name;
					}
					return BodyMaterial.UnknownMaterialName;
				}
				set
				{
					name = value;
				}
			}

			/// <summary>
			/// Builds a new proxy on every read; a name-only wrapper gets the unknown-material
			/// density.
			/// </summary>
			public MaterialProxy CreateProxy
			{
				get
				{
					if (material != null)
					{
						return new MaterialProxy(Name, material.Density, material.MaterialProperties, false, material.IsFluid);
					}
					return new MaterialProxy(Name, BodyMaterial.UnknownMaterialDensity);
				}
			}

			public MaterialWrapper(IMaterial material)
			{
				this.material = material;
			}

			public MaterialWrapper(string name)
			{
				this.name = name;
			}

			public override string ToString()
			{
				return Name;
			}
		}

		/// <summary>
		/// Used to close the drop-down after each confirm or cancel path.
		/// </summary>
		private IWindowsFormsEditorService windowEditorService;

		/// <summary>
		/// Document settings found from the edited material; local materials are read from it and
		/// queued changes are executed against it.
		/// </summary>
		private IDocumentSettings docSettings;

		/// <summary>
		/// Current choice, set by loading and by selection events in both lists and read by every
		/// apply path.
		/// </summary>
		private MaterialProxy selectedMaterial;

		private bool canApplyChange;

		/// <summary>
		/// Passed unchanged to MaterialSelectionApplyChangesCommand.Execute.
		/// </summary>
		private IMaterialPropertiesProxy proxy;

		/// <summary>
		/// Pending edits in the order they were made; it is cleared only in
		/// addToLibraryButton_Click.
		/// </summary>
		private List<MaterialSelectionChange> applyChangesList = new List<MaterialSelectionChange>();

		private IContainer components;

		private Button okButton;

		private Button cancelButton;

		private TabControl tabControl1;

		private TabPage tabPage1;

		private TabPage tabPage2;

		private ListBox listBox2;

		private MaterialListView listView1;

		private ColumnHeader columnHeader1;

		private ToolStrip toolStrip1;

		private ToolStripButton newButton;

		private ToolStripButton buttonCopy;

		private ToolStripButton deleteButton;

		private ToolStripButton renameButton;

		private ToolStripButton addToLibraryButton;

		private ToolStrip toolStrip2;

		private ToolStripButton refreshLibraryMaterialsButton;

		public bool CanApplyChange
		{
			get
			{
				return this.canApplyChange;
			}
		}

		public MaterialProxy SelectedMaterial
		{
			get
			{
				return this.selectedMaterial;
			}
		}

		/// <summary>
		/// Null or empty marks the change as not applicable and selects nothing. Otherwise the
		/// first item whose text matches exactly is selected, which raises SelectedIndexChanged and
		/// updates selectedMaterial; with no match the selection stays as it was.
		/// </summary>
		public string SelectedMaterialName
		{
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.canApplyChange = false;
					return;
				}
				foreach (ListViewItem item in this.listView1.Items)
				{
					if (item.Text == value)
					{
						this.listView1.Focus();
						item.Selected = true;
						break;
					}
				}
			}
		}

		public MaterialSelectionUserControl(IWindowsFormsEditorService windowEditorService, IMaterialPropertiesProxy proxy, IMaterial mat)
		{
			this.InitializeComponent();
			this.windowEditorService = windowEditorService;
			this.proxy = proxy;
			// The single column spans the whole view because the header is hidden.
			this.listView1.Columns[0].Width = this.listView1.Width;
			this.docSettings = DocumentSettings.GetDocumentSettings(mat);
			// Without document settings the drop-down closes at once and both lists stay empty.
			if (this.docSettings == null)
			{
				windowEditorService.CloseDropDown();
				return;
			}
			this.LoadLocalMaterials();
			this.LoadLibraryMaterials();
			// With one local material or none, the library tab is shown first.
			if (this.listView1.Items.Count <= 1)
			{
				this.tabControl1.SelectedIndex = 1;
			}
		}

		private void LoadLocalMaterials()
		{
			ICollection<IMaterial> collection = this.docSettings.GetChildren<IMaterial>();
			if (collection == null)
			{
				return;
			}
			this.listView1.BeginUpdate();
			foreach (IMaterial item in collection)
			{
				MaterialSelectionUserControl.MaterialWrapper materialWrapper = new MaterialSelectionUserControl.MaterialWrapper(item);
				ListViewItem listViewItem = new ListViewItem(materialWrapper.Name);
				listViewItem.Tag = materialWrapper;
				this.listView1.Items.Add(listViewItem);
				// selectedMaterial ends as the proxy of the last local material, so confirming
				// without picking applies that one; with no local materials it stays null.
				this.selectedMaterial = materialWrapper.CreateProxy;
			}
			this.listView1.EndUpdate();
		}

		private void LoadLibraryMaterials()
		{
			ICollection<MaterialFromXML> materialList = MaterialLibraryTable.MaterialList;
			this.listBox2.Items.Clear();
			foreach (MaterialFromXML item in materialList)
			{
				this.listBox2.Items.Add(item);
			}
		}

		/// <summary>
		/// Escape behaves like Cancel and Return like OK; returning true marks the key as handled.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			bool result;
			if (keyData == Keys.Escape)
			{
				this.canApplyChange = false;
				this.windowEditorService.CloseDropDown();
				result = true;
			}
			else if (keyData == Keys.Return)
			{
				this.canApplyChange = true;
				this.applyChangesList.Add(new MaterialSelectionChange(MaterialOperation.Apply, this.selectedMaterial.Material, this.selectedMaterial.IsLibrary));
				MaterialSelectionApplyChangesCommand.Execute(this.applyChangesList.ToArray(), this.docSettings, this.proxy);
				this.windowEditorService.CloseDropDown();
				result = true;
			}
			else
			{
				result = base.ProcessDialogKey(keyData);
			}
			return result;
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			this.canApplyChange = false;
			this.windowEditorService.CloseDropDown();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			this.canApplyChange = true;
			this.applyChangesList.Add(new MaterialSelectionChange(MaterialOperation.Apply, this.selectedMaterial.Material, this.selectedMaterial.IsLibrary));
			MaterialSelectionApplyChangesCommand.Execute(this.applyChangesList.ToArray(), this.docSettings, this.proxy);
			this.windowEditorService.CloseDropDown();
		}

		/// <summary>
		/// Applies the library pick with the library flag set; the drop-down closes even when
		/// nothing is selected, and canApplyChange is then left unchanged.
		/// </summary>
		private void listBox2_DoubleClick(object sender, EventArgs e)
		{
			if (this.listBox2.SelectedIndex > -1)
			{
				MaterialFromXML materialFromXML = this.listBox2.SelectedItem as MaterialFromXML;
				this.selectedMaterial = new MaterialProxy(materialFromXML.Name, materialFromXML.MaterialProperties, isLibrary: true);
				this.applyChangesList.Add(new MaterialSelectionChange(MaterialOperation.Apply, this.selectedMaterial.Material, isLibrary: true));
				MaterialSelectionApplyChangesCommand.Execute(this.applyChangesList.ToArray(), this.docSettings, this.proxy);
				this.canApplyChange = true;
			}
			this.windowEditorService.CloseDropDown();
		}

		/// <summary>
		/// Applies the current selectedMaterial and always marks it as not from the library.
		/// </summary>
		private void listView1_DoubleClick(object sender, EventArgs e)
		{
			this.applyChangesList.Add(new MaterialSelectionChange(MaterialOperation.Apply, this.selectedMaterial.Material, isLibrary: false));
			MaterialSelectionApplyChangesCommand.Execute(this.applyChangesList.ToArray(), this.docSettings, this.proxy);
			this.canApplyChange = true;
			this.windowEditorService.CloseDropDown();
		}

		/// <summary>
		/// A single click in the library only updates selectedMaterial and queues nothing.
		/// </summary>
		private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.listBox2.SelectedIndex > -1)
			{
				MaterialFromXML materialFromXML = this.listBox2.SelectedItem as MaterialFromXML;
				this.selectedMaterial = new MaterialProxy(materialFromXML.Name, materialFromXML.MaterialProperties, isLibrary: true);
			}
		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			// Matching is by name. The unknown material cannot be deleted; otherwise the first
			// matching item is removed, a Delete is queued, and the selection falls back to the
			// unknown material.
			if (selectedMaterial.Material == BodyMaterial.UnknownMaterialName)
			{
				return;
			}
			foreach (ListViewItem item in this.listView1.Items)
			{
				MaterialSelectionUserControl.MaterialWrapper materialWrapper = item.Tag as MaterialSelectionUserControl.MaterialWrapper;
				if (materialWrapper.Name == this.selectedMaterial.Material)
				{
					this.listView1.Items.Remove(item);
					this.applyChangesList.Add(new MaterialSelectionChange(MaterialOperation.Delete, materialWrapper.Name, isLibrary: false));
					this.selectedMaterial = new MaterialProxy(BodyMaterial.UnknownMaterialName, BodyMaterial.UnknownMaterialDensity);
					break;
				}
			}
		}

		private void newButton_Click(object sender, EventArgs e)
		{
			IEnumerable<MaterialSelectionUserControl.MaterialWrapper> materialWrappers = this.listView1.MaterialWrappers;
			bool flag = true;
			string text = Resources.NewMaterialString + " ";
			int num = 0;
			MaterialSelectionUserControl.MaterialWrapper materialWrapper;
			// Searches for the smallest free suffix starting at 1: if "<new name> 1" and "<new
			// name> 2" exist, each pass finds a match until n reaches 3.
			while (flag)
			{
				num++;
				flag = false;
				foreach (MaterialSelectionUserControl.MaterialWrapper item in materialWrappers)
				{
					if (item.Name == text + num)
					{
						flag = true;
					}
				}
			}
			materialWrapper = new MaterialSelectionUserControl.MaterialWrapper(text + num);
			ListViewItem listViewItem = new ListViewItem(text + num);
			listViewItem.Tag = materialWrapper;
			this.listView1.Items.Add(listViewItem);
			this.applyChangesList.Add(new MaterialSelectionChange(MaterialOperation.New, text + num, isLibrary: false));
			// Selecting the new item raises SelectedIndexChanged, so selectedMaterial becomes a
			// name-only proxy for it.
			this.listView1.SelectedIndices.Clear();
			this.listView1.SelectedIndices.Add(this.listView1.Items.Count - 1);
		}

		private void buttonCopy_Click(object sender, EventArgs e)
		{
			IEnumerable<MaterialSelectionUserControl.MaterialWrapper> materialWrappers = this.listView1.MaterialWrappers;
			MaterialSelectionUserControl.MaterialWrapper selectedMaterial = this.listView1.SelectedMaterial;
			if (selectedMaterial == null)
			{
				return;
			}
			// Uses the same numbering as newButton_Click on "<source> <copy label> n"; the queued
			// Copy holds the source and the new name, and the copy is not selected.
			string text = selectedMaterial.Name + " " + Resources.MaterialCopyName + " ";
			bool flag = true;
			int num = 0;
			MaterialSelectionUserControl.MaterialWrapper materialWrapper;
			while (flag)
			{
				num++;
				flag = false;
				foreach (MaterialSelectionUserControl.MaterialWrapper item in materialWrappers)
				{
					if (item.Name == text + num)
					{
						flag = true;
					}
				}
			}
			materialWrapper = new MaterialSelectionUserControl.MaterialWrapper(text + num);
			ListViewItem listViewItem = new ListViewItem(text + num);
			listViewItem.Tag = materialWrapper;
			this.listView1.Items.Add(listViewItem);
			this.applyChangesList.Add(new MaterialSelectionChange(MaterialOperation.Copy, selectedMaterial.Name, text + num));
		}

		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			MaterialSelectionUserControl.MaterialWrapper selectedMaterial = this.listView1.SelectedMaterial;
			if (selectedMaterial != null)
			{
				this.selectedMaterial = selectedMaterial.CreateProxy;
				this.buttonCopy.Enabled = true;
				// Copy, delete and add-to-library are enabled only for a single selection; rename
				// is also disabled for the unknown-material entry.
				this.renameButton.Enabled = (this.listView1.SelectedItems[0].Text != BodyMaterial.UnknownMaterialName);
				this.addToLibraryButton.Enabled = true;
				this.deleteButton.Enabled = true;
			}
			else
			{
				this.buttonCopy.Enabled = false;
				this.renameButton.Enabled = false;
				this.addToLibraryButton.Enabled = false;
				this.deleteButton.Enabled = false;
			}
		}

		private void renameButton_Click(object sender, EventArgs e)
		{
			if (this.listView1.SelectedItems.Count != 0)
			{
				ListViewItem listViewItem = this.listView1.SelectedItems[0];
				if (listViewItem.Text != BodyMaterial.UnknownMaterialName)
				{
					listViewItem.BeginEdit();
				}
			}
		}

		private void listView1_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			ListViewItem listViewItem = this.listView1.Items[e.Item];
			string text = listViewItem.Text;
			// The list view never applies the label itself. The code sets it only when the old
			// text is not the unknown material, the label is not null or blank, and it differs
			// from the old text both as typed and trimmed; the untrimmed label is stored.
			e.CancelEdit = true;
			if (text != BodyMaterial.UnknownMaterialName && !string.IsNullOrEmpty(e.Label) && !string.IsNullOrEmpty(e.Label.Trim()) && !(text == e.Label) && !(text == e.Label.Trim()))
			{
				MaterialSelectionUserControl.MaterialWrapper materialWrapper = listViewItem.Tag as MaterialSelectionUserControl.MaterialWrapper;
				listViewItem.Text = e.Label;
				materialWrapper.Name = e.Label;
				this.applyChangesList.Add(new MaterialSelectionChange(MaterialOperation.Rename, text, e.Label));
				// The new name is also written into selectedMaterial, so a later apply uses the
				// renamed material.
				this.selectedMaterial.Material = e.Label;
			}
		}

		private void listView1_BeforeLabelEdit(object sender, LabelEditEventArgs e)
		{
			// Editing is blocked for the unknown-material entry; listView1_Click turns it back on
			// at the next click.
			this.listView1.LabelEdit = (this.listView1.SelectedItems[0].Text != BodyMaterial.UnknownMaterialName);
		}

		private void listView1_Click(object sender, EventArgs e)
		{
			this.listView1.LabelEdit = true;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// Reloads the library table and then refills the library list from it.
			MaterialLibraryTable.RefreshList();
			this.LoadLibraryMaterials();
		}

		private void addToLibraryButton_Click(object sender, EventArgs e)
		{
			// Pending edits are executed first, so materials created or renamed here can be found
			// by name in the document settings.
			if (this.applyChangesList.Count > 0)
			{
				MaterialSelectionApplyChangesCommand.Execute(this.applyChangesList.ToArray(), this.docSettings, this.proxy);
			}
			bool materialNamesChanged;
			List<IMaterial> list = new List<IMaterial>();
			foreach (ListViewItem selectedItem in this.listView1.SelectedItems)
			{
				MaterialSelectionUserControl.MaterialWrapper materialWrapper = selectedItem.Tag as MaterialSelectionUserControl.MaterialWrapper;
				if (materialWrapper != null)
				{
					if (materialWrapper.Material == null)
					{
						IMaterial material = this.docSettings.GetChildren<IMaterial>().FirstOrDefault((IMaterial m) => m.Name == materialWrapper.Name);
						if (material != null)
						{
							list.Add(material);
						}
					}
					else
					{
						list.Add(materialWrapper.Material);
					}
				}
			}
			// The queue is cleared even when no material is found, so a later OK executes only its
			// Apply entry.
			this.applyChangesList.Clear();
			if (list.Count == 0)
			{
				return;
			}
			MaterialLibraryTable.AddMaterials(list, out materialNamesChanged);
			MaterialLibraryTable.RefreshList();
			this.LoadLibraryMaterials();
			this.listView1.SelectedItems.Clear();
			// The out flag from AddMaterials decides between the information and the error status
			// message.
			if (materialNamesChanged)
			{
				Session.Current.StatusQueue.ReportStatus(Resources.MaterialsAdded, StatusMessageType.Information);
			}
			else
			{
				Session.Current.StatusQueue.ReportStatus(Resources.MaterialsNotAdded, StatusMessageType.Error);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls, applies localized resources and wires every event handler; layout
		/// stays suspended until all settings are in place. The library refresh button is wired to
		/// button1_Click.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MaterialSelectionUserControl));
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage();
			this.toolStrip1 = new ToolStrip();
			this.newButton = new ToolStripButton();
			this.buttonCopy = new ToolStripButton();
			this.deleteButton = new ToolStripButton();
			this.renameButton = new ToolStripButton();
			this.addToLibraryButton = new ToolStripButton();
			this.listView1 = new MaterialListView();
			this.columnHeader1 = new ColumnHeader();
			this.tabPage2 = new TabPage();
			this.toolStrip2 = new ToolStrip();
			this.refreshLibraryMaterialsButton = new ToolStripButton();
			this.listBox2 = new ListBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(this.okButton_Click);
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabPage1.Controls.Add(this.toolStrip1);
			this.tabPage1.Controls.Add(this.listView1);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.newButton, this.buttonCopy, this.deleteButton, this.renameButton, this.addToLibraryButton });
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			this.newButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.newButton.Image = Resources.newToolStripButton_Image;
			resources.ApplyResources(this.newButton, "newButton");
			this.newButton.Name = "newButton";
			this.newButton.Click += new EventHandler(this.newButton_Click);
			this.buttonCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.buttonCopy.Image = Resources.copyToolStripButton_Image;
			resources.ApplyResources(this.buttonCopy, "buttonCopy");
			this.buttonCopy.Name = "buttonCopy";
			this.buttonCopy.Click += new EventHandler(this.buttonCopy_Click);
			this.deleteButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.deleteButton.Image = Resources.Delete16;
			resources.ApplyResources(this.deleteButton, "deleteButton");
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
			this.renameButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.renameButton.Image = Resources.Rename16;
			resources.ApplyResources(this.renameButton, "renameButton");
			this.renameButton.Name = "renameButton";
			this.renameButton.Click += new EventHandler(this.renameButton_Click);
			this.addToLibraryButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.addToLibraryButton.Image = Resources.AddToLibrary16;
			resources.ApplyResources(this.addToLibraryButton, "addToLibraryButton");
			this.addToLibraryButton.Name = "addToLibraryButton";
			this.addToLibraryButton.Click += new EventHandler(this.addToLibraryButton_Click);
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = ColumnHeaderStyle.None;
			this.listView1.HideSelection = false;
			this.listView1.LabelEdit = true;
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = View.Details;
			this.listView1.AfterLabelEdit += new LabelEditEventHandler(this.listView1_AfterLabelEdit);
			this.listView1.BeforeLabelEdit += new LabelEditEventHandler(this.listView1_BeforeLabelEdit);
			this.listView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
			this.listView1.DoubleClick += new EventHandler(this.listView1_DoubleClick);
			this.listView1.Click += new EventHandler(this.listView1_Click);
			this.columnHeader1.Text = Resources.EmptyHelp;
			this.tabPage2.Controls.Add(this.toolStrip2);
			this.tabPage2.Controls.Add(this.listBox2);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			this.toolStrip2.Items.AddRange(new ToolStripItem[] { this.refreshLibraryMaterialsButton });
			resources.ApplyResources(this.toolStrip2, "toolStrip2");
			this.toolStrip2.Name = "toolStrip2";
			this.refreshLibraryMaterialsButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.refreshLibraryMaterialsButton.Image = Resources.Refresh;
			resources.ApplyResources(this.refreshLibraryMaterialsButton, "refreshLibraryMaterialsButton");
			this.refreshLibraryMaterialsButton.Name = "refreshLibraryMaterialsButton";
			this.refreshLibraryMaterialsButton.Click += new EventHandler(this.button1_Click);
			resources.ApplyResources(this.listBox2, "listBox2");
			this.listBox2.FormattingEnabled = true;
			this.listBox2.Name = "listBox2";
			this.listBox2.SelectedIndexChanged += new EventHandler(this.listBox2_SelectedIndexChanged);
			this.listBox2.DoubleClick += new EventHandler(this.listBox2_DoubleClick);
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Name = "MaterialSelectionUserControl";
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
