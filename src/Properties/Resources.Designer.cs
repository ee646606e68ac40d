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
        ///   Looks up a localized string similar to Boolean.
        /// </summary>
        internal static string BoolType {
            get {
                return ResourceManager.GetString("BoolType", resourceCulture);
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
        ///   Looks up a localized string similar to Change Anchor Position.
        /// </summary>
        internal static string ChangeAnchorPosition {
            get {
                return ResourceManager.GetString("ChangeAnchorPosition", resourceCulture);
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
        ///   Looks up a localized string similar to Change Grouping Property.
        /// </summary>
        internal static string ChangeGroupingProperty {
            get {
                return ResourceManager.GetString("ChangeGroupingProperty", resourceCulture);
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
        ///   Looks up a localized string similar to Change Intervals per Grid Line.
        /// </summary>
        internal static string ChangeIntervalsPerGridLine {
            get {
                return ResourceManager.GetString("ChangeIntervalsPerGridLine", resourceCulture);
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
        ///   Looks up a localized string similar to Change {0}.
        /// </summary>
        internal static string ChangeProperty {
            get {
                return ResourceManager.GetString("ChangeProperty", resourceCulture);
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
        ///   Looks up a localized string similar to Change Vertical Alignment.
        /// </summary>
        internal static string ChangeVerticalAlignment {
            get {
                return ResourceManager.GetString("ChangeVerticalAlignment", resourceCulture);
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
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap copyToolStripButton_Image {
            get {
                return GetBitmap("copyToolStripButton_Image");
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
        ///   Looks up a localized string similar to Description Label.
        /// </summary>
        internal static string DescriptionLabelString {
            get {
                return ResourceManager.GetString("DescriptionLabelString", resourceCulture);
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
        ///   Looks up a localized string similar to First Row.
        /// </summary>
        internal static string FirstBomRow {
            get {
                return ResourceManager.GetString("FirstBomRow", resourceCulture);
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
        ///   Looks up a localized string similar to Grouping Property.
        /// </summary>
        internal static string GroupingProperty {
            get {
                return ResourceManager.GetString("GroupingProperty", resourceCulture);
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
        ///   Looks up a localized string similar to Intervals per Grid Line.
        /// </summary>
        internal static string IntervalsPerGridLine {
            get {
                return ResourceManager.GetString("IntervalsPerGridLine", resourceCulture);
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
        ///   Looks up a localized string similar to Number.
        /// </summary>
        internal static string NumberType {
            get {
                return ResourceManager.GetString("NumberType", resourceCulture);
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
        ///   Looks up a localized string similar to Rows and Columns.
        /// </summary>
        internal static string RowsAndColumnsGroup {
            get {
                return ResourceManager.GetString("RowsAndColumnsGroup", resourceCulture);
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
        ///   Looks up a localized string similar to Size.
        /// </summary>
        internal static string Size {
            get {
                return ResourceManager.GetString("Size", resourceCulture);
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
        ///   Looks up a localized string similar to X Zero Suffix.
        /// </summary>
        internal static string XZeroSuffix {
            get {
                return ResourceManager.GetString("XZeroSuffix", resourceCulture);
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
