namespace OblaLio.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written in the style of DebugResources.Designer.cs; images are kept as PNG bytes in the resx.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OblaLio.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        private static global::System.Drawing.Bitmap GetBitmap(string name) {
            byte[] bytes = (byte[])ResourceManager.GetObject(name, resourceCulture);
            return new global::System.Drawing.Bitmap(new global::System.IO.MemoryStream(bytes));
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Absolute Value.
        /// </summary>
        internal static string AbsoluteValueText {
            get {
                return ResourceManager.GetString("AbsoluteValueText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap AddToLibrary16 {
            get {
                return GetBitmap("AddToLibrary16");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Constraints Needed for a Well-Defined Sketch.
        /// </summary>
        internal static string AdvSkConstraintsForWellDefined {
            get {
                return ResourceManager.GetString("AdvSkConstraintsForWellDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alignment.
        /// </summary>
        internal static string Alignment {
            get {
                return ResourceManager.GetString("Alignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Around.
        /// </summary>
        internal static string AllAround {
            get {
                return ResourceManager.GetString("AllAround", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adaptive Resolution.
        /// </summary>
        internal static string AmiAdaptiveResolution {
            get {
                return ResourceManager.GetString("AmiAdaptiveResolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced Options.
        /// </summary>
        internal static string AmiAdvancedOptionsGroup {
            get {
                return ResourceManager.GetString("AmiAdvancedOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advancing Front.
        /// </summary>
        internal static string AmiAdvancingFrontSurfaceMesher {
            get {
                return ResourceManager.GetString("AmiAdvancingFrontSurfaceMesher", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Quadrilaterals.
        /// </summary>
        internal static string AmiAllQuadShape {
            get {
                return ResourceManager.GetString("AmiAllQuadShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic.
        /// </summary>
        internal static string AmiAutomatic {
            get {
                return ResourceManager.GetString("AmiAutomatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic Element Size.
        /// </summary>
        internal static string AmiAutomaticElementSize {
            get {
                return ResourceManager.GetString("AmiAutomaticElementSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Curvature Normal Angle.
        /// </summary>
        internal static string AmiCurvatureNormalAngle {
            get {
                return ResourceManager.GetString("AmiCurvatureNormalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Defeaturing Tolerance.
        /// </summary>
        internal static string AmiDefeaturingTolerance {
            get {
                return ResourceManager.GetString("AmiDefeaturingTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Divisions.
        /// </summary>
        internal static string AmiDivisions {
            get {
                return ResourceManager.GetString("AmiDivisions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Element Seed Size.
        /// </summary>
        internal static string AmiElementSeedSize {
            get {
                return ResourceManager.GetString("AmiElementSeedSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Element Shape.
        /// </summary>
        internal static string AmiElementShape {
            get {
                return ResourceManager.GetString("AmiElementShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Explicit.
        /// </summary>
        internal static string AmiExplicitPhysics {
            get {
                return ResourceManager.GetString("AmiExplicitPhysics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Explicit.
        /// </summary>
        internal static string AmiExplicitShapeCheck {
            get {
                return ResourceManager.GetString("AmiExplicitShapeCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Divisions.
        /// </summary>
        internal static string AmiFaceStyleDivision {
            get {
                return ResourceManager.GetString("AmiFaceStyleDivision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fluid Dynamics.
        /// </summary>
        internal static string AmiFluidDynamicsPhysics {
            get {
                return ResourceManager.GetString("AmiFluidDynamicsPhysics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fluid Flow.
        /// </summary>
        internal static string AmiFluidShapeCheck {
            get {
                return ResourceManager.GetString("AmiFluidShapeCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Force Straight Edge Sides.
        /// </summary>
        internal static string AmiForceStraightEdgeSides {
            get {
                return ResourceManager.GetString("AmiForceStraightEdgeSides", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to General Mesh Options.
        /// </summary>
        internal static string AmiGeneralMeshOptionsGroup {
            get {
                return ResourceManager.GetString("AmiGeneralMeshOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Growth Rate.
        /// </summary>
        internal static string AmiGrowthRate {
            get {
                return ResourceManager.GetString("AmiGrowthRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Radius to Remove.
        /// </summary>
        internal static string AmiHoleRemovalTolerance {
            get {
                return ResourceManager.GetString("AmiHoleRemovalTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Face Size.
        /// </summary>
        internal static string AmiMaximumFaceSize {
            get {
                return ResourceManager.GetString("AmiMaximumFaceSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Size.
        /// </summary>
        internal static string AmiMaximumSize {
            get {
                return ResourceManager.GetString("AmiMaximumSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mesh Based Defeaturing.
        /// </summary>
        internal static string AmiMeshBasedDefeaturing {
            get {
                return ResourceManager.GetString("AmiMeshBasedDefeaturing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dropped.
        /// </summary>
        internal static string AmiMidnodesDropped {
            get {
                return ResourceManager.GetString("AmiMidnodesDropped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kept.
        /// </summary>
        internal static string AmiMidnodesKept {
            get {
                return ResourceManager.GetString("AmiMidnodesKept", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Midside Nodes.
        /// </summary>
        internal static string AmiMidsideNodes {
            get {
                return ResourceManager.GetString("AmiMidsideNodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Size.
        /// </summary>
        internal static string AmiMinimumSize {
            get {
                return ResourceManager.GetString("AmiMinimumSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Defeaturing.
        /// </summary>
        internal static string AmiNoMeshDefeaturing {
            get {
                return ResourceManager.GetString("AmiNoMeshDefeaturing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nonlinear Structural.
        /// </summary>
        internal static string AmiNonLinearShapeCheck {
            get {
                return ResourceManager.GetString("AmiNonLinearShapeCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Shape Checking.
        /// </summary>
        internal static string AmiNoShapeChecking {
            get {
                return ResourceManager.GetString("AmiNoShapeChecking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Cells Across Gap.
        /// </summary>
        internal static string AmiNumberOfCellsAcrossGap {
            get {
                return ResourceManager.GetString("AmiNumberOfCellsAcrossGap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Triangle Surface Mesher.
        /// </summary>
        internal static string AmiPatchConformingTriangleSurfaceMesher {
            get {
                return ResourceManager.GetString("AmiPatchConformingTriangleSurfaceMesher", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Physics.
        /// </summary>
        internal static string AmiPhysics {
            get {
                return ResourceManager.GetString("AmiPhysics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processor Limit.
        /// </summary>
        internal static string AmiProcessorLimit {
            get {
                return ResourceManager.GetString("AmiProcessorLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proximity Minimum Size.
        /// </summary>
        internal static string AmiProximityMinimumSize {
            get {
                return ResourceManager.GetString("AmiProximityMinimumSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proximity Size Function Sources.
        /// </summary>
        internal static string AmiProximitySizeFunctionSources {
            get {
                return ResourceManager.GetString("AmiProximitySizeFunctionSources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edges.
        /// </summary>
        internal static string AmiProximitySourceEdges {
            get {
                return ResourceManager.GetString("AmiProximitySourceEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Faces.
        /// </summary>
        internal static string AmiProximitySourceFaces {
            get {
                return ResourceManager.GetString("AmiProximitySourceFaces", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Faces and Edges.
        /// </summary>
        internal static string AmiProximitySourceFacesAndEdges {
            get {
                return ResourceManager.GetString("AmiProximitySourceFacesAndEdges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quadrilateral Dominant.
        /// </summary>
        internal static string AmiQuadDomShape {
            get {
                return ResourceManager.GetString("AmiQuadDomShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Small Holes.
        /// </summary>
        internal static string AmiRemoveSmallHoles {
            get {
                return ResourceManager.GetString("AmiRemoveSmallHoles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retry on Mesh Failure.
        /// </summary>
        internal static string AmiRetryOnMeshFailure {
            get {
                return ResourceManager.GetString("AmiRetryOnMeshFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Adaptive Resolution.
        /// </summary>
        internal static string AmiSetAdaptiveResolution {
            get {
                return ResourceManager.GetString("AmiSetAdaptiveResolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Automatic Element Size.
        /// </summary>
        internal static string AmiSetAutomaticElementSize {
            get {
                return ResourceManager.GetString("AmiSetAutomaticElementSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Curvature Normal Angle.
        /// </summary>
        internal static string AmiSetCurvatureNormalAngle {
            get {
                return ResourceManager.GetString("AmiSetCurvatureNormalAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Defeaturing Tolerance.
        /// </summary>
        internal static string AmiSetDefeaturingTolerance {
            get {
                return ResourceManager.GetString("AmiSetDefeaturingTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Element Seed Size.
        /// </summary>
        internal static string AmiSetElementSeedSize {
            get {
                return ResourceManager.GetString("AmiSetElementSeedSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Element Shape.
        /// </summary>
        internal static string AmiSetElementShape {
            get {
                return ResourceManager.GetString("AmiSetElementShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Force Straight Edge Sides.
        /// </summary>
        internal static string AmiSetForceStraightEdgeSides {
            get {
                return ResourceManager.GetString("AmiSetForceStraightEdgeSides", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Growth Rate.
        /// </summary>
        internal static string AmiSetGrowthRate {
            get {
                return ResourceManager.GetString("AmiSetGrowthRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Maximum Radius to Remove.
        /// </summary>
        internal static string AmiSetHoleRemovalTolerance {
            get {
                return ResourceManager.GetString("AmiSetHoleRemovalTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Boundary Layers.
        /// </summary>
        internal static string AmiSetInflation {
            get {
                return ResourceManager.GetString("AmiSetInflation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Maximum Face Size.
        /// </summary>
        internal static string AmiSetMaximumFaceSize {
            get {
                return ResourceManager.GetString("AmiSetMaximumFaceSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Maximum Size.
        /// </summary>
        internal static string AmiSetMaximumSize {
            get {
                return ResourceManager.GetString("AmiSetMaximumSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Mesh Based Defeaturing.
        /// </summary>
        internal static string AmiSetMeshBasedDefeaturing {
            get {
                return ResourceManager.GetString("AmiSetMeshBasedDefeaturing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Face Style.
        /// </summary>
        internal static string AmiSetMeshControlFaceStyle {
            get {
                return ResourceManager.GetString("AmiSetMeshControlFaceStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Midside Nodes.
        /// </summary>
        internal static string AmiSetMidsideNodes {
            get {
                return ResourceManager.GetString("AmiSetMidsideNodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Minimum Size.
        /// </summary>
        internal static string AmiSetMinimumSize {
            get {
                return ResourceManager.GetString("AmiSetMinimumSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Number of Cells Across Gap.
        /// </summary>
        internal static string AmiSetNumberOfCellsAcrossGap {
            get {
                return ResourceManager.GetString("AmiSetNumberOfCellsAcrossGap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Triangle Surface Mesher.
        /// </summary>
        internal static string AmiSetPatchConformingTriangleSurfaceMesher {
            get {
                return ResourceManager.GetString("AmiSetPatchConformingTriangleSurfaceMesher", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Physics.
        /// </summary>
        internal static string AmiSetPhysics {
            get {
                return ResourceManager.GetString("AmiSetPhysics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Processor Limit.
        /// </summary>
        internal static string AmiSetProcessorLimit {
            get {
                return ResourceManager.GetString("AmiSetProcessorLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Proximity Minimum Size.
        /// </summary>
        internal static string AmiSetProximityMinimumSize {
            get {
                return ResourceManager.GetString("AmiSetProximityMinimumSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Proximity Size Function Sources.
        /// </summary>
        internal static string AmiSetProximitySizeFunctionSources {
            get {
                return ResourceManager.GetString("AmiSetProximitySizeFunctionSources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Remove Small Holes.
        /// </summary>
        internal static string AmiSetRemoveSmallHoles {
            get {
                return ResourceManager.GetString("AmiSetRemoveSmallHoles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Retry on Mesh Failure.
        /// </summary>
        internal static string AmiSetRetryOnMeshFailure {
            get {
                return ResourceManager.GetString("AmiSetRetryOnMeshFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Shape Checking.
        /// </summary>
        internal static string AmiSetShapeChecking {
            get {
                return ResourceManager.GetString("AmiSetShapeChecking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Midside Nodes.
        /// </summary>
        internal static string AmiSetSheetMidsideNodes {
            get {
                return ResourceManager.GetString("AmiSetSheetMidsideNodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Size Function.
        /// </summary>
        internal static string AmiSetSizeFunction {
            get {
                return ResourceManager.GetString("AmiSetSizeFunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Smoothing.
        /// </summary>
        internal static string AmiSetSmoothing {
            get {
                return ResourceManager.GetString("AmiSetSmoothing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Use All Processors.
        /// </summary>
        internal static string AmiSetUseAllProcessors {
            get {
                return ResourceManager.GetString("AmiSetUseAllProcessors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Use Fixed Size Function for Sheets.
        /// </summary>
        internal static string AmiSetUseFixedSizeFunctionForSheets {
            get {
                return ResourceManager.GetString("AmiSetUseFixedSizeFunctionForSheets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Curvature.
        /// </summary>
        internal static string AmiSFCurvature {
            get {
                return ResourceManager.GetString("AmiSFCurvature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Curvature and Proximity.
        /// </summary>
        internal static string AmiSFCurvProx {
            get {
                return ResourceManager.GetString("AmiSFCurvProx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fixed.
        /// </summary>
        internal static string AmiSFFixed {
            get {
                return ResourceManager.GetString("AmiSFFixed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proximity.
        /// </summary>
        internal static string AmiSFProximity {
            get {
                return ResourceManager.GetString("AmiSFProximity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shape Checking.
        /// </summary>
        internal static string AmiShapeChecking {
            get {
                return ResourceManager.GetString("AmiShapeChecking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        internal static string AmiSize {
            get {
                return ResourceManager.GetString("AmiSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size Function.
        /// </summary>
        internal static string AmiSizeFunction {
            get {
                return ResourceManager.GetString("AmiSizeFunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smoothing.
        /// </summary>
        internal static string AmiSmoothing {
            get {
                return ResourceManager.GetString("AmiSmoothing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solid Options.
        /// </summary>
        internal static string AmiSolidOptionsGroup {
            get {
                return ResourceManager.GetString("AmiSolidOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Structural.
        /// </summary>
        internal static string AmiStructuralPhysics {
            get {
                return ResourceManager.GetString("AmiStructuralPhysics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard Structural.
        /// </summary>
        internal static string AmiStructuralShapeCheck {
            get {
                return ResourceManager.GetString("AmiStructuralShapeCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surface Options.
        /// </summary>
        internal static string AmiSurfaceOptionsGroup {
            get {
                return ResourceManager.GetString("AmiSurfaceOptionsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tetrahedrons.
        /// </summary>
        internal static string AmiTetraShape {
            get {
                return ResourceManager.GetString("AmiTetraShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Triangles.
        /// </summary>
        internal static string AmiTriangleShape {
            get {
                return ResourceManager.GetString("AmiTriangleShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use All Processors.
        /// </summary>
        internal static string AmiUseAllProcessors {
            get {
                return ResourceManager.GetString("AmiUseAllProcessors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Fixed Size Function for Sheets.
        /// </summary>
        internal static string AmiUseFixedSizeFunctionForSheets {
            get {
                return ResourceManager.GetString("AmiUseFixedSizeFunctionForSheets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Defined.
        /// </summary>
        internal static string AmiUserDefinedMeshDefeaturing {
            get {
                return ResourceManager.GetString("AmiUserDefinedMeshDefeaturing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analysis.
        /// </summary>
        internal static string Analysis {
            get {
                return ResourceManager.GetString("Analysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analysis Mesh.
        /// </summary>
        internal static string AnalysisMeshGroup {
            get {
                return ResourceManager.GetString("AnalysisMeshGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boundary Layers.
        /// </summary>
        internal static string AnalysisMeshInflationGroup {
            get {
                return ResourceManager.GetString("AnalysisMeshInflationGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face Style.
        /// </summary>
        internal static string AnalysisMeshStyleGroup {
            get {
                return ResourceManager.GetString("AnalysisMeshStyleGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anchor Position.
        /// </summary>
        internal static string AnchorPosition {
            get {
                return ResourceManager.GetString("AnchorPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom Center.
        /// </summary>
        internal static string AnchorPositionBottomCenter {
            get {
                return ResourceManager.GetString("AnchorPositionBottomCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Center.
        /// </summary>
        internal static string AnchorPositionCenter {
            get {
                return ResourceManager.GetString("AnchorPositionCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anchor.
        /// </summary>
        internal static string AnchorPositionGroup {
            get {
                return ResourceManager.GetString("AnchorPositionGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom Left.
        /// </summary>
        internal static string AnchorPositionLeftBottom {
            get {
                return ResourceManager.GetString("AnchorPositionLeftBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left Center.
        /// </summary>
        internal static string AnchorPositionLeftCenter {
            get {
                return ResourceManager.GetString("AnchorPositionLeftCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top Left.
        /// </summary>
        internal static string AnchorPositionLeftTop {
            get {
                return ResourceManager.GetString("AnchorPositionLeftTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom Right.
        /// </summary>
        internal static string AnchorPositionRightBottom {
            get {
                return ResourceManager.GetString("AnchorPositionRightBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right Center.
        /// </summary>
        internal static string AnchorPositionRightCenter {
            get {
                return ResourceManager.GetString("AnchorPositionRightCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top Right.
        /// </summary>
        internal static string AnchorPositionRightTop {
            get {
                return ResourceManager.GetString("AnchorPositionRightTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top Center.
        /// </summary>
        internal static string AnchorPositionTopCenter {
            get {
                return ResourceManager.GetString("AnchorPositionTopCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angle.
        /// </summary>
        internal static string Angle {
            get {
                return ResourceManager.GetString("Angle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angular.
        /// </summary>
        internal static string AngularType {
            get {
                return ResourceManager.GetString("AngularType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Layers.
        /// </summary>
        internal static string AnsysInflationMaxLayers {
            get {
                return ResourceManager.GetString("AnsysInflationMaxLayers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Appearance.
        /// </summary>
        internal static string AppearanceGroup {
            get {
                return ResourceManager.GetString("AppearanceGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arc Length.
        /// </summary>
        internal static string ArcLengthType {
            get {
                return ResourceManager.GetString("ArcLengthType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Section.
        /// </summary>
        internal static string AreaCrossSection {
            get {
                return ResourceManager.GetString("AreaCrossSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ARGB.
        /// </summary>
        internal static string ARGB {
            get {
                return ResourceManager.GetString("ARGB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arrow 1 Style.
        /// </summary>
        internal static string Arrow1Style {
            get {
                return ResourceManager.GetString("Arrow1Style", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arrow 2 Style.
        /// </summary>
        internal static string Arrow2Style {
            get {
                return ResourceManager.GetString("Arrow2Style", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arrow Length.
        /// </summary>
        internal static string ArrowLength {
            get {
                return ResourceManager.GetString("ArrowLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arrow Style.
        /// </summary>
        internal static string ArrowStyle {
            get {
                return ResourceManager.GetString("ArrowStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic.
        /// </summary>
        internal static string Automatic {
            get {
                return ResourceManager.GetString("Automatic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enforce Binary Encoding.
        /// </summary>
        internal static string BarcodeAztecEnforceBinaryEncoding {
            get {
                return ResourceManager.GetString("BarcodeAztecEnforceBinaryEncoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aztec Error Correction.
        /// </summary>
        internal static string BarcodeAztecErrorCorrectionLevel {
            get {
                return ResourceManager.GetString("BarcodeAztecErrorCorrectionLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aztec.
        /// </summary>
        internal static string BarcodeAztecGroup {
            get {
                return ResourceManager.GetString("BarcodeAztecGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aztec Rune.
        /// </summary>
        internal static string BarcodeAztecRune {
            get {
                return ResourceManager.GetString("BarcodeAztecRune", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aztec Size.
        /// </summary>
        internal static string BarcodeAztecSize {
            get {
                return ResourceManager.GetString("BarcodeAztecSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Aztec Binary Encoding.
        /// </summary>
        internal static string BarcodeChangeAztecEnforceBinaryEncoding {
            get {
                return ResourceManager.GetString("BarcodeChangeAztecEnforceBinaryEncoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Aztec Error Correction Level.
        /// </summary>
        internal static string BarcodeChangeAztecErrorCorrectionLevel {
            get {
                return ResourceManager.GetString("BarcodeChangeAztecErrorCorrectionLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Aztec Rune.
        /// </summary>
        internal static string BarcodeChangeAztecRune {
            get {
                return ResourceManager.GetString("BarcodeChangeAztecRune", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Aztec Size.
        /// </summary>
        internal static string BarcodeChangeAztecSize {
            get {
                return ResourceManager.GetString("BarcodeChangeAztecSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Check Digit Method.
        /// </summary>
        internal static string BarcodeChangeBarcodeCheckDigitMethod {
            get {
                return ResourceManager.GetString("BarcodeChangeBarcodeCheckDigitMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Check Digits.
        /// </summary>
        internal static string BarcodeChangeBarcodeCheckDigits {
            get {
                return ResourceManager.GetString("BarcodeChangeBarcodeCheckDigits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Barcode Data.
        /// </summary>
        internal static string BarcodeChangeBarcodeData {
            get {
                return ResourceManager.GetString("BarcodeChangeBarcodeData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Barcode Height.
        /// </summary>
        internal static string BarcodeChangeBarcodeHeight {
            get {
                return ResourceManager.GetString("BarcodeChangeBarcodeHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Barcode Module Width.
        /// </summary>
        internal static string BarcodeChangeBarcodeModuleWidth {
            get {
                return ResourceManager.GetString("BarcodeChangeBarcodeModuleWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Barcode Type.
        /// </summary>
        internal static string BarcodeChangeBarcodeType {
            get {
                return ResourceManager.GetString("BarcodeChangeBarcodeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Barcode Width.
        /// </summary>
        internal static string BarcodeChangeBarcodeWidth {
            get {
                return ResourceManager.GetString("BarcodeChangeBarcodeWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Data Matrix Shape.
        /// </summary>
        internal static string BarcodeChangeDataMatrixRectangular {
            get {
                return ResourceManager.GetString("BarcodeChangeDataMatrixRectangular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Data Matrix Size.
        /// </summary>
        internal static string BarcodeChangeDataMatrixSize {
            get {
                return ResourceManager.GetString("BarcodeChangeDataMatrixSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change PDF417 Columns.
        /// </summary>
        internal static string BarcodeChangePDF417Columns {
            get {
                return ResourceManager.GetString("BarcodeChangePDF417Columns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change PDF417 Error Correction Level.
        /// </summary>
        internal static string BarcodeChangePDF417ErrorCorrectionLevel {
            get {
                return ResourceManager.GetString("BarcodeChangePDF417ErrorCorrectionLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change PDF417 Rows.
        /// </summary>
        internal static string BarcodeChangePDF417Rows {
            get {
                return ResourceManager.GetString("BarcodeChangePDF417Rows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change QR Code Encoding.
        /// </summary>
        internal static string BarcodeChangeQRCodeEncoding {
            get {
                return ResourceManager.GetString("BarcodeChangeQRCodeEncoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change QR Code Error Correction Level.
        /// </summary>
        internal static string BarcodeChangeQRCodeErrorCorrectionLevel {
            get {
                return ResourceManager.GetString("BarcodeChangeQRCodeErrorCorrectionLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check Digit Method.
        /// </summary>
        internal static string BarcodeCheckDigitMethod {
            get {
                return ResourceManager.GetString("BarcodeCheckDigitMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check Digits.
        /// </summary>
        internal static string BarcodeCheckDigits {
            get {
                return ResourceManager.GetString("BarcodeCheckDigits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data.
        /// </summary>
        internal static string BarcodeData {
            get {
                return ResourceManager.GetString("BarcodeData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Matrix.
        /// </summary>
        internal static string BarcodeDataMatrixGroup {
            get {
                return ResourceManager.GetString("BarcodeDataMatrixGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rectangular.
        /// </summary>
        internal static string BarcodeDataMatrixRectangular {
            get {
                return ResourceManager.GetString("BarcodeDataMatrixRectangular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Matrix Size.
        /// </summary>
        internal static string BarcodeDataMatrixSize {
            get {
                return ResourceManager.GetString("BarcodeDataMatrixSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Barcode.
        /// </summary>
        internal static string BarcodeGroup {
            get {
                return ResourceManager.GetString("BarcodeGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        internal static string BarcodeHeight {
            get {
                return ResourceManager.GetString("BarcodeHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Module Width.
        /// </summary>
        internal static string BarcodeModuleWidth {
            get {
                return ResourceManager.GetString("BarcodeModuleWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDF417 Columns.
        /// </summary>
        internal static string BarcodePDF417Columns {
            get {
                return ResourceManager.GetString("BarcodePDF417Columns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        internal static string BarcodePDF417ColumnsDefault {
            get {
                return ResourceManager.GetString("BarcodePDF417ColumnsDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDF417 Error Correction.
        /// </summary>
        internal static string BarcodePDF417ErrorCorrectionLevel {
            get {
                return ResourceManager.GetString("BarcodePDF417ErrorCorrectionLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDF417.
        /// </summary>
        internal static string BarcodePDF417Group {
            get {
                return ResourceManager.GetString("BarcodePDF417Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDF417 Rows.
        /// </summary>
        internal static string BarcodePDF417Rows {
            get {
                return ResourceManager.GetString("BarcodePDF417Rows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        internal static string BarcodePDF417RowsDefault {
            get {
                return ResourceManager.GetString("BarcodePDF417RowsDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QR Code Encoding.
        /// </summary>
        internal static string BarcodeQRCodeEncoding {
            get {
                return ResourceManager.GetString("BarcodeQRCodeEncoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QR Code Error Correction.
        /// </summary>
        internal static string BarcodeQRCodeErrorCorrectionLevel {
            get {
                return ResourceManager.GetString("BarcodeQRCodeErrorCorrectionLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QR Code.
        /// </summary>
        internal static string BarcodeQRCodeGroup {
            get {
                return ResourceManager.GetString("BarcodeQRCodeGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show or Hide Barcode Text.
        /// </summary>
        internal static string BarcodeShowOrHideBarcodeText {
            get {
                return ResourceManager.GetString("BarcodeShowOrHideBarcodeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Text.
        /// </summary>
        internal static string BarcodeShowText {
            get {
                return ResourceManager.GetString("BarcodeShowText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Barcode Type.
        /// </summary>
        internal static string BarcodeType {
            get {
                return ResourceManager.GetString("BarcodeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        internal static string BarcodeWidth {
            get {
                return ResourceManager.GetString("BarcodeWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Baseline.
        /// </summary>
        internal static string Baseline {
            get {
                return ResourceManager.GetString("Baseline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic.
        /// </summary>
        internal static string Basic {
            get {
                return ResourceManager.GetString("Basic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Centroid.
        /// </summary>
        internal static string BeamAreaCentroid {
            get {
                return ResourceManager.GetString("BeamAreaCentroid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Centroid.
        /// </summary>
        internal static string BeamCentroid {
            get {
                return ResourceManager.GetString("BeamCentroid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Centroid X.
        /// </summary>
        internal static string BeamCentroidX {
            get {
                return ResourceManager.GetString("BeamCentroidX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Centroid Y.
        /// </summary>
        internal static string BeamCentroidY {
            get {
                return ResourceManager.GetString("BeamCentroidY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beam.
        /// </summary>
        internal static string BeamGroup {
            get {
                return ResourceManager.GetString("BeamGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ixx.
        /// </summary>
        internal static string BeamIxx {
            get {
                return ResourceManager.GetString("BeamIxx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ixy.
        /// </summary>
        internal static string BeamIxy {
            get {
                return ResourceManager.GetString("BeamIxy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Iyy.
        /// </summary>
        internal static string BeamIyy {
            get {
                return ResourceManager.GetString("BeamIyy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        internal static string BeamLocation {
            get {
                return ResourceManager.GetString("BeamLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orientation.
        /// </summary>
        internal static string BeamOrientation {
            get {
                return ResourceManager.GetString("BeamOrientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area.
        /// </summary>
        internal static string BeamProfileArea {
            get {
                return ResourceManager.GetString("BeamProfileArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profile.
        /// </summary>
        internal static string BeamProfileName {
            get {
                return ResourceManager.GetString("BeamProfileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Section Properties.
        /// </summary>
        internal static string BeamPropertyCustomization {
            get {
                return ResourceManager.GetString("BeamPropertyCustomization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reversed.
        /// </summary>
        internal static string BeamReversed {
            get {
                return ResourceManager.GetString("BeamReversed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rigid.
        /// </summary>
        internal static string BeamRigid {
            get {
                return ResourceManager.GetString("BeamRigid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section Anchor.
        /// </summary>
        internal static string BeamSectionAnchor {
            get {
                return ResourceManager.GetString("BeamSectionAnchor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section Properties.
        /// </summary>
        internal static string BeamSectionPropertiesGroup {
            get {
                return ResourceManager.GetString("BeamSectionPropertiesGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shear Center.
        /// </summary>
        internal static string BeamShearCenter {
            get {
                return ResourceManager.GetString("BeamShearCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shear Center X.
        /// </summary>
        internal static string BeamShearCenterX {
            get {
                return ResourceManager.GetString("BeamShearCenterX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shear Center Y.
        /// </summary>
        internal static string BeamShearCenterY {
            get {
                return ResourceManager.GetString("BeamShearCenterY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Torsional Constant.
        /// </summary>
        internal static string BeamTorsionalConstant {
            get {
                return ResourceManager.GetString("BeamTorsionalConstant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beam Type.
        /// </summary>
        internal static string BeamType {
            get {
                return ResourceManager.GetString("BeamType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beam.
        /// </summary>
        internal static string BeamTypeBeam {
            get {
                return ResourceManager.GetString("BeamTypeBeam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cable.
        /// </summary>
        internal static string BeamTypeCable {
            get {
                return ResourceManager.GetString("BeamTypeCable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pipe.
        /// </summary>
        internal static string BeamTypePipe {
            get {
                return ResourceManager.GetString("BeamTypePipe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spring.
        /// </summary>
        internal static string BeamTypeSpring {
            get {
                return ResourceManager.GetString("BeamTypeSpring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thermal Fluid.
        /// </summary>
        internal static string BeamTypeThermalFluid {
            get {
                return ResourceManager.GetString("BeamTypeThermalFluid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Truss.
        /// </summary>
        internal static string BeamTypeTruss {
            get {
                return ResourceManager.GetString("BeamTypeTruss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warping Constant.
        /// </summary>
        internal static string BeamWarpingConstant {
            get {
                return ResourceManager.GetString("BeamWarpingConstant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bend.
        /// </summary>
        internal static string Bend {
            get {
                return ResourceManager.GetString("Bend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blocking.
        /// </summary>
        internal static string BlockingGroup {
            get {
                return ResourceManager.GetString("BlockingGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Symbol Instance.
        /// </summary>
        internal static string BlockInsertParameters {
            get {
                return ResourceManager.GetString("BlockInsertParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Symbol.
        /// </summary>
        internal static string BlockParameters {
            get {
                return ResourceManager.GetString("BlockParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Column Type.
        /// </summary>
        internal static string BomColumnType {
            get {
                return ResourceManager.GetString("BomColumnType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parts List.
        /// </summary>
        internal static string BomGroup {
            get {
                return ResourceManager.GetString("BomGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Header Position.
        /// </summary>
        internal static string BomHeaderPosition {
            get {
                return ResourceManager.GetString("BomHeaderPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom.
        /// </summary>
        internal static string BomHeaderPositionBottom {
            get {
                return ResourceManager.GetString("BomHeaderPositionBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top.
        /// </summary>
        internal static string BomHeaderPositionTop {
            get {
                return ResourceManager.GetString("BomHeaderPositionTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hidden Components.
        /// </summary>
        internal static string BomHiddenComponents {
            get {
                return ResourceManager.GetString("BomHiddenComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do Not Include.
        /// </summary>
        internal static string BomHiddenComponentsDoNotInclude {
            get {
                return ResourceManager.GetString("BomHiddenComponentsDoNotInclude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Include.
        /// </summary>
        internal static string BomHiddenComponentsInclude {
            get {
                return ResourceManager.GetString("BomHiddenComponentsInclude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        internal static string BomType {
            get {
                return ResourceManager.GetString("BomType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indented.
        /// </summary>
        internal static string BomTypeIndented {
            get {
                return ResourceManager.GetString("BomTypeIndented", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parts Only.
        /// </summary>
        internal static string BomTypePartsOnly {
            get {
                return ResourceManager.GetString("BomTypePartsOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top Level.
        /// </summary>
        internal static string BomTypeTopLevel {
            get {
                return ResourceManager.GetString("BomTypeTopLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to False.
        /// </summary>
        internal static string Boolean_False {
            get {
                return ResourceManager.GetString("Boolean_False", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to True.
        /// </summary>
        internal static string Boolean_True {
            get {
                return ResourceManager.GetString("Boolean_True", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boolean.
        /// </summary>
        internal static string BoolType {
            get {
                return ResourceManager.GetString("BoolType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Box.
        /// </summary>
        internal static string Box {
            get {
                return ResourceManager.GetString("Box", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Break Line.
        /// </summary>
        internal static string BreakLineParameters {
            get {
                return ResourceManager.GetString("BreakLineParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Body.
        /// </summary>
        internal static string ByBody {
            get {
                return ResourceManager.GetString("ByBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Color.
        /// </summary>
        internal static string ByColor {
            get {
                return ResourceManager.GetString("ByColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Increment.
        /// </summary>
        internal static string ByIncrement {
            get {
                return ResourceManager.GetString("ByIncrement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Layer.
        /// </summary>
        internal static string ByLayer {
            get {
                return ResourceManager.GetString("ByLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Number of Points.
        /// </summary>
        internal static string ByNumberOfPoints {
            get {
                return ResourceManager.GetString("ByNumberOfPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Style.
        /// </summary>
        internal static string ByStyle {
            get {
                return ResourceManager.GetString("ByStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show When One Direction Is Parallel to the Sheet.
        /// </summary>
        internal static string CarGridAllowOneDirection {
            get {
                return ResourceManager.GetString("CarGridAllowOneDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Modular Grid Display.
        /// </summary>
        internal static string CarGridChangedGridDisplay {
            get {
                return ResourceManager.GetString("CarGridChangedGridDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Car Grid Display.
        /// </summary>
        internal static string CarGridDisplay {
            get {
                return ResourceManager.GetString("CarGridDisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do Not Show.
        /// </summary>
        internal static string CarGridDoNotShow {
            get {
                return ResourceManager.GetString("CarGridDoNotShow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Balloons Around Labels.
        /// </summary>
        internal static string CarGridDrawBalloon {
            get {
                return ResourceManager.GetString("CarGridDrawBalloon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Font.
        /// </summary>
        internal static string CarGridFont {
            get {
                return ResourceManager.GetString("CarGridFont", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to B ... B.
        /// </summary>
        internal static string CarGridFormatBB {
            get {
                return ResourceManager.GetString("CarGridFormatBB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to H ... H.
        /// </summary>
        internal static string CarGridFormatHH {
            get {
                return ResourceManager.GetString("CarGridFormatHH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LB ... RB.
        /// </summary>
        internal static string CarGridFormatLBRB {
            get {
                return ResourceManager.GetString("CarGridFormatLBRB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LH ... RH.
        /// </summary>
        internal static string CarGridFormatLHRH {
            get {
                return ResourceManager.GetString("CarGridFormatLHRH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LT ... RT.
        /// </summary>
        internal static string CarGridFormatLTRT {
            get {
                return ResourceManager.GetString("CarGridFormatLTRT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to T ... T.
        /// </summary>
        internal static string CarGridFormatTT {
            get {
                return ResourceManager.GetString("CarGridFormatTT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Text Location.
        /// </summary>
        internal static string CarGridHorizontalTextLocation {
            get {
                return ResourceManager.GetString("CarGridHorizontalTextLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grid Interval.
        /// </summary>
        internal static string CarGridInterval {
            get {
                return ResourceManager.GetString("CarGridInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to One Direction.
        /// </summary>
        internal static string CarGridOneDirection {
            get {
                return ResourceManager.GetString("CarGridOneDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Car Grid.
        /// </summary>
        internal static string CarGridParams {
            get {
                return ResourceManager.GetString("CarGridParams", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} Format.
        /// </summary>
        internal static string CarGridPropertyLabelFormattingPostfix {
            get {
                return ResourceManager.GetString("CarGridPropertyLabelFormattingPostfix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Origin.
        /// </summary>
        internal static string CarGridShowOrigin {
            get {
                return ResourceManager.GetString("CarGridShowOrigin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Car Grid Text Location.
        /// </summary>
        internal static string CarGridTextPlacement {
            get {
                return ResourceManager.GetString("CarGridTextPlacement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Car Grid Baselines Only.
        /// </summary>
        internal static string CarGridToggleBaselinesOnly {
            get {
                return ResourceManager.GetString("CarGridToggleBaselinesOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Car Grid Balloons.
        /// </summary>
        internal static string CarGridToggleDrawBalloon {
            get {
                return ResourceManager.GetString("CarGridToggleDrawBalloon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Car Grid Origin.
        /// </summary>
        internal static string CarGridToggleOrigin {
            get {
                return ResourceManager.GetString("CarGridToggleOrigin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change When the Car Grid Shows.
        /// </summary>
        internal static string CarGridToggleShowCondition {
            get {
                return ResourceManager.GetString("CarGridToggleShowCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Two Directions.
        /// </summary>
        internal static string CarGridTwoDirection {
            get {
                return ResourceManager.GetString("CarGridTwoDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Text Location.
        /// </summary>
        internal static string CarGridVerticalTextLocation {
            get {
                return ResourceManager.GetString("CarGridVerticalTextLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom Margin.
        /// </summary>
        internal static string CellBottomMargin {
            get {
                return ResourceManager.GetString("CellBottomMargin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left Margin.
        /// </summary>
        internal static string CellLeftMargin {
            get {
                return ResourceManager.GetString("CellLeftMargin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right Margin.
        /// </summary>
        internal static string CellRightMargin {
            get {
                return ResourceManager.GetString("CellRightMargin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cells.
        /// </summary>
        internal static string CellsGroup {
            get {
                return ResourceManager.GetString("CellsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top Margin.
        /// </summary>
        internal static string CellTopMargin {
            get {
                return ResourceManager.GetString("CellTopMargin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Center.
        /// </summary>
        internal static string Center {
            get {
                return ResourceManager.GetString("Center", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chamfer.
        /// </summary>
        internal static string Chamfer {
            get {
                return ResourceManager.GetString("Chamfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Anchor Position.
        /// </summary>
        internal static string ChangeAnchorPosition {
            get {
                return ResourceManager.GetString("ChangeAnchorPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Angle.
        /// </summary>
        internal static string ChangeAngle {
            get {
                return ResourceManager.GetString("ChangeAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Attachment Flip.
        /// </summary>
        internal static string ChangeAttachmentFlip {
            get {
                return ResourceManager.GetString("ChangeAttachmentFlip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Baseline.
        /// </summary>
        internal static string ChangeBaseLine {
            get {
                return ResourceManager.GetString("ChangeBaseLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Bead Parameter.
        /// </summary>
        internal static string ChangeBeadParameter {
            get {
                return ResourceManager.GetString("ChangeBeadParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Tessellation Quality.
        /// </summary>
        internal static string ChangeBodyTessellationQualityCommandName {
            get {
                return ResourceManager.GetString("ChangeBodyTessellationQualityCommandName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Parts List Column Type.
        /// </summary>
        internal static string ChangeBomColumnType {
            get {
                return ResourceManager.GetString("ChangeBomColumnType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Parts List Column Value.
        /// </summary>
        internal static string ChangeBomColumnValue {
            get {
                return ResourceManager.GetString("ChangeBomColumnValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Parts List Header Position.
        /// </summary>
        internal static string ChangeBomHeaderPosition {
            get {
                return ResourceManager.GetString("ChangeBomHeaderPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Parts List Hidden Components.
        /// </summary>
        internal static string ChangeBomHiddenComponents {
            get {
                return ResourceManager.GetString("ChangeBomHiddenComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Parts List Type.
        /// </summary>
        internal static string ChangeBomType {
            get {
                return ResourceManager.GetString("ChangeBomType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Car Grid Color.
        /// </summary>
        internal static string ChangeCarGridColor {
            get {
                return ResourceManager.GetString("ChangeCarGridColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Car Grid Font.
        /// </summary>
        internal static string ChangeCarGridFontProperty {
            get {
                return ResourceManager.GetString("ChangeCarGridFontProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Car Grid Interval.
        /// </summary>
        internal static string ChangeCarGridInterval {
            get {
                return ResourceManager.GetString("ChangeCarGridInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Car Grid Label.
        /// </summary>
        internal static string ChangeCarGridLabelString {
            get {
                return ResourceManager.GetString("ChangeCarGridLabelString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Category.
        /// </summary>
        internal static string ChangeCategory {
            get {
                return ResourceManager.GetString("ChangeCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Cell Bottom Margin.
        /// </summary>
        internal static string ChangeCellBottomMargin {
            get {
                return ResourceManager.GetString("ChangeCellBottomMargin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Cell Left Margin.
        /// </summary>
        internal static string ChangeCellLeftMargin {
            get {
                return ResourceManager.GetString("ChangeCellLeftMargin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Cell Right Margin.
        /// </summary>
        internal static string ChangeCellRightMargin {
            get {
                return ResourceManager.GetString("ChangeCellRightMargin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Cell Top Margin.
        /// </summary>
        internal static string ChangeCellTopMargin {
            get {
                return ResourceManager.GetString("ChangeCellTopMargin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Circular Text Radius.
        /// </summary>
        internal static string ChangeCircularTextRadius {
            get {
                return ResourceManager.GetString("ChangeCircularTextRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Circular Text Type.
        /// </summary>
        internal static string ChangeCircularTextType {
            get {
                return ResourceManager.GetString("ChangeCircularTextType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Clipping Boundary.
        /// </summary>
        internal static string ChangeClippingBoundaryType {
            get {
                return ResourceManager.GetString("ChangeClippingBoundaryType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Color.
        /// </summary>
        internal static string ChangeColor {
            get {
                return ResourceManager.GetString("ChangeColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Construction.
        /// </summary>
        internal static string ChangeConstruction {
            get {
                return ResourceManager.GetString("ChangeConstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Content Status.
        /// </summary>
        internal static string ChangeContentStatus {
            get {
                return ResourceManager.GetString("ChangeContentStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Content Type.
        /// </summary>
        internal static string ChangeContentType {
            get {
                return ResourceManager.GetString("ChangeContentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Corner Relief Parameter.
        /// </summary>
        internal static string ChangeCornerReliefParameter {
            get {
                return ResourceManager.GetString("ChangeCornerReliefParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Space.
        /// </summary>
        internal static string ChangeCosmeticSpaceType {
            get {
                return ResourceManager.GetString("ChangeCosmeticSpaceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Creator.
        /// </summary>
        internal static string ChangeCreator {
            get {
                return ResourceManager.GetString("ChangeCreator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Section Type.
        /// </summary>
        internal static string ChangeCrossSectionType {
            get {
                return ResourceManager.GetString("ChangeCrossSectionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Datum Callout.
        /// </summary>
        internal static string ChangeDatumCalloutParameter {
            get {
                return ResourceManager.GetString("ChangeDatumCalloutParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Datum Target.
        /// </summary>
        internal static string ChangeDatumTargetParameters {
            get {
                return ResourceManager.GetString("ChangeDatumTargetParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Degrees of Freedom Constrained by Primary Datum.
        /// </summary>
        internal static string ChangeDegreesOfFreedomConstrainedByPrimary {
            get {
                return ResourceManager.GetString("ChangeDegreesOfFreedomConstrainedByPrimary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Degrees of Freedom Constrained by Secondary Datum.
        /// </summary>
        internal static string ChangeDegreesOfFreedomConstrainedBySecondary {
            get {
                return ResourceManager.GetString("ChangeDegreesOfFreedomConstrainedBySecondary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Degrees of Freedom Constrained by Tertiary Datum.
        /// </summary>
        internal static string ChangeDegreesOfFreedomConstrainedByTertiary {
            get {
                return ResourceManager.GetString("ChangeDegreesOfFreedomConstrainedByTertiary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Description.
        /// </summary>
        internal static string ChangeDescription {
            get {
                return ResourceManager.GetString("ChangeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Display Name.
        /// </summary>
        internal static string ChangeDisplayName {
            get {
                return ResourceManager.GetString("ChangeDisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Distance.
        /// </summary>
        internal static string ChangeDistance {
            get {
                return ResourceManager.GetString("ChangeDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Enclosure Type.
        /// </summary>
        internal static string ChangeEnclosureType {
            get {
                return ResourceManager.GetString("ChangeEnclosureType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Face Type.
        /// </summary>
        internal static string ChangeFaceType {
            get {
                return ResourceManager.GetString("ChangeFaceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Feedrate.
        /// </summary>
        internal static string ChangeFeedrate {
            get {
                return ResourceManager.GetString("ChangeFeedrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change First Parts List Row.
        /// </summary>
        internal static string ChangeFirstBomRow {
            get {
                return ResourceManager.GetString("ChangeFirstBomRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change First Hole Chart Row.
        /// </summary>
        internal static string ChangeFirstHoleChartRow {
            get {
                return ResourceManager.GetString("ChangeFirstHoleChartRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change First Hole Table Row.
        /// </summary>
        internal static string ChangeFirstHoleTableRow {
            get {
                return ResourceManager.GetString("ChangeFirstHoleTableRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Flag Note Minimum Width.
        /// </summary>
        internal static string ChangeFlagnoteMinimumWidth {
            get {
                return ResourceManager.GetString("ChangeFlagnoteMinimumWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Flag Note Type.
        /// </summary>
        internal static string ChangeFlagnoteType {
            get {
                return ResourceManager.GetString("ChangeFlagnoteType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Form Parameter.
        /// </summary>
        internal static string ChangeFormParameter {
            get {
                return ResourceManager.GetString("ChangeFormParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Grouping Property.
        /// </summary>
        internal static string ChangeGroupingProperty {
            get {
                return ResourceManager.GetString("ChangeGroupingProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Gusset Parameter.
        /// </summary>
        internal static string ChangeGussetParameter {
            get {
                return ResourceManager.GetString("ChangeGussetParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Hatch Angle.
        /// </summary>
        internal static string ChangeHatchAngle {
            get {
                return ResourceManager.GetString("ChangeHatchAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Hatch Offset.
        /// </summary>
        internal static string ChangeHatchPhase {
            get {
                return ResourceManager.GetString("ChangeHatchPhase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Hatch Spacing.
        /// </summary>
        internal static string ChangeHatchSpacing {
            get {
                return ResourceManager.GetString("ChangeHatchSpacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Hem Parameter.
        /// </summary>
        internal static string ChangeHemParameter {
            get {
                return ResourceManager.GetString("ChangeHemParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Hinge Parameter.
        /// </summary>
        internal static string ChangeHingeParameter {
            get {
                return ResourceManager.GetString("ChangeHingeParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Hole Chart Column Type.
        /// </summary>
        internal static string ChangeHoleChartColumnType {
            get {
                return ResourceManager.GetString("ChangeHoleChartColumnType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Hole Table Column Type.
        /// </summary>
        internal static string ChangeHoleTableColumnType {
            get {
                return ResourceManager.GetString("ChangeHoleTableColumnType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Horizontal Alignment.
        /// </summary>
        internal static string ChangeHorizontalAlignment {
            get {
                return ResourceManager.GetString("ChangeHorizontalAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Identifier.
        /// </summary>
        internal static string ChangeIdentifier {
            get {
                return ResourceManager.GetString("ChangeIdentifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Intervals per Grid Line.
        /// </summary>
        internal static string ChangeIntervalsPerGridLine {
            get {
                return ResourceManager.GetString("ChangeIntervalsPerGridLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Sheet Metal.
        /// </summary>
        internal static string ChangeIsSheetMetal {
            get {
                return ResourceManager.GetString("ChangeIsSheetMetal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Keep Aspect Ratio.
        /// </summary>
        internal static string ChangeKeepAspect {
            get {
                return ResourceManager.GetString("ChangeKeepAspect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Keywords.
        /// </summary>
        internal static string ChangeKeywords {
            get {
                return ResourceManager.GetString("ChangeKeywords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Language.
        /// </summary>
        internal static string ChangeLanguage {
            get {
                return ResourceManager.GetString("ChangeLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Last Modified By.
        /// </summary>
        internal static string ChangeLastModifiedBy {
            get {
                return ResourceManager.GetString("ChangeLastModifiedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Layout.
        /// </summary>
        internal static string ChangeLayout {
            get {
                return ResourceManager.GetString("ChangeLayout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Lock.
        /// </summary>
        internal static string ChangeLocked {
            get {
                return ResourceManager.GetString("ChangeLocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Mate Reversed.
        /// </summary>
        internal static string ChangeMateIsReversed {
            get {
                return ResourceManager.GetString("ChangeMateIsReversed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Mate Offset.
        /// </summary>
        internal static string ChangeMateOffset {
            get {
                return ResourceManager.GetString("ChangeMateOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Material Properties.
        /// </summary>
        internal static string ChangeMaterialProperties {
            get {
                return ResourceManager.GetString("ChangeMaterialProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Mirror.
        /// </summary>
        internal static string ChangeMirror {
            get {
                return ResourceManager.GetString("ChangeMirror", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Notch Parameter.
        /// </summary>
        internal static string ChangeNotchParameter {
            get {
                return ResourceManager.GetString("ChangeNotchParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Number of Parts List Rows.
        /// </summary>
        internal static string ChangeNumberOfBomRows {
            get {
                return ResourceManager.GetString("ChangeNumberOfBomRows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Number of Hole Chart Rows.
        /// </summary>
        internal static string ChangeNumberOfHoleChartRows {
            get {
                return ResourceManager.GetString("ChangeNumberOfHoleChartRows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Number of Hole Table Rows.
        /// </summary>
        internal static string ChangeNumberOfHoleTableRows {
            get {
                return ResourceManager.GetString("ChangeNumberOfHoleTableRows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Number of Sides.
        /// </summary>
        internal static string ChangeNumberOfSides {
            get {
                return ResourceManager.GetString("ChangeNumberOfSides", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Offset.
        /// </summary>
        internal static string ChangeOffset {
            get {
                return ResourceManager.GetString("ChangeOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Offset Type.
        /// </summary>
        internal static string ChangeOffsetType {
            get {
                return ResourceManager.GetString("ChangeOffsetType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Panel Bend Parameter.
        /// </summary>
        internal static string ChangePanelBendParameter {
            get {
                return ResourceManager.GetString("ChangePanelBendParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Pattern Count.
        /// </summary>
        internal static string ChangePatternCount {
            get {
                return ResourceManager.GetString("ChangePatternCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Pattern Fill Type.
        /// </summary>
        internal static string ChangePatternFillType {
            get {
                return ResourceManager.GetString("ChangePatternFillType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Pattern Margin.
        /// </summary>
        internal static string ChangePatternMargin {
            get {
                return ResourceManager.GetString("ChangePatternMargin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Pattern Offset.
        /// </summary>
        internal static string ChangePatternOffset {
            get {
                return ResourceManager.GetString("ChangePatternOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Pattern Spacing.
        /// </summary>
        internal static string ChangePatternSpacing {
            get {
                return ResourceManager.GetString("ChangePatternSpacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Periodic.
        /// </summary>
        internal static string ChangePeriodic {
            get {
                return ResourceManager.GetString("ChangePeriodic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change {0}.
        /// </summary>
        internal static string ChangeProperty {
            get {
                return ResourceManager.GetString("ChangeProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Radius.
        /// </summary>
        internal static string ChangeRadius {
            get {
                return ResourceManager.GetString("ChangeRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Revision.
        /// </summary>
        internal static string ChangeRevision {
            get {
                return ResourceManager.GetString("ChangeRevision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reverse Rotation Direction.
        /// </summary>
        internal static string ChangeRotation {
            get {
                return ResourceManager.GetString("ChangeRotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Ruler Text Height.
        /// </summary>
        internal static string ChangeRulerTextHeight {
            get {
                return ResourceManager.GetString("ChangeRulerTextHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Scale.
        /// </summary>
        internal static string ChangeScale {
            get {
                return ResourceManager.GetString("ChangeScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Section Depth.
        /// </summary>
        internal static string ChangeSectionDepth {
            get {
                return ResourceManager.GetString("ChangeSectionDepth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Share Topology.
        /// </summary>
        internal static string ChangeShareTopology {
            get {
                return ResourceManager.GetString("ChangeShareTopology", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Bead Type.
        /// </summary>
        internal static string ChangeSheetMetalBeadType {
            get {
                return ResourceManager.GetString("ChangeSheetMetalBeadType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Bend Allowance.
        /// </summary>
        internal static string ChangeSheetMetalBendAllowance {
            get {
                return ResourceManager.GetString("ChangeSheetMetalBendAllowance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Bend Angle.
        /// </summary>
        internal static string ChangeSheetMetalBendAngle {
            get {
                return ResourceManager.GetString("ChangeSheetMetalBendAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Bend Deduction.
        /// </summary>
        internal static string ChangeSheetMetalBendDeduction {
            get {
                return ResourceManager.GetString("ChangeSheetMetalBendDeduction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Bend Radius.
        /// </summary>
        internal static string ChangeSheetMetalBendRadius {
            get {
                return ResourceManager.GetString("ChangeSheetMetalBendRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Bend Relief Depth.
        /// </summary>
        internal static string ChangeSheetMetalBendReliefDepth {
            get {
                return ResourceManager.GetString("ChangeSheetMetalBendReliefDepth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Bend Relief Type.
        /// </summary>
        internal static string ChangeSheetMetalBendReliefType {
            get {
                return ResourceManager.GetString("ChangeSheetMetalBendReliefType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Bend Relief Width.
        /// </summary>
        internal static string ChangeSheetMetalBendReliefWidth {
            get {
                return ResourceManager.GetString("ChangeSheetMetalBendReliefWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Bend Steps.
        /// </summary>
        internal static string ChangeSheetMetalBendSteps {
            get {
                return ResourceManager.GetString("ChangeSheetMetalBendSteps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Bend Table.
        /// </summary>
        internal static string ChangeSheetMetalBendTable {
            get {
                return ResourceManager.GetString("ChangeSheetMetalBendTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Flatten Form Type.
        /// </summary>
        internal static string ChangeSheetMetalFlattenFormType {
            get {
                return ResourceManager.GetString("ChangeSheetMetalFlattenFormType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Gusset Type.
        /// </summary>
        internal static string ChangeSheetMetalGussetType {
            get {
                return ResourceManager.GetString("ChangeSheetMetalGussetType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Hem Bend Allowance.
        /// </summary>
        internal static string ChangeSheetMetalHemBendAllowance {
            get {
                return ResourceManager.GetString("ChangeSheetMetalHemBendAllowance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Hem Bend Deduction.
        /// </summary>
        internal static string ChangeSheetMetalHemBendDeduction {
            get {
                return ResourceManager.GetString("ChangeSheetMetalHemBendDeduction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Hem Type.
        /// </summary>
        internal static string ChangeSheetMetalHemType {
            get {
                return ResourceManager.GetString("ChangeSheetMetalHemType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Hinge Bend Allowance.
        /// </summary>
        internal static string ChangeSheetMetalHingeBendAllowance {
            get {
                return ResourceManager.GetString("ChangeSheetMetalHingeBendAllowance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Hinge Bend Deduction.
        /// </summary>
        internal static string ChangeSheetMetalHingeBendDeduction {
            get {
                return ResourceManager.GetString("ChangeSheetMetalHingeBendDeduction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Inner Radius.
        /// </summary>
        internal static string ChangeSheetMetalInnerRadius {
            get {
                return ResourceManager.GetString("ChangeSheetMetalInnerRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Joggle Angle.
        /// </summary>
        internal static string ChangeSheetMetalJoggleAngle {
            get {
                return ResourceManager.GetString("ChangeSheetMetalJoggleAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Joggle Bend Allowance.
        /// </summary>
        internal static string ChangeSheetMetalJoggleBendAllowance {
            get {
                return ResourceManager.GetString("ChangeSheetMetalJoggleBendAllowance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Joggle Bend Deduction.
        /// </summary>
        internal static string ChangeSheetMetalJoggleBendDeduction {
            get {
                return ResourceManager.GetString("ChangeSheetMetalJoggleBendDeduction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Joggle Radius.
        /// </summary>
        internal static string ChangeSheetMetalJoggleRadius {
            get {
                return ResourceManager.GetString("ChangeSheetMetalJoggleRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Junction Gap.
        /// </summary>
        internal static string ChangeSheetMetalJunctionGap {
            get {
                return ResourceManager.GetString("ChangeSheetMetalJunctionGap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Junction Type.
        /// </summary>
        internal static string ChangeSheetMetalJunctionType {
            get {
                return ResourceManager.GetString("ChangeSheetMetalJunctionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change K-Factor.
        /// </summary>
        internal static string ChangeSheetMetalKFactor {
            get {
                return ResourceManager.GetString("ChangeSheetMetalKFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change K-Factor Type.
        /// </summary>
        internal static string ChangeSheetMetalKFactorType {
            get {
                return ResourceManager.GetString("ChangeSheetMetalKFactorType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Notch Type.
        /// </summary>
        internal static string ChangeSheetMetalNotchType {
            get {
                return ResourceManager.GetString("ChangeSheetMetalNotchType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Overlap Proportion.
        /// </summary>
        internal static string ChangeSheetMetalOverlapProportion {
            get {
                return ResourceManager.GetString("ChangeSheetMetalOverlapProportion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Relief 2D Corner.
        /// </summary>
        internal static string ChangeSheetMetalRelief2DCorner {
            get {
                return ResourceManager.GetString("ChangeSheetMetalRelief2DCorner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Relief Reference.
        /// </summary>
        internal static string ChangeSheetMetalReliefReference {
            get {
                return ResourceManager.GetString("ChangeSheetMetalReliefReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Relief Type.
        /// </summary>
        internal static string ChangeSheetMetalReliefType {
            get {
                return ResourceManager.GetString("ChangeSheetMetalReliefType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Thickness.
        /// </summary>
        internal static string ChangeSheetMetalThickness {
            get {
                return ResourceManager.GetString("ChangeSheetMetalThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Vee Die Width.
        /// </summary>
        internal static string ChangeSheetMetalVeeDieWidth {
            get {
                return ResourceManager.GetString("ChangeSheetMetalVeeDieWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Groups Starting Step.
        /// </summary>
        internal static string ChangeStartGroupsFrom {
            get {
                return ResourceManager.GetString("ChangeStartGroupsFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Subdivision Render Style.
        /// </summary>
        internal static string ChangeSubDivRenderStyle {
            get {
                return ResourceManager.GetString("ChangeSubDivRenderStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Subject.
        /// </summary>
        internal static string ChangeSubject {
            get {
                return ResourceManager.GetString("ChangeSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Surface Attachment Type.
        /// </summary>
        internal static string ChangeSurfaceAttachmentType {
            get {
                return ResourceManager.GetString("ChangeSurfaceAttachmentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Surface Finish.
        /// </summary>
        internal static string ChangeSurfaceFinishType {
            get {
                return ResourceManager.GetString("ChangeSurfaceFinishType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Table Columns.
        /// </summary>
        internal static string ChangeTableColumns {
            get {
                return ResourceManager.GetString("ChangeTableColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Column Width.
        /// </summary>
        internal static string ChangeTableColumnsWidth {
            get {
                return ResourceManager.GetString("ChangeTableColumnsWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Table Rows.
        /// </summary>
        internal static string ChangeTableRows {
            get {
                return ResourceManager.GetString("ChangeTableRows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Row Height.
        /// </summary>
        internal static string ChangeTableRowsHeight {
            get {
                return ResourceManager.GetString("ChangeTableRowsHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Tab Parameter.
        /// </summary>
        internal static string ChangeTabParameter {
            get {
                return ResourceManager.GetString("ChangeTabParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Text Height.
        /// </summary>
        internal static string ChangeTextHeight {
            get {
                return ResourceManager.GetString("ChangeTextHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Text Orientation.
        /// </summary>
        internal static string ChangeTextOrientation {
            get {
                return ResourceManager.GetString("ChangeTextOrientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Thickness.
        /// </summary>
        internal static string ChangeThickness {
            get {
                return ResourceManager.GetString("ChangeThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Title.
        /// </summary>
        internal static string ChangeTitle {
            get {
                return ResourceManager.GetString("ChangeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Transparency.
        /// </summary>
        internal static string ChangeTransparency {
            get {
                return ResourceManager.GetString("ChangeTransparency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Lock Name.
        /// </summary>
        internal static string ChangeUseFileName {
            get {
                return ResourceManager.GetString("ChangeUseFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Version.
        /// </summary>
        internal static string ChangeVersion {
            get {
                return ResourceManager.GetString("ChangeVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Vertical Alignment.
        /// </summary>
        internal static string ChangeVerticalAlignment {
            get {
                return ResourceManager.GetString("ChangeVerticalAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change View Orientation.
        /// </summary>
        internal static string ChangeViewOrientation {
            get {
                return ResourceManager.GetString("ChangeViewOrientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change View Orientation Type.
        /// </summary>
        internal static string ChangeViewOrientationType {
            get {
                return ResourceManager.GetString("ChangeViewOrientationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change View Display Style.
        /// </summary>
        internal static string ChangeViewRenderingStyle {
            get {
                return ResourceManager.GetString("ChangeViewRenderingStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change View Scale.
        /// </summary>
        internal static string ChangeViewScale {
            get {
                return ResourceManager.GetString("ChangeViewScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change View Scale Type.
        /// </summary>
        internal static string ChangeViewScaleType {
            get {
                return ResourceManager.GetString("ChangeViewScaleType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Circular.
        /// </summary>
        internal static string Circular {
            get {
                return ResourceManager.GetString("Circular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Circular Text.
        /// </summary>
        internal static string CircularTextGroup {
            get {
                return ResourceManager.GetString("CircularTextGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radius.
        /// </summary>
        internal static string CircularTextRadius {
            get {
                return ResourceManager.GetString("CircularTextRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direction.
        /// </summary>
        internal static string CircularTextType {
            get {
                return ResourceManager.GetString("CircularTextType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counterclockwise.
        /// </summary>
        internal static string CircularTextTypeCCW {
            get {
                return ResourceManager.GetString("CircularTextTypeCCW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clockwise.
        /// </summary>
        internal static string CircularTextTypeCW {
            get {
                return ResourceManager.GetString("CircularTextTypeCW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string CircularTextTypeNone {
            get {
                return ResourceManager.GetString("CircularTextTypeNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clipping Boundary.
        /// </summary>
        internal static string ClippingBoundary {
            get {
                return ResourceManager.GetString("ClippingBoundary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string ClippingNone {
            get {
                return ResourceManager.GetString("ClippingNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radius.
        /// </summary>
        internal static string ClipViewRadius {
            get {
                return ResourceManager.GetString("ClipViewRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clip Selection.
        /// </summary>
        internal static string ClipViewSelection {
            get {
                return ResourceManager.GetString("ClipViewSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shape.
        /// </summary>
        internal static string ClipViewShape {
            get {
                return ResourceManager.GetString("ClipViewShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Box.
        /// </summary>
        internal static string ClipViewShapeBox {
            get {
                return ResourceManager.GetString("ClipViewShapeBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sphere.
        /// </summary>
        internal static string ClipViewShapeSphere {
            get {
                return ResourceManager.GetString("ClipViewShapeSphere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Center.
        /// </summary>
        internal static string ClipViewSphereCenter {
            get {
                return ResourceManager.GetString("ClipViewSphereCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closed.
        /// </summary>
        internal static string Closed {
            get {
                return ResourceManager.GetString("Closed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closed Blank.
        /// </summary>
        internal static string ClosedBlank {
            get {
                return ResourceManager.GetString("ClosedBlank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closed Filled.
        /// </summary>
        internal static string ClosedFilled {
            get {
                return ResourceManager.GetString("ClosedFilled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Color.
        /// </summary>
        internal static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Column Value.
        /// </summary>
        internal static string ColumnValue {
            get {
                return ResourceManager.GetString("ColumnValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Column X Offset.
        /// </summary>
        internal static string ColumnXOffset {
            get {
                return ResourceManager.GetString("ColumnXOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Column Y Offset.
        /// </summary>
        internal static string ColumnYOffset {
            get {
                return ResourceManager.GetString("ColumnYOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Component Name.
        /// </summary>
        internal static string ComponentName {
            get {
                return ResourceManager.GetString("ComponentName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Component Properties.
        /// </summary>
        internal static string ComponentProperties {
            get {
                return ResourceManager.GetString("ComponentProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cone.
        /// </summary>
        internal static string Cone {
            get {
                return ResourceManager.GetString("Cone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Constrained Degrees of Freedom.
        /// </summary>
        internal static string ConstrainedDegreesOfFreedom {
            get {
                return ResourceManager.GetString("ConstrainedDegreesOfFreedom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Construction.
        /// </summary>
        internal static string Construction {
            get {
                return ResourceManager.GetString("Construction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Whether the line is a construction line, which helps to sketch but makes no geometry..
        /// </summary>
        internal static string ConstructionHelp {
            get {
                return ResourceManager.GetString("ConstructionHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap copyToolStripButton_Image {
            get {
                return GetBitmap("copyToolStripButton_Image");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Corner.
        /// </summary>
        internal static string Corner {
            get {
                return ResourceManager.GetString("Corner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mirrored.
        /// </summary>
        internal static string CosmeticMirrored {
            get {
                return ResourceManager.GetString("CosmeticMirrored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cosmetic Space.
        /// </summary>
        internal static string CosmeticSpaceGroup {
            get {
                return ResourceManager.GetString("CosmeticSpaceGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Space.
        /// </summary>
        internal static string CosmeticSpaceType {
            get {
                return ResourceManager.GetString("CosmeticSpaceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stacked.
        /// </summary>
        internal static string CosmeticStacked {
            get {
                return ResourceManager.GetString("CosmeticStacked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Count.
        /// </summary>
        internal static string Count {
            get {
                return ResourceManager.GetString("Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cross Hatching.
        /// </summary>
        internal static string CrossHatchingGroup {
            get {
                return ResourceManager.GetString("CrossHatchingGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section.
        /// </summary>
        internal static string CrossSectionSettingsGroup {
            get {
                return ResourceManager.GetString("CrossSectionSettingsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section Type.
        /// </summary>
        internal static string CrossSectionType {
            get {
                return ResourceManager.GetString("CrossSectionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Curve Table.
        /// </summary>
        internal static string CurveTableGroup {
            get {
                return ResourceManager.GetString("CurveTableGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cushion +Axis.
        /// </summary>
        internal static string CushionAxisHigh {
            get {
                return ResourceManager.GetString("CushionAxisHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cushion -Axis.
        /// </summary>
        internal static string CushionAxisLow {
            get {
                return ResourceManager.GetString("CushionAxisLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cushion Radius.
        /// </summary>
        internal static string CushionRadius {
            get {
                return ResourceManager.GetString("CushionRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cushion +X.
        /// </summary>
        internal static string CushionXHigh {
            get {
                return ResourceManager.GetString("CushionXHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cushion -X.
        /// </summary>
        internal static string CushionXLow {
            get {
                return ResourceManager.GetString("CushionXLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cushion +Y.
        /// </summary>
        internal static string CushionYHigh {
            get {
                return ResourceManager.GetString("CushionYHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cushion -Y.
        /// </summary>
        internal static string CushionYLow {
            get {
                return ResourceManager.GetString("CushionYLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cushion +Z.
        /// </summary>
        internal static string CushionZHigh {
            get {
                return ResourceManager.GetString("CushionZHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cushion -Z.
        /// </summary>
        internal static string CushionZLow {
            get {
                return ResourceManager.GetString("CushionZLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Component Properties.
        /// </summary>
        internal static string CustomComponentProperties {
            get {
                return ResourceManager.GetString("CustomComponentProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Document Properties.
        /// </summary>
        internal static string CustomDocumentProperties {
            get {
                return ResourceManager.GetString("CustomDocumentProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Shape.
        /// </summary>
        internal static string CustomShape {
            get {
                return ResourceManager.GetString("CustomShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cylinder.
        /// </summary>
        internal static string Cylinder {
            get {
                return ResourceManager.GetString("Cylinder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cylindrical.
        /// </summary>
        internal static string Cylindrical {
            get {
                return ResourceManager.GetString("Cylindrical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date.
        /// </summary>
        internal static string DateType {
            get {
                return ResourceManager.GetString("DateType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datum Callout.
        /// </summary>
        internal static string DatumCalloutParameters {
            get {
                return ResourceManager.GetString("DatumCalloutParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Cover Curves.
        /// </summary>
        internal static string DatumChangeCoverCurves {
            get {
                return ResourceManager.GetString("DatumChangeCoverCurves", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clip Face Color.
        /// </summary>
        internal static string DatumClipFace {
            get {
                return ResourceManager.GetString("DatumClipFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cover Curves.
        /// </summary>
        internal static string DatumCoverCurves {
            get {
                return ResourceManager.GetString("DatumCoverCurves", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill.
        /// </summary>
        internal static string DatumFill {
            get {
                return ResourceManager.GetString("DatumFill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outline.
        /// </summary>
        internal static string DatumOutline {
            get {
                return ResourceManager.GetString("DatumOutline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hatch Angle.
        /// </summary>
        internal static string DatumTargetHatchAngle {
            get {
                return ResourceManager.GetString("DatumTargetHatchAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hatch Spacing.
        /// </summary>
        internal static string DatumTargetHatchSpacing {
            get {
                return ResourceManager.GetString("DatumTargetHatchSpacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datum Target.
        /// </summary>
        internal static string DatumTargetParameters {
            get {
                return ResourceManager.GetString("DatumTargetParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decimal.
        /// </summary>
        internal static string Decimal {
            get {
                return ResourceManager.GetString("Decimal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        internal static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Defining Parameter.
        /// </summary>
        internal static string DefinitionParameter {
            get {
                return ResourceManager.GetString("DefinitionParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Delete16 {
            get {
                return GetBitmap("Delete16");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Depth.
        /// </summary>
        internal static string Depth {
            get {
                return ResourceManager.GetString("Depth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description Label.
        /// </summary>
        internal static string DescriptionLabelString {
            get {
                return ResourceManager.GetString("DescriptionLabelString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detail View.
        /// </summary>
        internal static string DetailViewSettingsGroups {
            get {
                return ResourceManager.GetString("DetailViewSettingsGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diagonal.
        /// </summary>
        internal static string Diagonal {
            get {
                return ResourceManager.GetString("Diagonal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diameter.
        /// </summary>
        internal static string Diameter {
            get {
                return ResourceManager.GetString("Diameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diameter.
        /// </summary>
        internal static string DiameterType {
            get {
                return ResourceManager.GetString("DiameterType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arrows.
        /// </summary>
        internal static string DimArrowGroup {
            get {
                return ResourceManager.GetString("DimArrowGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Centroid.
        /// </summary>
        internal static string DiscoCentroid {
            get {
                return ResourceManager.GetString("DiscoCentroid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edge Length.
        /// </summary>
        internal static string DiscoEdgeLength {
            get {
                return ResourceManager.GetString("DiscoEdgeLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face Area.
        /// </summary>
        internal static string DiscoFaceArea {
            get {
                return ResourceManager.GetString("DiscoFaceArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face Midpoint.
        /// </summary>
        internal static string DiscoFaceMidPoint {
            get {
                return ResourceManager.GetString("DiscoFaceMidPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face Normal.
        /// </summary>
        internal static string DiscoFaceNormal {
            get {
                return ResourceManager.GetString("DiscoFaceNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Midpoint.
        /// </summary>
        internal static string DiscoMidpoint {
            get {
                return ResourceManager.GetString("DiscoMidpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discovery.
        /// </summary>
        internal static string DiscoPropertiesGroup {
            get {
                return ResourceManager.GetString("DiscoPropertiesGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume.
        /// </summary>
        internal static string DiscoVolume {
            get {
                return ResourceManager.GetString("DiscoVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display Name.
        /// </summary>
        internal static string DisplayName {
            get {
                return ResourceManager.GetString("DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Path.
        /// </summary>
        internal static string DocumentPath {
            get {
                return ResourceManager.GetString("DocumentPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Properties.
        /// </summary>
        internal static string DocumentProperties {
            get {
                return ResourceManager.GetString("DocumentProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Same as Parent.
        /// </summary>
        internal static string Dontcare {
            get {
                return ResourceManager.GetString("Dontcare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dot Blank.
        /// </summary>
        internal static string DotBlank {
            get {
                return ResourceManager.GetString("DotBlank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dot Closed.
        /// </summary>
        internal static string DotClosed {
            get {
                return ResourceManager.GetString("DotClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dot Filled.
        /// </summary>
        internal static string DotFilled {
            get {
                return ResourceManager.GetString("DotFilled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Double.
        /// </summary>
        internal static string Double {
            get {
                return ResourceManager.GetString("Double", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Dihedral Angle.
        /// </summary>
        internal static string EdgeDihedralMax {
            get {
                return ResourceManager.GetString("EdgeDihedralMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Dihedral Angle.
        /// </summary>
        internal static string EdgeDihedralMin {
            get {
                return ResourceManager.GetString("EdgeDihedralMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edge Offset.
        /// </summary>
        internal static string EdgeOffset {
            get {
                return ResourceManager.GetString("EdgeOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1/8.
        /// </summary>
        internal static string Eighth {
            get {
                return ResourceManager.GetString("Eighth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string EmptyHelp {
            get {
                return ResourceManager.GetString("EmptyHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enclosure.
        /// </summary>
        internal static string EnclosureGroup {
            get {
                return ResourceManager.GetString("EnclosureGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        internal static string EnclosureType {
            get {
                return ResourceManager.GetString("EnclosureType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Offset.
        /// </summary>
        internal static string EndOffset {
            get {
                return ResourceManager.GetString("EndOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the designated degrees of freedom as letters separated by commas, such as x,y,w, from those the datum constrains..
        /// </summary>
        internal static string ErrorInDesignatedDegreesOfFreedomFormat {
            get {
                return ResourceManager.GetString("ErrorInDesignatedDegreesOfFreedomFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The length must be greater than zero..
        /// </summary>
        internal static string ErrorLengthValueMustBePositive {
            get {
                return ResourceManager.GetString("ErrorLengthValueMustBePositive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Properties.
        /// </summary>
        internal static string ExecuteSetterDelegateListCommandName {
            get {
                return ResourceManager.GetString("ExecuteSetterDelegateListCommandName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum Curvature.
        /// </summary>
        internal static string FaceCurvatureMax {
            get {
                return ResourceManager.GetString("FaceCurvatureMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Curvature.
        /// </summary>
        internal static string FaceCurvatureMin {
            get {
                return ResourceManager.GetString("FaceCurvatureMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Face Type.
        /// </summary>
        internal static string FaceType {
            get {
                return ResourceManager.GetString("FaceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set the beam type of beams whose path is not a straight line..
        /// </summary>
        internal static string FailedToSetBeamType {
            get {
                return ResourceManager.GetString("FailedToSetBeamType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to False.
        /// </summary>
        internal static string False {
            get {
                return ResourceManager.GetString("False", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feedrate.
        /// </summary>
        internal static string Feedrate {
            get {
                return ResourceManager.GetString("Feedrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Properties.
        /// </summary>
        internal static string FileProperties {
            get {
                return ResourceManager.GetString("FileProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filled.
        /// </summary>
        internal static string Filled {
            get {
                return ResourceManager.GetString("Filled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Around.
        /// </summary>
        internal static string FilletWeldParamAllAround {
            get {
                return ResourceManager.GetString("FilletWeldParamAllAround", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Sides.
        /// </summary>
        internal static string FilletWeldParamNumberOfSides {
            get {
                return ResourceManager.GetString("FilletWeldParamNumberOfSides", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fillet Weld.
        /// </summary>
        internal static string FilletWeldParams {
            get {
                return ResourceManager.GetString("FilletWeldParams", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trajectory Length.
        /// </summary>
        internal static string FilletWeldParamTrajectoryLength {
            get {
                return ResourceManager.GetString("FilletWeldParamTrajectoryLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grid.
        /// </summary>
        internal static string FillPatternTypeGrid {
            get {
                return ResourceManager.GetString("FillPatternTypeGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        internal static string FillPatternTypeOffset {
            get {
                return ResourceManager.GetString("FillPatternTypeOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skewed.
        /// </summary>
        internal static string FillPatternTypeSkewed {
            get {
                return ResourceManager.GetString("FillPatternTypeSkewed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill Type.
        /// </summary>
        internal static string FillType {
            get {
                return ResourceManager.GetString("FillType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First Row.
        /// </summary>
        internal static string FirstBomRow {
            get {
                return ResourceManager.GetString("FirstBomRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteBothFlags {
            get {
                return GetBitmap("FlagnoteBothFlags");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteCircle {
            get {
                return GetBitmap("FlagnoteCircle");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteDiamond {
            get {
                return GetBitmap("FlagnoteDiamond");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flag Note.
        /// </summary>
        internal static string FlagnoteGroup {
            get {
                return ResourceManager.GetString("FlagnoteGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteHexagon {
            get {
                return GetBitmap("FlagnoteHexagon");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteLeftFlag {
            get {
                return GetBitmap("FlagnoteLeftFlag");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteLeftOblong {
            get {
                return GetBitmap("FlagnoteLeftOblong");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteLeftParallelogram {
            get {
                return GetBitmap("FlagnoteLeftParallelogram");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteLeftTriangle {
            get {
                return GetBitmap("FlagnoteLeftTriangle");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Width.
        /// </summary>
        internal static string FlagnoteMinimumWidth {
            get {
                return ResourceManager.GetString("FlagnoteMinimumWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteNota {
            get {
                return GetBitmap("FlagnoteNota");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteOblong {
            get {
                return GetBitmap("FlagnoteOblong");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteOctagon {
            get {
                return GetBitmap("FlagnoteOctagon");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnotePentagon {
            get {
                return GetBitmap("FlagnotePentagon");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteRectangle {
            get {
                return GetBitmap("FlagnoteRectangle");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteRightFlag {
            get {
                return GetBitmap("FlagnoteRightFlag");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteRightOblong {
            get {
                return GetBitmap("FlagnoteRightOblong");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteRightParallelogram {
            get {
                return GetBitmap("FlagnoteRightParallelogram");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteRightTriangle {
            get {
                return GetBitmap("FlagnoteRightTriangle");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteSquare {
            get {
                return GetBitmap("FlagnoteSquare");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap FlagnoteTriangle {
            get {
                return GetBitmap("FlagnoteTriangle");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shape.
        /// </summary>
        internal static string FlagnoteType {
            get {
                return ResourceManager.GetString("FlagnoteType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Both Flags.
        /// </summary>
        internal static string FlagnoteTypeBothFlag {
            get {
                return ResourceManager.GetString("FlagnoteTypeBothFlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Circle.
        /// </summary>
        internal static string FlagnoteTypeCircle {
            get {
                return ResourceManager.GetString("FlagnoteTypeCircle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diamond.
        /// </summary>
        internal static string FlagnoteTypeDiamond {
            get {
                return ResourceManager.GetString("FlagnoteTypeDiamond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hexagon.
        /// </summary>
        internal static string FlagnoteTypeHexagon {
            get {
                return ResourceManager.GetString("FlagnoteTypeHexagon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left Flag.
        /// </summary>
        internal static string FlagnoteTypeLeftFlag {
            get {
                return ResourceManager.GetString("FlagnoteTypeLeftFlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left Oblong.
        /// </summary>
        internal static string FlagnoteTypeLeftOblong {
            get {
                return ResourceManager.GetString("FlagnoteTypeLeftOblong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left Parallelogram.
        /// </summary>
        internal static string FlagnoteTypeLeftParallelogram {
            get {
                return ResourceManager.GetString("FlagnoteTypeLeftParallelogram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left Triangle.
        /// </summary>
        internal static string FlagnoteTypeLeftTriangle {
            get {
                return ResourceManager.GetString("FlagnoteTypeLeftTriangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string FlagnoteTypeNone {
            get {
                return ResourceManager.GetString("FlagnoteTypeNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nota.
        /// </summary>
        internal static string FlagnoteTypeNota {
            get {
                return ResourceManager.GetString("FlagnoteTypeNota", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oblong.
        /// </summary>
        internal static string FlagnoteTypeOblong {
            get {
                return ResourceManager.GetString("FlagnoteTypeOblong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Octagon.
        /// </summary>
        internal static string FlagnoteTypeOctagon {
            get {
                return ResourceManager.GetString("FlagnoteTypeOctagon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pentagon.
        /// </summary>
        internal static string FlagnoteTypePentagon {
            get {
                return ResourceManager.GetString("FlagnoteTypePentagon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rectangle.
        /// </summary>
        internal static string FlagnoteTypeRectangle {
            get {
                return ResourceManager.GetString("FlagnoteTypeRectangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right Flag.
        /// </summary>
        internal static string FlagnoteTypeRightFlag {
            get {
                return ResourceManager.GetString("FlagnoteTypeRightFlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right Oblong.
        /// </summary>
        internal static string FlagnoteTypeRightOblong {
            get {
                return ResourceManager.GetString("FlagnoteTypeRightOblong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right Parallelogram.
        /// </summary>
        internal static string FlagnoteTypeRightParallelogram {
            get {
                return ResourceManager.GetString("FlagnoteTypeRightParallelogram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right Triangle.
        /// </summary>
        internal static string FlagnoteTypeRightTriangle {
            get {
                return ResourceManager.GetString("FlagnoteTypeRightTriangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Square.
        /// </summary>
        internal static string FlagnoteTypeSquare {
            get {
                return ResourceManager.GetString("FlagnoteTypeSquare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Triangle.
        /// </summary>
        internal static string FlagnoteTypeTriangle {
            get {
                return ResourceManager.GetString("FlagnoteTypeTriangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flange.
        /// </summary>
        internal static string Flange {
            get {
                return ResourceManager.GetString("Flange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flat.
        /// </summary>
        internal static string Flat {
            get {
                return ResourceManager.GetString("Flat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flat Length.
        /// </summary>
        internal static string FlatLength {
            get {
                return ResourceManager.GetString("FlatLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Flatten.
        /// </summary>
        internal static string FlattenFormTypeNoFlatten {
            get {
                return ResourceManager.GetString("FlattenFormTypeNoFlatten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outline.
        /// </summary>
        internal static string FlattenFormTypeOutline {
            get {
                return ResourceManager.GetString("FlattenFormTypeOutline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        internal static string FlattenFormTypeRemove {
            get {
                return ResourceManager.GetString("FlattenFormTypeRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flip Symbol.
        /// </summary>
        internal static string FlipBlockInsert {
            get {
                return ResourceManager.GetString("FlipBlockInsert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flipped.
        /// </summary>
        internal static string Flipped {
            get {
                return ResourceManager.GetString("Flipped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flipped Attachment.
        /// </summary>
        internal static string FlippedAttachment {
            get {
                return ResourceManager.GetString("FlippedAttachment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flip Section.
        /// </summary>
        internal static string FlipSection {
            get {
                return ResourceManager.GetString("FlipSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Font Size.
        /// </summary>
        internal static string FontSize {
            get {
                return ResourceManager.GetString("FontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full.
        /// </summary>
        internal static string Full {
            get {
                return ResourceManager.GetString("Full", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full Overlap.
        /// </summary>
        internal static string FullOverlap {
            get {
                return ResourceManager.GetString("FullOverlap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gap.
        /// </summary>
        internal static string Gap {
            get {
                return ResourceManager.GetString("Gap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gauge {0}.
        /// </summary>
        internal static string GaugeValue {
            get {
                return ResourceManager.GetString("GaugeValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grouping Property.
        /// </summary>
        internal static string GroupingProperty {
            get {
                return ResourceManager.GetString("GroupingProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1/2.
        /// </summary>
        internal static string Half {
            get {
                return ResourceManager.GetString("Half", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hatch.
        /// </summary>
        internal static string Hatch {
            get {
                return ResourceManager.GetString("Hatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angle.
        /// </summary>
        internal static string HatchAngle {
            get {
                return ResourceManager.GetString("HatchAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exclude from Sectioning.
        /// </summary>
        internal static string HatchExclude {
            get {
                return ResourceManager.GetString("HatchExclude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill Style.
        /// </summary>
        internal static string HatchFillStyles {
            get {
                return ResourceManager.GetString("HatchFillStyles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        internal static string HatchPhase {
            get {
                return ResourceManager.GetString("HatchPhase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spacing.
        /// </summary>
        internal static string HatchSpacing {
            get {
                return ResourceManager.GetString("HatchSpacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        internal static string Height {
            get {
                return ResourceManager.GetString("Height", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rolled.
        /// </summary>
        internal static string HemRolled {
            get {
                return ResourceManager.GetString("HemRolled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simple.
        /// </summary>
        internal static string HemSimple {
            get {
                return ResourceManager.GetString("HemSimple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Teardrop.
        /// </summary>
        internal static string HemTeardrop {
            get {
                return ResourceManager.GetString("HemTeardrop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to U-Bend.
        /// </summary>
        internal static string HemUBend {
            get {
                return ResourceManager.GetString("HemUBend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hidden.
        /// </summary>
        internal static string Hidden {
            get {
                return ResourceManager.GetString("Hidden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hidden Line.
        /// </summary>
        internal static string HiddenLine {
            get {
                return ResourceManager.GetString("HiddenLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hidden Line Removed.
        /// </summary>
        internal static string HiddenLineRemoved {
            get {
                return ResourceManager.GetString("HiddenLineRemoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hole Chart.
        /// </summary>
        internal static string HoleChartGroup {
            get {
                return ResourceManager.GetString("HoleChartGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Column Type.
        /// </summary>
        internal static string HoleTableColumnType {
            get {
                return ResourceManager.GetString("HoleTableColumnType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hole Table.
        /// </summary>
        internal static string HoleTableGroup {
            get {
                return ResourceManager.GetString("HoleTableGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Alignment.
        /// </summary>
        internal static string HorizontalAlignment {
            get {
                return ResourceManager.GetString("HorizontalAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Center.
        /// </summary>
        internal static string HorizontalAlignmentCenter {
            get {
                return ResourceManager.GetString("HorizontalAlignmentCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        internal static string HorizontalAlignmentLeft {
            get {
                return ResourceManager.GetString("HorizontalAlignmentLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        internal static string HorizontalAlignmentRight {
            get {
                return ResourceManager.GetString("HorizontalAlignmentRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Icepak Property.
        /// </summary>
        internal static string IcepakChange {
            get {
                return ResourceManager.GetString("IcepakChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enclosure X Max.
        /// </summary>
        internal static string IcepakEnclosureXMax {
            get {
                return ResourceManager.GetString("IcepakEnclosureXMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enclosure X Min.
        /// </summary>
        internal static string IcepakEnclosureXMin {
            get {
                return ResourceManager.GetString("IcepakEnclosureXMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enclosure Y Max.
        /// </summary>
        internal static string IcepakEnclosureYMax {
            get {
                return ResourceManager.GetString("IcepakEnclosureYMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enclosure Y Min.
        /// </summary>
        internal static string IcepakEnclosureYMin {
            get {
                return ResourceManager.GetString("IcepakEnclosureYMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enclosure Z Max.
        /// </summary>
        internal static string IcepakEnclosureZMax {
            get {
                return ResourceManager.GetString("IcepakEnclosureZMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enclosure Z Min.
        /// </summary>
        internal static string IcepakEnclosureZMin {
            get {
                return ResourceManager.GetString("IcepakEnclosureZMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fan Case Height.
        /// </summary>
        internal static string IcepakFanCaseHeight {
            get {
                return ResourceManager.GetString("IcepakFanCaseHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fan Hub Radius.
        /// </summary>
        internal static string IcepakFanHubRadius {
            get {
                return ResourceManager.GetString("IcepakFanHubRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fan Shroud Radius.
        /// </summary>
        internal static string IcepakFanShroudRadius {
            get {
                return ResourceManager.GetString("IcepakFanShroudRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grille Free Area Ratio.
        /// </summary>
        internal static string IcepakGrilleFreeAreaRatio {
            get {
                return ResourceManager.GetString("IcepakGrilleFreeAreaRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Icepak.
        /// </summary>
        internal static string IcepakGroup {
            get {
                return ResourceManager.GetString("IcepakGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Block.
        /// </summary>
        internal static string IcepakObjectBlock {
            get {
                return ResourceManager.GetString("IcepakObjectBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enclosure.
        /// </summary>
        internal static string IcepakObjectEnclosure {
            get {
                return ResourceManager.GetString("IcepakObjectEnclosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fan.
        /// </summary>
        internal static string IcepakObjectFan {
            get {
                return ResourceManager.GetString("IcepakObjectFan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grille.
        /// </summary>
        internal static string IcepakObjectGrille {
            get {
                return ResourceManager.GetString("IcepakObjectGrille", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string IcepakObjectNone {
            get {
                return ResourceManager.GetString("IcepakObjectNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opening.
        /// </summary>
        internal static string IcepakObjectOpening {
            get {
                return ResourceManager.GetString("IcepakObjectOpening", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PCB.
        /// </summary>
        internal static string IcepakObjectPCB {
            get {
                return ResourceManager.GetString("IcepakObjectPCB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plate.
        /// </summary>
        internal static string IcepakObjectPlate {
            get {
                return ResourceManager.GetString("IcepakObjectPlate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resistance.
        /// </summary>
        internal static string IcepakObjectResistance {
            get {
                return ResourceManager.GetString("IcepakObjectResistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source.
        /// </summary>
        internal static string IcepakObjectSource {
            get {
                return ResourceManager.GetString("IcepakObjectSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Object Type.
        /// </summary>
        internal static string IcepakObjectType {
            get {
                return ResourceManager.GetString("IcepakObjectType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wall.
        /// </summary>
        internal static string IcepakObjectWall {
            get {
                return ResourceManager.GetString("IcepakObjectWall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shape.
        /// </summary>
        internal static string IcepakShape {
            get {
                return ResourceManager.GetString("IcepakShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Annular Cylinder.
        /// </summary>
        internal static string IcepakShapeAnnularCylinder {
            get {
                return ResourceManager.GetString("IcepakShapeAnnularCylinder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Annular Frustum.
        /// </summary>
        internal static string IcepakShapeAnnularFrustum {
            get {
                return ResourceManager.GetString("IcepakShapeAnnularFrustum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axis-Aligned Box.
        /// </summary>
        internal static string IcepakShapeAxisAlignedBox {
            get {
                return ResourceManager.GetString("IcepakShapeAxisAlignedBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axis-Aligned Rectangle.
        /// </summary>
        internal static string IcepakShapeAxisAlignedRectangle {
            get {
                return ResourceManager.GetString("IcepakShapeAxisAlignedRectangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Circle.
        /// </summary>
        internal static string IcepakShapeCircle {
            get {
                return ResourceManager.GetString("IcepakShapeCircle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cylinder.
        /// </summary>
        internal static string IcepakShapeCylinder {
            get {
                return ResourceManager.GetString("IcepakShapeCylinder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ellipsoid.
        /// </summary>
        internal static string IcepakShapeEllipsoid {
            get {
                return ResourceManager.GetString("IcepakShapeEllipsoid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elliptical Cylinder.
        /// </summary>
        internal static string IcepakShapeEllipticalCylinder {
            get {
                return ResourceManager.GetString("IcepakShapeEllipticalCylinder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Faceted (Coarse).
        /// </summary>
        internal static string IcepakShapeFacetedCoarse {
            get {
                return ResourceManager.GetString("IcepakShapeFacetedCoarse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Faceted (Fine).
        /// </summary>
        internal static string IcepakShapeFacetedFine {
            get {
                return ResourceManager.GetString("IcepakShapeFacetedFine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Faceted (Medium).
        /// </summary>
        internal static string IcepakShapeFacetedMedium {
            get {
                return ResourceManager.GetString("IcepakShapeFacetedMedium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Faceted (Very Coarse).
        /// </summary>
        internal static string IcepakShapeFacetedVeryCoarse {
            get {
                return ResourceManager.GetString("IcepakShapeFacetedVeryCoarse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Faceted (Very Fine).
        /// </summary>
        internal static string IcepakShapeFacetedVeryFine {
            get {
                return ResourceManager.GetString("IcepakShapeFacetedVeryFine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fan.
        /// </summary>
        internal static string IcepakShapeFan {
            get {
                return ResourceManager.GetString("IcepakShapeFan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frustum.
        /// </summary>
        internal static string IcepakShapeFrustum {
            get {
                return ResourceManager.GetString("IcepakShapeFrustum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inclined Rectangle.
        /// </summary>
        internal static string IcepakShapeInclinedRectangle {
            get {
                return ResourceManager.GetString("IcepakShapeInclinedRectangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3D Polygon.
        /// </summary>
        internal static string IcepakShapeThreeDimensionalPolygon {
            get {
                return ResourceManager.GetString("IcepakShapeThreeDimensionalPolygon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2D Polygon.
        /// </summary>
        internal static string IcepakShapeTwoDimensionalPolygon {
            get {
                return ResourceManager.GetString("IcepakShapeTwoDimensionalPolygon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        internal static string IcepakUnknown {
            get {
                return ResourceManager.GetString("IcepakUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Identity.
        /// </summary>
        internal static string Identity {
            get {
                return ResourceManager.GetString("Identity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Increment.
        /// </summary>
        internal static string Increment {
            get {
                return ResourceManager.GetString("Increment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Independent from Sheet.
        /// </summary>
        internal static string IndependentFromSheet {
            get {
                return ResourceManager.GetString("IndependentFromSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inside.
        /// </summary>
        internal static string Inside {
            get {
                return ResourceManager.GetString("Inside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intervals per Grid Line.
        /// </summary>
        internal static string IntervalsPerGridLine {
            get {
                return ResourceManager.GetString("IntervalsPerGridLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid parameter.
        /// </summary>
        internal static string InvalidParameter {
            get {
                return ResourceManager.GetString("InvalidParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The value is not valid..
        /// </summary>
        internal static string InvalidProperty {
            get {
                return ResourceManager.GetString("InvalidProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Fluid.
        /// </summary>
        internal static string IsFluid {
            get {
                return ResourceManager.GetString("IsFluid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sheet Metal.
        /// </summary>
        internal static string IsSheetMetal {
            get {
                return ResourceManager.GetString("IsSheetMetal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Constant.
        /// </summary>
        internal static string KFactorTypeConstant {
            get {
                return ResourceManager.GetString("KFactorTypeConstant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable.
        /// </summary>
        internal static string KFactorTypeVariable {
            get {
                return ResourceManager.GetString("KFactorTypeVariable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Laser Edge.
        /// </summary>
        internal static string LaserEdge {
            get {
                return ResourceManager.GetString("LaserEdge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Laser Symmetric.
        /// </summary>
        internal static string LaserSymmetric {
            get {
                return ResourceManager.GetString("LaserSymmetric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layout.
        /// </summary>
        internal static string Layout {
            get {
                return ResourceManager.GetString("Layout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leader.
        /// </summary>
        internal static string LeaderStyleGroup {
            get {
                return ResourceManager.GetString("LeaderStyleGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oblique.
        /// </summary>
        internal static string LeaderTerminatorShape_Oblique {
            get {
                return ResourceManager.GetString("LeaderTerminatorShape_Oblique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Length.
        /// </summary>
        internal static string Length {
            get {
                return ResourceManager.GetString("Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Line.
        /// </summary>
        internal static string Line {
            get {
                return ResourceManager.GetString("Line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linear.
        /// </summary>
        internal static string LinearType {
            get {
                return ResourceManager.GetString("LinearType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked to Sheet.
        /// </summary>
        internal static string LinkedToSheet {
            get {
                return ResourceManager.GetString("LinkedToSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock Name.
        /// </summary>
        internal static string LockDocumentName {
            get {
                return ResourceManager.GetString("LockDocumentName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locked.
        /// </summary>
        internal static string Locked {
            get {
                return ResourceManager.GetString("Locked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Margin.
        /// </summary>
        internal static string Margin {
            get {
                return ResourceManager.GetString("Margin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mate.
        /// </summary>
        internal static string MateGroup {
            get {
                return ResourceManager.GetString("MateGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reversed.
        /// </summary>
        internal static string MateReversed {
            get {
                return ResourceManager.GetString("MateReversed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        internal static string MaterialCopyName {
            get {
                return ResourceManager.GetString("MaterialCopyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Density.
        /// </summary>
        internal static string MaterialDensity {
            get {
                return ResourceManager.GetString("MaterialDensity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elastic Modulus.
        /// </summary>
        internal static string MaterialElasticModulus {
            get {
                return ResourceManager.GetString("MaterialElasticModulus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material.
        /// </summary>
        internal static string MaterialGroup {
            get {
                return ResourceManager.GetString("MaterialGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material Name.
        /// </summary>
        internal static string MaterialName {
            get {
                return ResourceManager.GetString("MaterialName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Poisson&#x27;s Ratio.
        /// </summary>
        internal static string MaterialPoissonsRatio {
            get {
                return ResourceManager.GetString("MaterialPoissonsRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materials added to the library..
        /// </summary>
        internal static string MaterialsAdded {
            get {
                return ResourceManager.GetString("MaterialsAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shear Modulus.
        /// </summary>
        internal static string MaterialShearModulus {
            get {
                return ResourceManager.GetString("MaterialShearModulus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materials could not be added to the library..
        /// </summary>
        internal static string MaterialsNotAdded {
            get {
                return ResourceManager.GetString("MaterialsNotAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specific Heat.
        /// </summary>
        internal static string MaterialSpecificHeat {
            get {
                return ResourceManager.GetString("MaterialSpecificHeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tensile Strength.
        /// </summary>
        internal static string MaterialTensileStrength {
            get {
                return ResourceManager.GetString("MaterialTensileStrength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thermal Conductivity.
        /// </summary>
        internal static string MaterialThermalConductivity {
            get {
                return ResourceManager.GetString("MaterialThermalConductivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Units.
        /// </summary>
        internal static string MaterialUnits {
            get {
                return ResourceManager.GetString("MaterialUnits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        internal static string MaterialValue {
            get {
                return ResourceManager.GetString("MaterialValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mate to Any Face.
        /// </summary>
        internal static string MateToAnyFace {
            get {
                return ResourceManager.GetString("MateToAnyFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mesh State.
        /// </summary>
        internal static string MeshState {
            get {
                return ResourceManager.GetString("MeshState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle.
        /// </summary>
        internal static string Middle {
            get {
                return ResourceManager.GetString("Middle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Driving Dimension.
        /// </summary>
        internal static string MidSurfaceCreateDrivingDim {
            get {
                return ResourceManager.GetString("MidSurfaceCreateDrivingDim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driving Dimension.
        /// </summary>
        internal static string MidSurfaceDrivingDim {
            get {
                return ResourceManager.GetString("MidSurfaceDrivingDim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Midsurface.
        /// </summary>
        internal static string MidsurfaceGroup {
            get {
                return ResourceManager.GetString("MidsurfaceGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 5 Characters.
        /// </summary>
        internal static string MinimumFlagnoteWidthFive {
            get {
                return ResourceManager.GetString("MinimumFlagnoteWidthFive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 4 Characters.
        /// </summary>
        internal static string MinimumFlagnoteWidthFour {
            get {
                return ResourceManager.GetString("MinimumFlagnoteWidthFour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string MinimumFlagnoteWidthNone {
            get {
                return ResourceManager.GetString("MinimumFlagnoteWidthNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 Character.
        /// </summary>
        internal static string MinimumFlagnoteWidthOne {
            get {
                return ResourceManager.GetString("MinimumFlagnoteWidthOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 6 Characters.
        /// </summary>
        internal static string MinimumFlagnoteWidthSix {
            get {
                return ResourceManager.GetString("MinimumFlagnoteWidthSix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3 Characters.
        /// </summary>
        internal static string MinimumFlagnoteWidthThree {
            get {
                return ResourceManager.GetString("MinimumFlagnoteWidthThree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2 Characters.
        /// </summary>
        internal static string MinimumFlagnoteWidthTwo {
            get {
                return ResourceManager.GetString("MinimumFlagnoteWidthTwo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum Quality.
        /// </summary>
        internal static string MinimumQuality {
            get {
                return ResourceManager.GetString("MinimumQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mirror.
        /// </summary>
        internal static string Mirror {
            get {
                return ResourceManager.GetString("Mirror", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Whether the curve is mirrored about the selected mirror line..
        /// </summary>
        internal static string MirrorHelp {
            get {
                return ResourceManager.GetString("MirrorHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mirror Note.
        /// </summary>
        internal static string MirrorNote {
            get {
                return ResourceManager.GetString("MirrorNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Misc.
        /// </summary>
        internal static string MiscGroup {
            get {
                return ResourceManager.GetString("MiscGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Modeler.
        /// </summary>
        internal static string Modeler {
            get {
                return ResourceManager.GetString("Modeler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Model Space.
        /// </summary>
        internal static string ModelSpace {
            get {
                return ResourceManager.GetString("ModelSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string NameProperty {
            get {
                return ResourceManager.GetString("NameProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Material.
        /// </summary>
        internal static string NewMaterialString {
            get {
                return ResourceManager.GetString("NewMaterialString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap newToolStripButton_Image {
            get {
                return GetBitmap("newToolStripButton_Image");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Cross Section.
        /// </summary>
        internal static string NoCrossSection {
            get {
                return ResourceManager.GetString("NoCrossSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Fill.
        /// </summary>
        internal static string NoFill {
            get {
                return ResourceManager.GetString("NoFill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        internal static string NominalThreadCustomOffset {
            get {
                return ResourceManager.GetString("NominalThreadCustomOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thread.
        /// </summary>
        internal static string NominalThreadGroup {
            get {
                return ResourceManager.GetString("NominalThreadGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Series.
        /// </summary>
        internal static string NominalThreadStandardSeries {
            get {
                return ResourceManager.GetString("NominalThreadStandardSeries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        internal static string NominalThreadStandardSize {
            get {
                return ResourceManager.GetString("NominalThreadStandardSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Outline.
        /// </summary>
        internal static string NoOutline {
            get {
                return ResourceManager.GetString("NoOutline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Overlap.
        /// </summary>
        internal static string NoOverlap {
            get {
                return ResourceManager.GetString("NoOverlap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal to Chamfer.
        /// </summary>
        internal static string NormalToChamfer {
            get {
                return ResourceManager.GetString("NormalToChamfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Asymmetric Bevel.
        /// </summary>
        internal static string NotchAsymmetricBevel {
            get {
                return ResourceManager.GetString("NotchAsymmetricBevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radius.
        /// </summary>
        internal static string NotchRadius {
            get {
                return ResourceManager.GetString("NotchRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rectangular.
        /// </summary>
        internal static string NotchRectangular {
            get {
                return ResourceManager.GetString("NotchRectangular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Square.
        /// </summary>
        internal static string NotchSquare {
            get {
                return ResourceManager.GetString("NotchSquare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Symmetric Bevel.
        /// </summary>
        internal static string NotchSymmetricBevel {
            get {
                return ResourceManager.GetString("NotchSymmetricBevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not computed.
        /// </summary>
        internal static string NotComputed {
            get {
                return ResourceManager.GetString("NotComputed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number Items Sequentially.
        /// </summary>
        internal static string NumberItemsSequentially {
            get {
                return ResourceManager.GetString("NumberItemsSequentially", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Rows.
        /// </summary>
        internal static string NumberOfBomRows {
            get {
                return ResourceManager.GetString("NumberOfBomRows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Callouts.
        /// </summary>
        internal static string NumberOfCallouts {
            get {
                return ResourceManager.GetString("NumberOfCallouts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Corner Nodes.
        /// </summary>
        internal static string NumberOfCornerNodes {
            get {
                return ResourceManager.GetString("NumberOfCornerNodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Elements.
        /// </summary>
        internal static string NumberOfElements {
            get {
                return ResourceManager.GetString("NumberOfElements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Free Blocks.
        /// </summary>
        internal static string NumberOfFreeBlocks {
            get {
                return ResourceManager.GetString("NumberOfFreeBlocks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Mapped Blocks.
        /// </summary>
        internal static string NumberOfMappedBlocks {
            get {
                return ResourceManager.GetString("NumberOfMappedBlocks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Nodes.
        /// </summary>
        internal static string NumberOfNodes {
            get {
                return ResourceManager.GetString("NumberOfNodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Points.
        /// </summary>
        internal static string NumberOfPoints {
            get {
                return ResourceManager.GetString("NumberOfPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Sides.
        /// </summary>
        internal static string NumberOfSides {
            get {
                return ResourceManager.GetString("NumberOfSides", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of sides of the polygon, from 3 to 64..
        /// </summary>
        internal static string NumberOfSidesHelp {
            get {
                return ResourceManager.GetString("NumberOfSidesHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Swept Blocks.
        /// </summary>
        internal static string NumberOfSweptBlocks {
            get {
                return ResourceManager.GetString("NumberOfSweptBlocks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number.
        /// </summary>
        internal static string NumberType {
            get {
                return ResourceManager.GetString("NumberType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oblong.
        /// </summary>
        internal static string Oblong {
            get {
                return ResourceManager.GetString("Oblong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        internal static string Offset {
            get {
                return ResourceManager.GetString("Offset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset Type.
        /// </summary>
        internal static string OffsetType {
            get {
                return ResourceManager.GetString("OffsetType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom.
        /// </summary>
        internal static string OffsetTypeBottom {
            get {
                return ResourceManager.GetString("OffsetTypeBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle.
        /// </summary>
        internal static string OffsetTypeMiddle {
            get {
                return ResourceManager.GetString("OffsetTypeMiddle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top.
        /// </summary>
        internal static string OffsetTypeTop {
            get {
                return ResourceManager.GetString("OffsetTypeTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1/128.
        /// </summary>
        internal static string OneHundredTwentyEighth {
            get {
                return ResourceManager.GetString("OneHundredTwentyEighth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only Plane Is Needed.
        /// </summary>
        internal static string OnlyPlaneIsNeeded {
            get {
                return ResourceManager.GetString("OnlyPlaneIsNeeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only Point Is Needed.
        /// </summary>
        internal static string OnlyPointIsNeeded {
            get {
                return ResourceManager.GetString("OnlyPointIsNeeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only Straight Line Is Needed.
        /// </summary>
        internal static string OnlyStraightLineIsNeeded {
            get {
                return ResourceManager.GetString("OnlyStraightLineIsNeeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        internal static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orientation.
        /// </summary>
        internal static string Orientation {
            get {
                return ResourceManager.GetString("Orientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orientation Constraint Only.
        /// </summary>
        internal static string OrientationConstraintOnly {
            get {
                return ResourceManager.GetString("OrientationConstraintOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orientation Settings.
        /// </summary>
        internal static string OrientationSettingsGroup {
            get {
                return ResourceManager.GetString("OrientationSettingsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orientation Type.
        /// </summary>
        internal static string OrientationType {
            get {
                return ResourceManager.GetString("OrientationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auxiliary.
        /// </summary>
        internal static string OrientationTypeAuxiliary {
            get {
                return ResourceManager.GetString("OrientationTypeAuxiliary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auxiliary from {0}.
        /// </summary>
        internal static string OrientationTypeAuxiliaryFromView {
            get {
                return ResourceManager.GetString("OrientationTypeAuxiliaryFromView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auxiliary from {0} on {1}.
        /// </summary>
        internal static string OrientationTypeAuxiliaryFromViewOnSheet {
            get {
                return ResourceManager.GetString("OrientationTypeAuxiliaryFromViewOnSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detail.
        /// </summary>
        internal static string OrientationTypeDetailed {
            get {
                return ResourceManager.GetString("OrientationTypeDetailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detail of {0}.
        /// </summary>
        internal static string OrientationTypeDetailedFromView {
            get {
                return ResourceManager.GetString("OrientationTypeDetailedFromView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detail of {0} on {1}.
        /// </summary>
        internal static string OrientationTypeDetailedFromViewOnSheet {
            get {
                return ResourceManager.GetString("OrientationTypeDetailedFromViewOnSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked.
        /// </summary>
        internal static string OrientationTypeLinked {
            get {
                return ResourceManager.GetString("OrientationTypeLinked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked to {0}.
        /// </summary>
        internal static string OrientationTypeLinkedFromView {
            get {
                return ResourceManager.GetString("OrientationTypeLinkedFromView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linked to {0} on {1}.
        /// </summary>
        internal static string OrientationTypeLinkedFromViewOnSheet {
            get {
                return ResourceManager.GetString("OrientationTypeLinkedFromViewOnSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other Face.
        /// </summary>
        internal static string OtherFace {
            get {
                return ResourceManager.GetString("OtherFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Outside.
        /// </summary>
        internal static string Outside {
            get {
                return ResourceManager.GetString("Outside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partial, One-Sided.
        /// </summary>
        internal static string PartialOneSided {
            get {
                return ResourceManager.GetString("PartialOneSided", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partial Overlap.
        /// </summary>
        internal static string PartialOverlap {
            get {
                return ResourceManager.GetString("PartialOverlap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Partial, Two-Sided.
        /// </summary>
        internal static string PartialTwoSided {
            get {
                return ResourceManager.GetString("PartialTwoSided", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pattern Layout.
        /// </summary>
        internal static string PatternLayoutGroup {
            get {
                return ResourceManager.GetString("PatternLayoutGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Periodic.
        /// </summary>
        internal static string Periodic {
            get {
                return ResourceManager.GetString("Periodic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pinned.
        /// </summary>
        internal static string Pinned {
            get {
                return ResourceManager.GetString("Pinned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aligned.
        /// </summary>
        internal static string PlacementAligned {
            get {
                return ResourceManager.GetString("PlacementAligned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aligned to {0}.
        /// </summary>
        internal static string PlacementAlignedToView {
            get {
                return ResourceManager.GetString("PlacementAlignedToView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Independent.
        /// </summary>
        internal static string PlacementIndependent {
            get {
                return ResourceManager.GetString("PlacementIndependent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plane.
        /// </summary>
        internal static string Plane {
            get {
                return ResourceManager.GetString("Plane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point.
        /// </summary>
        internal static string Point {
            get {
                return ResourceManager.GetString("Point", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point Size.
        /// </summary>
        internal static string PointSize {
            get {
                return ResourceManager.GetString("PointSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Point.
        /// </summary>
        internal static string PointType {
            get {
                return ResourceManager.GetString("PointType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Primary Datum.
        /// </summary>
        internal static string PrimaryDatumGroup {
            get {
                return ResourceManager.GetString("PrimaryDatumGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Projected View.
        /// </summary>
        internal static string ProjectedViewParametersGroup {
            get {
                return ResourceManager.GetString("ProjectedViewParametersGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Punch.
        /// </summary>
        internal static string Punch {
            get {
                return ResourceManager.GetString("Punch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1/4.
        /// </summary>
        internal static string Quarter {
            get {
                return ResourceManager.GetString("Quarter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radial.
        /// </summary>
        internal static string RadialType {
            get {
                return ResourceManager.GetString("RadialType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radius.
        /// </summary>
        internal static string Radius {
            get {
                return ResourceManager.GetString("Radius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The radius of the round, or the setback of the chamfer, in the document&#x27;s length units..
        /// </summary>
        internal static string RadiusHelp {
            get {
                return ResourceManager.GetString("RadiusHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rectangular.
        /// </summary>
        internal static string Rectangular {
            get {
                return ResourceManager.GetString("Rectangular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced.
        /// </summary>
        internal static string RefImageAdvanced {
            get {
                return ResourceManager.GetString("RefImageAdvanced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Advanced Settings.
        /// </summary>
        internal static string RefImageAdvancedSettings {
            get {
                return ResourceManager.GetString("RefImageAdvancedSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keep Aspect Ratio.
        /// </summary>
        internal static string RefImageKeepAspect {
            get {
                return ResourceManager.GetString("RefImageKeepAspect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        internal static string RefImageLocation {
            get {
                return ResourceManager.GetString("RefImageLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location and Size.
        /// </summary>
        internal static string RefImageLocationAndSize {
            get {
                return ResourceManager.GetString("RefImageLocationAndSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locked.
        /// </summary>
        internal static string RefImageLocked {
            get {
                return ResourceManager.GetString("RefImageLocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        internal static string RefImageSize {
            get {
                return ResourceManager.GetString("RefImageSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opacity.
        /// </summary>
        internal static string RefImageTransparency {
            get {
                return ResourceManager.GetString("RefImageTransparency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Refresh {
            get {
                return GetBitmap("Refresh");
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Rename16 {
            get {
                return GetBitmap("Rename16");
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename Section.
        /// </summary>
        internal static string RenameSection {
            get {
                return ResourceManager.GetString("RenameSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display Style.
        /// </summary>
        internal static string RenderingMode {
            get {
                return ResourceManager.GetString("RenderingMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display.
        /// </summary>
        internal static string RenderSettingsGroup {
            get {
                return ResourceManager.GetString("RenderSettingsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rip.
        /// </summary>
        internal static string Rip {
            get {
                return ResourceManager.GetString("Rip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Root Part.
        /// </summary>
        internal static string RootPartName {
            get {
                return ResourceManager.GetString("RootPartName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rotation.
        /// </summary>
        internal static string Rotation {
            get {
                return ResourceManager.GetString("Rotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Round.
        /// </summary>
        internal static string Round {
            get {
                return ResourceManager.GetString("Round", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rounded.
        /// </summary>
        internal static string Rounded {
            get {
                return ResourceManager.GetString("Rounded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Round Radius.
        /// </summary>
        internal static string RoundRadius {
            get {
                return ResourceManager.GetString("RoundRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rows and Columns.
        /// </summary>
        internal static string RowsAndColumnsGroup {
            get {
                return ResourceManager.GetString("RowsAndColumnsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row X Offset.
        /// </summary>
        internal static string RowXOffset {
            get {
                return ResourceManager.GetString("RowXOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row Y Offset.
        /// </summary>
        internal static string RowYOffset {
            get {
                return ResourceManager.GetString("RowYOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ruler Text Height.
        /// </summary>
        internal static string RulerTextHeight {
            get {
                return ResourceManager.GetString("RulerTextHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Same as first.
        /// </summary>
        internal static string SameAsFirst {
            get {
                return ResourceManager.GetString("SameAsFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Same as Original.
        /// </summary>
        internal static string SameAsOriginal {
            get {
                return ResourceManager.GetString("SameAsOriginal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale Settings.
        /// </summary>
        internal static string ScaleSettingsGroup {
            get {
                return ResourceManager.GetString("ScaleSettingsGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale Type.
        /// </summary>
        internal static string ScaleType {
            get {
                return ResourceManager.GetString("ScaleType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scale.
        /// </summary>
        internal static string ScaleValue {
            get {
                return ResourceManager.GetString("ScaleValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search Range.
        /// </summary>
        internal static string SearchRange {
            get {
                return ResourceManager.GetString("SearchRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Secondary Datum.
        /// </summary>
        internal static string SecondaryDatumGroup {
            get {
                return ResourceManager.GetString("SecondaryDatumGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Section Name.
        /// </summary>
        internal static string SectionName {
            get {
                return ResourceManager.GetString("SectionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setback #1.
        /// </summary>
        internal static string Setback1 {
            get {
                return ResourceManager.GetString("Setback1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setback #2.
        /// </summary>
        internal static string Setback2 {
            get {
                return ResourceManager.GetString("Setback2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Beam Orientation.
        /// </summary>
        internal static string SetBeamOrientation {
            get {
                return ResourceManager.GetString("SetBeamOrientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Beam Profile.
        /// </summary>
        internal static string SetBeamProfileName {
            get {
                return ResourceManager.GetString("SetBeamProfileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Beam Reversed.
        /// </summary>
        internal static string SetBeamReversed {
            get {
                return ResourceManager.GetString("SetBeamReversed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Beam Rigid.
        /// </summary>
        internal static string SetBeamRigid {
            get {
                return ResourceManager.GetString("SetBeamRigid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Beam Section Anchor.
        /// </summary>
        internal static string SetBeamSectionAnchor {
            get {
                return ResourceManager.GetString("SetBeamSectionAnchor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Beam Type.
        /// </summary>
        internal static string SetBeamType {
            get {
                return ResourceManager.GetString("SetBeamType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Spot Weld Defining Parameter.
        /// </summary>
        internal static string SetDefiningParameterForSpotWeld {
            get {
                return ResourceManager.GetString("SetDefiningParameterForSpotWeld", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Mesh Control Size.
        /// </summary>
        internal static string SetMeshControlSize {
            get {
                return ResourceManager.GetString("SetMeshControlSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Spot Weld Edge Offset.
        /// </summary>
        internal static string SetSpotWeldEdgeOffset {
            get {
                return ResourceManager.GetString("SetSpotWeldEdgeOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Spot Weld End Offset.
        /// </summary>
        internal static string SetSpotWeldEndOffset {
            get {
                return ResourceManager.GetString("SetSpotWeldEndOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Spot Weld Increment.
        /// </summary>
        internal static string SetSpotWeldIncrement {
            get {
                return ResourceManager.GetString("SetSpotWeldIncrement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Spot Weld Number of Points.
        /// </summary>
        internal static string SetSpotWeldNumberOfPoints {
            get {
                return ResourceManager.GetString("SetSpotWeldNumberOfPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Spot Weld Search Range.
        /// </summary>
        internal static string SetSpotWeldSearchRange {
            get {
                return ResourceManager.GetString("SetSpotWeldSearchRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Spot Weld Start Offset.
        /// </summary>
        internal static string SetSpotWeldStartOffset {
            get {
                return ResourceManager.GetString("SetSpotWeldStartOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shaded.
        /// </summary>
        internal static string Shaded {
            get {
                return ResourceManager.GetString("Shaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shape.
        /// </summary>
        internal static string Shape {
            get {
                return ResourceManager.GetString("Shape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share Topology.
        /// </summary>
        internal static string ShareTopology {
            get {
                return ResourceManager.GetString("ShareTopology", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Groups.
        /// </summary>
        internal static string ShareTopologyGroups {
            get {
                return ResourceManager.GetString("ShareTopologyGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge.
        /// </summary>
        internal static string ShareTopologyMerge {
            get {
                return ResourceManager.GetString("ShareTopologyMerge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string ShareTopologyNone {
            get {
                return ResourceManager.GetString("ShareTopologyNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share.
        /// </summary>
        internal static string ShareTopologyShare {
            get {
                return ResourceManager.GetString("ShareTopologyShare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sharp.
        /// </summary>
        internal static string Sharp {
            get {
                return ResourceManager.GetString("Sharp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bead Type.
        /// </summary>
        internal static string SheetMetalBeadType {
            get {
                return ResourceManager.GetString("SheetMetalBeadType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bend Allowance.
        /// </summary>
        internal static string SheetMetalBendAllowance {
            get {
                return ResourceManager.GetString("SheetMetalBendAllowance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bend Angle.
        /// </summary>
        internal static string SheetMetalBendAngle {
            get {
                return ResourceManager.GetString("SheetMetalBendAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bend Deduction.
        /// </summary>
        internal static string SheetMetalBendDeduction {
            get {
                return ResourceManager.GetString("SheetMetalBendDeduction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bend Relief Depth.
        /// </summary>
        internal static string SheetMetalBendReliefDepth {
            get {
                return ResourceManager.GetString("SheetMetalBendReliefDepth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bend Relief Type.
        /// </summary>
        internal static string SheetMetalBendReliefType {
            get {
                return ResourceManager.GetString("SheetMetalBendReliefType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bend Relief Width.
        /// </summary>
        internal static string SheetMetalBendReliefWidth {
            get {
                return ResourceManager.GetString("SheetMetalBendReliefWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bend Steps.
        /// </summary>
        internal static string SheetMetalBendSteps {
            get {
                return ResourceManager.GetString("SheetMetalBendSteps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bend Table.
        /// </summary>
        internal static string SheetMetalBendTablePropertyLabel {
            get {
                return ResourceManager.GetString("SheetMetalBendTablePropertyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Flatten Form Type.
        /// </summary>
        internal static string SheetMetalFlattenFormPropertyLabel {
            get {
                return ResourceManager.GetString("SheetMetalFlattenFormPropertyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form Parameters.
        /// </summary>
        internal static string SheetMetalFormParametersGroup {
            get {
                return ResourceManager.GetString("SheetMetalFormParametersGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form Shape.
        /// </summary>
        internal static string SheetMetalFormShape {
            get {
                return ResourceManager.GetString("SheetMetalFormShape", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Form Type.
        /// </summary>
        internal static string SheetMetalFormType {
            get {
                return ResourceManager.GetString("SheetMetalFormType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sheet Metal.
        /// </summary>
        internal static string SheetMetalGroup {
            get {
                return ResourceManager.GetString("SheetMetalGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angle.
        /// </summary>
        internal static string SheetMetalGussetAngle {
            get {
                return ResourceManager.GetString("SheetMetalGussetAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Depth.
        /// </summary>
        internal static string SheetMetalGussetDepth {
            get {
                return ResourceManager.GetString("SheetMetalGussetDepth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radius.
        /// </summary>
        internal static string SheetMetalGussetRadius {
            get {
                return ResourceManager.GetString("SheetMetalGussetRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Round Radius.
        /// </summary>
        internal static string SheetMetalGussetRoundRadius {
            get {
                return ResourceManager.GetString("SheetMetalGussetRoundRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gusset Type.
        /// </summary>
        internal static string SheetMetalGussetType {
            get {
                return ResourceManager.GetString("SheetMetalGussetType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        internal static string SheetMetalGussetWidth {
            get {
                return ResourceManager.GetString("SheetMetalGussetWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hem Type.
        /// </summary>
        internal static string SheetMetalHemType {
            get {
                return ResourceManager.GetString("SheetMetalHemType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End Play.
        /// </summary>
        internal static string SheetMetalHingeEndPlay {
            get {
                return ResourceManager.GetString("SheetMetalHingeEndPlay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Knuckle Length.
        /// </summary>
        internal static string SheetMetalHingeKnuckleLength {
            get {
                return ResourceManager.GetString("SheetMetalHingeKnuckleLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paint Clearance.
        /// </summary>
        internal static string SheetMetalHingePaintClearance {
            get {
                return ResourceManager.GetString("SheetMetalHingePaintClearance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pin Diameter.
        /// </summary>
        internal static string SheetMetalHingePinDiameter {
            get {
                return ResourceManager.GetString("SheetMetalHingePinDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pitch.
        /// </summary>
        internal static string SheetMetalHingePitch {
            get {
                return ResourceManager.GetString("SheetMetalHingePitch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inner Radius.
        /// </summary>
        internal static string SheetMetalInnerRadius {
            get {
                return ResourceManager.GetString("SheetMetalInnerRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        internal static string SheetMetalInnerRadiusValue {
            get {
                return ResourceManager.GetString("SheetMetalInnerRadiusValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The K-factor should be greater than 0 and at most 0.5..
        /// </summary>
        internal static string SheetMetalInvalidKFactorValue {
            get {
                return ResourceManager.GetString("SheetMetalInvalidKFactorValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angle.
        /// </summary>
        internal static string SheetMetalJoggleAngle {
            get {
                return ResourceManager.GetString("SheetMetalJoggleAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        internal static string SheetMetalJoggleHeight {
            get {
                return ResourceManager.GetString("SheetMetalJoggleHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Junction Gap.
        /// </summary>
        internal static string SheetMetalJunctionGap {
            get {
                return ResourceManager.GetString("SheetMetalJunctionGap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Junction Type.
        /// </summary>
        internal static string SheetMetalJunctionType {
            get {
                return ResourceManager.GetString("SheetMetalJunctionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to K-Factor (for R=T).
        /// </summary>
        internal static string SheetMetalKFactor {
            get {
                return ResourceManager.GetString("SheetMetalKFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to K-Factor Type.
        /// </summary>
        internal static string SheetMetalKFactorType {
            get {
                return ResourceManager.GetString("SheetMetalKFactorType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notch Type.
        /// </summary>
        internal static string SheetMetalNotchType {
            get {
                return ResourceManager.GetString("SheetMetalNotchType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overlap Proportion.
        /// </summary>
        internal static string SheetMetalOverlapProportion {
            get {
                return ResourceManager.GetString("SheetMetalOverlapProportion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2D Corner.
        /// </summary>
        internal static string SheetMetalRelief2DCorner {
            get {
                return ResourceManager.GetString("SheetMetalRelief2DCorner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diameter.
        /// </summary>
        internal static string SheetMetalReliefDiameter {
            get {
                return ResourceManager.GetString("SheetMetalReliefDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        internal static string SheetMetalReliefHeight {
            get {
                return ResourceManager.GetString("SheetMetalReliefHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L1.
        /// </summary>
        internal static string SheetMetalReliefL1 {
            get {
                return ResourceManager.GetString("SheetMetalReliefL1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L2.
        /// </summary>
        internal static string SheetMetalReliefL2 {
            get {
                return ResourceManager.GetString("SheetMetalReliefL2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offset.
        /// </summary>
        internal static string SheetMetalReliefOffset {
            get {
                return ResourceManager.GetString("SheetMetalReliefOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reference.
        /// </summary>
        internal static string SheetMetalReliefReference {
            get {
                return ResourceManager.GetString("SheetMetalReliefReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relief Type.
        /// </summary>
        internal static string SheetMetalReliefType {
            get {
                return ResourceManager.GetString("SheetMetalReliefType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        internal static string SheetMetalReliefWidth {
            get {
                return ResourceManager.GetString("SheetMetalReliefWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chamfer Distance.
        /// </summary>
        internal static string SheetMetalTabChamferDistance {
            get {
                return ResourceManager.GetString("SheetMetalTabChamferDistance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Side Clearance.
        /// </summary>
        internal static string SheetMetalTabClearance1 {
            get {
                return ResourceManager.GetString("SheetMetalTabClearance1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Depth Clearance.
        /// </summary>
        internal static string SheetMetalTabClearance2 {
            get {
                return ResourceManager.GetString("SheetMetalTabClearance2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overlap.
        /// </summary>
        internal static string SheetMetalTabOverlap {
            get {
                return ResourceManager.GetString("SheetMetalTabOverlap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Space.
        /// </summary>
        internal static string SheetMetalTabSpace {
            get {
                return ResourceManager.GetString("SheetMetalTabSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thickness.
        /// </summary>
        internal static string SheetMetalThickness {
            get {
                return ResourceManager.GetString("SheetMetalThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thickness Ratio.
        /// </summary>
        internal static string SheetMetalThicknessRatioText {
            get {
                return ResourceManager.GetString("SheetMetalThicknessRatioText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vee Die Width.
        /// </summary>
        internal static string SheetMetalVeeDieWidth {
            get {
                return ResourceManager.GetString("SheetMetalVeeDieWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Baselines Only.
        /// </summary>
        internal static string ShowbaselinesOnly {
            get {
                return ResourceManager.GetString("ShowbaselinesOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Car Grid Description.
        /// </summary>
        internal static string ShowCarGridDescription {
            get {
                return ResourceManager.GetString("ShowCarGridDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Points.
        /// </summary>
        internal static string ShowPoints {
            get {
                return ResourceManager.GetString("ShowPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Projected View Label.
        /// </summary>
        internal static string ShowProjectedViewLabel {
            get {
                return ResourceManager.GetString("ShowProjectedViewLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Projection Arrow.
        /// </summary>
        internal static string ShowProjectionArrow {
            get {
                return ResourceManager.GetString("ShowProjectionArrow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show View Space Annotations.
        /// </summary>
        internal static string ShowViewSpaceAnnotations {
            get {
                return ResourceManager.GetString("ShowViewSpaceAnnotations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Single.
        /// </summary>
        internal static string Single {
            get {
                return ResourceManager.GetString("Single", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1/16.
        /// </summary>
        internal static string Sixteenth {
            get {
                return ResourceManager.GetString("Sixteenth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1/64.
        /// </summary>
        internal static string SixtyFourth {
            get {
                return ResourceManager.GetString("SixtyFourth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        internal static string Size {
            get {
                return ResourceManager.GetString("Size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The color of the sketch curve..
        /// </summary>
        internal static string SketchColorHelp {
            get {
                return ResourceManager.GetString("SketchColorHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smart.
        /// </summary>
        internal static string Smart {
            get {
                return ResourceManager.GetString("Smart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Smooth.
        /// </summary>
        internal static string Smooth {
            get {
                return ResourceManager.GetString("Smooth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sphere.
        /// </summary>
        internal static string Sphere {
            get {
                return ResourceManager.GetString("Sphere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The spot weld could not be generated with these parameters..
        /// </summary>
        internal static string SpotWeldGenerationWarning {
            get {
                return ResourceManager.GetString("SpotWeldGenerationWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spot Weld.
        /// </summary>
        internal static string SpotWeldParams {
            get {
                return ResourceManager.GetString("SpotWeldParams", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This change would keep the spot weld from being generated..
        /// </summary>
        internal static string SpotWeldPreventGenerationErrorWarning {
            get {
                return ResourceManager.GetString("SpotWeldPreventGenerationErrorWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Square.
        /// </summary>
        internal static string Square {
            get {
                return ResourceManager.GetString("Square", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Groups Starting Step.
        /// </summary>
        internal static string StartGroupsFrom {
            get {
                return ResourceManager.GetString("StartGroupsFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Offset.
        /// </summary>
        internal static string StartOffset {
            get {
                return ResourceManager.GetString("StartOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style.
        /// </summary>
        internal static string Style {
            get {
                return ResourceManager.GetString("Style", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Render Style.
        /// </summary>
        internal static string SubDivRenderStyle {
            get {
                return ResourceManager.GetString("SubDivRenderStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic.
        /// </summary>
        internal static string SurfaceFinishBasic {
            get {
                return ResourceManager.GetString("SurfaceFinishBasic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material Removal Prohibited.
        /// </summary>
        internal static string SurfaceFinishMaterialRemovalProhibited {
            get {
                return ResourceManager.GetString("SurfaceFinishMaterialRemovalProhibited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material Removal Required.
        /// </summary>
        internal static string SurfaceFinishMaterialRemovalRequired {
            get {
                return ResourceManager.GetString("SurfaceFinishMaterialRemovalRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show All-Around Symbol.
        /// </summary>
        internal static string SurfaceFinishShowAllAroundSymbol {
            get {
                return ResourceManager.GetString("SurfaceFinishShowAllAroundSymbol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template.
        /// </summary>
        internal static string SurfaceFinishTemplate {
            get {
                return ResourceManager.GetString("SurfaceFinishTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free.
        /// </summary>
        internal static string SymbolAttachmentFree {
            get {
                return ResourceManager.GetString("SymbolAttachmentFree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Attachment Method.
        /// </summary>
        internal static string SymbolAttachmentMethodChanged {
            get {
                return ResourceManager.GetString("SymbolAttachmentMethodChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Attachment Method.
        /// </summary>
        internal static string SymbolAttachmentMethodPropertyName {
            get {
                return ResourceManager.GetString("SymbolAttachmentMethodPropertyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Origin Only.
        /// </summary>
        internal static string SymbolAttachmentOriginOnly {
            get {
                return ResourceManager.GetString("SymbolAttachmentOriginOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perpendicular, Automatic Flip.
        /// </summary>
        internal static string SymbolAttachmentPerpendicularAutomaticFlip {
            get {
                return ResourceManager.GetString("SymbolAttachmentPerpendicularAutomaticFlip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perpendicular, Manual Flip.
        /// </summary>
        internal static string SymbolAttachmentPerpendicularManualFlip {
            get {
                return ResourceManager.GetString("SymbolAttachmentPerpendicularManualFlip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hole Basis.
        /// </summary>
        internal static string SystemOfFitsHoleBasis {
            get {
                return ResourceManager.GetString("SystemOfFitsHoleBasis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shaft Basis.
        /// </summary>
        internal static string SystemOfFitsShaftBasis {
            get {
                return ResourceManager.GetString("SystemOfFitsShaftBasis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Columns.
        /// </summary>
        internal static string TableColumns {
            get {
                return ResourceManager.GetString("TableColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Column Width.
        /// </summary>
        internal static string TableColumnsWidth {
            get {
                return ResourceManager.GetString("TableColumnsWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rows.
        /// </summary>
        internal static string TableRows {
            get {
                return ResourceManager.GetString("TableRows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Row Height.
        /// </summary>
        internal static string TableRowsHeight {
            get {
                return ResourceManager.GetString("TableRowsHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tertiary Datum.
        /// </summary>
        internal static string TertiaryDatumGroup {
            get {
                return ResourceManager.GetString("TertiaryDatumGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Height.
        /// </summary>
        internal static string TextHeight {
            get {
                return ResourceManager.GetString("TextHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Position.
        /// </summary>
        internal static string TextPosition {
            get {
                return ResourceManager.GetString("TextPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        internal static string TextType {
            get {
                return ResourceManager.GetString("TextType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thickness.
        /// </summary>
        internal static string Thickness {
            get {
                return ResourceManager.GetString("Thickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thin.
        /// </summary>
        internal static string ThinGroup {
            get {
                return ResourceManager.GetString("ThinGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1/32.
        /// </summary>
        internal static string ThirtySecond {
            get {
                return ResourceManager.GetString("ThirtySecond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This Face.
        /// </summary>
        internal static string ThisFace {
            get {
                return ResourceManager.GetString("ThisFace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle Projected View Label.
        /// </summary>
        internal static string ToggleShowProjectedViewLabel {
            get {
                return ResourceManager.GetString("ToggleShowProjectedViewLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle Projection Arrow.
        /// </summary>
        internal static string ToggleShowProjectionArrow {
            get {
                return ResourceManager.GetString("ToggleShowProjectionArrow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle View Space Annotations.
        /// </summary>
        internal static string ToggleShowViewSpaceAnnotations {
            get {
                return ResourceManager.GetString("ToggleShowViewSpaceAnnotations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle Original Symbol Color.
        /// </summary>
        internal static string ToggleUseOriginalColor {
            get {
                return ResourceManager.GetString("ToggleUseOriginalColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Basic.
        /// </summary>
        internal static string ToleranceTypeBasic {
            get {
                return ResourceManager.GetString("ToleranceTypeBasic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limits.
        /// </summary>
        internal static string ToleranceTypeLimits {
            get {
                return ResourceManager.GetString("ToleranceTypeLimits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limits and Fits.
        /// </summary>
        internal static string ToleranceTypeLimitsAndFits {
            get {
                return ResourceManager.GetString("ToleranceTypeLimitsAndFits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum.
        /// </summary>
        internal static string ToleranceTypeMax {
            get {
                return ResourceManager.GetString("ToleranceTypeMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum.
        /// </summary>
        internal static string ToleranceTypeMin {
            get {
                return ResourceManager.GetString("ToleranceTypeMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        internal static string ToleranceTypeNone {
            get {
                return ResourceManager.GetString("ToleranceTypeNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plus/Minus.
        /// </summary>
        internal static string ToleranceTypePlusMinus {
            get {
                return ResourceManager.GetString("ToleranceTypePlusMinus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Symmetric.
        /// </summary>
        internal static string ToleranceTypePlusMinusSymmetric {
            get {
                return ResourceManager.GetString("ToleranceTypePlusMinusSymmetric", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Torus.
        /// </summary>
        internal static string Torus {
            get {
                return ResourceManager.GetString("Torus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Section.
        /// </summary>
        internal static string TotalCrossSection {
            get {
                return ResourceManager.GetString("TotalCrossSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Mates Generated.
        /// </summary>
        internal static string TotalMatesGenerated {
            get {
                return ResourceManager.GetString("TotalMatesGenerated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Points Generated.
        /// </summary>
        internal static string TotalPointsGenerated {
            get {
                return ResourceManager.GetString("TotalPointsGenerated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Affiliated with {0}.
        /// </summary>
        internal static string TracelineAffiliatedWith {
            get {
                return ResourceManager.GetString("TracelineAffiliatedWith", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Affiliation with {0}.
        /// </summary>
        internal static string TracelineChangeAffiliation {
            get {
                return ResourceManager.GetString("TracelineChangeAffiliation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configurations.
        /// </summary>
        internal static string TracelineConfigurationsAffiliation {
            get {
                return ResourceManager.GetString("TracelineConfigurationsAffiliation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Triangular.
        /// </summary>
        internal static string Triangular {
            get {
                return ResourceManager.GetString("Triangular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to True.
        /// </summary>
        internal static string True {
            get {
                return ResourceManager.GetString("True", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        internal static string TypeProperty {
            get {
                return ResourceManager.GetString("TypeProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Original Symbol Color.
        /// </summary>
        internal static string UseOriginalColorInInserts {
            get {
                return ResourceManager.GetString("UseOriginalColorInInserts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        internal static string ValueProperty {
            get {
                return ResourceManager.GetString("ValueProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Varies.
        /// </summary>
        internal static string Varies {
            get {
                return ResourceManager.GetString("Varies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Alignment.
        /// </summary>
        internal static string VerticalAlignment {
            get {
                return ResourceManager.GetString("VerticalAlignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom.
        /// </summary>
        internal static string VerticalAlignmentBottom {
            get {
                return ResourceManager.GetString("VerticalAlignmentBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Center.
        /// </summary>
        internal static string VerticalAlignmentCenter {
            get {
                return ResourceManager.GetString("VerticalAlignmentCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top.
        /// </summary>
        internal static string VerticalAlignmentTop {
            get {
                return ResourceManager.GetString("VerticalAlignmentTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Space.
        /// </summary>
        internal static string ViewSpace {
            get {
                return ResourceManager.GetString("ViewSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watertight.
        /// </summary>
        internal static string Watertight {
            get {
                return ResourceManager.GetString("Watertight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        internal static string WeldDisplayName {
            get {
                return ResourceManager.GetString("WeldDisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intermittence.
        /// </summary>
        internal static string WeldIntermitanceParams {
            get {
                return ResourceManager.GetString("WeldIntermitanceParams", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Angular.
        /// </summary>
        internal static string WeldParamIntermittentIsAngular {
            get {
                return ResourceManager.GetString("WeldParamIntermittentIsAngular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is at Center.
        /// </summary>
        internal static string WeldParamIntermittentIsAtCenter {
            get {
                return ResourceManager.GetString("WeldParamIntermittentIsAtCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intermittent Length.
        /// </summary>
        internal static string WeldParamIntermittentLength {
            get {
                return ResourceManager.GetString("WeldParamIntermittentLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Welds.
        /// </summary>
        internal static string WeldParamIntermittentNWelds {
            get {
                return ResourceManager.GetString("WeldParamIntermittentNWelds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pitch.
        /// </summary>
        internal static string WeldParamIntermittentPitch {
            get {
                return ResourceManager.GetString("WeldParamIntermittentPitch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Is Intermittent.
        /// </summary>
        internal static string WeldParamIsIntermittent {
            get {
                return ResourceManager.GetString("WeldParamIsIntermittent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Length.
        /// </summary>
        internal static string WeldParamLength {
            get {
                return ResourceManager.GetString("WeldParamLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass.
        /// </summary>
        internal static string WeldParamMass {
            get {
                return ResourceManager.GetString("WeldParamMass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of Wires.
        /// </summary>
        internal static string WeldParamNumberOfWires {
            get {
                return ResourceManager.GetString("WeldParamNumberOfWires", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rod Length.
        /// </summary>
        internal static string WeldParamRodLength {
            get {
                return ResourceManager.GetString("WeldParamRodLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weld.
        /// </summary>
        internal static string WeldParams {
            get {
                return ResourceManager.GetString("WeldParams", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sequence Id.
        /// </summary>
        internal static string WeldParamSequenceId {
            get {
                return ResourceManager.GetString("WeldParamSequenceId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size 1.
        /// </summary>
        internal static string WeldParamSize1 {
            get {
                return ResourceManager.GetString("WeldParamSize1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size 2.
        /// </summary>
        internal static string WeldParamSize2 {
            get {
                return ResourceManager.GetString("WeldParamSize2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        internal static string WeldParamTime {
            get {
                return ResourceManager.GetString("WeldParamTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weld Type.
        /// </summary>
        internal static string WeldParamType {
            get {
                return ResourceManager.GetString("WeldParamType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume.
        /// </summary>
        internal static string WeldParamVolume {
            get {
                return ResourceManager.GetString("WeldParamVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Width.
        /// </summary>
        internal static string Width {
            get {
                return ResourceManager.GetString("Width", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wireframe.
        /// </summary>
        internal static string Wireframe {
            get {
                return ResourceManager.GetString("Wireframe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X.
        /// </summary>
        internal static string X {
            get {
                return ResourceManager.GetString("X", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X Axis Label.
        /// </summary>
        internal static string XAxisName {
            get {
                return ResourceManager.GetString("XAxisName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X Negative Prefix.
        /// </summary>
        internal static string XNegativeAxisPrefix {
            get {
                return ResourceManager.GetString("XNegativeAxisPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X Negative Suffix.
        /// </summary>
        internal static string XNegativeSuffix {
            get {
                return ResourceManager.GetString("XNegativeSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X Positive Prefix.
        /// </summary>
        internal static string XPositiveAxisPrefix {
            get {
                return ResourceManager.GetString("XPositiveAxisPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X Positive Suffix.
        /// </summary>
        internal static string XPositiveSuffix {
            get {
                return ResourceManager.GetString("XPositiveSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X Spacing.
        /// </summary>
        internal static string XSpacing {
            get {
                return ResourceManager.GetString("XSpacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X Zero Suffix.
        /// </summary>
        internal static string XZeroSuffix {
            get {
                return ResourceManager.GetString("XZeroSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y.
        /// </summary>
        internal static string Y {
            get {
                return ResourceManager.GetString("Y", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y Axis Label.
        /// </summary>
        internal static string YAxisName {
            get {
                return ResourceManager.GetString("YAxisName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y Negative Prefix.
        /// </summary>
        internal static string YNegativeAxisPrefix {
            get {
                return ResourceManager.GetString("YNegativeAxisPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y Negative Suffix.
        /// </summary>
        internal static string YNegativeSuffix {
            get {
                return ResourceManager.GetString("YNegativeSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y Positive Prefix.
        /// </summary>
        internal static string YPositiveAxisPrefix {
            get {
                return ResourceManager.GetString("YPositiveAxisPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y Positive Suffix.
        /// </summary>
        internal static string YPositiveSuffix {
            get {
                return ResourceManager.GetString("YPositiveSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y Spacing.
        /// </summary>
        internal static string YSpacing {
            get {
                return ResourceManager.GetString("YSpacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y Zero Suffix.
        /// </summary>
        internal static string YZeroSuffix {
            get {
                return ResourceManager.GetString("YZeroSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z Axis Label.
        /// </summary>
        internal static string ZAxisName {
            get {
                return ResourceManager.GetString("ZAxisName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z Negative Prefix.
        /// </summary>
        internal static string ZNegativeAxisPrefix {
            get {
                return ResourceManager.GetString("ZNegativeAxisPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z Negative Suffix.
        /// </summary>
        internal static string ZNegativeSuffix {
            get {
                return ResourceManager.GetString("ZNegativeSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z Positive Prefix.
        /// </summary>
        internal static string ZPositiveAxisPrefix {
            get {
                return ResourceManager.GetString("ZPositiveAxisPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z Positive Suffix.
        /// </summary>
        internal static string ZPositiveSuffix {
            get {
                return ResourceManager.GetString("ZPositiveSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z Zero Suffix.
        /// </summary>
        internal static string ZZeroSuffix {
            get {
                return ResourceManager.GetString("ZZeroSuffix", resourceCulture);
            }
        }
    }
}
