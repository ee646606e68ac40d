/*
 * Exposes one set of part mesh settings as editable entries in a property grid. Each entry reads
 * its current value from AmiMeshSettingsHelper, and only while at least one live target is an
 * IPart. Each edit is checked and then sent as an AmiMeshPartSettingsCommand naming every live
 * IPart target. At construction the entries are appended to the parent proxy's property list,
 * which this proxy then reports as its own, so both proxies share one list. Whether an entry
 * appears can depend on values read earlier in the same pass, such as the size function, the
 * processor and hole toggles, defeaturing and physics.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Property proxy over a set of evaluations that adds mesh settings entries to a parent proxy's
    /// list. The parent is typed by TParentEvaluation, while this proxy's own targets are plain
    /// IEvaluation, so the two can hold different targets.
    /// </summary>
    public class PartMeshSettingsSubProxy<TParentEvaluation> : MultiObjectProxy<IEvaluation>
        where TParentEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Parent proxy whose Properties list this proxy both writes into and reports. It is also
        /// handed unchanged to every refreshed copy.
        /// </summary>
        private readonly MultiObjectProxy<TParentEvaluation> parentProxy;

        /// <summary>
        /// Returns the parent's list itself rather than a separate list. The entries added in the
        /// constructor therefore show up through either proxy.
        /// </summary>
        public override IList<PropertyData> Properties
        {
            get { return parentProxy.Properties; }
        }

        /// <summary>
        /// Overridden with an empty body, so this proxy contributes no debug entries of its own.
        /// </summary>
        protected override void AddDebugProperties()
        {
        }

        /// <summary>
        /// The caller supplies the parent proxy, the evaluations this proxy targets and whether
        /// edits modify the document. The two trailing true arguments are fixed for every instance.
        /// </summary>
        public PartMeshSettingsSubProxy(MultiObjectProxy<TParentEvaluation> parentProxy, ICollection<IEvaluation> evals, bool modifiesDocument)
            : base(evals, modifiesDocument, true, true)
        {
            // Stored before the properties are built. The Properties getter and
            // CreateRefreshedCopy both read this field.
            this.parentProxy = parentProxy;
            // Entries are appended straight into the parent's list at construction, using the
            // values current at that moment. Visibility of dependent entries is decided here once,
            // from those values.
            AddPartMeshSettingsProperties(parentProxy.Properties);
        }

        /// <summary>
        /// Builds a new proxy over the targets that are still live. It passes along the same parent
        /// and ModifiesDocument flag, and the new constructor appends its entries to the parent
        /// list again.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            // Only targets still live are carried over. Targets that have gone are dropped from
            // the copy.
            ICollection<IEvaluation> targets = GetLiveTargets();
            // With no live targets left, there is nothing to edit.
            if (targets.Count > 0)
                return new PartMeshSettingsSubProxy<TParentEvaluation>(parentProxy, targets, ModifiesDocument);
            // A null result tells the caller that no refreshed copy exists.
            return null;
        }

        /// <summary>
        /// Adds the entries group by group: general, surface, solid and advanced. An entry is added
        /// only when its getter returns non-null, which needs an IPart among the live targets and a
        /// value from the helper. Enum entries pass a TypeConverter type, and the other entries use
        /// the shorter PropertyData form. Each entry gets its getter twice, once as the initial
        /// value and once as the refresh delegate.
        /// </summary>
        private void AddPartMeshSettingsProperties(IList<PropertyData> properties)
        {
            // Kept in a local because the shape checking block further down reuses it to pick a
            // converter.
            object physicsType = GetPhysics();
            // Physics is listed under the general group, with PhysicsTypeConverter handling
            // display and conversion of the enum.
            if (physicsType != null)
                properties.Add(new PropertyData("Physics", Resources.AmiPhysics, typeof(PhysicsType), Resources.AmiGeneralMeshOptionsGroup, Resources.EmptyHelp,
                                                null, typeof (PhysicsTypeConverter), GetPhysics(), SetPhysics, GetPhysics, null, false,
                                                Resources.AmiSetPhysics));

            // Boolean entries use the PropertyData overload without a converter type.
            if (GetRetryOnMeshFailure() != null)
                properties.Add(new PropertyData("Retry On Mesh Failure", Resources.AmiRetryOnMeshFailure, typeof(bool), Resources.AmiGeneralMeshOptionsGroup, Resources.EmptyHelp,
                                                GetRetryOnMeshFailure(), SetRetryOnMeshFailure, GetRetryOnMeshFailure, null, Resources.AmiSetRetryOnMeshFailure));

            // Shown under the general options group whenever the helper reports a value.
            if (GetUseFixedSizeFunctionForSheets() != null)
                properties.Add(new PropertyData("Use Fixed Size Function For Sheets", Resources.AmiUseFixedSizeFunctionForSheets, typeof(bool), Resources.AmiGeneralMeshOptionsGroup, Resources.EmptyHelp,
                                                GetUseFixedSizeFunctionForSheets(), SetUseFixedSizeFunctionForSheets, GetUseFixedSizeFunctionForSheets, null, Resources.AmiSetUseFixedSizeFunctionForSheets));

            // Read once into a local, because the unboxed bool decides whether the processor limit
            // entry follows.
            object useAllProcessors = GetUseAllProcessors();
            if (useAllProcessors != null)
            {
                properties.Add(new PropertyData("Use All Processors", Resources.AmiUseAllProcessors, typeof(bool), Resources.AmiGeneralMeshOptionsGroup, Resources.EmptyHelp,
                                                GetUseAllProcessors(), SetUseAllProcessors, GetUseAllProcessors, null, Resources.AmiSetUseAllProcessors));
                // The processor limit is listed only when Use All Processors is false. For
                // example, a read of true hides Processor Limit even though the helper holds a
                // value for it.
                if (!(bool)useAllProcessors && GetProcessorLimit() != null)
                    properties.Add(new PropertyData("Processor Limit", Resources.AmiProcessorLimit, typeof(uint), Resources.AmiGeneralMeshOptionsGroup, Resources.EmptyHelp,
                                                GetProcessorLimit(), SetProcessorLimit, GetProcessorLimit, null, Resources.AmiSetProcessorLimit));
            }

            // Sheet element shape uses the surface group and SheetElementShapeTypeConverter. A
            // separate solid element shape entry, with the same display name, appears later under
            // the solid group.
            if (GetElementShape() != null)
                properties.Add(new PropertyData("Element Shape", Resources.AmiElementShape, typeof(ElementShapeType), Resources.AmiSurfaceOptionsGroup, Resources.EmptyHelp,
                                                null, typeof (SheetElementShapeTypeConverter), GetElementShape(), SetElementShape, GetElementShape, null, false,
                                                Resources.AmiSetElementShape));

            // Sheet midside nodes, shown under the surface group. A solid Midside Nodes entry with
            // the same display name follows under the solid group, and both use
            // MidsideNodesTypeConverter.
            if (GetSheetMidsideNodes() != null)
                properties.Add(new PropertyData("Midside Nodes", Resources.AmiMidsideNodes, typeof(MidsideNodesType), Resources.AmiSurfaceOptionsGroup, Resources.EmptyHelp,
                                                null, typeof (MidsideNodesTypeConverter), GetSheetMidsideNodes(), SetSheetMidsideNodes, GetSheetMidsideNodes, null, false,
                                                Resources.AmiSetSheetMidsideNodes));

            // Kept in a local so the tolerance entry below can depend on its unboxed bool value.
            object removeSmallHoles = GetRemoveSmallHoles();
            if (removeSmallHoles != null)
            {
                properties.Add(new PropertyData("Remove Small Holes", Resources.AmiRemoveSmallHoles, typeof(bool), Resources.AmiSurfaceOptionsGroup, Resources.EmptyHelp,
                                                GetRemoveSmallHoles(), SetRemoveSmallHoles, GetRemoveSmallHoles, null, Resources.AmiSetRemoveSmallHoles));
                // The maximum radius entry appears only while Remove Small Holes is true. It is a
                // string entry because the getter formats the length in the proxy's Units.
                if ((bool)removeSmallHoles && GetHoleRemovalTolerance() != null)
                    properties.Add(new PropertyData("Maximum Radius To Remove", Resources.AmiHoleRemovalTolerance, typeof(string), Resources.AmiSurfaceOptionsGroup, Resources.EmptyHelp,
                                                GetHoleRemovalTolerance(), SetHoleRemovalTolerance, GetHoleRemovalTolerance, null, Resources.AmiSetHoleRemovalTolerance));
            }

            // Same display name and description resource as the sheet entry above. It reads and
            // writes the SolidElementShape parameter instead, and uses
            // SolidElementShapeTypeConverter.
            if (GetSolidElementShape() != null)
                properties.Add(new PropertyData("Element Shape", Resources.AmiElementShape, typeof(ElementShapeType), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                null, typeof (SolidElementShapeTypeConverter), GetSolidElementShape(), SetSolidElementShape, GetSolidElementShape, null, false,
                                                Resources.AmiSetElementShape));

            // Solid midside nodes. Its getter and setter work on the MidsideNodes parameter, not
            // SheetMidsideNodes.
            if (GetMidsideNodes() != null)
                properties.Add(new PropertyData("Midside Nodes", Resources.AmiMidsideNodes, typeof(MidsideNodesType), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                null, typeof (MidsideNodesTypeConverter), GetMidsideNodes(), SetMidsideNodes, GetMidsideNodes, null, false,
                                                Resources.AmiSetMidsideNodes));

            // The size function is read once. The flags below are derived from it and gate most of
            // the solid sizing entries.
            object sizeFunction = GetSizeFunction();
            if (sizeFunction != null)
                properties.Add(new PropertyData("Size Function", Resources.AmiSizeFunction, typeof(SizeFunctionType), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                null, typeof (SizeFunctionTypeConverter), GetSizeFunction(), SetSizeFunction, GetSizeFunction, null, false,
                                                Resources.AmiSetSizeFunction));

            // Each flag is false when no size function was read. A null sizeFunction is tested
            // separately in the conditions below, and in that case the gated entries are all
            // shown.
            bool isAdaptive = sizeFunction != null && ((SizeFunctionType)sizeFunction).Equals(SizeFunctionType.Adaptive);
            // ProximityCurvature counts as both curvature and proximity, so it turns on both
            // families of entries.
            bool isCurvature = sizeFunction != null && (((SizeFunctionType)sizeFunction).Equals(SizeFunctionType.Curvature) ||
                                                        ((SizeFunctionType)sizeFunction).Equals(SizeFunctionType.ProximityCurvature));
            // Proximity covers Proximity and ProximityCurvature.
            bool isProximity = sizeFunction != null && (((SizeFunctionType)sizeFunction).Equals(SizeFunctionType.Proximity) ||
                                                        ((SizeFunctionType)sizeFunction).Equals(SizeFunctionType.ProximityCurvature));
            // Adaptive-only entries are shown when the function is Adaptive or unknown. Worked
            // example: ProximityCurvature gives isAdaptive false, isCurvature true and isProximity
            // true. That hides Adaptive Resolution and Element Size, and shows the maximum,
            // minimum, proximity, growth, curvature and gap entries.
            if ((sizeFunction == null || isAdaptive) && GetAdaptiveResolution() != null)
                properties.Add(new PropertyData("Adaptive Resolution", Resources.AmiAdaptiveResolution, typeof(string), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                GetAdaptiveResolution(), SetAdaptiveResolution, GetAdaptiveResolution, null, Resources.AmiSetAdaptiveResolution));

            object automaticElementSize = GetAutomaticElementSize();
            // Element Size follows the same adaptive rule as Adaptive Resolution. Its bool value
            // is then reused to decide on Seed Size.
            if ((sizeFunction == null || isAdaptive) && automaticElementSize != null)
            {
                properties.Add(new PropertyData("Element Size", Resources.AmiAutomaticElementSize, typeof(bool), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                GetAutomaticElementSize(), SetAutomaticElementSize, GetAutomaticElementSize, null, Resources.AmiSetAutomaticElementSize));
                // A seed size is offered only when automatic element sizing is off. For example, a
                // read of true for the element size hides Seed Size.
                if (!(bool)automaticElementSize && GetElementSeedSize() != null)
                    properties.Add(new PropertyData("Seed Size", Resources.AmiElementSeedSize, typeof(string), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                    GetElementSeedSize(), SetElementSeedSize, GetElementSeedSize, null, Resources.AmiSetElementSeedSize));
            }

            // Maximum Face Size, Maximum Size and Minimum Size are all hidden only when the size
            // function is Adaptive.
            if ((sizeFunction == null || !isAdaptive) && GetMaximumFaceSize() != null)
                properties.Add(new PropertyData("Maximum Face Size", Resources.AmiMaximumFaceSize, typeof(string), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                GetMaximumFaceSize(), SetMaximumFaceSize, GetMaximumFaceSize, null, Resources.AmiSetMaximumFaceSize));

            if ((sizeFunction == null || !isAdaptive) && GetMaximumSize() != null)
                properties.Add(new PropertyData("Maximum Size", Resources.AmiMaximumSize, typeof(string), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                GetMaximumSize(), SetMaximumSize, GetMaximumSize, null, Resources.AmiSetMaximumSize));

            if ((sizeFunction == null || !isAdaptive) && GetMinimumSize() != null)
                properties.Add(new PropertyData("Minimum Size", Resources.AmiMinimumSize, typeof(string), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                GetMinimumSize(), SetMinimumSize, GetMinimumSize, null, Resources.AmiSetMinimumSize));

            // Proximity Minimum Size, Proximity Size Function Sources and Number Of Cells Across
            // Gap appear for Proximity, ProximityCurvature or an unknown size function.
            if ((sizeFunction == null || isProximity) && GetProximityMinimumSize() != null)
                properties.Add(new PropertyData("Proximity Minimum Size", Resources.AmiProximityMinimumSize, typeof(string), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                GetProximityMinimumSize(), SetProximityMinimumSize, GetProximityMinimumSize, null, Resources.AmiSetProximityMinimumSize));

            // An enum entry with its own converter type, shown under the same proximity rule as
            // the entry above.
            if ((sizeFunction == null || isProximity) && GetProximitySizeFunctionSources() != null)
                properties.Add(new PropertyData("Proximity Size Function Sources", Resources.AmiProximitySizeFunctionSources, typeof(ProximitySizeFunctionSourcesType), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                null, typeof (ProximitySizeFunctionSourcesTypeConverter), GetProximitySizeFunctionSources(), SetProximitySizeFunctionSources, GetProximitySizeFunctionSources, null, false,
                                                Resources.AmiSetProximitySizeFunctionSources));

            // Growth Rate has no size function condition. It appears whenever its getter yields a
            // value.
            if (GetGrowthRate() != null)
                properties.Add(new PropertyData("Growth Rate", Resources.AmiGrowthRate, typeof(string), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                GetGrowthRate(), SetGrowthRate, GetGrowthRate, null, Resources.AmiSetGrowthRate));

            // Shown for Curvature, ProximityCurvature or an unknown size function.
            if ((sizeFunction == null || isCurvature) && GetCurvatureNormalAngle() != null)
                properties.Add(new PropertyData("Curvature Normal Angle", Resources.AmiCurvatureNormalAngle, typeof(string), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                GetCurvatureNormalAngle(), SetCurvatureNormalAngle, GetCurvatureNormalAngle, null, Resources.AmiSetCurvatureNormalAngle));

            // The last of the proximity-gated entries, declared with type uint.
            if ((sizeFunction == null || isProximity) && GetNumberOfCellsAcrossGap() != null)
                properties.Add(new PropertyData("Number Of Cells Across Gap", Resources.AmiNumberOfCellsAcrossGap, typeof(uint), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                GetNumberOfCellsAcrossGap(), SetNumberOfCellsAcrossGap, GetNumberOfCellsAcrossGap, null, Resources.AmiSetNumberOfCellsAcrossGap));

            // Kept in a local so the tolerance entry below depends on the unboxed enum value.
            object meshBasedDefeaturing = GetMeshBasedDefeaturing();
            if (meshBasedDefeaturing != null)
            {
                properties.Add(new PropertyData("Mesh Based Defeaturing", Resources.AmiMeshBasedDefeaturing, typeof(MeshBasedDefeaturingType), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                null, typeof (MeshBasedDefeaturingTypeConverter), GetMeshBasedDefeaturing(), SetMeshBasedDefeaturing, GetMeshBasedDefeaturing, null, false,
                                                Resources.AmiSetMeshBasedDefeaturing));
                // Defeaturing Tolerance is listed only when defeaturing is exactly On. Any other
                // MeshBasedDefeaturingType value hides it.
                if ((MeshBasedDefeaturingType)meshBasedDefeaturing == MeshBasedDefeaturingType.On && GetDefeaturingTolerance() != null)
                    properties.Add(new PropertyData("Defeaturing Tolerance", Resources.AmiDefeaturingTolerance, typeof(string), Resources.AmiSolidOptionsGroup, Resources.EmptyHelp,
                                                    GetDefeaturingTolerance(), SetDefeaturingTolerance, GetDefeaturingTolerance, null, Resources.AmiSetDefeaturingTolerance));
            }

            // Smoothing is an enum typed entry but uses the overload without a converter type.
            if (GetSmoothing() != null)
                properties.Add(new PropertyData("Smoothing", Resources.AmiSmoothing, typeof(SmoothingType), Resources.AmiAdvancedOptionsGroup, Resources.EmptyHelp,
                                                GetSmoothing(), SetSmoothing, GetSmoothing, null, Resources.AmiSetSmoothing));

            // Shape checking picks its converter from the current check value and, for
            // LicensingSpecific, from the physics read earlier. Exactly one Shape Checking entry
            // is added whenever this value is non-null.
            object shapeChecking = GetShapeChecking();
            if (shapeChecking != null)
            {
                ShapeCheckingType return_value = (ShapeCheckingType)shapeChecking;
                // The physics-based choice applies only when a physics value exists.
                // LicensingSpecific with no physics falls through to the value tests below and
                // reaches the final fallback entry.
                if (physicsType != null &&
                    return_value == ShapeCheckingType.LicensingSpecific)
                {
                    // Structural, FluidFlow and Explicit each map to their own shape checking
                    // converter.
                    switch ((PhysicsType) physicsType)
                    {
                        case PhysicsType.Structural:
                            properties.Add(new PropertyData("Shape Checking", Resources.AmiShapeChecking, 
                                                            typeof (ShapeCheckingType), Resources.AmiAdvancedOptionsGroup, Resources.EmptyHelp,
                                                            null, typeof (StructuralShapeCheckingTypeConverter), GetShapeChecking(), SetShapeChecking, 
                                                            GetShapeChecking, null, false, Resources.AmiSetShapeChecking));
                            break;
                        case PhysicsType.FluidFlow:
                            properties.Add(new PropertyData("Shape Checking", Resources.AmiShapeChecking, 
                                                            typeof(ShapeCheckingType), Resources.AmiAdvancedOptionsGroup, Resources.EmptyHelp,
                                                            null, typeof(FluidFlowShapeCheckingTypeConverter), GetShapeChecking(), SetShapeChecking, 
                                                            GetShapeChecking, null, false, Resources.AmiSetShapeChecking));
                            break;
                        case PhysicsType.Explicit:
                            properties.Add(new PropertyData("Shape Checking", Resources.AmiShapeChecking, 
                                                            typeof(ShapeCheckingType), Resources.AmiAdvancedOptionsGroup, Resources.EmptyHelp,
                                                            null, typeof(ExplicitShapeCheckingTypeConverter), GetShapeChecking(), SetShapeChecking, 
                                                            GetShapeChecking, null, false, Resources.AmiSetShapeChecking));
                            break;
                        // Any other physics value gets the plain entry with no converter type.
                        default:
                            properties.Add(new PropertyData("Shape Checking", Resources.AmiShapeChecking, 
                                                            typeof(ShapeCheckingType), Resources.AmiAdvancedOptionsGroup, Resources.EmptyHelp,
                                                            GetShapeChecking(), SetShapeChecking, GetShapeChecking, null, Resources.AmiSetShapeChecking));
                            break;
                    }
                }
                else if (return_value == ShapeCheckingType.Standard ||
                         return_value == ShapeCheckingType.Aggressive)
                {
                    // Standard and Aggressive are shown through the structural converter whatever
                    // the physics is.
                    properties.Add(new PropertyData("Shape Checking", Resources.AmiShapeChecking, 
                                                    typeof(ShapeCheckingType), Resources.AmiAdvancedOptionsGroup, Resources.EmptyHelp,
                                                    null, typeof(StructuralShapeCheckingTypeConverter), GetShapeChecking(), SetShapeChecking,
                                                    GetShapeChecking, null, false, Resources.AmiSetShapeChecking));
                }
                else if (return_value == ShapeCheckingType.FluidFlowStandard)
                {
                    // FluidFlowStandard maps to the fluid flow converter.
                    properties.Add(new PropertyData("Shape Checking", Resources.AmiShapeChecking, 
                                                    typeof(ShapeCheckingType), Resources.AmiAdvancedOptionsGroup, Resources.EmptyHelp,
                                                    null, typeof(FluidFlowShapeCheckingTypeConverter), GetShapeChecking(), SetShapeChecking,
                                                    GetShapeChecking, null, false, Resources.AmiSetShapeChecking));
                }
                else if (return_value == ShapeCheckingType.ExplicitStandard)
                {
                    // ExplicitStandard maps to the explicit converter.
                    properties.Add(new PropertyData("Shape Checking", Resources.AmiShapeChecking, 
                                                    typeof(ShapeCheckingType), Resources.AmiAdvancedOptionsGroup, Resources.EmptyHelp,
                                                    null, typeof(ExplicitShapeCheckingTypeConverter), GetShapeChecking(), SetShapeChecking,
                                                    GetShapeChecking, null, false, Resources.AmiSetShapeChecking));
                }
                else
                {
                    // Values not matched above get the plain entry without a converter.
                    properties.Add(new PropertyData("Shape Checking", Resources.AmiShapeChecking, 
                                                    typeof(ShapeCheckingType), Resources.AmiAdvancedOptionsGroup, Resources.EmptyHelp,
                                                    GetShapeChecking(), SetShapeChecking, GetShapeChecking, null, Resources.AmiSetShapeChecking));
                }
            }

            // Force Straight Edge Sides is a boolean under the advanced group.
            if (GetForceStraightEdgeSides() != null)
                properties.Add(new PropertyData("Force Straight Edge Sides", Resources.AmiForceStraightEdgeSides, typeof(bool), Resources.AmiAdvancedOptionsGroup, Resources.EmptyHelp,
                                                GetForceStraightEdgeSides(), SetForceStraightEdgeSides, GetForceStraightEdgeSides, null, Resources.AmiSetForceStraightEdgeSides));

            // The last entry added, with its own enum converter under the advanced group.
            if (GetPatchConformingTriangleSurfaceMesher() != null)
                properties.Add(new PropertyData("Patch Conforming Triangle Surface Mesher", Resources.AmiPatchConformingTriangleSurfaceMesher, typeof(PatchConformingTriangleSurfaceMesherType), Resources.AmiAdvancedOptionsGroup, Resources.EmptyHelp,
                                                null, typeof (PatchConformingTriangleSurfaceMesherTypeConverter), GetPatchConformingTriangleSurfaceMesher(), SetPatchConformingTriangleSurfaceMesher, GetPatchConformingTriangleSurfaceMesher, null, false,
                                                Resources.AmiSetPatchConformingTriangleSurfaceMesher));
        }

        /// <summary>
        /// This is the getter pattern every setting follows. It returns null when no live target is
        /// an IPart, or when the helper has no value, and the caller then leaves the entry out.
        /// Otherwise it returns the boxed value, here cast from the helper's nullable integer to
        /// the enum.
        /// </summary>
        private object GetPhysics()
        {
            // The check needs at least one live IPart. The value itself comes from the helper, not
            // from a particular part.
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            // A null integer stays null through the nullable enum cast. Any other integer becomes
            // the matching enum value, even one with no named member.
            PhysicsType? value = (PhysicsType?)AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.Physics);
            if (value == null)
                return null;
            // Boxed as the enum, so the property grid converter receives a PhysicsType.
            return value.Value;
        }

        /// <summary>
        /// This is the setter pattern. It returns early when the incoming object is the same as the
        /// one the getter produces now, and otherwise sends the new value to all live IPart
        /// targets.
        /// </summary>
        private void SetPhysics(object value)
        {
            if (value == GetPhysics())
                return;

            // The live IPart targets are collected at edit time, so parts added or removed since
            // construction are taken into account.
            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            // Enums are sent as their integer value in text form. For example, an enum whose
            // underlying value is 2 is sent as "2".
            ApplyPartMeshSettingsChange(partList, "Physics", Convert.ToString((int)value));
        }

        /// <summary>
        /// Boolean getter. It returns null unless a live IPart exists and the helper reports a
        /// value.
        /// </summary>
        private object GetRetryOnMeshFailure()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            bool? value = AmiMeshSettingsHelper.GetRootBooleanProperty(AnalysisMeshSettingsParameterType.RetryOnMeshFailure);
            if (value == null)
                return null;
            return value.Value;
        }

        private void SetRetryOnMeshFailure(object value)
        {
            if (value == GetRetryOnMeshFailure())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            // Booleans are sent through Convert.ToString, which yields "True" or "False".
            ApplyPartMeshSettingsChange(partList, "RetryOnMeshFailure", Convert.ToString((bool)value));
        }

        private object GetUseFixedSizeFunctionForSheets()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            bool? value = AmiMeshSettingsHelper.GetRootBooleanProperty(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets);
            if (value == null)
                return null;
            return value.Value;
        }

        private void SetUseFixedSizeFunctionForSheets(object value)
        {
            if (value == GetUseFixedSizeFunctionForSheets())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "UseFixedSizeFunctionForSheets", Convert.ToString((bool)value));
        }

        /// <summary>
        /// Its value also decides whether the Processor Limit entry is listed when properties are
        /// built.
        /// </summary>
        private object GetUseAllProcessors()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            bool? value = AmiMeshSettingsHelper.GetRootBooleanProperty(AnalysisMeshSettingsParameterType.UseAllProcessors);
            if (value == null)
                return null;
            return value.Value;
        }
        private void SetUseAllProcessors(object value)
        {
            if (value == GetUseAllProcessors())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "UseAllProcessors", Convert.ToString((bool)value));
        }

        /// <summary>
        /// Read from the helper as an integer and returned boxed as int.
        /// </summary>
        private object GetProcessorLimit()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            int? value = AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.ProcessorLimit);
            if (value == null)
                return null;
            return value.Value;
        }
        /// <summary>
        /// The incoming value is unboxed as uint, matching the entry's declared type.
        /// </summary>
        private void SetProcessorLimit(object value)
        {
            if (value == GetProcessorLimit())
                return;

            // Because the value is unsigned it can't be negative, so only the upper bound needs
            // checking.
            uint max_cores = (uint)value;
            // Values up to 256 pass, and 0 also passes. For example, 300 throws a CommandException
            // with the invalid property message, and no command is sent.
            if (max_cores > 256)
                throw CommandException.Create(Resources.InvalidProperty);

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "ProcessorLimit", Convert.ToString(max_cores));
        }

        /// <summary>
        /// Sheet element shape, read from the ElementShape parameter.
        /// </summary>
        private object GetElementShape()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            ElementShapeType? value = (ElementShapeType?)AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.ElementShape);
            if (value == null)
                return null;
            return value.Value;
        }
        private void SetElementShape(object value)
        {
            if (value == GetElementShape())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "ElementShape", Convert.ToString((int)value));
        }

        /// <summary>
        /// Reads the SheetMidsideNodes parameter, which is kept apart from the solid MidsideNodes
        /// parameter.
        /// </summary>
        private object GetSheetMidsideNodes()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            MidsideNodesType? value = (MidsideNodesType?)AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.SheetMidsideNodes);
            if (value == null)
                return null;
            return value.Value;
        }
        private void SetSheetMidsideNodes(object value)
        {
            if (value == GetSheetMidsideNodes())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "SheetMidsideNodes", Convert.ToString((int)value));
        }

        /// <summary>
        /// Its value gates the Maximum Radius To Remove entry.
        /// </summary>
        private object GetRemoveSmallHoles()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            bool? value = AmiMeshSettingsHelper.GetRootBooleanProperty(AnalysisMeshSettingsParameterType.RemoveSmallHoles);
            if (value == null)
                return null;
            return value.Value;
        }
        private void SetRemoveSmallHoles(object value)
        {
            if (value == GetRemoveSmallHoles())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "RemoveSmallHoles", Convert.ToString((bool)value));
        }

        /// <summary>
        /// Length getter. The stored double is formatted as text in the proxy's current Units,
        /// which is why the entry is declared as a string.
        /// </summary>
        private object GetHoleRemovalTolerance()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            double? value = AmiMeshSettingsHelper.GetRootDoubleProperty(AnalysisMeshSettingsParameterType.HoleRemovalTolerance);
            if (value == null)
                return null;
            // The same Units are used to parse the text back in the setter, so display and edit
            // share one unit system.
            return Length.Format(value.Value, Units, false);
        }
        /// <summary>
        /// Length setter pattern: parse the text in Units, require a positive length, then send the
        /// parsed double.
        /// </summary>
        private void SetHoleRemovalTolerance(object value)
        {
            if (value == GetHoleRemovalTolerance())
                return;

            // Receives the parsed length from Length.Parse below.
            double doubleValue;
            // Text that fails to parse, or a length that Accuracy.LengthIsPositive rejects such as
            // zero or a negative value, throws before any command is built.
            if (!Length.Parse((string)value, Units, out doubleValue) ||
                !Accuracy.LengthIsPositive(doubleValue))
                throw CommandException.Create(Resources.InvalidProperty);

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            // The parsed double is sent as text through Convert.ToString.
            ApplyPartMeshSettingsChange(partList, "HoleRemovalTolerance", Convert.ToString(doubleValue));
        }

        private object GetSolidElementShape()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            ElementShapeType? value = (ElementShapeType?)AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.SolidElementShape);
            if (value == null)
                return null;
            return value.Value;
        }
        private void SetSolidElementShape(object value)
        {
            if (value == GetSolidElementShape())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "SolidElementShape", Convert.ToString((int)value));
        }

        private object GetMidsideNodes()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            MidsideNodesType? value = (MidsideNodesType?)AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.MidsideNodes);
            if (value == null)
                return null;
            return value.Value;
        }
        private void SetMidsideNodes(object value)
        {
            if (value == GetMidsideNodes())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "MidsideNodes", Convert.ToString((int)value));
        }

        /// <summary>
        /// Its value decides which solid sizing entries are listed when the properties are built.
        /// </summary>
        private object GetSizeFunction()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            SizeFunctionType? value = (SizeFunctionType?)AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.SizeFunction);
            if (value == null)
                return null;
            return value.Value;
        }
        private void SetSizeFunction(object value)
        {
            if (value == GetSizeFunction())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "SizeFunction", Convert.ToString((int)value));
        }

        /// <summary>
        /// Adaptive resolution is a plain number with no unit, so it is formatted with
        /// Convert.ToString rather than Length.Format.
        /// </summary>
        private object GetAdaptiveResolution()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            double? value = AmiMeshSettingsHelper.GetRootDoubleProperty(AnalysisMeshSettingsParameterType.AdaptiveResolution);
            if (value == null)
                return null;
            return Convert.ToString(value.Value);
        }
        /// <summary>
        /// Validates the range before sending the new resolution.
        /// </summary>
        private void SetAdaptiveResolution(object value)
        {
            if (value == GetAdaptiveResolution())
                return;

            double doubleValue = Convert.ToDouble((string)value);
            // The value must pass Accuracy.DoubleIsPositive and be no more than 2. For example, 2
            // is accepted and 2.5 is rejected.
            if (!Accuracy.DoubleIsPositive(doubleValue) ||
                doubleValue > 2)
                throw CommandException.Create(Resources.InvalidProperty);

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "AdaptiveResolution", Convert.ToString(doubleValue));
        }

        /// <summary>
        /// Its value decides whether Seed Size is listed.
        /// </summary>
        private object GetAutomaticElementSize()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            bool? value = AmiMeshSettingsHelper.GetRootBooleanProperty(AnalysisMeshSettingsParameterType.AutomaticElementSize);
            if (value == null)
                return null;
            return value.Value;
        }
        private void SetAutomaticElementSize(object value)
        {
            if (value == GetAutomaticElementSize())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "AutomaticElementSize", Convert.ToString((bool)value));
        }

        /// <summary>
        /// Length getter for the seed size, shown only when automatic element sizing is off.
        /// </summary>
        private object GetElementSeedSize()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            double? value = AmiMeshSettingsHelper.GetRootDoubleProperty(AnalysisMeshSettingsParameterType.ElementSeedSize);
            if (value == null)
                return null;
            return Length.Format(value.Value, Units, false);
        }
        private void SetElementSeedSize(object value)
        {
            if (value == GetElementSeedSize())
                return;

            double doubleValue;
            if (!Length.Parse((string)value, Units, out doubleValue) ||
                !Accuracy.LengthIsPositive(doubleValue))
                throw CommandException.Create(Resources.InvalidProperty);

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "ElementSeedSize", Convert.ToString(doubleValue));
        }

        /// <summary>
        /// Length getter. Like Maximum Size and Minimum Size, it is hidden when the size function
        /// is Adaptive.
        /// </summary>
        private object GetMaximumFaceSize()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            double? value = AmiMeshSettingsHelper.GetRootDoubleProperty(AnalysisMeshSettingsParameterType.MaximumFaceSize);
            if (value == null)
                return null;
            return Length.Format(value.Value, Units, false);
        }
        private void SetMaximumFaceSize(object value)
        {
            if (value == GetMaximumFaceSize())
                return;

            double doubleValue;
            if (!Length.Parse((string)value, Units, out doubleValue) ||
                !Accuracy.LengthIsPositive(doubleValue))
                throw CommandException.Create(Resources.InvalidProperty);

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "MaximumFaceSize", Convert.ToString(doubleValue));
        }

        /// <summary>
        /// Formats the maximum size in Units, using the same pattern as the other length getters.
        /// </summary>
        private object GetMaximumSize()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            double? value = AmiMeshSettingsHelper.GetRootDoubleProperty(AnalysisMeshSettingsParameterType.MaximumSize);
            if (value == null)
                return null;
            return Length.Format(value.Value, Units, false);
        }
        private void SetMaximumSize(object value)
        {
            if (value == GetMaximumSize())
                return;

            double doubleValue;
            if (!Length.Parse((string)value, Units, out doubleValue) ||
                !Accuracy.LengthIsPositive(doubleValue))
                throw CommandException.Create(Resources.InvalidProperty);

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "MaximumSize", Convert.ToString(doubleValue));
        }

        /// <summary>
        /// Minimum size, formatted and parsed the same way as the maximum size.
        /// </summary>
        private object GetMinimumSize()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            double? value = AmiMeshSettingsHelper.GetRootDoubleProperty(AnalysisMeshSettingsParameterType.MinimumSize);
            if (value == null)
                return null;
            return Length.Format(value.Value, Units, false);
        }
        private void SetMinimumSize(object value)
        {
            if (value == GetMinimumSize())
                return;

            double doubleValue;
            if (!Length.Parse((string)value, Units, out doubleValue) ||
                !Accuracy.LengthIsPositive(doubleValue))
                throw CommandException.Create(Resources.InvalidProperty);

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "MinimumSize", Convert.ToString(doubleValue));
        }

        /// <summary>
        /// Proximity minimum size, a length listed under the proximity rule.
        /// </summary>
        private object GetProximityMinimumSize()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            double? value = AmiMeshSettingsHelper.GetRootDoubleProperty(AnalysisMeshSettingsParameterType.ProximityMinimumSize);
            if (value == null)
                return null;
            return Length.Format(value.Value, Units, false);
        }
        private void SetProximityMinimumSize(object value)
        {
            if (value == GetProximityMinimumSize())
                return;

            double doubleValue;
            if (!Length.Parse((string)value, Units, out doubleValue) ||
                !Accuracy.LengthIsPositive(doubleValue))
                throw CommandException.Create(Resources.InvalidProperty);

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "ProximityMinimumSize", Convert.ToString(doubleValue));
        }

        /// <summary>
        /// Enum read, boxed for ProximitySizeFunctionSourcesTypeConverter.
        /// </summary>
        private object GetProximitySizeFunctionSources()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            ProximitySizeFunctionSourcesType? value = (ProximitySizeFunctionSourcesType?)AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources);
            if (value == null)
                return null;
            return value.Value;
        }
        private void SetProximitySizeFunctionSources(object value)
        {
            if (value == GetProximitySizeFunctionSources())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "ProximitySizeFunctionSources", Convert.ToString((int)value));
        }

        /// <summary>
        /// Growth rate is a unitless number, formatted with Convert.ToString.
        /// </summary>
        private object GetGrowthRate()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            double? value = AmiMeshSettingsHelper.GetRootDoubleProperty(AnalysisMeshSettingsParameterType.GrowthRate);
            if (value == null)
                return null;
            return Convert.ToString(value.Value);
        }
        /// <summary>
        /// Validates the value before sending the new growth rate.
        /// </summary>
        private void SetGrowthRate(object value)
        {
            if (value == GetGrowthRate())
                return;

            double doubleValue = Convert.ToDouble((string)value);
            // The value must pass DoubleIsPositive and be at least 1.0. For example, 0.8 is
            // rejected and 1.2 is accepted.
            if (!Accuracy.DoubleIsPositive(doubleValue) ||
                doubleValue < 1.0)
                throw CommandException.Create(Resources.InvalidProperty);

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "GrowthRate", Convert.ToString(doubleValue));
        }

        /// <summary>
        /// Angle getter. It formats with Angle.Format using the proxy's Units.
        /// </summary>
        private object GetCurvatureNormalAngle()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            double? value = AmiMeshSettingsHelper.GetRootDoubleProperty(AnalysisMeshSettingsParameterType.CurvatureNormalAngle);
            if (value == null)
                return null;
            // Unlike the length getters, Angle.Format takes no third argument here.
            return Angle.Format(value.Value, Units);
        }
        /// <summary>
        /// Angle setter. Text that fails to parse, or an angle that Accuracy.AngleIsPositive
        /// rejects, throws before any command is built.
        /// </summary>
        private void SetCurvatureNormalAngle(object value)
        {
            if (value == GetCurvatureNormalAngle())
                return;

            double doubleValue;
            // Angle.Parse is called without Units, unlike Length.Parse.
            if (!Angle.Parse((string)value, out doubleValue) ||
                !Accuracy.AngleIsPositive(doubleValue))
                throw CommandException.Create(Resources.InvalidProperty);

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "CurvatureNormalAngle", Convert.ToString(doubleValue));
        }

        /// <summary>
        /// Reads the integer from the helper and returns it as text.
        /// </summary>
        private object GetNumberOfCellsAcrossGap()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            int? value = AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap);
            if (value == null)
                return null;
            return Convert.ToString(value.Value);
        }
        /// <summary>
        /// Checks the gap cell count range before sending it.
        /// </summary>
        private void SetNumberOfCellsAcrossGap(object value)
        {
            if (value == GetNumberOfCellsAcrossGap())
                return;

            // Unboxes the incoming value as uint.
            uint intValue = (uint)value;
            // Accepted counts run from 1 to 100 inclusive. For example, 0 or 101 throws a
            // CommandException.
            if (intValue < 1 || intValue > 100)
                throw CommandException.Create(Resources.InvalidProperty);

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "NumberOfCellsAcrossGap", Convert.ToString(intValue));
        }

        /// <summary>
        /// Its value gates the Defeaturing Tolerance entry.
        /// </summary>
        private object GetMeshBasedDefeaturing()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            MeshBasedDefeaturingType? value = (MeshBasedDefeaturingType?)AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.MeshBasedDefeaturing);
            if (value == null)
                return null;
            return value.Value;
        }
        private void SetMeshBasedDefeaturing(object value)
        {
            if (value == GetMeshBasedDefeaturing())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "MeshBasedDefeaturing", Convert.ToString((int)value));
        }

        /// <summary>
        /// Length getter for the defeaturing tolerance, listed only when defeaturing is On.
        /// </summary>
        private object GetDefeaturingTolerance()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            double? value = AmiMeshSettingsHelper.GetRootDoubleProperty(AnalysisMeshSettingsParameterType.DefeaturingTolerance);
            if (value == null)
                return null;
            return Length.Format(value.Value, Units, false);
        }
        private void SetDefeaturingTolerance(object value)
        {
            if (value == GetDefeaturingTolerance())
                return;

            double doubleValue;
            if (!Length.Parse((string)value, Units, out doubleValue) ||
                !Accuracy.LengthIsPositive(doubleValue))
                throw CommandException.Create(Resources.InvalidProperty);

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "DefeaturingTolerance", Convert.ToString(doubleValue));
        }

        /// <summary>
        /// Enum read for smoothing, boxed as SmoothingType.
        /// </summary>
        private object GetSmoothing()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            SmoothingType? value = (SmoothingType?)AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.Smoothing);
            if (value == null)
                return null;
            return value.Value;
        }
        private void SetSmoothing(object value)
        {
            if (value == GetSmoothing())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "Smoothing", Convert.ToString((int)value));
        }

        /// <summary>
        /// Its value, together with physics, chooses the converter used for the Shape Checking
        /// entry.
        /// </summary>
        private object GetShapeChecking()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            ShapeCheckingType? value = (ShapeCheckingType?)AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.ShapeChecking);
            if (value == null)
                return null;
            return value.Value;
        }
        /// <summary>
        /// Sends the chosen shape checking value as its integer text.
        /// </summary>
        private void SetShapeChecking(object value)
        {
            if (value == GetShapeChecking())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "ShapeChecking", Convert.ToString((int)value));
        }

        /// <summary>
        /// Boolean getter for the advanced straight edge option.
        /// </summary>
        private object GetForceStraightEdgeSides()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            bool? value = AmiMeshSettingsHelper.GetRootBooleanProperty(AnalysisMeshSettingsParameterType.ForceStraightEdgeSides);
            if (value == null)
                return null;
            return value.Value;
        }
        private void SetForceStraightEdgeSides(object value)
        {
            if (value == GetForceStraightEdgeSides())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "ForceStraightEdgeSides", Convert.ToString((bool)value));
        }

        /// <summary>
        /// Enum read for the surface mesher option.
        /// </summary>
        private object GetPatchConformingTriangleSurfaceMesher()
        {
            if (!WalkLiveTargets().OfType<IPart>().Any())
                return null;
            PatchConformingTriangleSurfaceMesherType? value = (PatchConformingTriangleSurfaceMesherType?)AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher);
            if (value == null)
                return null;
            return value.Value;
        }
        private void SetPatchConformingTriangleSurfaceMesher(object value)
        {
            if (value == GetPatchConformingTriangleSurfaceMesher())
                return;

            List<IPart> partList = WalkLiveTargets().OfType<IPart>().ToList();
            ApplyPartMeshSettingsChange(partList, "PatchConformingTriangleSurfaceMesher", Convert.ToString((int)value));
        }

        /// <summary>
        /// Shared by every setter. It turns one changed setting into a single command covering all
        /// the given parts.
        /// </summary>
        private void ApplyPartMeshSettingsChange(ICollection<IPart> parts, string propertyName, string propertyValue)
        {
            // A single-entry map from the parameter name to its text value. Each edit carries only
            // the one setting that changed.
            var parameters = new Dictionary<string, string> { { propertyName, propertyValue } };
            // Built against the active interaction window with the given parts. The trailing false
            // argument is the same for every setting.
            AmiMeshPartSettingsCommand command = new AmiMeshPartSettingsCommand(InteractionWindow.ActiveWindow, parts, parameters, false);
            // The command runs through the current session, not by touching the parts directly.
            Session.Current.ExecuteCommand(command);
        }
    }

}
