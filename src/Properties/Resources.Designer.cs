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
        ///   Looks up a localized string similar to Constraints Needed for a Well-Defined Sketch.
        /// </summary>
        internal static string AdvSkConstraintsForWellDefined {
            get {
                return ResourceManager.GetString("AdvSkConstraintsForWellDefined", resourceCulture);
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
        ///   Looks up a localized string similar to Boolean.
        /// </summary>
        internal static string BoolType {
            get {
                return ResourceManager.GetString("BoolType", resourceCulture);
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
        ///   Looks up a localized string similar to Change Feedrate.
        /// </summary>
        internal static string ChangeFeedrate {
            get {
                return ResourceManager.GetString("ChangeFeedrate", resourceCulture);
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
        ///   Looks up a localized string similar to Change Number of Sides.
        /// </summary>
        internal static string ChangeNumberOfSides {
            get {
                return ResourceManager.GetString("ChangeNumberOfSides", resourceCulture);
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
        ///   Looks up a localized string similar to Color.
        /// </summary>
        internal static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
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
        ///   Looks up a localized string similar to Curve Table.
        /// </summary>
        internal static string CurveTableGroup {
            get {
                return ResourceManager.GetString("CurveTableGroup", resourceCulture);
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
        ///   Looks up a localized string similar to Failed to set the beam type of beams whose path is not a straight line..
        /// </summary>
        internal static string FailedToSetBeamType {
            get {
                return ResourceManager.GetString("FailedToSetBeamType", resourceCulture);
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
        ///   Looks up a localized string similar to Hatch.
        /// </summary>
        internal static string Hatch {
            get {
                return ResourceManager.GetString("Hatch", resourceCulture);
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
        ///   Looks up a localized string similar to Layout.
        /// </summary>
        internal static string Layout {
            get {
                return ResourceManager.GetString("Layout", resourceCulture);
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
        ///   Looks up a localized string similar to Number.
        /// </summary>
        internal static string NumberType {
            get {
                return ResourceManager.GetString("NumberType", resourceCulture);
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
        ///   Looks up a localized string similar to Location.
        /// </summary>
        internal static string RefImageLocation {
            get {
                return ResourceManager.GetString("RefImageLocation", resourceCulture);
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
        ///   Looks up a localized string similar to The color of the sketch curve..
        /// </summary>
        internal static string SketchColorHelp {
            get {
                return ResourceManager.GetString("SketchColorHelp", resourceCulture);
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
        ///   Looks up a localized string similar to X.
        /// </summary>
        internal static string X {
            get {
                return ResourceManager.GetString("X", resourceCulture);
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
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
