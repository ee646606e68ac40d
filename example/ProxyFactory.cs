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
            AddProxy<IAnalysisMeshAspect>(selected, proxies, items => new AnalysisMeshPropertiesProxy(items, true));
            AddProxy<IAnalysisMeshBoundaryLayersControl>(selected, proxies, items => new AnalysisMeshBoundaryLayersControlPropertiesProxy(items, true));
            AddProxy<IAnalysisMeshEdgeControl>(selected, proxies, items => new AnalysisMeshEdgeControlPropertiesProxy(items, true));
            AddProxy<IAnalysisMeshFaceControl>(selected, proxies, items => new AnalysisMeshFaceControlPropertiesProxy(items, true));
            AddProxy<IAnalysisMeshFaceStyleControl>(selected, proxies, items => new AnalysisMeshFaceStyleControlPropertiesProxy(items, true));
            AddProxy<INominalBoundaryCondition>(selected, proxies, items => new BoundaryConditionsControlPropertiesProxy(items, true));
            AddProxy<IBlocking>(selected, proxies, items => new BlockingPropertiesProxy(items, true));
            AddProxy<INominalThread>(selected, proxies, items => new NominalThreadPropertiesProxy(items, true));
            AddProxy<IPattern>(selected, proxies, items => new PatternPropertiesProxy(items, true));
            AddProxy<IEvaluationPattern>(selected, proxies, items => new EvalPatternPropertiesProxy(items, true));
            AddProxy<IDatumTargetPoint>(selected, proxies, items => new DatumTargetPointPropertiesProxy(items, true));
            AddProxy<IMeshPoint>(selected, proxies, items => new MeshPointPropertiesProxy(items, true));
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
