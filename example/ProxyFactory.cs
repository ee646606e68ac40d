using System.Collections.Generic;
using System.Linq;
using OblaLio.Scene;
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
            AddProxy<IAnalysisMeshAspect>(selected, proxies, items => new AnalysisMeshPropertiesProxy(items, true));
            AddProxy<IAnalysisMeshBoundaryLayersControl>(selected, proxies, items => new AnalysisMeshBoundaryLayersControlPropertiesProxy(items, true));
            AddProxy<IAnalysisMeshEdgeControl>(selected, proxies, items => new AnalysisMeshEdgeControlPropertiesProxy(items, true));
            AddProxy<IAnalysisMeshFaceControl>(selected, proxies, items => new AnalysisMeshFaceControlPropertiesProxy(items, true));
            AddProxy<IAnalysisMeshFaceStyleControl>(selected, proxies, items => new AnalysisMeshFaceStyleControlPropertiesProxy(items, true));
            AddProxy<INominalBoundaryCondition>(selected, proxies, items => new BoundaryConditionsControlPropertiesProxy(items, true));
            AddProxy<IBlocking>(selected, proxies, items => new BlockingPropertiesProxy(items, true));
            AddProxy<INominalThread>(selected, proxies, items => new NominalThreadPropertiesProxy(items, true));
            AddProxy<IBeam>(selected, proxies, items => new BeamPropertiesProxy(items, true));
            // A pen stroke is kept as a sketch curve, but is its own kind with its own proxy.
            AddProxy<ISketchCurve>(selected.Where(o => !(o is IPenStroke)).ToList(), proxies, items => new SketchCurvePropertiesProxy(items, true));
            AddProxy<ISheetMetalJunction>(selected, proxies, items => new SheetMetalBendPropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<IRefImage>(selected, proxies, items => new RefImagePropertiesProxy(items, true));
            AddProxy<ITraceline>(selected, proxies, items => new TracelinePropertiesProxy(items, true));
            AddProxy<ITable>(selected, proxies, items => new TablePropertiesProxy(items, true, new TableCellSelection(items).TryGet));
            AddProxy<ICarGridPresentation>(selected, proxies, items => new CarGridPropertiesProxy(items, true));
            AddProxy<ISurfaceFinish>(selected, proxies, items => new SurfaceFinishPropertiesProxy(items, true));
            AddProxy<IBarcodeLabel>(selected, proxies, items => new BarcodeLabelPropertiesProxy(items, true));
            AddProxy<IWeldObject>(selected, proxies, items => new WeldPropertiesProxy(items, true));
            AddProxy<ISpotWeld>(selected, proxies, items => new SpotWeldPropertiesProxy(items, true));
            AddProxy<IWeldPoint>(selected, proxies, items => new WeldPointPropertiesProxy(items, true));
            AddProxy<IPenStroke>(selected, proxies, items => new PenStrokePropertiesProxy(items, true));
            // Parts and components share one proxy.
            AddProxy<IEvaluation>(selected.Where(o => o is IPart || o is IComponent).ToList(), proxies, items => new PartComponentPropertiesProxy(items, true));
            AddProxy<ICustomObject>(selected, proxies, items => new CustomObjectPropertiesProxy(items, true));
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
