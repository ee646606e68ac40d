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
        ///   Looks up a localized string similar to Basic.
        /// </summary>
        internal static string Basic {
            get {
                return ResourceManager.GetString("Basic", resourceCulture);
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
        ///   Looks up a localized string similar to Change Material Properties.
        /// </summary>
        internal static string ChangeMaterialProperties {
            get {
                return ResourceManager.GetString("ChangeMaterialProperties", resourceCulture);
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
        ///   Looks up a localized string similar to Change Overlap Proportion.
        /// </summary>
        internal static string ChangeSheetMetalOverlapProportion {
            get {
                return ResourceManager.GetString("ChangeSheetMetalOverlapProportion", resourceCulture);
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
        ///   Looks up a localized string similar to Circular.
        /// </summary>
        internal static string Circular {
            get {
                return ResourceManager.GetString("Circular", resourceCulture);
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
        ///   Looks up a localized string similar to Diagonal.
        /// </summary>
        internal static string Diagonal {
            get {
                return ResourceManager.GetString("Diagonal", resourceCulture);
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
        ///   Looks up a localized string similar to Filled.
        /// </summary>
        internal static string Filled {
            get {
                return ResourceManager.GetString("Filled", resourceCulture);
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
        ///   Looks up a localized string similar to Full Overlap.
        /// </summary>
        internal static string FullOverlap {
            get {
                return ResourceManager.GetString("FullOverlap", resourceCulture);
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
        ///   Looks up a localized string similar to Is Fluid.
        /// </summary>
        internal static string IsFluid {
            get {
                return ResourceManager.GetString("IsFluid", resourceCulture);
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
        ///   Looks up a localized string similar to Middle.
        /// </summary>
        internal static string Middle {
            get {
                return ResourceManager.GetString("Middle", resourceCulture);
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
        ///   Looks up a localized string similar to Other Face.
        /// </summary>
        internal static string OtherFace {
            get {
                return ResourceManager.GetString("OtherFace", resourceCulture);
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
        ///   Looks up a localized string similar to Punch.
        /// </summary>
        internal static string Punch {
            get {
                return ResourceManager.GetString("Punch", resourceCulture);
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
        ///   Looks up a localized string similar to Rip.
        /// </summary>
        internal static string Rip {
            get {
                return ResourceManager.GetString("Rip", resourceCulture);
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
        ///   Looks up a localized string similar to Sharp.
        /// </summary>
        internal static string Sharp {
            get {
                return ResourceManager.GetString("Sharp", resourceCulture);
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
        ///   Looks up a localized string similar to Sheet Metal.
        /// </summary>
        internal static string SheetMetalGroup {
            get {
                return ResourceManager.GetString("SheetMetalGroup", resourceCulture);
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
        ///   Looks up a localized string similar to Overlap Proportion.
        /// </summary>
        internal static string SheetMetalOverlapProportion {
            get {
                return ResourceManager.GetString("SheetMetalOverlapProportion", resourceCulture);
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
        ///   Looks up a localized string similar to Smooth.
        /// </summary>
        internal static string Smooth {
            get {
                return ResourceManager.GetString("Smooth", resourceCulture);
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
        ///   Looks up a localized string similar to Text.
        /// </summary>
        internal static string TextType {
            get {
                return ResourceManager.GetString("TextType", resourceCulture);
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
        ///   Looks up a localized string similar to Triangular.
        /// </summary>
        internal static string Triangular {
            get {
                return ResourceManager.GetString("Triangular", resourceCulture);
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
        ///   Looks up a localized string similar to Watertight.
        /// </summary>
        internal static string Watertight {
            get {
                return ResourceManager.GetString("Watertight", resourceCulture);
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
