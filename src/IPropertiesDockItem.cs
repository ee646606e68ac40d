/*
 * Dock item that fills its property grid from objects and common proxies, or resets it.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public interface IPropertiesDockItem
    {
        void SetPropertyGrid(object[] properties, ICollection<ICommonProperties> commonProxies);
        void ResetPropertyGrid();
    }
}
