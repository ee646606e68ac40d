/*
 * Lets an item fill a context menu for the selected property descriptor.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
    internal interface IHasContextMenu
    {
        void PopulateMenu(ContextMenuStrip contextMenu, PropertyDescriptor selected);
    }
}
