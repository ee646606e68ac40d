using System.Collections.Generic;
using System.Linq;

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
            AddProxy<Annotations.INote>(selected, proxies, items => new NotePropertiesProxy(items, true));
            AddProxy<Annotations.ILeader>(selected, proxies, items => new LeaderPropertiesProxy(items, false, true));
            AddProxy<Annotations.IDatumCallout>(selected, proxies, items => new DatumCalloutPropertiesProxy(items, true));
            AddProxy<IDatumTargetCircle>(selected, proxies, items => new DatumTargetCirclePropertiesProxy(items, true));
            AddProxy<IDatumTargetLine>(selected, proxies, items => new DatumTargetLinePropertiesProxy(items, true));
            AddProxy<NominalGeo.IDatumReferenceFrameEval>(selected, proxies, items => new DatumReferenceFramePropertiesProxy(items, true));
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
