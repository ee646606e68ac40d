using System.Collections.Generic;
using System.Linq;
using OblaLio.Scene;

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
            AddProxy<IRefImage>(selected, proxies, items => new RefImagePropertiesProxy(items, true));
            AddProxy<ITraceline>(selected, proxies, items => new TracelinePropertiesProxy(items, true));
            return proxies.ToArray();
        }

        /// <summary>The host's part: makes the common properties that the grid applies over the selection's proxies.</summary>
        public static ICommonProperties[] CreateCommonProperties(IEnumerable<IEvaluation> selection)
        {
            var selected = selection.ToList();
            var proxies = new List<object>();
            AddProxy<IMatingCondition>(selected, proxies, items => new MatingConditionPropertiesProxy(UserInterface.Session.Current, items, true));
            return proxies.Cast<ICommonProperties>().ToArray();
        }

        private static void AddProxy<T>(List<IEvaluation> selected, List<object> proxies, System.Func<ICollection<T>, object> create)
        {
            var items = selected.OfType<T>().ToList();
            if (items.Count > 0)
                proxies.Add(create(items));
        }
    }
}
