/*
 * Builds the property panel's proxies for a selection of document objects. CreateProxies makes one
 * proxy for each kind of object present in the selection. CreateCommonProperties makes the
 * mating-condition and geometric proxies that the grid lays over those. Both route every kind
 * through AddProxy, which filters the selection by runtime type and calls the kind's factory only
 * when at least one object matches, so a kind absent from the selection adds nothing. The order of
 * the AddProxy calls is the order of the proxies in the returned arrays. Some factories read
 * Session.Current each time they run.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Scene;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Example
{
    /// <summary>The host's part: makes the panel's proxy for each kind of object among the selected ones.</summary>
    public static class ProxyFactory
    {
        /// <summary>
        /// Returns one proxy per kind found in the order of the calls below, and an empty array for
        /// an empty selection. An object that implements several of the listed types goes into each
        /// matching proxy, except where a call filters the list first, as for sketch curves and for
        /// parts and components.
        /// </summary>
        public static object[] CreateProxies(IEnumerable<IEvaluation> selection)
        {
            // Enumerated once into a list: the caller passes a Cast over the list box's live
            // selection, and each of the many AddProxy calls then filters this same snapshot
            // instead of reading the selection again.
            var selected = selection.ToList();
            var proxies = new List<object>();
            // Most factories pass the filtered objects followed by true; the leader, table, view
            // and face-curve factories differ in their arguments.
            AddProxy<IDatum>(selected, proxies, items => new DatumPlanePropertiesProxy(items, true));
            AddProxy<IDatumLine>(selected, proxies, items => new DatumLinePropertiesProxy(items, true));
            AddProxy<IDatumPoint>(selected, proxies, items => new DatumPointPropertiesProxy(items, true));
            AddProxy<Annotations.INote>(selected, proxies, items => new NotePropertiesProxy(items, true));
            AddProxy<Annotations.ILeader>(selected, proxies, items => new LeaderPropertiesProxy(items, false, true));
            AddProxy<Annotations.IDatumCallout>(selected, proxies, items => new DatumCalloutPropertiesProxy(items, true));
            AddProxy<IDatumTargetCircle>(selected, proxies, items => new DatumTargetCirclePropertiesProxy(items, true));
            AddProxy<IDatumTargetLine>(selected, proxies, items => new DatumTargetLinePropertiesProxy(items, true));
            AddProxy<NominalGeo.IDatumReferenceFrameEval>(selected, proxies, items => new DatumReferenceFramePropertiesProxy(items, true));
            AddProxy<IAnalysisMeshAspect>(selected, proxies, items => new AnalysisMeshPropertiesProxy(items, true));
            AddProxy<IAnalysisMeshBoundaryLayersControl>(selected, proxies, items => new AnalysisMeshBoundaryLayersControlPropertiesProxy(items, true));
            AddProxy<IAnalysisMeshEdgeControl>(selected, proxies, items => new AnalysisMeshEdgeControlPropertiesProxy(items, true));
            AddProxy<IAnalysisMeshFaceControl>(selected, proxies, items => new AnalysisMeshFaceControlPropertiesProxy(items, true));
            AddProxy<IAnalysisMeshFaceStyleControl>(selected, proxies, items => new AnalysisMeshFaceStyleControlPropertiesProxy(items, true));
            AddProxy<INominalBoundaryCondition>(selected, proxies, items => new BoundaryConditionsControlPropertiesProxy(items, true));
            AddProxy<IBlocking>(selected, proxies, items => new BlockingPropertiesProxy(items, true));
            AddProxy<INominalBody>(selected, proxies, items => new NominalBodyPropertiesProxy(items, true));
            AddProxy<INominalThread>(selected, proxies, items => new NominalThreadPropertiesProxy(items, true));
            AddProxy<IBeam>(selected, proxies, items => new BeamPropertiesProxy(items, true));
            // A pen stroke is kept as a sketch curve, but is its own kind with its own proxy.
            AddProxy<ISketchCurve>(selected.Where(o => !(o is IPenStroke)).ToList(), proxies, items => new SketchCurvePropertiesProxy(items, true));
            // The sheet-metal proxies, and later the face and edge proxies, also receive the
            // session; Session.Current is read on each call, not captured once.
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
            AddProxy<IRefImage>(selected, proxies, items => new RefImagePropertiesProxy(items, true));
            AddProxy<ITraceline>(selected, proxies, items => new TracelinePropertiesProxy(items, true));
            // The existing-view proxy receives an array copy of the selected views rather than the
            // collection itself.
            AddProxy<IDrawingView>(selected, proxies, items => new ExistingDrawingViewPropertiesProxy(items.ToArray(), true));
            // For views still being placed only the first selected one gets rows: with two new
            // general views selected, the second is left out. The same holds for new projected
            // views below.
            AddProxy<NewGeneralDrawingView>(selected, proxies, items => CreateGeneralViewProxy(items.First()));
            AddProxy<NewProjectedDrawingView>(selected, proxies, items => CreateProjectedViewProxy(items.First()));
            AddProxy<ICrossSectionArrow>(selected, proxies, items => new CrossSectionArrowPropertiesProxy(items, true));
            AddProxy<ICrossSectionBodyIntersection>(selected, proxies, items => new BodyIntersectionPropertyProxy(items, true));
            AddProxy<IPlanarCrossSection>(selected, proxies, items => new PlanarCrossSectionPropertiesProxy(items, true));
            AddProxy<IClipView>(selected, proxies, items => new ClipViewSpherePropertiesProxy(items, true));
            AddProxy<IBlock>(selected, proxies, items => new BlockPropertiesProxy(items, true));
            AddProxy<IBlockInstance>(selected, proxies, items => new BlockInstancePropertiesProxy(items, true));
            AddProxy<IBrokenViewCutHandle>(selected, proxies, items => new BrokenViewCutHandlePropertiesProxy(items, true));
            AddProxy<IBrokenOutBoundaryHandle>(selected, proxies, items => new BrokenOutBoundaryHandlePropertiesProxy(items, true));
            AddProxy<ICurvePoint>(selected, proxies, items => new CurvePointPropertiesProxy(items, true));
            // Building this proxy starts the sketch-on-solid tool on the selected face curves as a
            // side effect, each time the proxies are built; the proxy itself is constructed
            // without the curves.
            AddProxy<FaceCurve>(selected, proxies, items => { SketchOnSolidTool.Start(items); return new FaceCurvePropertiesProxy(true); });
            // The table proxy gets the TryGet method of a cell selection built over the same
            // tables, a delegate rather than a value computed here.
            AddProxy<ITable>(selected, proxies, items => new TablePropertiesProxy(items, true, new TableCellSelection(items).TryGet));
            AddProxy<ICarGridPresentation>(selected, proxies, items => new CarGridPropertiesProxy(items, true));
            AddProxy<ISurfaceFinish>(selected, proxies, items => new SurfaceFinishPropertiesProxy(items, true));
            AddProxy<IBarcodeLabel>(selected, proxies, items => new BarcodeLabelPropertiesProxy(items, true));
            AddProxy<INominalFace>(selected, proxies, items => new NominalFacePropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<INominalEdge>(selected, proxies, items => new NominalEdgePropertiesProxy(UserInterface.Session.Current, items, true));
            AddProxy<IEdgePoint>(selected, proxies, items => new EdgePointPropertiesProxy(items, true));
            AddProxy<IWeldObject>(selected, proxies, items => new WeldPropertiesProxy(items, true));
            AddProxy<ISpotWeld>(selected, proxies, items => new SpotWeldPropertiesProxy(items, true));
            AddProxy<IWeldPoint>(selected, proxies, items => new WeldPointPropertiesProxy(items, true));
            AddProxy<IPenStroke>(selected, proxies, items => new PenStrokePropertiesProxy(items, true));
            // Parts and components share one proxy.
            AddProxy<IEvaluation>(selected.Where(o => o is IPart || o is IComponent).ToList(), proxies, items => new PartComponentPropertiesProxy(items, true));
            AddProxy<ICustomObject>(selected, proxies, items => new CustomObjectPropertiesProxy(items, true));
            AddProxy<IPattern>(selected, proxies, items => new PatternPropertiesProxy(items, true));
            AddProxy<IEvaluationPattern>(selected, proxies, items => new EvalPatternPropertiesProxy(items, true));
            AddProxy<IDatumTargetPoint>(selected, proxies, items => new DatumTargetPointPropertiesProxy(items, true));
            AddProxy<IMeshPoint>(selected, proxies, items => new MeshPointPropertiesProxy(items, true));
            AddProxy<IMesh>(selected, proxies, items => new MeshBodyPropertiesProxy(items, true));
            // ToArray hands the grid an array independent of the working list.
            return proxies.ToArray();
        }

        /// <summary>The host's view tool: the new view's rows, and the view updated from them on each change.</summary>
        private static object CreateGeneralViewProxy(NewGeneralDrawingView view)
        {
            // The root part is passed as a getter and read when the proxy asks for it; scale
            // option, scale, rendering mode and named view are the view's values at the moment the
            // proxy is made.
            var proxy = new GeneralDrawingViewPropertiesProxy(() => view.RootPart, view.ScaleOption, view.Scale, view.RenderingMode, view.NamedView, true);
            // Every change event writes all four edited values back through view.Update, not only
            // the one that changed.
            proxy.DrawingViewPropertiesChanged += (sender, e) => view.Update(proxy.ViewScaleOptionsProperty, proxy.ViewScaleProperty, proxy.DrawingViewRenderingModesProperty, proxy.ProjectionViewProperty);
            return proxy;
        }

        /// <summary>The host's projection tool: the new view's rows, read from the view it is projected from; the display is its own.</summary>
        private static object CreateProjectedViewProxy(NewProjectedDrawingView view)
        {
            // Scale option, scale, direction and source view are passed as getters, so these rows
            // follow the view each time they are read; the sheet and the rendering mode are copied
            // once.
            var proxy = new ProjectedDrawingViewPropertiesProxy(view.Sheet, () => view.ScaleOption, () => view.Scale, () => view.Direction, () => view.ProjectedFrom, view.RenderingMode, true);
            // Only the rendering mode flows back to the view when a row changes; the other rows
            // are never written to it.
            proxy.DrawingViewPropertiesChanged += (sender, e) => view.RenderingMode = proxy.DrawingViewRenderingModesProperty;
            return proxy;
        }

        /// <summary>The host's part: makes the common properties that the grid applies over the selection's proxies.</summary>
        public static ICommonProperties[] CreateCommonProperties(IEnumerable<IEvaluation> selection)
        {
            // Same snapshot-and-filter pattern as CreateProxies, for the two kinds whose rows
            // apply over the other proxies; an empty selection gives an empty array.
            var selected = selection.ToList();
            var proxies = new List<object>();
            AddProxy<IMatingCondition>(selected, proxies, items => new MatingConditionPropertiesProxy(UserInterface.Session.Current, items, true));
            // The context comes from the first geometric object; AddProxy calls the factory only
            // with at least one item, so First cannot fail here.
            AddProxy<IGeometric>(selected, proxies, items => new GeometricPropertiesProxy(UserInterface.Session.Current, items.First().Context, items, true));
            // Cast checks each element and throws InvalidCastException if a factory above returns
            // something that is not ICommonProperties.
            return proxies.Cast<ICommonProperties>().ToArray();
        }

        /// <summary>
        /// OfType picks objects by runtime type, so subtypes match and null entries are skipped.
        /// The factory runs only when something matched, which is what lets factories such as the
        /// view ones call First without a check.
        /// </summary>
        private static void AddProxy<T>(List<IEvaluation> selected, List<object> proxies, System.Func<ICollection<T>, object> create)
        {
            var items = selected.OfType<T>().ToList();
            if (items.Count > 0)
                proxies.Add(create(items));
        }
    }
}
