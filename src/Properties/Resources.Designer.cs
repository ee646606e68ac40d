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
        ///   Looks up a localized string similar to All Around.
        /// </summary>
        internal static string AllAround {
            get {
                return ResourceManager.GetString("AllAround", resourceCulture);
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
        ///   Looks up a localized string similar to Angular.
        /// </summary>
        internal static string AngularType {
            get {
                return ResourceManager.GetString("AngularType", resourceCulture);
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
        ///   Looks up a localized string similar to Change Anchor Position.
        /// </summary>
        internal static string ChangeAnchorPosition {
            get {
                return ResourceManager.GetString("ChangeAnchorPosition", resourceCulture);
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
        ///   Looks up a localized string similar to Change Color.
        /// </summary>
        internal static string ChangeColor {
            get {
                return ResourceManager.GetString("ChangeColor", resourceCulture);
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
        ///   Looks up a localized string similar to Change Text Orientation.
        /// </summary>
        internal static string ChangeTextOrientation {
            get {
                return ResourceManager.GetString("ChangeTextOrientation", resourceCulture);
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
        ///   Looks up a localized string similar to Constrained Degrees of Freedom.
        /// </summary>
        internal static string ConstrainedDegreesOfFreedom {
            get {
                return ResourceManager.GetString("ConstrainedDegreesOfFreedom", resourceCulture);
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
        ///   Looks up a localized string similar to Mirrored.
        /// </summary>
        internal static string CosmeticMirrored {
            get {
                return ResourceManager.GetString("CosmeticMirrored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orientation.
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
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Delete16 {
            get {
                return GetBitmap("Delete16");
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
        ///   Looks up a localized string similar to Enter the designated degrees of freedom as letters separated by commas, such as x,y,w, from those the datum constrains..
        /// </summary>
        internal static string ErrorInDesignatedDegreesOfFreedomFormat {
            get {
                return ResourceManager.GetString("ErrorInDesignatedDegreesOfFreedomFormat", resourceCulture);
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
        ///   Looks up a localized string similar to Hidden.
        /// </summary>
        internal static string Hidden {
            get {
                return ResourceManager.GetString("Hidden", resourceCulture);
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
        ///   Looks up a localized string similar to Inside.
        /// </summary>
        internal static string Inside {
            get {
                return ResourceManager.GetString("Inside", resourceCulture);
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
        ///   Looks up a localized string similar to Model Space.
        /// </summary>
        internal static string ModelSpace {
            get {
                return ResourceManager.GetString("ModelSpace", resourceCulture);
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
        ///   Looks up a localized string similar to Normal to Chamfer.
        /// </summary>
        internal static string NormalToChamfer {
            get {
                return ResourceManager.GetString("NormalToChamfer", resourceCulture);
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
        ///   Looks up a localized string similar to Number.
        /// </summary>
        internal static string NumberType {
            get {
                return ResourceManager.GetString("NumberType", resourceCulture);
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
        ///   Looks up a localized string similar to Orientation Constraint Only.
        /// </summary>
        internal static string OrientationConstraintOnly {
            get {
                return ResourceManager.GetString("OrientationConstraintOnly", resourceCulture);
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
        ///   Looks up a localized string similar to Primary Datum.
        /// </summary>
        internal static string PrimaryDatumGroup {
            get {
                return ResourceManager.GetString("PrimaryDatumGroup", resourceCulture);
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
        ///   Looks up a localized string similar to Secondary Datum.
        /// </summary>
        internal static string SecondaryDatumGroup {
            get {
                return ResourceManager.GetString("SecondaryDatumGroup", resourceCulture);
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
        ///   Looks up a localized string similar to Smart.
        /// </summary>
        internal static string Smart {
            get {
                return ResourceManager.GetString("Smart", resourceCulture);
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
        ///   Looks up a localized string similar to 1/32.
        /// </summary>
        internal static string ThirtySecond {
            get {
                return ResourceManager.GetString("ThirtySecond", resourceCulture);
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
        ///   Looks up a localized string similar to Bottom.
        /// </summary>
        internal static string VerticalAlignmentBottom {
            get {
                return ResourceManager.GetString("VerticalAlignmentBottom", resourceCulture);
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
        ///   Looks up a localized string similar to Width.
        /// </summary>
        internal static string Width {
            get {
                return ResourceManager.GetString("Width", resourceCulture);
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
