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
            AddProxy<IBeam>(selected, proxies, items => new BeamPropertiesProxy(items, true));
            AddProxy<ISketchCurve>(selected, proxies, items => new SketchCurvePropertiesProxy(items, true));
            AddProxy<ISheetMetalJunction>(selected, proxies, items => new SheetMetalBendPropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<ISheetMetalBead>(selected, proxies, items => new SheetMetalBeadPropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<ISheetMetalBendRelief>(selected, proxies, items => new SheetMetalBendReliefPropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<ISheetMetalCornerRelief>(selected, proxies, items => new SheetMetalCornerReliefPropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<ISheetMetalForm>(selected, proxies, items => new SheetMetalFormPropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<ISheetMetalGusset>(selected, proxies, items => new SheetMetalGussetPropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<ISheetMetalHem>(selected, proxies, items => new SheetMetalHemPropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<ISheetMetalHinge>(selected, proxies, items => new SheetMetalHingePropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<ISheetMetalJoggle>(selected, proxies, items => new SheetMetalJogglePropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<ISheetMetalMarker>(selected, proxies, items => new SheetMetalMarkerPropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<ISheetMetalNotch>(selected, proxies, items => new SheetMetalNotchPropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<ISheetMetalPanelBend>(selected, proxies, items => new SheetMetalPanelBendPropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<ISheetMetalTab>(selected, proxies, items => new SheetMetalTabPropertiesProxy(UserInterface.Session.Current, items, true));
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
