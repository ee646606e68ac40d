/*
 * Drop-down editor for a property grid that shows a multi-column ListView and returns the text in
 * the last column of the row the user picks. Callers fill the rows with AddItem. EditValue opens
 * the list through the grid's IWindowsFormsEditorService, and selecting a row closes the drop-down
 * so the blocking call returns.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
namespace OblaLio
{
    public class MultiColumnEditableComboBoxTypeEditor : UITypeEditor
    {
        private IWindowsFormsEditorService windowsFormsService = null;
        private ListView listView;
        public ListView ListView
        {
            get {return listView;}
            set {listView = value;}
        }
        /// <summary>
        /// Headers are hidden, so the columns serve only for layout. numColumns sets how many cells
        /// each row shows.
        /// </summary>
        public MultiColumnEditableComboBoxTypeEditor(int numColumns)
        {
            listView = new ListView();
            listView.BorderStyle = BorderStyle.FixedSingle;
            listView.SelectedIndexChanged += new EventHandler(listView_SelectedIndexChanged);
            listView.FullRowSelect = true;
            listView.View = View.Details;
            listView.HeaderStyle = ColumnHeaderStyle.None;
            for (int i = 0; i < numColumns; i++)
            {
                listView.Columns.Add(new ColumnHeader());                
            }
        }

        public void AddItem(params string[] items)
        {
            listView.Items.Add(new ListViewItem(items));           
        }
        /// <summary>
        /// Picking a row closes the drop-down, which ends the DropDownControl call in EditValue.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (windowsFormsService != null)
            {
               windowsFormsService.CloseDropDown();
            }
        }
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
        /// <summary>
        /// The selection is cleared before the service is looked up, so a row picked last time does
        /// not count as a new choice. The list is 200 pixels wide, split evenly between the first
        /// two columns at 100 each. Without the service, or without exactly one selected row, the
        /// base editor returns the value unchanged.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            windowsFormsService = null;
            listView.SelectedItems.Clear();
            windowsFormsService = provider.GetService(
                       typeof(IWindowsFormsEditorService))
                           as IWindowsFormsEditorService;

            if (windowsFormsService != null)
            {         
                listView.Width = 200;
                int w = listView.Width / 2; 
                listView.Columns[0].Width = w;
                listView.Columns[1].Width = w; 
                windowsFormsService.DropDownControl(listView);
                if (listView.SelectedItems.Count == 1)
                {                  
                    // The last column's text is the result. With two columns and a row added as
                    // AddItem("Fine", "3"), picking that row returns "3".
                    return listView.SelectedItems[0].SubItems[listView.Columns.Count-1].Text;
                }
            }

            return base.EditValue(context, provider, value);
        }

    }
}
