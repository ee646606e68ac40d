using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Example
{
    /// <summary>
    /// The host's dock item around the grid: passes the proxies on to the control, and runs each
    /// edit of a row as one command on the session, named by the row's undo tag.
    /// </summary>
    public class PropertiesDockItem : IPropertiesDockItem
    {
        public PropertyGridControl Control { get; set; }

        public void SetPropertyGrid(object[] properties, ICollection<ICommonProperties> commonProxies)
        {
            foreach (DynamicPropertyList list in Walk.Filter<DynamicPropertyList>(properties))
            {
                // A refreshed proxy can be the same list again; it runs each edit once.
                list.SetValue -= RunAsCommand;
                list.SetValue += RunAsCommand;
            }
            Control.SetSelectedObjects(properties, commonProxies);
        }

        public void ResetPropertyGrid()
        {
            Control.SetSelectedObjects(new object[0], new List<ICommonProperties>());
        }

        private static void RunAsCommand(object sender, PropertyDataEventArgs e)
        {
            if (e.PropertyData.SetterDelegate == null)
                return;
            var edit = new List<Pair<PropertyData, object>> { new Pair<PropertyData, object>(e.PropertyData, e.Value) };
            ExecuteSetterDelegateListCommand.Execute(edit, e.PropertyData.UndoTag);
            e.SetterExecuted = true;
        }
    }
}
