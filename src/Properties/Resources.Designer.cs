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
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap AddToLibrary16 {
            get {
                return GetBitmap("AddToLibrary16");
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
        ///   Looks up a localized string similar to Angle.
        /// </summary>
        internal static string Angle {
            get {
                return ResourceManager.GetString("Angle", resourceCulture);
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
        ///   Looks up a localized string similar to ARGB.
        /// </summary>
        internal static string ARGB {
            get {
                return ResourceManager.GetString("ARGB", resourceCulture);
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
        ///   Looks up a localized string similar to Blocking.
        /// </summary>
        internal static string BlockingGroup {
            get {
                return ResourceManager.GetString("BlockingGroup", resourceCulture);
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
        ///   Looks up a localized string similar to By Color.
        /// </summary>
        internal static string ByColor {
            get {
                return ResourceManager.GetString("ByColor", resourceCulture);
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
        ///   Looks up a localized string similar to By Style.
        /// </summary>
        internal static string ByStyle {
            get {
                return ResourceManager.GetString("ByStyle", resourceCulture);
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
        ///   Looks up a localized string similar to Change Datum Target.
        /// </summary>
        internal static string ChangeDatumTargetParameters {
            get {
                return ResourceManager.GetString("ChangeDatumTargetParameters", resourceCulture);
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
        ///   Looks up a localized string similar to Change Surface Attachment Type.
        /// </summary>
        internal static string ChangeSurfaceAttachmentType {
            get {
                return ResourceManager.GetString("ChangeSurfaceAttachmentType", resourceCulture);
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
        ///   Looks up a localized string similar to Color.
        /// </summary>
        internal static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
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
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap copyToolStripButton_Image {
            get {
                return GetBitmap("copyToolStripButton_Image");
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
        ///   Looks up a localized string similar to Date.
        /// </summary>
        internal static string DateType {
            get {
                return ResourceManager.GetString("DateType", resourceCulture);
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
        ///   Looks up a localized string similar to Default.
        /// </summary>
        internal static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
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
        ///   Looks up a localized string similar to .
        /// </summary>
        internal static string EmptyHelp {
            get {
                return ResourceManager.GetString("EmptyHelp", resourceCulture);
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
        ///   Looks up a localized string similar to Hatch.
        /// </summary>
        internal static string Hatch {
            get {
                return ResourceManager.GetString("Hatch", resourceCulture);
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
        ///   Looks up a localized string similar to Line.
        /// </summary>
        internal static string Line {
            get {
                return ResourceManager.GetString("Line", resourceCulture);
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
        ///   Looks up a localized string similar to Mesh State.
        /// </summary>
        internal static string MeshState {
            get {
                return ResourceManager.GetString("MeshState", resourceCulture);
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
        ///   Looks up a localized string similar to Misc.
        /// </summary>
        internal static string MiscGroup {
            get {
                return ResourceManager.GetString("MiscGroup", resourceCulture);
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
        ///   Looks up a localized string similar to Not computed.
        /// </summary>
        internal static string NotComputed {
            get {
                return ResourceManager.GetString("NotComputed", resourceCulture);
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
        ///   Looks up a localized string similar to Pattern Layout.
        /// </summary>
        internal static string PatternLayoutGroup {
            get {
                return ResourceManager.GetString("PatternLayoutGroup", resourceCulture);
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
        ///   Looks up a localized string similar to Radius.
        /// </summary>
        internal static string Radius {
            get {
                return ResourceManager.GetString("Radius", resourceCulture);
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
        ///   Looks up a localized string similar to Rotation.
        /// </summary>
        internal static string Rotation {
            get {
                return ResourceManager.GetString("Rotation", resourceCulture);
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
        ///   Looks up a localized string similar to Set Mesh Control Size.
        /// </summary>
        internal static string SetMeshControlSize {
            get {
                return ResourceManager.GetString("SetMeshControlSize", resourceCulture);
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
        ///   Looks up a localized string similar to Style.
        /// </summary>
        internal static string Style {
            get {
                return ResourceManager.GetString("Style", resourceCulture);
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
        ///   Looks up a localized string similar to Type.
        /// </summary>
        internal static string TypeProperty {
            get {
                return ResourceManager.GetString("TypeProperty", resourceCulture);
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
        ///   Looks up a localized string similar to Width.
        /// </summary>
        internal static string Width {
            get {
                return ResourceManager.GetString("Width", resourceCulture);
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
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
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
    }
}
