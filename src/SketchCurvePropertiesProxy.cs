/*
 * Builds the property-grid entries for a set of selected sketch curves and carries out edits made
 * through them. The constructor decides which rows exist by testing the targets and the active
 * window's contexts; each row pairs a getter, used for the first value and again on refresh, with
 * a setter that loops over the targets. Most getters go through GetCommonValueInLiveTargets, so
 * one value stands for the whole selection. Material members and beam-profile valid values are all
 * forwarded to a beam sub-proxy, which the constructor creates only when a design context is
 * active and every curve has a beam.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Attributes;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// A proxy to edit sketch curves.
    /// </summary>
    public sealed class SketchCurvePropertiesProxy : MultiObjectProxy<ISketchCurve>, IMaterialPropertiesProxy, IStringValidValuesProvider<BeamProfileStringConverter>
    {

        /// <summary>
        /// Assigned only in the constructor, and only when a design context is active and
        /// GetBeamsForAllCurves finds a beam for every curve; every IMaterialPropertiesProxy member
        /// and ValidValues forwards to it.
        /// </summary>
        private readonly BeamSubProxy<ISketchCurve> beamSubProxy;

        /// <summary>
        /// Creates a new SketchCurvePropertiesProxy.
        /// </summary>
        /// <param name="sketchCurves">The sketch curves to edit.</param>
        /// <param name="modifiesDocument">Whether the sketch curves are connected to a document.</param>
        public SketchCurvePropertiesProxy(ICollection<ISketchCurve> sketchCurves, bool modifiesDocument)
            : base(sketchCurves, modifiesDocument)
        {
            // These two keep a handle on the optional Mirror and Construction rows so the
            // generated-curve check further down can make them read-only; each stays null when its
            // row is not added.
            PropertyData mirrorProperty = null;
            PropertyData constructive = null;

            // Color is always added; GetColor supplies the first value and is passed again as the
            // getter used to refresh the row.
            Properties.Add(new PropertyData("Color", Resources.Color, typeof(Color),
                Resources.AppearanceGroup, Resources.SketchColorHelp,
                GetColor(), SetColor, GetColor, null, Resources.ChangeColor));
            bool mirror = false;
            // The root context is read through a cast of the active window, so with no active
            // window it stays null and the mirror check is skipped, leaving mirror false.
            IInteractionContext rootContext = null;
            if (InteractionWindow.ActiveWindow != null)
            {
                rootContext = ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext;
            }
            if (rootContext != null)
            {
                ICollection<IEvaluation> mirrorWithObjects;
                // When the root context holds no sketch-mirror bucket selection, an empty
                // collection is passed so CheckMirrorObject still runs against nothing.
                if (!rootContext.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out mirrorWithObjects))
                {
                    mirrorWithObjects = EmptyCollection<IEvaluation>.Default;
                }
                bool returnGreyedOutValue;
                // Only the mirror out flag is used here, to decide whether the Mirror row appears;
                // the greyed-out flag is discarded, while GetMirror returns that second flag as
                // the row's value.
                SketchMirrorHelper.CheckMirrorObject(Targets.Cast<IEvaluation>(), mirrorWithObjects, rootContext.SketchingPlane, out mirror, out returnGreyedOutValue);
            }
            if (mirror)
            {
                Properties.Add(mirrorProperty = new PropertyData("Mirror", Resources.Mirror, typeof(bool),
                    Resources.MiscGroup, Resources.MirrorHelp,
                    null, typeof(BooleanConverter),
                    GetMirror(), SetMirror, GetMirror, null, false, Resources.ChangeMirror));
            }
            bool isConstruction;
            // The out flag from this helper alone gates the Construction row.
            SketchHelper.IsConstructionLine(Targets, out isConstruction);
            if (isConstruction)
            {
                Properties.Add(constructive = new PropertyData("Construction", Resources.Construction, typeof(bool),
                    Resources.MiscGroup, Resources.ConstructionHelp,
                    null, typeof(BooleanConverter),
                    GetConstruction(), SetConstruction, GetConstruction, null, false, Resources.ChangeConstruction));
            }
            // Only when the test over all targets comes back true, meaning each curve is
            // generated, are the Mirror and Construction rows made read-only; a mixed selection
            // leaves them editable.
            if (CollectionHelper.TestAll(Targets, curve => curve.IsGeneratedCurve) == true)
            {
                if (mirrorProperty != null)
                {
                    mirrorProperty.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                }
                if (constructive != null)
                {
                    constructive.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                }
            }
            // GetNumberOfSides yields -1 unless every curve is a polygon, which hides the row; the
            // int? cast also lets a null result through, so the row is shown in that case.
            // Example: three hexagons give 6 and the row appears, while a hexagon plus a line
            // gives -1 and it does not.
            int? numberOfSides = (int?)GetNumberOfSides();
            if (!numberOfSides.HasValue || numberOfSides.Value != -1)
            {
                Properties.Add(new PropertyData("Number Of Sides", Resources.NumberOfSides, typeof(int),
                 Resources.MiscGroup, Resources.NumberOfSidesHelp,
                 GetNumberOfSides(), SetNumberOfSides, GetNumberOfSides, null, Resources.ChangeNumberOfSides));
            }
            // Periodic is offered only when every target's trimmed curve is a spline; a single
            // non-spline curve hides it.
            if (CollectionHelper.TestAll(Targets, curve => curve.TrimmedCurve.IsGeometry<ISpline>()) == true)
            {
                Properties.Add(new PropertyData("Periodic", Resources.Periodic, typeof(bool),
                    Resources.MiscGroup, Resources.EmptyHelp,
                    null, typeof(BooleanConverter),
                    GetPeriodic(), SetPeriodic, GetPeriodic, null, false, Resources.ChangePeriodic));
            }

            // Layout is always added; it is built first so its attributes can be set before the
            // Add call below.
            PropertyData isLayoutProperty = new PropertyData("Layout", Resources.Layout, typeof(bool),
                Resources.AppearanceGroup, Resources.EmptyHelp,
                null, typeof(BooleanConverter),
                GetIsLayout(), SetIsLayout, GetIsLayout, null, false, Resources.ChangeLayout);

            // If every curve sits under a datum or a drawing sheet, the Layout row becomes
            // read-only, so SetIsLayout cannot be reached from the grid for such a selection.
            if (CollectionHelper.TestAll(Targets, curve => curve.GetParent<IDatum>() != null 
            || curve.GetParent<IDrawingSheet>() != null) == true)
            {
                isLayoutProperty.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
            }

            Properties.Add(isLayoutProperty);

            // The Feedrate row is built unconditionally but added only when the check below finds
            // a target that carries a feedrate attribute.
            PropertyData feedrate = new PropertyData("Feedrate", Resources.Feedrate, typeof(string), 
                Resources.CurveTableGroup, Resources.EmptyHelp, null,
                typeof(StringConverter), GetFeedrateAttribute(),
                SetFeedrateAttribute, GetFeedrateAttribute, null, false, Resources.ChangeFeedrate);

            // A target qualifies if it is non-null, has at least one custom text attribute child,
            // and the lookup by the reserved feedrate name returns an attribute; one such target
            // is enough to show the row.
            if (Targets.Where(c => c != null && c.GetChildren<ICustomTextAttribute>().Any()).Where(s => CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(s, ReservedAttributeName.feedrateAttrName) != null).Any())
            {
                Properties.Add(feedrate);
            }

            IDesignContext designContext = null;
            if (InteractionWindow.ActiveWindow != null)
            {
                designContext = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>();
            }
            if (designContext != null)
            {
                // GetBeamsForAllCurves returns an empty collection unless every curve has a beam,
                // so the sub-proxy exists only for an all-beam selection.
                ICollection<IBeam> allBeams = GetBeamsForAllCurves(sketchCurves);
                if (allBeams.Count > 0)
                {
                    this.beamSubProxy = new BeamSubProxy<ISketchCurve>(this, allBeams, modifiesDocument);
                }
            }

            // Curves in an IsDCubedSketch parent have their grandparent cast to IDatum; each such
            // curve whose status text is non-empty adds its own read-only ConstraintsNeeded row,
            // so the row count can equal the number of such curves.
            foreach (var crv in Targets)
            {
                if (crv.Parent.IsDCubedSketch)
                {
                    IDatum parentDatum = (IDatum)crv.Parent.Parent;
                    string underdefinedSketch = DCMSketchCurveProxyHelper.GetUnderdefinedSketchStatus(crv, parentDatum);
                    if (underdefinedSketch != string.Empty)
                    {
                        Properties.Add(new PropertyData("ConstraintsNeeded", underdefinedSketch, typeof(string),
                            Resources.AdvSkConstraintsForWellDefined, Resources.EmptyHelp,
                            "", null, null, null, null));
                    }
                }
            }

            // Sort runs after every conditional Add so the final row order does not depend on the
            // order of the checks above.
            Sort();
        }

        /// <summary>
        /// All or nothing: the result lists a beam for each curve in input order, or is empty as
        /// soon as one curve has none. Example: three curves where only two map to beams return an
        /// empty collection.
        /// </summary>
        private static ICollection<IBeam> GetBeamsForAllCurves(IEnumerable<ISketchCurve> sketchCurves)
        {
            var map = CurveFolder.GetSegmentBeams(sketchCurves);
            var result = new LazyList<IBeam>();
            foreach (ISketchCurve curve in sketchCurves)
            {
                IBeam existingBeam = null;
                // TryGetValue leaves existingBeam null when the curve has no entry, and that null
                // takes the else branch.
                map.TryGetValue(curve, out existingBeam);
                if (existingBeam != null)
                {
                    result.Add(existingBeam);
                }
                else
                {
                    return EmptyCollection<IBeam>.Default;
                }
            }
            // Reached only when every curve found a beam; the lazily created list is returned.
            return result.List;
        }

        /// <summary>
        /// Create a refreshed copy of this proxy.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            // Only targets that are still live are carried over; if none survive the proxy cannot
            // be rebuilt and null is returned.
            ICollection<ISketchCurve> sketchCurves = GetLiveTargets();
            if (sketchCurves.Count == 0)
                return null;
            // The constructor runs again in full, so which rows appear is decided anew from the
            // current state of the curves and windows.
            return new SketchCurvePropertiesProxy(sketchCurves, this.ModifiesDocument);
        }

        /// <summary>
        /// Edit Debug Properties.
        /// </summary>
        protected override void AddDebugProperties()
        {
            // Base debug rows are added first, and the rows below follow them.
            base.AddDebugProperties();

            // Every debug row below is passed a null setter, so all of them are display-only.
            Properties.Add(new PropertyData("Start Point", DebugResources.StartPoint, typeof(Point3D),
               DebugResources.DebugGroup, DebugResources.StartPointHelp, GetStartPoint(), null, GetStartPoint, null, null));

            Properties.Add(new PropertyData("End Point", DebugResources.EndPoint, typeof(Point3D),
                DebugResources.DebugGroup, DebugResources.EndPointHelp, GetEndPoint(), null, GetEndPoint, null, null));

            Properties.Add(new PropertyData("Infinite", DebugResources.Infinite, typeof(bool),
                DebugResources.DebugGroup, Resources.EmptyHelp, null, typeof(BooleanConverter),
                GetInfinite(), null, GetInfinite, null, false, null));

            Properties.Add(new PropertyData("Periodic", DebugResources.Periodic, typeof(bool),
                DebugResources.DebugGroup, Resources.EmptyHelp, null, typeof(BooleanConverter),
                GetPeriodic(), null, GetPeriodic, null, false, null));

            Properties.Add(new PropertyData("Curve", DebugResources.Curve, typeof(string),
               DebugResources.DebugGroup, Resources.EmptyHelp, GetCurve(), null, GetCurve, null, null));
            
            // For each curve in an IsDCubedSketch parent, one row is added per associated
            // constraint, internal constraint and dimension type; the lists allocated first are
            // replaced by the helper results before they are used.
            foreach (var crv in Targets)
            {
                if (crv.Parent.IsDCubedSketch)
                {
                    IDatum parentDatum = (IDatum)crv.Parent.Parent;
                    IList<ConstraintType> associatedConstraintTypes = new List<ConstraintType>();
                    IList<ConstraintType> associatedInternalConstraintTypes = new List<ConstraintType>();
                    IList<ConstraintType> associatedDimensionTypes = new List<ConstraintType>();
                    associatedConstraintTypes = DCMConstraintHelper.GetAssociatedConstraintTypes(parentDatum, crv);
                    associatedInternalConstraintTypes = DCMConstraintHelper.GetAssociatedInternalConstraintTypes(parentDatum, crv);
                    associatedDimensionTypes = DCMDimensionHelper.GetAssociatedDimensionTypes(parentDatum, crv);
                    foreach (var constraint in associatedConstraintTypes)
                    {
                        // The value shown is the fixed text "Fixed" and the row name repeats, so
                        // the entries differ only by their display names.
                        Properties.Add(new PropertyData("ConstraintType", SketchHelper.GetConstraintName(constraint), typeof(string),
                            DebugResources.DebugConstraints, Resources.EmptyHelp,
                            "Fixed", null, null, null, null));
                    }
                    foreach (var constraint in associatedInternalConstraintTypes)
                    {
                        Properties.Add(new PropertyData("ConstraintType", SketchHelper.GetConstraintName(constraint), typeof(string),
                            DebugResources.DebugInternalConstraints, Resources.EmptyHelp,
                            "Fixed", null, null, null, null));
                    }
                    foreach (var dimension in associatedDimensionTypes)
                    {
                        Properties.Add(new PropertyData("DimensionType", DCMDimensionHelper.GetDimensionName(dimension), typeof(string),
                            DebugResources.DebugDCMDimensions, Resources.EmptyHelp,
                            "", null, null, null, null));
                    }
                }
            }
        }

        private object GetNumberOfSides()
        {
            // The pattern test yields -1 unless the result is exactly true, so any selection with
            // a non-polygon curve gives -1, which the constructor uses to hide the row.
            if(!(CollectionHelper.TestAll(Targets, curve =>
                curve.TrimmedCurve.IsGeometry<IPolygon>()) is bool polygon && polygon == true))
            {
                return -1;
            }
            // Safe to cast here because the check above passed; the per-curve side counts go
            // through TestAll to produce the common value.
            return CollectionHelper.TestAll(Targets, curve => ((IPolygon)curve.TrimmedCurve.Curve).NumSides);
        }

        private void SetNumberOfSides(object value)
        {
            // The value is unboxed straight to int, and counts outside 3 to 64 return without
            // changing anything. Example: 2 or 65 leaves every polygon as it was, while 8 rebuilds
            // each of them.
            int sides = (int)value;
            if (sides < 3 || sides > 64)
                return;
            foreach (ISketchCurve curve in Targets)
            {
                // GetGeometry returns null for curves that are not polygons, so those curves are
                // left untouched.
                IPolygon poly = curve.TrimmedCurve.GetGeometry<IPolygon>();
                if (poly != null)
                {
                    // A new polygon keeps the old origin, axes and radius with only the side count
                    // changed, and it is wrapped with the curve's existing trimmed interval.
                    curve.TrimmedCurve = TrimmedCurve.Create(new Polygon(poly.Origin, poly.DirX, poly.DirY, poly.Radius, sides), curve.TrimmedCurve.Interval);
                }
            }
        }

        private object GetColor()
        {
            // The active window's visual overrides take part in the colour lookup; with no window,
            // null is passed through the null-conditional.
            return GetCommonValueInLiveTargets(curve =>
                AppearanceHelper.GetColor(curve, InteractionWindow.ActiveWindow?.VisualOverrides));
        }

        private void SetColor(object value)
        {
            foreach (ISketchCurve curve in Targets)
            {
                // Like GetColor, this falls back to null overrides when no window is active.
                AppearanceHelper.SetColor(curve, (Color)value, InteractionWindow.ActiveWindow?.VisualOverrides);
            }
        }

        private object GetMirror()
        {
            ICollection<IEvaluation> mirrorWith;
            // This returns the greyed-out flag from CheckMirrorObject, not the mirror flag, and
            // returns false when no window is active or no sketch-mirror bucket selection exists.
            if (InteractionWindow.ActiveWindow != null &&
                 ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out mirrorWith))
            {
                bool skip;
                bool grayoutValue;
                SketchMirrorHelper.CheckMirrorObject(Targets.Cast<IEvaluation>(), mirrorWith,
                    ((IInteractionContext)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).SketchingPlane, out skip, out grayoutValue);
                return grayoutValue;
            }
            return false;
        }

        private void SetMirror(object value)
        {
            foreach (ISketchCurve curve in Targets)
            {
                // Generated curves are skipped one by one, which covers mixed selections where the
                // row is still editable.
                if (!curve.IsGeneratedCurve)
                    SetSketchCurveMirror.SetCurveMirror((bool)value, curve,
                        (IInteractionContext)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext);
            }
        }

        private object GetConstruction()
        {
            return GetCommonValueInLiveTargets(curve => curve.IsConstruction);
        }

        private void SetConstruction(object value)
        {
            foreach (ISketchCurve curve in Targets)
            {
                curve.IsConstruction = (bool)value;
            }
        }
        
        /// <summary>
        /// Start point, end point, infinite and periodic all go through the common-value helper, so
        /// a selection yields one value for the whole set.
        /// </summary>
        private object GetStartPoint()
        {
            return GetCommonValueInLiveTargets(curve => curve.StartPoint);
        }

        private object GetEndPoint()
        {
            return GetCommonValueInLiveTargets(curve => curve.EndPoint);
        }

        private object GetInfinite()
        {
            return GetCommonValueInLiveTargets(curve => curve.IsInfinite);
        }

        private object GetPeriodic()
        {
            return GetCommonValueInLiveTargets(curve => curve.IsPeriodic);
        }

        private void SetPeriodic(object value)
        {
            bool periodic = (bool)value;
            // modifiedTable maps each curve to a rebuilt trimmed curve made from the whole new
            // spline; curves without a spline are left out because the null-conditional yields
            // null for them.
            ModifiedCurveTable modifiedTable = new ModifiedCurveTable();
            foreach (ISketchCurve curve in Targets)
            {
                ISpline spline = curve.TrimmedCurve.GetGeometry<ISpline>()?.SetPeriodic(periodic);
                if (spline != null)
                    modifiedTable.Add(curve, TrimmedCurve.Create(spline));
            }
            // This table is filled after the loop so it holds only the curves that are changing,
            // each paired with its trimmed curve as it is before the replacement.
            ModifiedCurveTable initialCurvesTable = new ModifiedCurveTable();
            foreach (var kvp in modifiedTable)
                initialCurvesTable.Add(kvp.Key, kvp.Key.TrimmedCurve);

            // The modification command is built from the new curves first, then
            // DCMReplaceSplineCommand receives the prior curves along with that command, so both
            // tables must describe the same set of curves.
            SketchCurveModificationCommand command = SketchCurveModificationCommand.GetModificationCommand(
                (IInteractionContext)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                modifiedTable,
                ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                Resources.ChangePeriodic);
            DCMReplaceSplineCommand.Execute(initialCurvesTable,
                ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                command);
        }

        private object GetCurveType()
        {
            // Yields the runtime type name of each target's underlying curve, reduced to a common
            // value.
            return GetCommonValueInLiveTargets(curve => (curve.TrimmedCurve.Curve).GetType().Name);
        }


        private object GetCurve()
        {
            // The ?? falls back to an empty string if ToString returns null.
            return GetCommonValueInLiveTargets(curve => (curve.TrimmedCurve.Curve).ToString() ?? "");
        }

        private object GetIsLayout()
        {
            // A curve counts as layout when its parent container is a drafting sketch.
            return GetCommonValueInLiveTargets(c =>
               c.Parent.IsDraftingSketch
            );
        }

        private void SetIsLayout(object value)
        {
            bool isLayout = (bool)value;
            // Curves are grouped by their parent container so each container needs only one
            // DemandSketch call; curves whose parent is not an IPartSketchCurveContainer are left
            // where they are.
            var targetsByParent = new Dictionary<IPartSketchCurveContainer, List<ISketchCurve>>();
            foreach (var curve in Targets)
            {
                var curveHolder = curve.Parent as IPartSketchCurveContainer;
                if (curveHolder != null)
                {
                    List<ISketchCurve> curveList;
                    if (!targetsByParent.TryGetValue(curveHolder, out curveList))
                    {
                        curveList = new List<ISketchCurve>();
                        targetsByParent.Add(curveHolder, curveList);
                    }
                    curveList.Add(curve);
                }
            }
            foreach (var kvp in targetsByParent)
            {

                // Only groups whose container kind differs from the requested one move. Example:
                // two curves in a geometry sketch set to Layout true are reparented to a drafting
                // sketch under the same owner, while curves already in a drafting sketch stay put.
                if (kvp.Key.IsDraftingSketch != isLayout)
                {
                    SketchCurveContainerType type = isLayout ? SketchCurveContainerType.Drafting : SketchCurveContainerType.Geometry;
                    ISketchCurveContainer newContainer = SketchHelper.DemandSketch(kvp.Key.Parent, null, type);
                    foreach (var curve in kvp.Value)
                    {
                        curve.Parent = newContainer;
                    }
                }
            }
        }

        private object GetFeedrateAttribute()
        {
            // The attribute is read from the master occurrence of each curve; implicit curves and
            // curves without the attribute count as an empty string before the common value is
            // taken.
            return GetCommonValueInLiveTargets(c => !Occurrence.GetMaster<ISketchCurve>(c).IsImplicit && CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(Occurrence.GetMaster<ISketchCurve>(c), ReservedAttributeName.feedrateAttrName) != null ? CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(Occurrence.GetMaster<ISketchCurve>(c), ReservedAttributeName.feedrateAttrName).Value : string.Empty);
        }

        private void SetFeedrateAttribute(object value)
        {
            // An existing attribute is updated when the text is non-empty and different, and
            // deleted when the text is empty; curves without the attribute get none, and each
            // curve's change runs in its own ModifyCommand.
            string valueStr = (string)value;
            bool needUpdate = false;
            foreach (ISketchCurve sketchCurve in Targets)
            {
                if (!sketchCurve.IsImplicit)
                {
                    ModifyCommand.Execute(() =>
                    {
                        ICustomTextAttribute dirAttr = CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(Occurrence.GetMaster<ISketchCurve>(sketchCurve), ReservedAttributeName.feedrateAttrName);
                        if (dirAttr != null)
                        {
                            if (!string.IsNullOrEmpty(valueStr) && dirAttr.Value != valueStr)
                            {
                                dirAttr.Value = valueStr;
                            }
                            if (string.IsNullOrEmpty(valueStr))
                            {
                                dirAttr.Delete();
                            }
                            // needUpdate becomes true whenever any curve has the attribute, even
                            // if its value did not change, so the tables are refreshed in that
                            // case too.
                            needUpdate = true;
                        }
                    }, Resources.ChangeFeedrate);
                }
            }
            if (needUpdate)
            {
                // Tables are collected from every window of the active document: design windows
                // contribute the tables under the master part's datums, and drawing-sheet windows
                // contribute the sheet's tables; AddUnique keeps a table that several windows
                // share from being listed twice.
                ICollection<ITable> tables = new List<ITable>();
                foreach (IInteractionWindow window in InteractionWindow.WalkDocumentWindows(InteractionWindow.ActiveWindow.Document))
                {
                    IDesignContext dContext = window.RootContext as IDesignContext;
                    IDrawingSheetContext sContext = window.RootContext as IDrawingSheetContext;
                    if (dContext != null)
                    {
                        foreach (var datum in dContext.MasterPart.Datums)
                        {
                            tables.AddUnique(datum.GetChildren<ITable>());
                        }
                    }
                    else if (sContext != null)
                    {
                        tables.AddUnique(sContext.Sheet.GetChildren<ITable>());
                    }
                }
                foreach (ITable table in tables)
                {
                    // Only tables fed by a manufacturing curve data source are refreshed from
                    // their source.
                    if (table.DataSource is IMfgCurveTable)
                    {
                        table.UpdateFromDataSource();
                    }
                }
            }
        }

        #region IMaterialPropertiesProxy

        /// <summary>
        /// Each member in this region only forwards to the beam sub-proxy, which the constructor
        /// creates only for an all-beam selection.
        /// </summary>
        object IMaterialPropertiesProxy.GetMaterialProps()
        {
            return beamSubProxy.GetMaterialProps();
        }

        object IMaterialPropertiesProxy.GetMaterialDensity()
        {
            return beamSubProxy.GetMaterialDensity();
        }

        object IMaterialPropertiesProxy.GetMaterial()
        {
            return beamSubProxy.GetMaterial();
        }

        object IMaterialPropertiesProxy.GetAnyMaterial()
        {
            return beamSubProxy.GetAnyMaterial();
        }

        void IMaterialPropertiesProxy.SetMaterialProps(object complicated)
        {
            beamSubProxy.SetMaterialProps(complicated);
        }

        IEnumerable<IHasMaterial> IMaterialPropertiesProxy.MaterialTargets => beamSubProxy.MaterialTargets;

        IUnits IMaterialPropertiesProxy.ProxyUnits => beamSubProxy.ProxyUnits;

        #endregion

        ICollection IStringValidValuesProvider<BeamProfileStringConverter>.ValidValues
        {
            // The cast is needed because the sub-proxy exposes ValidValues through the same
            // explicitly implemented interface.
            get { return ((IStringValidValuesProvider<BeamProfileStringConverter>)beamSubProxy).ValidValues; }
        }
    }
}
