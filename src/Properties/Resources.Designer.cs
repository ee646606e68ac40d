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
        ///   Looks up a localized string similar to Change Color.
        /// </summary>
        internal static string ChangeColor {
            get {
                return ResourceManager.GetString("ChangeColor", resourceCulture);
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
        ///   Looks up a localized string similar to Change {0}.
        /// </summary>
        internal static string ChangeProperty {
            get {
                return ResourceManager.GetString("ChangeProperty", resourceCulture);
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
        ///   Looks up a localized string similar to Change Transparency.
        /// </summary>
        internal static string ChangeTransparency {
            get {
                return ResourceManager.GetString("ChangeTransparency", resourceCulture);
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
        ///   Looks up a localized string similar to Line.
        /// </summary>
        internal static string Line {
            get {
                return ResourceManager.GetString("Line", resourceCulture);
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
        ///   Looks up a localized string similar to Number.
        /// </summary>
        internal static string NumberType {
            get {
                return ResourceManager.GetString("NumberType", resourceCulture);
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
        ///   Looks up a localized string similar to Text.
        /// </summary>
        internal static string TextType {
            get {
                return ResourceManager.GetString("TextType", resourceCulture);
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
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
