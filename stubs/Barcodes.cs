// Stand-in for the CAD host's barcode labels (OblaLio.Annotations): a label holds a barcode, and
// a barcode is an unchangeable value of a symbology, its data, its size and its symbology's
// settings. The stand-in encodes nothing: it counts a barcode's modules from its data and
// settings, and reports an error where the data is missing, cannot be checked, does not fit the
// chosen size, or where the modules would be too narrow to print.
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Annotations
{
    public enum BarcodeType
    {
        DataMatrix,
        QRCode,
        PDF417,
        Aztec,
        Code128
    }

    public enum CheckDigitMethod
    {
        None,
        Mod10
    }

    public enum DataMatrixSize
    {
        Automatic,
        Size10x10, Size12x12, Size14x14, Size16x16, Size18x18, Size20x20, Size22x22, Size24x24, Size26x26,
        Size32x32, Size36x26, Size36x36, Size40x40, Size44x44, Size48x48, Size52x52, Size64x64, Size72x72,
        Size80x80, Size88x88, Size96x96, Size104x104, Size120x120, Size132x132, Size144x144,
        Size8x18, Size8x32, Size12x26, Size12x36, Size16x36, Size16x48, Size8x48, Size8x64, Size8x80,
        Size8x96, Size8x120, Size8x144, Size12x64, Size12x88, Size16x64, Size20x36, Size20x44
    }

    public enum AztecSize
    {
        Automatic,
        Size1, Size2, Size3, Size4, Size5, Size6, Size7, Size8, Size9, Size10, Size11, Size12, Size13,
        Size14, Size15, Size16, Size17, Size18, Size19, Size20, Size21, Size22, Size23, Size24, Size25,
        Size26, Size27, Size28, Size29, Size30, Size31, Size32, Size33, Size34, Size35, Size36, Size37,
        Runes
    }

    public enum QRCodeErrorCorrectionLevel
    {
        Low,
        Medium,
        Quartile,
        High,
        M = Medium
    }

    public enum PDF417ErrorCorrectionLevel
    {
        EccLevel0 = 0,
        EccLevel1 = 1,
        EccLevel2 = 2,
        EccLevel3 = 3,
        EccLevel4 = 4,
        EccLevel5 = 5,
        EccLevel6 = 6,
        EccLevel7 = 7,
        EccLevel8 = 8,
        Default = 9
    }

    public enum BarcodeCodePage
    {
        ISO_8859_1_LATIN_1,
        ISO_8859_2_LATIN_2,
        ISO_8859_3_LATIN_3,
        ISO_8859_4_LATIN_4,
        ISO_8859_5_LATIN_5,
        ISO_8859_7_LATIN_7,
        ISO_8859_9_LATIN_9,
        ISO_8859_10_LATIN_10,
        ISO_8859_13_LATIN_13,
        ISO_8859_15_LATIN_15,
        ISO_8859_16_LATIN_16,
        UTF_8,
        ISO_8859_1 = ISO_8859_1_LATIN_1
    }

    /// <summary>The settings every symbology has. Copy keeps each setting given as null.</summary>
    public interface IBarcodeProperties
    {
        CheckDigitMethod CheckDigitMethod { get; }

        bool ShowText { get; }

        IBarcodeProperties Copy(string textFont = null, bool? showText = null, CheckDigitMethod? checkDigitMethod = null);
    }

    public interface IDatamatrixBarcodeProperties : IBarcodeProperties
    {
        DataMatrixSize Size { get; }

        bool Rectangular { get; }

        IDatamatrixBarcodeProperties Copy(DataMatrixSize? size = null, bool? rectangular = null);
    }

    public interface IQRCodeBarcodeProperties : IBarcodeProperties
    {
        QRCodeErrorCorrectionLevel ErrorCorrectionLevel { get; }

        BarcodeCodePage Encoding { get; }

        IQRCodeBarcodeProperties Copy(QRCodeErrorCorrectionLevel? errorCorrectionLevel = null, BarcodeCodePage? encoding = null);
    }

    public interface IPDF417BarcodeProperties : IBarcodeProperties
    {
        PDF417ErrorCorrectionLevel ErrorCorrectionLevel { get; }

        /// <summary>-1 for as many as the data needs.</summary>
        int Rows { get; }

        /// <summary>-1 for the default count.</summary>
        int Columns { get; }

        IPDF417BarcodeProperties Copy(PDF417ErrorCorrectionLevel? errorCorrectionLevel, int? rows, int? columns);
    }

    public interface IAztecBarcodeProperties : IBarcodeProperties
    {
        /// <summary>The share of the symbol, in percent, that corrects errors.</summary>
        int ErrorCorrectionLevel { get; }

        AztecSize Size { get; }

        bool EnforceBinaryEncoding { get; }

        /// <summary>The rune (0 to 255) the symbol is drawn as, or -1 for none.</summary>
        int Rune { get; }

        IAztecBarcodeProperties Copy(int? errorCorrectionLevel = null, AztecSize? size = null, bool? enforceBinaryEncoding = null, int? rune = null);
    }

    public class BarcodeProperties : IBarcodeProperties
    {
        public CheckDigitMethod CheckDigitMethod { get; private set; }

        public bool ShowText { get; private set; }

        public string TextFont { get; private set; } = "Arial";

        public IBarcodeProperties Copy(string textFont = null, bool? showText = null, CheckDigitMethod? checkDigitMethod = null)
        {
            var copy = (BarcodeProperties)MemberwiseClone();
            copy.TextFont = textFont ?? TextFont;
            copy.ShowText = showText ?? ShowText;
            copy.CheckDigitMethod = checkDigitMethod ?? CheckDigitMethod;
            return copy;
        }
    }

    public class DatamatrixBarcodeProperties : BarcodeProperties, IDatamatrixBarcodeProperties
    {
        public DataMatrixSize Size { get; private set; }

        public bool Rectangular { get; private set; }

        public IDatamatrixBarcodeProperties Copy(DataMatrixSize? size = null, bool? rectangular = null)
        {
            var copy = (DatamatrixBarcodeProperties)MemberwiseClone();
            copy.Size = size ?? Size;
            copy.Rectangular = rectangular ?? Rectangular;
            return copy;
        }
    }

    public class QRCodeBarcodeProperties : BarcodeProperties, IQRCodeBarcodeProperties
    {
        public QRCodeErrorCorrectionLevel ErrorCorrectionLevel { get; private set; } = QRCodeErrorCorrectionLevel.Medium;

        public BarcodeCodePage Encoding { get; private set; }

        public IQRCodeBarcodeProperties Copy(QRCodeErrorCorrectionLevel? errorCorrectionLevel = null, BarcodeCodePage? encoding = null)
        {
            var copy = (QRCodeBarcodeProperties)MemberwiseClone();
            copy.ErrorCorrectionLevel = errorCorrectionLevel ?? ErrorCorrectionLevel;
            copy.Encoding = encoding ?? Encoding;
            return copy;
        }
    }

    public class PDF417BarcodeProperties : BarcodeProperties, IPDF417BarcodeProperties
    {
        public PDF417ErrorCorrectionLevel ErrorCorrectionLevel { get; private set; } = PDF417ErrorCorrectionLevel.Default;

        public int Rows { get; private set; } = -1;

        public int Columns { get; private set; } = -1;

        public IPDF417BarcodeProperties Copy(PDF417ErrorCorrectionLevel? errorCorrectionLevel, int? rows, int? columns)
        {
            var copy = (PDF417BarcodeProperties)MemberwiseClone();
            copy.ErrorCorrectionLevel = errorCorrectionLevel ?? ErrorCorrectionLevel;
            copy.Rows = rows ?? Rows;
            copy.Columns = columns ?? Columns;
            return copy;
        }
    }

    public class AztecBarcodeProperties : BarcodeProperties, IAztecBarcodeProperties
    {
        public int ErrorCorrectionLevel { get; private set; } = 23;

        public AztecSize Size { get; private set; }

        public bool EnforceBinaryEncoding { get; private set; }

        public int Rune { get; private set; } = -1;

        public IAztecBarcodeProperties Copy(int? errorCorrectionLevel = null, AztecSize? size = null, bool? enforceBinaryEncoding = null, int? rune = null)
        {
            var copy = (AztecBarcodeProperties)MemberwiseClone();
            copy.ErrorCorrectionLevel = errorCorrectionLevel ?? ErrorCorrectionLevel;
            copy.Size = size ?? Size;
            copy.EnforceBinaryEncoding = enforceBinaryEncoding ?? EnforceBinaryEncoding;
            copy.Rune = rune ?? Rune;
            return copy;
        }
    }

    public interface IBarcode
    {
        BarcodeType Type { get; }

        string Data { get; }

        IBarcodeProperties Properties { get; }

        /// <summary>The check digits added to the data; empty for none.</summary>
        string CheckDigits { get; }

        /// <summary>The width of the narrowest bar or cell, in metres.</summary>
        double ModuleWidth { get; }

        /// <summary>0, or the number of the error the barcode has.</summary>
        int Error { get; }

        string ErrorMessage { get; }

        /// <summary>The barcode with the given size, data or settings; each null keeps the current one.</summary>
        IBarcode Copy(double? width = null, double? height = null, string data = null, IBarcodeProperties properties = null);
    }

    public class Barcode : IBarcode
    {
        /// <summary>Modules narrower than this, in metres, cannot be printed.</summary>
        public const double MinimumModuleWidth = 0.0001;

        public Barcode(BarcodeType type, string data, double width, double height, IBarcodeProperties properties)
        {
            Type = type;
            Data = data ?? string.Empty;
            Width = width;
            Height = height;
            Properties = properties;
            CheckDigits = ComputeCheckDigits();
            int modules = CountModules();
            ModuleWidth = modules > 0 ? width / modules : 0;
            if (Data.Length == 0)
                SetError(1, "The barcode has no data.");
            else if (type == BarcodeType.Code128 && properties.CheckDigitMethod == CheckDigitMethod.Mod10 && !Data.All(char.IsDigit))
                SetError(2, "Modulo 10 check digits need data of digits only.");
            else if (modules == 0)
                SetError(3, "The data does not fit the barcode's size.");
            else if (ModuleWidth < MinimumModuleWidth)
                SetError(4, "The barcode is too small: its modules would be narrower than 0.1 mm.");
        }

        public static IEnumerable<BarcodeType> SupportedBarcodes
        {
            get { return new[] { BarcodeType.Code128, BarcodeType.DataMatrix, BarcodeType.QRCode, BarcodeType.PDF417, BarcodeType.Aztec }; }
        }

        public static IEnumerable<CheckDigitMethod> AllSupportedCheckDigitMethods
        {
            get { return new[] { CheckDigitMethod.None, CheckDigitMethod.Mod10 }; }
        }

        /// <summary>
        /// A barcode of the symbology with that symbology's default settings; the size, data, check
        /// digit method and text display not given come from the barcode it replaces, if any.
        /// </summary>
        public static IBarcode MakeBarcode(BarcodeType type, IBarcode replaced, double? width, double? height, string data, CheckDigitMethod? checkDigitMethod, bool? showText)
        {
            var old = replaced as Barcode;
            IBarcodeProperties properties;
            switch (type)
            {
                case BarcodeType.DataMatrix:
                    properties = new DatamatrixBarcodeProperties();
                    break;
                case BarcodeType.QRCode:
                    properties = new QRCodeBarcodeProperties();
                    break;
                case BarcodeType.PDF417:
                    properties = new PDF417BarcodeProperties();
                    break;
                case BarcodeType.Aztec:
                    properties = new AztecBarcodeProperties();
                    break;
                default:
                    properties = new BarcodeProperties();
                    break;
            }
            properties = properties.Copy(null, showText ?? (old != null && old.Properties.ShowText),
                checkDigitMethod ?? (old != null ? old.Properties.CheckDigitMethod : CheckDigitMethod.None));
            return new Barcode(type, data ?? (old != null ? old.Data : null), width ?? (old != null ? old.Width : 0), height ?? (old != null ? old.Height : 0), properties);
        }

        public BarcodeType Type { get; private set; }

        public string Data { get; private set; }

        /// <summary>In metres.</summary>
        public double Width { get; private set; }

        /// <summary>In metres.</summary>
        public double Height { get; private set; }

        public IBarcodeProperties Properties { get; private set; }

        public string CheckDigits { get; private set; }

        public double ModuleWidth { get; private set; }

        public int Error { get; private set; }

        public string ErrorMessage { get; private set; }

        public IBarcode Copy(double? width = null, double? height = null, string data = null, IBarcodeProperties properties = null)
        {
            return new Barcode(Type, data ?? Data, width ?? Width, height ?? Height, properties ?? Properties);
        }

        private void SetError(int error, string message)
        {
            Error = error;
            ErrorMessage = message;
        }

        /// <summary>The modulo 10 digit of the data's digits, weighted 3 and 1 from the right.</summary>
        private string ComputeCheckDigits()
        {
            if (Type != BarcodeType.Code128 || Properties.CheckDigitMethod != CheckDigitMethod.Mod10 || Data.Length == 0 || !Data.All(char.IsDigit))
                return string.Empty;
            int sum = 0;
            for (int i = 0; i < Data.Length; i++)
                sum += (Data[Data.Length - 1 - i] - '0') * (i % 2 == 0 ? 3 : 1);
            return ((10 - sum % 10) % 10).ToString();
        }

        /// <summary>The modules across the barcode; 0 when the data does not fit its settings.</summary>
        private int CountModules()
        {
            int length = Data.Length + CheckDigits.Length;
            switch (Type)
            {
                case BarcodeType.DataMatrix:
                {
                    var properties = (IDatamatrixBarcodeProperties)Properties;
                    IEnumerable<DataMatrixSize> sizes = properties.Size != DataMatrixSize.Automatic ? new[] { properties.Size }
                        : Enum.GetValues(typeof(DataMatrixSize)).Cast<DataMatrixSize>().Skip(1).Where(s => IsRectangular(s) == properties.Rectangular);
                    foreach (DataMatrixSize size in sizes)
                    {
                        string[] rowsAndColumns = size.ToString().Substring(4).Split('x');
                        int rows = int.Parse(rowsAndColumns[0]), columns = int.Parse(rowsAndColumns[1]);
                        // The stub's own capacity rule: a size fits when a tenth of its cells
                        // covers the characters. For example, 10x10 gives 100 / 10 = 10
                        // characters, while the Data Matrix standard gives that symbol only 3 data
                        // codewords. The width returned is the size's column count.
                        if (rows * columns / 10 >= length)
                            return columns;
                    }
                    return 0;
                }
                case BarcodeType.QRCode:
                {
                    double[] correction = { 0.07, 0.15, 0.25, 0.30 };
                    double share = correction[(int)((IQRCodeBarcodeProperties)Properties).ErrorCorrectionLevel];
                    for (int version = 1; version <= 40; version++)
                    {
                        int side = 17 + 4 * version;
                        // The side of 17 + 4 × version matches the QR Code standard's symbol sizes
                        // (21 for version 1). The capacity is the stub's own estimate: at Medium,
                        // version 1 gives 441 / 10 = 44 by integer division, and 44 × 0.85 = 37.4
                        // characters. The standard's version 1-M holds 14 bytes.
                        if (side * side / 10 * (1 - share) >= length)
                            return side;
                    }
                    return 0;
                }
                case BarcodeType.PDF417:
                {
                    var properties = (IPDF417BarcodeProperties)Properties;
                    int columns = properties.Columns == -1 ? 4 : properties.Columns;
                    int level = properties.ErrorCorrectionLevel == PDF417ErrorCorrectionLevel.Default ? 2 : (int)properties.ErrorCorrectionLevel;
                    // The standard's error correction level n uses 2^(n+1) codewords, which 2 <<
                    // level matches. Counting two characters per codeword and treating Default as
                    // level 2 are the stub's own choices. With rows left at -1 the data always
                    // fits here. The standard caps a symbol at 90 rows and 928 codewords.
                    if (properties.Rows != -1 && properties.Rows * columns * 2 - (2 << level) < length)
                        return 0;
                    // 17 modules per data column plus 69 for the start pattern, the two row
                    // indicators and the 18-module stop pattern. For example, the default 4
                    // columns give 137 modules.
                    return 17 * columns + 69;
                }
                case BarcodeType.Aztec:
                {
                    var properties = (IAztecBarcodeProperties)Properties;
                    if (properties.Rune != -1 || properties.Size == AztecSize.Runes)
                        return 11;
                    double share = properties.ErrorCorrectionLevel / 100.0;
                    int first = properties.Size == AztecSize.Automatic ? 1 : (int)properties.Size;
                    int last = properties.Size == AztecSize.Automatic ? 37 : (int)properties.Size;
                    for (int layers = first; layers <= last; layers++)
                    {
                        int side = 11 + 4 * layers;
                        if (side * side / 10 * (1 - share) >= length)
                            return side;
                    }
                    return 0;
                }
                default:
                    // The standard gives every Code 128 character 11 modules. The + 2 counts the
                    // start character and the standard's modulo 103 check character, and 13 is the
                    // stop pattern. For example, "12" with no check digit gives 11 × 4 + 13 = 57
                    // modules. Every character is counted one per symbol, as in code set B. Digit
                    // pairs are never packed into one symbol as code set C allows.
                    return 11 * (length + 2) + 13;
            }
        }

        private static bool IsRectangular(DataMatrixSize size)
        {
            string[] rowsAndColumns = size.ToString().Substring(4).Split('x');
            return rowsAndColumns[0] != rowsAndColumns[1];
        }
    }

    public static class BarcodeHelper
    {
        /// <summary>Whether the barcode can show its data as text: a linear barcode with data.</summary>
        public static bool BarcodeHasText(IBarcode barcode)
        {
            return barcode.Type == BarcodeType.Code128 && !string.IsNullOrEmpty(barcode.Data);
        }
    }

    /// <summary>The names the host shows for the barcode settings.</summary>
    public static class BarcodeExtensions
    {
        public static string Name(this BarcodeType type)
        {
            switch (type)
            {
                case BarcodeType.DataMatrix:
                    return "Data Matrix";
                case BarcodeType.QRCode:
                    return "QR Code";
                case BarcodeType.Code128:
                    return "Code 128";
                default:
                    return type.ToString();
            }
        }

        public static string Name(this CheckDigitMethod method)
        {
            return method == CheckDigitMethod.Mod10 ? "Modulo 10" : "None";
        }

        /// <summary>"Automatic", or rows x columns.</summary>
        public static string Name(this DataMatrixSize size)
        {
            return size == DataMatrixSize.Automatic ? "Automatic" : size.ToString().Substring(4).Replace("x", " x ");
        }

        /// <summary>"Automatic", "Runes", or the number of layers.</summary>
        public static string Name(this AztecSize size)
        {
            if (size == AztecSize.Automatic || size == AztecSize.Runes)
                return size.ToString();
            return string.Format("{0} layers", (int)size);
        }

        public static string Name(this QRCodeErrorCorrectionLevel level)
        {
            switch (level)
            {
                case QRCodeErrorCorrectionLevel.Low:
                    return "Low (7%)";
                case QRCodeErrorCorrectionLevel.Medium:
                    return "Medium (15%)";
                case QRCodeErrorCorrectionLevel.Quartile:
                    return "Quartile (25%)";
                default:
                    return "High (30%)";
            }
        }

        public static string Name(this PDF417ErrorCorrectionLevel level)
        {
            return level == PDF417ErrorCorrectionLevel.Default ? "Default" : string.Format("Level {0}", (int)level);
        }

        /// <summary>For example "ISO 8859-2 (Latin 2)" or "UTF-8".</summary>
        public static string Name(this BarcodeCodePage page)
        {
            string[] parts = page.ToString().Split('_');
            if (parts[0] == "UTF")
                return "UTF-" + parts[1];
            if (parts.Length < 5)
                return string.Format("ISO {0}-{1}", parts[1], parts[2]);
            return string.Format("ISO {0}-{1} (Latin {2})", parts[1], parts[2], parts[4]);
        }
    }

    /// <summary>A barcode placed on a drawing sheet.</summary>
    public interface IBarcodeLabel : IEvaluation
    {
        bool AreViewSpaceValuesIndependent { get; }

        CosmeticSpaceType CosmeticSpace { get; set; }

        IBarcode Barcode { get; set; }

        /// <summary>In metres; the barcode takes the label's size.</summary>
        double Width { get; set; }

        /// <summary>In metres.</summary>
        double Height { get; set; }
    }

    public class BarcodeLabel : Evaluation, IBarcodeLabel
    {
        private double width;
        private double height;

        public BarcodeLabel(Document document, string name, BarcodeType type, string data, double width, double height)
            : base(document, name)
        {
            this.width = width;
            this.height = height;
            Barcode = Annotations.Barcode.MakeBarcode(type, null, width, height, data, null, null);
            AreViewSpaceValuesIndependent = true;
        }

        public bool AreViewSpaceValuesIndependent { get; set; }

        public CosmeticSpaceType CosmeticSpace { get; set; }

        public IBarcode Barcode { get; set; }

        public double Width
        {
            get { return width; }
            set
            {
                width = value;
                Barcode = Barcode.Copy(value);
            }
        }

        public double Height
        {
            get { return height; }
            set
            {
                height = value;
                Barcode = Barcode.Copy(null, value);
            }
        }
    }
}

// Also used by notes, drawing views and blocks.
// CosmeticSpaceType stands in Blocks.cs.
