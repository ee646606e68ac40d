using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Drawing;

namespace OblaLio.Example
{
    /// <summary>The host's part: makes the panel's proxy for each kind of object among the selected ones.</summary>
    public static class ProxyFactory
    {
        public static object[] CreateProxies(IEnumerable<IEvaluation> selection)
        {
            var selected = selection.ToList();
            var proxies = new List<object>();
            AddProxy<IDatum>(selected, proxies, items => new DatumPlanePropertiesProxy(items, true));
            AddProxy<IDatumLine>(selected, proxies, items => new DatumLinePropertiesProxy(items, true));
            AddProxy<IDatumPoint>(selected, proxies, items => new DatumPointPropertiesProxy(items, true));
            AddProxy<ITable>(selected, proxies, items => new TablePropertiesProxy(items, true, new TableCellSelection(items).TryGet));
            AddProxy<ICarGridPresentation>(selected, proxies, items => new CarGridPropertiesProxy(items, true));
            AddProxy<ISurfaceFinish>(selected, proxies, items => new SurfaceFinishPropertiesProxy(items, true));
            AddProxy<IBarcodeLabel>(selected, proxies, items => new BarcodeLabelPropertiesProxy(items, true));
            return proxies.ToArray();
        }

        private static void AddProxy<T>(List<IEvaluation> selected, List<object> proxies, System.Func<ICollection<T>, object> create)
        {
            var items = selected.OfType<T>().ToList();
            if (items.Count > 0)
                proxies.Add(create(items));
        }
    }
}
