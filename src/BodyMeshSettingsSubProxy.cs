/*
 * Builds and backs the mesh-settings rows shown for a selection of bodies, as a child proxy that
 * appends its rows to a parent proxy's property list and reports that same list as its own. The
 * constructor sorts the selected bodies into solid and sheet sets. AddBodyMeshSettingsProperties
 * then reads each setting across the live selection and adds a row only when a value resolves;
 * some rows are gated by the values of others, such as the size function, hole removal,
 * defeaturing mode or shape checking. Each row is wired to a getter and setter pair on this class.
 * Getters re-read the live targets on every call and return enums, booleans or formatted strings.
 * Setters parse and range-check the input, then send a one-entry change through
 * ApplyBodyMeshSettingsChange as a command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AmiNominal;
using CAENominal;
using OblaLio.Commands;
using OblaLio.Foundation;
using OblaLio.Geometry;
using OblaLio.Nominal;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// Proxy whose rows live in the parent proxy's list. TParentEvaluation only types that parent;
    /// this proxy's own targets stay plain IEvaluation. Targets that are not INominalBody are
    /// carried by the base but ignored, because every getter and setter filters the live targets to
    /// INominalBody.
    /// </summary>
    public class BodyMeshSettingsSubProxy<TParentEvaluation> :
        MultiObjectProxy<IEvaluation> where TParentEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Creates a copy of this valid proxy if it has a valid selection, otherwise returns null.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            // Live targets are read once; the copy gets them along with the same parent proxy and
            // document flag, so its constructor re-sorts the bodies and appends its rows to that
            // same parent list.
            var evals = GetLiveTargets();
            if (evals.Count > 0)
                return new BodyMeshSettingsSubProxy<TParentEvaluation>(parentProxy, evals, ModifiesDocument);

            // Callers must handle null: no proxy is built when the live target list is empty.
            return null;
        }

        public override IList<PropertyData> Properties
        {
            get
            {
                // Returns the parent's list object itself, the one the constructor appended to, so
                // the parent's rows and this proxy's rows appear together and any later change to
                // that list shows through here.
                return parentProxy.Properties;
            }
        }

        /// <summary>
        /// The empty override means the base class adds no debug rows to this proxy.
        /// </summary>
        protected override void AddDebugProperties()
        {
            //do nothing to make selection works
        }

        /// <summary>
        /// Passes the targets and document flag to the base with two fixed true arguments, then
        /// builds the body sets and rows; when construction returns, the parent's property list
        /// already holds this selection's mesh rows.
        /// </summary>
        public BodyMeshSettingsSubProxy(
            MultiObjectProxy<TParentEvaluation> parentProxy,
            ICollection<IEvaluation> evals,
            bool modifiesDocument)
            : base(evals, modifiesDocument, true, true)
        {
            // Kept for the Properties getter and for CreateRefreshedCopy, which hands this same
            // parent to each new copy.
            this.parentProxy =
                parentProxy;

            // Both sets must exist before AddBodyMeshSettingsProperties runs, because it adds to
            // them directly and would throw a NullReferenceException on an unassigned collection.
            sheetBodies = new System.Collections.ObjectModel.Collection<INominalBody>();
            solidBodies = new System.Collections.ObjectModel.Collection<INominalBody>();

            // Rows go into parentProxy.Properties, the list Properties returns, not into a list
            // owned by this proxy; the parameter is used here rather than the field.
            AddBodyMeshSettingsProperties(parentProxy.Properties, evals);
        }

        /// <summary>
        /// Typed on the parent's evaluation type, so any MultiObjectProxy over a class implementing
        /// IEvaluation can host these rows.
        /// </summary>
        readonly MultiObjectProxy<TParentEvaluation> parentProxy;
        /// <summary>
        /// Bodies that IsSolidBody rejects; filled once during construction and afterwards only
        /// tested for emptiness.
        /// </summary>
        readonly ICollection<INominalBody> sheetBodies;
        /// <summary>
        /// Bodies that IsSolidBody accepts; like sheetBodies, only whether it is empty decides
        /// which row groups are built.
        /// </summary>
        readonly ICollection<INominalBody> solidBodies;

        /// <summary>
        /// Adds rows in three groups: surface options when any sheet body is selected, solid
        /// options when any solid body is selected, and advanced options when either is. A row is
        /// added only when its getter returns non-null. Rows that depend on another setting's value
        /// use the value read while this method runs, so the set of rows reflects the settings at
        /// construction time.
        /// </summary>
        private void AddBodyMeshSettingsProperties(IList<PropertyData> properties, IEnumerable<IEvaluation> evals)
        {
            // OfType skips targets that are not INominalBody, so a selection with no bodies leaves
            // both sets empty and no group below adds anything.
            foreach (INominalBody body in evals.OfType<INominalBody>())
            {
                // Each body lands in exactly one set; any body IsSolidBody rejects is treated as a
                // sheet body.
                if (AmiMeshSettingsHelper.IsSolidBody(body))
                {
                    solidBodies.Add(body);
                }
                else
                {
                    sheetBodies.Add(body);
                }
            }
            //insert sheet body properties when necessary
            if (sheetBodies.Any())
            {
                // Reads the ElementShape setting across all live bodies, solids included, not just
                // the sheet set; a null result leaves the row out.
                var sheetElementShape = GetElementShape();
                if (sheetElementShape != null)
                    properties.Add(new PropertyData(
                        "Element Shape",
                        Resources.AmiElementShape,
                        typeof(ElementShapeType),
                        Resources.AmiSurfaceOptionsGroup,
                        Resources.EmptyHelp,
                        null,
                        typeof(SheetElementShapeTypeConverter),
                        sheetElementShape,
                        SetElementShape,
                        GetElementShape,
                        null,
                        false,
                        Resources.AmiSetElementShape));

                // Sheet midside nodes use their own setting, separate from the solid MidsideNodes
                // read later, but share the same enum type and converter.
                var sheetMidsideNodes = GetSheetMidsideNodes();
                if (sheetMidsideNodes != null)
                    properties.Add(new PropertyData(
                        "Midside Nodes",
                        Resources.AmiMidsideNodes,
                        typeof(MidsideNodesType),
                        Resources.AmiSurfaceOptionsGroup,
                        Resources.EmptyHelp,
                        null,
                        typeof(MidsideNodesTypeConverter),
                        sheetMidsideNodes,
                        SetSheetMidsideNodes,
                        GetSheetMidsideNodes,
                        null,
                        false,
                        Resources.AmiSetSheetMidsideNodes));

                // The boolean is read once here to decide visibility and read again as the row's
                // initial value.
                var removeSmallHoles = GetRemoveSmallHoles();
                if (removeSmallHoles != null)
                {
                    properties.Add(new PropertyData(
                        "Remove Small Holes",
                        Resources.AmiRemoveSmallHoles,
                        typeof(bool),
                        Resources.AmiSurfaceOptionsGroup,
                        Resources.EmptyHelp,
                        GetRemoveSmallHoles(),
                        SetRemoveSmallHoles,
                        GetRemoveSmallHoles,
                        null,
                        Resources.AmiSetRemoveSmallHoles));
                    // Unboxing is safe because the enclosing check ruled out null; the tolerance
                    // row appears only when hole removal is on at the moment this runs.
                    if ((bool)removeSmallHoles)
                    {
                        // Like the other length rows, the tolerance comes back already formatted
                        // in Units, which is why its row is typed string.
                        var holeRemovalTolerance = GetHoleRemovalTolerance();
                        if (holeRemovalTolerance != null)
                        {
                            properties.Add(new PropertyData(
                                "Maximum Radius To Remove",
                                Resources.AmiHoleRemovalTolerance,
                                typeof(string),
                                Resources.AmiSurfaceOptionsGroup,
                                Resources.EmptyHelp,
                                GetHoleRemovalTolerance(),
                                SetHoleRemovalTolerance,
                                GetHoleRemovalTolerance,
                                null,
                                Resources.AmiSetHoleRemovalTolerance));

                        }
                    }
                }
            }

            //insert sold body properties when necessary
            if (solidBodies.Any())
            {
                // Solid bodies get their own Element Shape row in the solid options group, backed
                // by SolidElementShape; a mixed selection therefore shows two rows with that name
                // in different groups.
                var solidElementShape = GetSolidElementShape();
                if (solidElementShape != null)
                    properties.Add(new PropertyData(
                        "Element Shape",
                        Resources.AmiElementShape,
                        typeof(ElementShapeType),
                        Resources.AmiSolidOptionsGroup,
                        Resources.EmptyHelp,
                        null,
                        typeof(SolidElementShapeTypeConverter),
                        solidElementShape,
                        SetSolidElementShape,
                        GetSolidElementShape,
                        null,
                        false,
                        Resources.AmiSetElementShape));

                // Despite the local's name, this reads the solid MidsideNodes setting through
                // GetMidsideNodes and writes through SetMidsideNodes.
                var sheetMidsideNodes = GetMidsideNodes();
                if (sheetMidsideNodes != null)
                    properties.Add(new PropertyData(
                        "Midside Nodes",
                        Resources.AmiMidsideNodes,
                        typeof(MidsideNodesType),
                        Resources.AmiSolidOptionsGroup,
                        Resources.EmptyHelp,
                        null,
                        typeof(MidsideNodesTypeConverter),
                        sheetMidsideNodes,
                        SetMidsideNodes,
                        GetMidsideNodes,
                        null,
                        false,
                        Resources.AmiSetMidsideNodes));
                
                // This value drives the visibility of most rows below. A null value opens every
                // gate that starts with sizeFunction == null, so an unresolved size function shows
                // all of those rows instead of hiding them.
                var sizeFunction = GetSizeFunction();
                if (sizeFunction != null)
                    properties.Add(new PropertyData(
                        "Size Function",
                        Resources.AmiSizeFunction,
                        typeof(SizeFunctionType),
                        Resources.AmiSolidOptionsGroup,
                        Resources.EmptyHelp,
                        null,
                        typeof(SizeFunctionTypeConverter),
                        sizeFunction,
                        SetSizeFunction,
                        GetSizeFunction,
                        null,
                        false,
                        Resources.AmiSetSizeFunction));

                // The null test comes first so the unbox cast is never applied to null, which
                // would throw; true only for BodyOfInfluence.
                var bodyOfInfluence =
                    (sizeFunction != null) && ((SizeFunctionType)sizeFunction).Equals(SizeFunctionType.BodyOfInfluence);

                // True for Proximity and LinearProximity. Example: LinearProximity makes proximity
                // and linearProximity both true and bodyOfInfluence false.
                var proximity = 
                    (sizeFunction != null) && (((SizeFunctionType)sizeFunction).Equals(SizeFunctionType.Proximity) ||
                    ((SizeFunctionType)sizeFunction).Equals(SizeFunctionType.LinearProximity));

                // True for Linear and LinearProximity, so Linear alone gives proximity false and
                // linearProximity true: the curvature row shows but the three proximity rows do
                // not.
                var linearProximity =
                    (sizeFunction != null) && (((SizeFunctionType)sizeFunction).Equals(SizeFunctionType.Linear) ||
                    ((SizeFunctionType)sizeFunction).Equals(SizeFunctionType.LinearProximity));

                // Unitless double shown as plain text. Its row appears with BodyOfInfluence or an
                // unresolved size function and is hidden for every other size function, e.g.
                // Proximity.
                var adaptiveResolution = GetAdaptiveResolution();
                if ((sizeFunction == null || bodyOfInfluence) && adaptiveResolution != null)
                    properties.Add(new PropertyData(
                        "Adaptive Resolution",
                        Resources.AmiAdaptiveResolution,
                        typeof(string),
                        Resources.AmiSolidOptionsGroup,
                        Resources.EmptyHelp,
                        GetAdaptiveResolution(),
                        SetAdaptiveResolution,
                        GetAdaptiveResolution,
                        null,
                        Resources.AmiSetAdaptiveResolution));

                // Same gate as adaptive resolution. The boolean is unboxed only inside this block,
                // after the null test.
                var automaticElementSize = GetAutomaticElementSize();
                if ((sizeFunction == null || bodyOfInfluence) && automaticElementSize != null)
                {
                    properties.Add(new PropertyData(
                        "Element Size",
                        Resources.AmiAutomaticElementSize,
                        typeof(bool),
                        Resources.AmiSolidOptionsGroup,
                        Resources.EmptyHelp,
                        GetAutomaticElementSize(),
                        SetAutomaticElementSize,
                        GetAutomaticElementSize,
                        null,
                        Resources.AmiSetAutomaticElementSize));

                    // Unboxing is safe inside the null check; the seed size row is offered only
                    // when automatic element sizing is off, e.g. false here adds Seed Size and
                    // true leaves it out.
                    var isSeedSizeRequired = !(bool)automaticElementSize;
                    if (isSeedSizeRequired)
                    {
                        var seedSize = GetElementSeedSize();
                        if (seedSize != null)
                        {
                            properties.Add(new PropertyData(
                                "Seed Size",
                                Resources.AmiElementSeedSize,
                                typeof(string),
                                Resources.AmiSolidOptionsGroup,
                                Resources.EmptyHelp,
                                GetElementSeedSize(),
                                SetElementSeedSize,
                                GetElementSeedSize,
                                null,
                                Resources.AmiSetElementSeedSize));
                        }
                    }
                }

                // The value is read before the gate even when the row ends up hidden. The three
                // size rows use the gate opposite to adaptive resolution: shown unless the size
                // function is BodyOfInfluence.
                var maximumFaceSize = GetMaximumFaceSize();
                if (sizeFunction == null || !bodyOfInfluence)
                {
                    if (maximumFaceSize != null)
                        properties.Add(new PropertyData(
                            "Maximum Face Size",
                            Resources.AmiMaximumFaceSize,
                            typeof(string),
                            Resources.AmiSolidOptionsGroup,
                            Resources.EmptyHelp,
                            GetMaximumFaceSize(),
                            SetMaximumFaceSize,
                            GetMaximumFaceSize,
                            null,
                            Resources.AmiSetMaximumFaceSize));
                }

                // Example: with Proximity these size rows show while adaptive resolution and
                // element size are hidden; with BodyOfInfluence it is the reverse; with no
                // resolved size function both sets show.
                var maximumSize = GetMaximumSize();
                if (sizeFunction == null || !bodyOfInfluence)
                {
                    if (maximumSize != null)
                        properties.Add(new PropertyData(
                            "Maximum Size",
                            Resources.AmiMaximumSize,
                            typeof(string),
                            Resources.AmiSolidOptionsGroup,
                            Resources.EmptyHelp,
                            GetMaximumSize(),
                            SetMaximumSize,
                            GetMaximumSize,
                            null,
                            Resources.AmiSetMaximumSize));
                }

                // Same BodyOfInfluence gate as the two rows above.
                var minimumSize = GetMinimumSize();
                if (sizeFunction == null || !bodyOfInfluence)
                {
                    if (minimumSize != null)
                        properties.Add(new PropertyData(
                            "Minimum Size",
                            Resources.AmiMinimumSize,
                            typeof(string),
                            Resources.AmiSolidOptionsGroup,
                            Resources.EmptyHelp,
                            GetMinimumSize(),
                            SetMinimumSize,
                            GetMinimumSize,
                            null,
                            Resources.AmiSetMinimumSize));
                }

                // Shown for Proximity, LinearProximity or an unresolved size function; hidden for
                // Linear and BodyOfInfluence.
                var proximityMinimumSize = GetProximityMinimumSize();
                if ((sizeFunction == null || proximity) && proximityMinimumSize != null)
                    properties.Add(new PropertyData(
                        "Proximity Minimum Size",
                        Resources.AmiProximityMinimumSize,
                        typeof(string),
                        Resources.AmiSolidOptionsGroup,
                        Resources.EmptyHelp,
                        GetProximityMinimumSize(),
                        SetProximityMinimumSize,
                        GetProximityMinimumSize,
                        null,
                        Resources.AmiSetProximityMinimumSize));

                // An enum value, so this row uses the overload that takes a converter type; it
                // shares the proximity gate with the minimum size row.
                var proximitySizeFunctionSources = GetProximitySizeFunctionSources();
                if ((sizeFunction == null || proximity) && proximitySizeFunctionSources != null)
                    properties.Add(new PropertyData(
                        "Proximity Size Function Sources",
                        Resources.AmiProximitySizeFunctionSources,
                        typeof(ProximitySizeFunctionSourcesType),
                        Resources.AmiSolidOptionsGroup,
                        Resources.EmptyHelp,
                        null,
                        typeof(ProximitySizeFunctionSourcesTypeConverter),
                        proximitySizeFunctionSources,
                        SetProximitySizeFunctionSources,
                        GetProximitySizeFunctionSources,
                        null,
                        false,
                        Resources.AmiSetProximitySizeFunctionSources));

                // Growth rate has no size-function gate and appears whenever its value resolves.
                var growthRate = GetGrowthRate();
                if (growthRate != null)
                    properties.Add(new PropertyData(
                        "Growth Rate",
                        Resources.AmiGrowthRate,
                        typeof(string),
                        Resources.AmiSolidOptionsGroup,
                        Resources.EmptyHelp,
                        GetGrowthRate(),
                        SetGrowthRate,
                        GetGrowthRate,
                        null,
                        Resources.AmiSetGrowthRate));

                // Gated by linearProximity, so Linear and LinearProximity show it while Proximity
                // alone hides it.
                var curvatureNormalAngle = GetCurvatureNormalAngle();
                if ((sizeFunction == null || linearProximity) && curvatureNormalAngle != null)
                    properties.Add(new PropertyData(
                        "Curvature Normal Angle",
                        Resources.AmiCurvatureNormalAngle,
                        typeof(string),
                        Resources.AmiSolidOptionsGroup,
                        Resources.EmptyHelp,
                        GetCurvatureNormalAngle(),
                        SetCurvatureNormalAngle,
                        GetCurvatureNormalAngle,
                        null,
                        Resources.AmiSetCurvatureNormalAngle));

                // Shares the proximity gate; the setter only accepts counts from 1 to 100.
                var numberOfCellsAcrossGap = GetNumberOfCellsAcrossGap();
                if ((sizeFunction == null || proximity) && numberOfCellsAcrossGap != null)
                    properties.Add(new PropertyData(
                        "Number Of Cells Across Gap",
                        Resources.AmiNumberOfCellsAcrossGap,
                        typeof(uint),
                        Resources.AmiSolidOptionsGroup,
                        Resources.EmptyHelp,
                        GetNumberOfCellsAcrossGap(),
                        SetNumberOfCellsAcrossGap,
                        GetNumberOfCellsAcrossGap,
                        null,
                        Resources.AmiSetNumberOfCellsAcrossGap));

                // The defeaturing mode row does not depend on the size function.
                var meshBasedDefeaturing = GetMeshBasedDefeaturing();
                if (meshBasedDefeaturing != null)
                {
                    properties.Add(new PropertyData(
                        "Mesh Based Defeaturing",
                        Resources.AmiMeshBasedDefeaturing,
                        typeof(MeshBasedDefeaturingType),
                        Resources.AmiSolidOptionsGroup,
                        Resources.EmptyHelp,
                        null,
                        typeof(MeshBasedDefeaturingTypeConverter),
                        meshBasedDefeaturing,
                        SetMeshBasedDefeaturing,
                        GetMeshBasedDefeaturing,
                        null,
                        false,
                        Resources.AmiSetMeshBasedDefeaturing));

                    // The null check above makes the unbox safe; the tolerance row is built only
                    // for CuboidDefeaturing, and any other mode leaves it out.
                    if ((MeshBasedDefeaturingType)meshBasedDefeaturing == MeshBasedDefeaturingType.CuboidDefeaturing)
                    {
                        var defeaturingTolerance = GetDefeaturingTolerance();
                        if (defeaturingTolerance != null)
                        {
                            properties.Add(new PropertyData(
                                "Defeaturing Tolerance",
                                Resources.AmiDefeaturingTolerance,
                                typeof(string),
                                Resources.AmiSolidOptionsGroup,
                                Resources.EmptyHelp,
                                GetDefeaturingTolerance(),
                                SetDefeaturingTolerance,
                                GetDefeaturingTolerance,
                                null,
                                Resources.AmiSetDefeaturingTolerance));

                        }
                    }
                }
            }
            //insert sheet and body properties when neccessary
            if ((sheetBodies.Any()) || solidBodies.Any())
            {
                // Advanced rows are read over every live body, so sheet and solid bodies together
                // feed one resolved value per setting.
                var smoothing = GetSmoothing();
                if (smoothing != null)
                    properties.Add(new PropertyData(
                        "Smoothing",
                        Resources.AmiSmoothing,
                        typeof(SmoothingType),
                        Resources.AmiAdvancedOptionsGroup,
                        Resources.EmptyHelp,
                        GetSmoothing(),
                        SetSmoothing,
                        GetSmoothing,
                        null,
                        Resources.AmiSetSmoothing));
               
                // At most one Shape Checking row is added. Its converter depends on the checking
                // type and, for Error with a resolved physics value, on that physics value.
                var shapeChecking = GetShapeChecking();
                if (shapeChecking != null)
                {
                    // Unboxed once inside the null check, then compared against each case below.
                    ShapeCheckingType checkingType = (ShapeCheckingType)shapeChecking;

                    // Physics is read only to pick a converter; this method never gives it a row
                    // of its own.
                    var physics = GetPhysics();
                    // Error with a resolved physics picks the converter by physics. Error with
                    // unresolved physics falls to the else chain, matches none of Standard,
                    // Aggressive, CFD or Electromagnetic, and gets the plain row without a
                    // converter.
                    if (physics != null && (checkingType == ShapeCheckingType.Error))
                    {
                        // Example: Error with Mechanical gets the structural converter, with CFD
                        // the fluid flow converter, and with Electromagnetic the explicit
                        // converter.
                        switch ((PhysicsType)physics)
                        {
                            case PhysicsType.Mechanical:
                                properties.Add(new PropertyData(
                                    "Shape Checking",
                                    Resources.AmiShapeChecking,
                                    typeof(ShapeCheckingType),
                                    Resources.AmiAdvancedOptionsGroup,
                                    Resources.EmptyHelp,
                                    null,
                                    typeof(StructuralShapeCheckingTypeConverter),
                                    GetShapeChecking(),
                                    SetShapeChecking, GetShapeChecking,
                                    null,
                                    false,
                                    Resources.AmiSetShapeChecking));
                                break;
                            case PhysicsType.CFD:
                                properties.Add(new PropertyData(
                                    "Shape Checking",
                                    Resources.AmiShapeChecking,
                                    typeof(ShapeCheckingType),
                                    Resources.AmiAdvancedOptionsGroup,
                                    Resources.EmptyHelp,
                                    null,
                                    typeof(FluidFlowShapeCheckingTypeConverter),
                                    GetShapeChecking(),
                                    SetShapeChecking, GetShapeChecking,
                                    null,
                                    false,
                                    Resources.AmiSetShapeChecking));
                                break;
                            case PhysicsType.Electromagnetic:
                                properties.Add(new PropertyData(
                                    "Shape Checking",
                                    Resources.AmiShapeChecking,
                                    typeof(ShapeCheckingType),
                                    Resources.AmiAdvancedOptionsGroup,
                                    Resources.EmptyHelp,
                                    null,
                                    typeof(ExplicitShapeCheckingTypeConverter),
                                    GetShapeChecking(),
                                    SetShapeChecking, GetShapeChecking,
                                    null,
                                    false,
                                    Resources.AmiSetShapeChecking));
                                break;
                            // Any other physics value uses the shorter overload, which takes no
                            // converter type.
                            default:
                                properties.Add(new PropertyData(
                                    "Shape Checking",
                                    Resources.AmiShapeChecking,
                                    typeof(ShapeCheckingType),
                                    Resources.AmiAdvancedOptionsGroup,
                                    Resources.EmptyHelp,
                                    GetShapeChecking(),
                                    SetShapeChecking, GetShapeChecking,
                                    null,
                                    Resources.AmiSetShapeChecking));
                                break;
                        }
                    }
                    else if (checkingType == ShapeCheckingType.Standard ||
                        checkingType == ShapeCheckingType.Aggressive)
                        properties.Add(new PropertyData(
                            "Shape Checking",
                            Resources.AmiShapeChecking,
                            typeof(ShapeCheckingType),
                            Resources.AmiAdvancedOptionsGroup,
                            Resources.EmptyHelp,
                            null,
                            typeof(StructuralShapeCheckingTypeConverter),
                            GetShapeChecking(),
                            SetShapeChecking, GetShapeChecking,
                            null,
                            false,
                            Resources.AmiSetShapeChecking));
                    else if (checkingType == ShapeCheckingType.CFD)
                        properties.Add(new PropertyData(
                            "Shape Checking",
                            Resources.AmiShapeChecking,
                            typeof(ShapeCheckingType),
                            Resources.AmiAdvancedOptionsGroup,
                            Resources.EmptyHelp,
                            null,
                            typeof(FluidFlowShapeCheckingTypeConverter),
                            GetShapeChecking(),
                            SetShapeChecking, GetShapeChecking,
                            null,
                            false,
                            Resources.AmiSetShapeChecking));
                    else if (checkingType == ShapeCheckingType.Electromagnetic)
                        properties.Add(new PropertyData(
                            "Shape Checking",
                            Resources.AmiShapeChecking,
                            typeof(ShapeCheckingType),
                            Resources.AmiAdvancedOptionsGroup,
                            Resources.EmptyHelp,
                            null,
                            typeof(ExplicitShapeCheckingTypeConverter),
                            GetShapeChecking(),
                            SetShapeChecking, GetShapeChecking,
                            null,
                            false,
                            Resources.AmiSetShapeChecking));
                    else
                        properties.Add(new PropertyData(
                            "Shape Checking",
                            Resources.AmiShapeChecking,
                            typeof(ShapeCheckingType),
                            Resources.AmiAdvancedOptionsGroup,
                            Resources.EmptyHelp,
                            GetShapeChecking(),
                            SetShapeChecking, GetShapeChecking,
                            null,
                            Resources.AmiSetShapeChecking));
                }

                // A boolean row shown whenever its value resolves, with no dependency on other
                // settings.
                var forceStraightEdgeSides = GetForceStraightEdgeSides();
                if (forceStraightEdgeSides != null)
                    properties.Add(new PropertyData(
                        "Force Straight Edge Sides",
                        Resources.AmiForceStraightEdgeSides,
                        typeof(bool),
                        Resources.AmiAdvancedOptionsGroup,
                        Resources.EmptyHelp,
                        GetForceStraightEdgeSides(),
                        SetForceStraightEdgeSides,
                        GetForceStraightEdgeSides,
                        null,
                        Resources.AmiSetForceStraightEdgeSides));

                // The local holds the patch conforming mesher choice; as an enum it uses the
                // converter overload like the other enum rows.
                var meshingMethod = GetPatchConformingTriangleSurfaceMesher();
                if (meshingMethod != null)
                    properties.Add(new PropertyData(
                        "Patch Conforming Triangle Surface Mesher",
                        Resources.AmiPatchConformingTriangleSurfaceMesher,
                        typeof(PatchConformingTriangleSurfaceMesherType),
                        Resources.AmiAdvancedOptionsGroup,
                        Resources.EmptyHelp,
                        null,
                        typeof(PatchConformingTriangleSurfaceMesherTypeConverter),
                        meshingMethod,
                        SetPatchConformingTriangleSurfaceMesher,
                        GetPatchConformingTriangleSurfaceMesher,
                        null,
                        false,
                        Resources.AmiSetPatchConformingTriangleSurfaceMesher));
            }
        }

        #region Body mesh settings properties

        /// <summary>
        /// Getters share this pattern: collect the live INominalBody targets into a list, resolve
        /// one setting across them, and return a boxed value or null. Because they re-walk the
        /// targets on each call, a getter invoked later through its delegate reflects the selection
        /// at that moment.
        /// </summary>
        private object GetPhysics()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            // The is-int pattern turns a missing result into a null enum without a separate
            // HasValue check.
            var physics = AmiMeshSettingsHelper.ResolveIntegerProperty(
                AnalysisMeshSettingsParameterType.Physics,
                targetsList) is int value ? (PhysicsType?)value : null;

            // Boxes the enum itself, not the int, so callers unbox with the enum type, as
            // AddBodyMeshSettingsProperties does.
            return physics.HasValue ? physics.Value : (object)null;
        }

        private void SetPhysics(object value)
        {
            if (value == GetPhysics())
            {
                return;
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "Physics",
                Convert.ToString((int)value));
        }
        /// <summary>
        /// Reads ElementShape, the setting behind the surface options Element Shape row.
        /// </summary>
        private object GetElementShape()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var elementShape = AmiMeshSettingsHelper.ResolveIntegerProperty(
                AnalysisMeshSettingsParameterType.ElementShape,
                targetsList) is int value ? (ElementShapeType?)value : null;

            return elementShape.HasValue ? elementShape.Value : (object)null;
        }

        /// <summary>
        /// Enum setters share this pattern: re-walk the live bodies, turn the value into its
        /// integer text and send it under the setting's name as one command; they apply no range
        /// check of their own.
        /// </summary>
        private void SetElementShape(object value)
        {
            if (value == GetElementShape())
            {
                return;
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            // The value is unboxed as int and written as decimal text, so a value of 2 is sent as
            // "2".
            ApplyBodyMeshSettingsChange(
                targets,
                "ElementShape",
                Convert.ToString((int)value));
        }

        /// <summary>
        /// Reads the sheet-only midside setting, which is separate from MidsideNodes.
        /// </summary>
        private object GetSheetMidsideNodes()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var sheetMidsideNodes = AmiMeshSettingsHelper.ResolveIntegerProperty(
                AnalysisMeshSettingsParameterType.SheetMidsideNodes,
                targetsList) is int value ? (MidsideNodesType?)value : null;

            return sheetMidsideNodes.HasValue ? sheetMidsideNodes.Value : (object)null;
        }

        private void SetSheetMidsideNodes(object value)
        {
            if (value == GetSheetMidsideNodes())
            {
                return;
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            // Written under the key SheetMidsideNodes, which keeps it apart from the solid
            // MidsideNodes key.
            ApplyBodyMeshSettingsChange(
                targets,
                "SheetMidsideNodes",
                Convert.ToString((int)value));
        }

        /// <summary>
        /// The helper yields a nullable bool here, which is boxed as-is or returned as null.
        /// </summary>
        private object GetRemoveSmallHoles()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var removeSmallHoles = AmiMeshSettingsHelper.ResolveBooleanProperty(
                AnalysisMeshSettingsParameterType.RemoveSmallHoles,
                targetsList);

            return removeSmallHoles.HasValue ? removeSmallHoles.Value : (object)null;
        }

        private void SetRemoveSmallHoles(object value)
        {
            if (value == GetRemoveSmallHoles())
            {
                return;
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            // Convert.ToString on a bool yields "True" or "False", which is the text sent to the
            // command.
            ApplyBodyMeshSettingsChange(
                targets,
                "RemoveSmallHoles",
                Convert.ToString((bool)value));
        }

        /// <summary>
        /// Returns the tolerance as text formatted in Units, so the grid edits a string rather than
        /// a double.
        /// </summary>
        private object GetHoleRemovalTolerance()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();


            var holeRemovalTolerance = AmiMeshSettingsHelper.ResolveDoubleProperty(
                AnalysisMeshSettingsParameterType.HoleRemovalTolerance,
                targetsList);

            // Only non-null results are formatted; every length getter here passes false as
            // Format's third argument.
            return holeRemovalTolerance is double
                ? Length.Format(holeRemovalTolerance.Value, Units, false)
                : (object)null;
        }

        private void SetHoleRemovalTolerance(object value)
        {
            if (value == GetHoleRemovalTolerance())
            {
                return;
            }

            // Text that does not parse in Units, or parses to a length that LengthIsPositive
            // rejects, throws a CommandException before any body is changed.
            if (!Length.Parse((string)value, Units, out var holeRemovalTolerance) ||
                !Accuracy.LengthIsPositive(holeRemovalTolerance))
            {
                throw CommandException.Create(Resources.InvalidProperty);
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            // The parsed number, not the user's original text, is converted back to text and sent.
            ApplyBodyMeshSettingsChange(
                targets,
                "HoleRemovalTolerance",
                Convert.ToString(holeRemovalTolerance));
        }

        /// <summary>
        /// Reads SolidElementShape, the setting behind the solid options Element Shape row.
        /// </summary>
        private object GetSolidElementShape()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var solidElementShape = AmiMeshSettingsHelper.ResolveIntegerProperty(
                AnalysisMeshSettingsParameterType.SolidElementShape,
                targetsList) is int value ? (ElementShapeType?)value : null;

            return solidElementShape.HasValue ? solidElementShape.Value : (object)null;
        }

        private void SetSolidElementShape(object value)
        {
            if (value == GetSolidElementShape())
            {
                return;
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "SolidElementShape",
                Convert.ToString((int)value));
        }

        /// <summary>
        /// Reads the solid MidsideNodes setting.
        /// </summary>
        private object GetMidsideNodes()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var collarNodes = AmiMeshSettingsHelper.ResolveIntegerProperty(
                AnalysisMeshSettingsParameterType.MidsideNodes,
                targetsList) is int value ? (MidsideNodesType?)value : null;

            return collarNodes.HasValue ? collarNodes.Value : (object)null;
        }

        private void SetMidsideNodes(object value)
        {
            if (value == GetMidsideNodes())
            {
                return;
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "MidsideNodes",
                Convert.ToString((int)value));
        }

        /// <summary>
        /// Its result is both a row value and the gate for most solid rows in
        /// AddBodyMeshSettingsProperties.
        /// </summary>
        private object GetSizeFunction()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var sizeFunction = AmiMeshSettingsHelper.ResolveIntegerProperty(
                AnalysisMeshSettingsParameterType.SizeFunction,
                targetsList) is int value ? (SizeFunctionType?)value : null;

            return sizeFunction.HasValue ? sizeFunction.Value : (object)null;
        }

        private void SetSizeFunction(object value)
        {
            if (value == GetSizeFunction())
            {
                return;
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "SizeFunction",
                Convert.ToString((int)value));
        }

        /// <summary>
        /// Adaptive resolution is unitless, so it is shown through Convert.ToString instead of
        /// Length.Format.
        /// </summary>
        private object GetAdaptiveResolution()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var adaptiveResolution = AmiMeshSettingsHelper.ResolveDoubleProperty(
                AnalysisMeshSettingsParameterType.AdaptiveResolution,
                targetsList);

            return adaptiveResolution is double 
                ? Convert.ToString(adaptiveResolution.Value)
                : (object)null;
        }

        private void SetAdaptiveResolution(object value)
        {
            if (value == GetAdaptiveResolution())
            {
                return;
            }

            var adaptiveResolution = Convert.ToDouble((string)value);
            // Accepts values that DoubleIsPositive allows, up to and including 2.0: "1.5" and "2"
            // pass, while "2.5" throws.
            if (!Accuracy.DoubleIsPositive(adaptiveResolution) || adaptiveResolution > 2.0)
            {
                throw CommandException.Create(Resources.InvalidProperty);
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "AdaptiveResolution",
                Convert.ToString(adaptiveResolution));
        }
        /// <summary>
        /// Boolean read; a false value is what makes the seed size row appear.
        /// </summary>
        private object GetAutomaticElementSize()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var elementSize = AmiMeshSettingsHelper.ResolveBooleanProperty(
                AnalysisMeshSettingsParameterType.AutomaticElementSize,
                targetsList);

            return elementSize.HasValue ? elementSize.Value : (object)null;
        }

        private void SetAutomaticElementSize(object value)
        {
            if (value == GetAutomaticElementSize())
            {
                return;
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "AutomaticElementSize",
                Convert.ToString((bool)value));
        }

        /// <summary>
        /// Seed size is a length formatted in Units, like the other size rows.
        /// </summary>
        private object GetElementSeedSize()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var elementSeedSize = AmiMeshSettingsHelper.ResolveDoubleProperty(
                AnalysisMeshSettingsParameterType.ElementSeedSize,
                targetsList);

            return elementSeedSize is double
                ? Length.Format(elementSeedSize.Value, Units, false)
                : (object)null;
        }

        private void SetElementSeedSize(object value)
        {
            if (value == GetElementSeedSize())
            {
                return;
            }


            // Same validation as the other lengths: the text must parse in Units and pass
            // LengthIsPositive.
            if (!Length.Parse((string)value, Units, out var elementSeedSize) ||
                !Accuracy.LengthIsPositive(elementSeedSize))
            {
                throw CommandException.Create(Resources.InvalidProperty);
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "ElementSeedSize",
                Convert.ToString(elementSeedSize));
        }

        /// <summary>
        /// Length read formatted in Units; backs the Maximum Face Size row.
        /// </summary>
        private object GetMaximumFaceSize()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var maximumFaceSize = AmiMeshSettingsHelper.ResolveDoubleProperty(
                AnalysisMeshSettingsParameterType.MaximumFaceSize,
                targetsList);

            return maximumFaceSize is double
                ? Length.Format(maximumFaceSize.Value, Units, false)
                : (object)null;
        }

        private void SetMaximumFaceSize(object value)
        {
            if (value == GetMaximumFaceSize())
            {
                return;
            }

            if (!Length.Parse((string)value, Units, out var maximumFaceSize) ||
                !Accuracy.LengthIsPositive(maximumFaceSize))
            {
                throw CommandException.Create(Resources.InvalidProperty);
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "MaximumFaceSize",
                Convert.ToString(maximumFaceSize));
        }

        /// <summary>
        /// Uses a named pattern variable instead of .Value, with the same result as the other
        /// length getters.
        /// </summary>
        private object GetMaximumSize()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var maximumSize = AmiMeshSettingsHelper.ResolveDoubleProperty(
                AnalysisMeshSettingsParameterType.MaximumSize,
                targetsList);

            return maximumSize is double value
                ? Length.Format(value, Units, false)
                : (object)null;
        }

        private void SetMaximumSize(object value)
        {
            if (value == GetMaximumSize())
            {
                return;
            }

            if (!Length.Parse((string)value, Units, out var maximumSize) ||
                !Accuracy.LengthIsPositive(maximumSize))
            {
                throw CommandException.Create(Resources.InvalidProperty);
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "MaximumSize",
                Convert.ToString(maximumSize));
        }

        /// <summary>
        /// Length read formatted in Units; backs the Minimum Size row.
        /// </summary>
        private object GetMinimumSize()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var minimumSize = AmiMeshSettingsHelper.ResolveDoubleProperty(
                AnalysisMeshSettingsParameterType.MinimumSize,
                targetsList);

            return minimumSize is double 
                ? Length.Format(minimumSize.Value, Units, false)
                : (object)null;
        }

        private void SetMinimumSize(object value)
        {
            if (value == GetMinimumSize())
            {
                return;
            }

            if (!Length.Parse((string)value, Units, out var minimumSize) ||
                !Accuracy.LengthIsPositive(minimumSize))
            {
                throw CommandException.Create(Resources.InvalidProperty);
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "MinimumSize",
                Convert.ToString(minimumSize));
        }

        /// <summary>
        /// Length read formatted in Units; backs the proximity-gated minimum size row.
        /// </summary>
        private object GetProximityMinimumSize()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var proximityMinimumSize = AmiMeshSettingsHelper.ResolveDoubleProperty(
                AnalysisMeshSettingsParameterType.ProximityMinimumSize,
                targetsList);

            return proximityMinimumSize is double
                ? Length.Format(proximityMinimumSize.Value, Units, false)
                : (object)null;
        }

        private void SetProximityMinimumSize(object value)
        {
            if (value == GetProximityMinimumSize())
            {
                return;
            }

            if(!Length.Parse((string)value, Units, out var proximityMinimumSize) ||
                !Accuracy.LengthIsPositive(proximityMinimumSize))
            {
                throw CommandException.Create(Resources.InvalidProperty);
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "ProximityMinimumSize",
                Convert.ToString(proximityMinimumSize));
        }

        /// <summary>
        /// Enum read behind the proximity sources row.
        /// </summary>
        private object GetProximitySizeFunctionSources()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var proximitySizeFunctionSources = AmiMeshSettingsHelper.ResolveIntegerProperty(
                AnalysisMeshSettingsParameterType.ProximitySizeFunctionSources,
                targetsList) is int value ? (ProximitySizeFunctionSourcesType?)value : null;

            return proximitySizeFunctionSources.HasValue ? proximitySizeFunctionSources.Value : (object)null;
        }

        private void SetProximitySizeFunctionSources(object value)
        {
            if (value == GetProximitySizeFunctionSources())
            {
                return;
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "ProximitySizeFunctionSources",
                Convert.ToString((int)value));
        }

        /// <summary>
        /// Unitless ratio shown with Convert.ToString rather than as a length.
        /// </summary>
        private object GetGrowthRate()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var growthRate = AmiMeshSettingsHelper.ResolveDoubleProperty(
                AnalysisMeshSettingsParameterType.GrowthRate,
                targetsList);

            return growthRate is double
                ? Convert.ToString(growthRate.Value)
                : (object)null;
        }

        private void SetGrowthRate(object value)
        {
            if (value == GetGrowthRate())
            {
                return;
            }

            var growthRate = Convert.ToDouble((string)value);
            // Must be at least 1.0: "1.0" and "1.2" pass, while "0.8" throws.
            if (!Accuracy.DoubleIsPositive(growthRate) || growthRate < 1.0)
            {
                throw CommandException.Create(Resources.InvalidProperty);
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "GrowthRate",
                Convert.ToString(growthRate));
        }

        /// <summary>
        /// Angle.Format takes Units, like the length getters, while the setter parses with
        /// Angle.Parse, which takes no units.
        /// </summary>
        private object GetCurvatureNormalAngle()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var curvatureNormalAngle = AmiMeshSettingsHelper.ResolveDoubleProperty(
                AnalysisMeshSettingsParameterType.CurvatureNormalAngle,
                targetsList);

            return curvatureNormalAngle is double
                ? Angle.Format((double)curvatureNormalAngle, Units)
                : (object)null;
        }

        private void SetCurvatureNormalAngle(object value)
        {
            if (value == GetCurvatureNormalAngle())
            {
                return;
            }

            // Rejects text that does not parse and any angle that AngleIsPositive refuses.
            if (!Angle.Parse((string)value, out var curvatureNormalAngle) ||
               !Accuracy.AngleIsPositive(curvatureNormalAngle))
            {
                throw CommandException.Create(Resources.InvalidProperty);
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "CurvatureNormalAngle",
                Convert.ToString(curvatureNormalAngle));
        }

        /// <summary>
        /// Returns the count as text, not as a boxed int.
        /// </summary>
        private object GetNumberOfCellsAcrossGap()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var numberOfCellsAcrossGap = AmiMeshSettingsHelper.ResolveIntegerProperty(
                AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap,
                targetsList);

            return numberOfCellsAcrossGap is int value ? Convert.ToString(value) : (object)null;
        }

        private void SetNumberOfCellsAcrossGap(object value)
        {
            if (value == GetNumberOfCellsAcrossGap())
            {
                return;
            }

            var numberOfCellsAcrossGap = (uint)value;
            // Bounds are inclusive: 1 and 100 pass, while 0 and 101 throw; as an unsigned value
            // the count cannot be negative.
            if (numberOfCellsAcrossGap < 1 || numberOfCellsAcrossGap > 100)
            {
                throw CommandException.Create(Resources.InvalidProperty);
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "NumberOfCellsAcrossGap",
                Convert.ToString(numberOfCellsAcrossGap));
        }
        /// <summary>
        /// Its value also decides whether the defeaturing tolerance row is built.
        /// </summary>
        private object GetMeshBasedDefeaturing()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var meshBasedDefeaturing = AmiMeshSettingsHelper.ResolveIntegerProperty(
                AnalysisMeshSettingsParameterType.MeshBasedDefeaturing,
                targetsList) is int value ? (MeshBasedDefeaturingType?)value : null;

            return meshBasedDefeaturing.HasValue ? meshBasedDefeaturing.Value : (object)null;
        }

        private void SetMeshBasedDefeaturing(object value)
        {
            if (value == GetMeshBasedDefeaturing())
            {
                return;
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "MeshBasedDefeaturing",
                Convert.ToString((int)value));
        }

        /// <summary>
        /// Length read formatted in Units; only shown under CuboidDefeaturing.
        /// </summary>
        private object GetDefeaturingTolerance()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();


            var defeaturingTolerance = AmiMeshSettingsHelper.ResolveDoubleProperty(
                AnalysisMeshSettingsParameterType.DefeaturingTolerance,
                targetsList);

            return defeaturingTolerance is double
                ? Length.Format(defeaturingTolerance.Value, Units, false)
                : (object)null;
        }

        private void SetDefeaturingTolerance(object value)
        {
            if (value == GetDefeaturingTolerance())
            {
                return;
            }

            if (!Length.Parse((string)value, Units, out var defeaturingTolerance) ||
                !Accuracy.LengthIsPositive(defeaturingTolerance))
            {
                throw CommandException.Create(Resources.InvalidProperty);
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "DefeaturingTolerance",
                Convert.ToString(defeaturingTolerance));
        }

        /// <summary>
        /// Enum read for the Smoothing row in the advanced options group.
        /// </summary>
        private object GetSmoothing()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var smoothing = AmiMeshSettingsHelper.ResolveIntegerProperty(
                AnalysisMeshSettingsParameterType.Smoothing,
                targetsList) is int value ? (SmoothingType?)value : null;

            return smoothing.HasValue ? smoothing.Value : (object)null;
        }

        private void SetSmoothing(object value)
        {
            if (value == GetSmoothing())
            {
                return;
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "Smoothing",
                Convert.ToString((int)value));
        }

        /// <summary>
        /// Also read by AddBodyMeshSettingsProperties to choose the converter for the Shape
        /// Checking row.
        /// </summary>
        private object GetShapeChecking()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var shapeChecking = AmiMeshSettingsHelper.ResolveIntegerProperty(
                AnalysisMeshSettingsParameterType.ShapeChecking,
                targetsList) is int value ? (ShapeCheckingType?)value : null;

            return shapeChecking.HasValue ? shapeChecking.Value : (object)null;
        }

        private void SetShapeChecking(object value)
        {
            if (value == GetShapeChecking())
            {
                return;
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "ShapeChecking",
                Convert.ToString((int)value));
        }

        /// <summary>
        /// Boolean read for the Force Straight Edge Sides row.
        /// </summary>
        private object GetForceStraightEdgeSides()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var forceStraightEdgeSides = AmiMeshSettingsHelper.ResolveBooleanProperty(
                AnalysisMeshSettingsParameterType.ForceStraightEdgeSides,
                targetsList);

            return forceStraightEdgeSides.HasValue ? forceStraightEdgeSides.Value : (object)null;
        }

        private void SetForceStraightEdgeSides(object value)
        {
            if (value == GetForceStraightEdgeSides())
            {
                return;
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "ForceStraightEdgeSides",
                Convert.ToString((bool)value));
        }

        /// <summary>
        /// Enum read for the patch conforming mesher row.
        /// </summary>
        private object GetPatchConformingTriangleSurfaceMesher()
        {
            var targetsList = WalkLiveTargets().OfType<INominalBody>().ToList();

            var patchConformingTriangleSurfaceMesher = AmiMeshSettingsHelper.ResolveIntegerProperty(
                AnalysisMeshSettingsParameterType.PatchConformingTriangleSurfaceMesher,
                targetsList) is int value ? (PatchConformingTriangleSurfaceMesherType?)value : null;

            return patchConformingTriangleSurfaceMesher.HasValue ? patchConformingTriangleSurfaceMesher.Value : (object)null;
        }

        private void SetPatchConformingTriangleSurfaceMesher(object value)
        {
            if (value == GetPatchConformingTriangleSurfaceMesher())
            {
                return;
            }

            var targets = WalkLiveTargets().OfType<INominalBody>().ToList();

            ApplyBodyMeshSettingsChange(
                targets,
                "PatchConformingTriangleSurfaceMesher",
                Convert.ToString((int)value));
        }

        /// <summary>
        /// Applies a single mesh setting to the given bodies through a command.
        /// </summary>
        private void ApplyBodyMeshSettingsChange(
            ICollection<INominalBody> bodies, 
            string propertyName, 
            string propertyValue)
        {
            // Each setter calls this with a fresh list of live bodies and one name/value pair,
            // e.g. "GrowthRate" with "1.2". The command receives the active window, those bodies,
            // that single-entry dictionary and null.
            var bodySettingsCommand = new AmiMeshBodiesSettingsCommand(
                InteractionWindow.ActiveWindow,
                bodies,
                new Dictionary<string, string> { { propertyName, propertyValue } },
                null);
            // A setter's validation exceptions are raised before this call, so input rejected
            // there never reaches the command.
            Session.Current.ExecuteCommand(bodySettingsCommand);
        }
        #endregion
    }
}
