/*
 * Supplies the value-to-label tables that let barcode appearance settings be shown as display text
 * and mapped back, with one converter class per setting. Each class gets its behavior from
 * MappedEnumConverter or MappedItemConverter<int> and only fills its table in the constructor by
 * calling AddMapping with a value and its label. Enum settings take their labels from the Name()
 * extension. Integer settings build numeric labels and use resource strings for special values
 * such as -1. Converters share no state, and each instance builds its own table when it is
 * constructed.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;

using OblaLio;
using OblaLio.Annotations;
using OblaLio.Properties;
using static OblaLio.Annotations.BarcodeExtensions;

namespace OblaLio
{
	#region BarcodeType
	internal class BarcodeTypeConverter : MappedEnumConverter
	{
		public BarcodeTypeConverter() : base()
		{
			// Only barcode types in Barcode.SupportedBarcodes get a mapping, so an enum value
			// missing from that collection has no label here.
			foreach (OblaLio.Annotations.BarcodeType b in OblaLio.Annotations.Barcode.SupportedBarcodes)
			{
				AddMapping(b, b.Name());
			}
		}
	}
	#endregion

	#region CheckDigitMethod
	internal class BarcodeCheckDigitMethodConverter : MappedEnumConverter
	{

		public BarcodeCheckDigitMethodConverter() : base()
		{
			// Draws from AllSupportedCheckDigitMethods, so only the methods in that collection
			// receive a label.
			foreach (OblaLio.Annotations.CheckDigitMethod d in OblaLio.Annotations.Barcode.AllSupportedCheckDigitMethods)
			{
				AddMapping(d, d.Name());
			}
		}
	}
	#endregion

	#region DataMatrixSize
	internal class DataMatrixSizeConverter : MappedEnumConverter
	{
		public DataMatrixSizeConverter() : base()
		{
			// The sizes are listed by hand and registered in this order, Automatic first, so a
			// DataMatrixSize value missing from this list gets no mapping from this converter.
			foreach (DataMatrixSize size in new[] {
				DataMatrixSize.Automatic,
				DataMatrixSize.Size10x10,
				DataMatrixSize.Size12x12,
				DataMatrixSize.Size14x14,
				DataMatrixSize.Size16x16,
				DataMatrixSize.Size18x18,
				DataMatrixSize.Size20x20,
				DataMatrixSize.Size22x22,
				DataMatrixSize.Size24x24,
				DataMatrixSize.Size26x26,
				DataMatrixSize.Size32x32,
				DataMatrixSize.Size36x26,
				DataMatrixSize.Size36x36,
				DataMatrixSize.Size40x40,
				DataMatrixSize.Size44x44,
				DataMatrixSize.Size48x48,
				DataMatrixSize.Size52x52,
				DataMatrixSize.Size64x64,
				DataMatrixSize.Size72x72,
				DataMatrixSize.Size80x80,
				DataMatrixSize.Size88x88,
				DataMatrixSize.Size96x96,
				DataMatrixSize.Size104x104,
				DataMatrixSize.Size120x120,
				DataMatrixSize.Size132x132,
				DataMatrixSize.Size144x144,
				DataMatrixSize.Size8x18,
				DataMatrixSize.Size8x32,
				DataMatrixSize.Size12x26,
				DataMatrixSize.Size12x36,
				DataMatrixSize.Size16x36,
				DataMatrixSize.Size16x48,
				DataMatrixSize.Size8x48,
				DataMatrixSize.Size8x64,
				DataMatrixSize.Size8x80,
				DataMatrixSize.Size8x96,
				DataMatrixSize.Size8x120,
				DataMatrixSize.Size8x144,
				DataMatrixSize.Size12x64,
				DataMatrixSize.Size12x88,
				DataMatrixSize.Size16x64,
				DataMatrixSize.Size20x36,
				DataMatrixSize.Size20x44
			})
				AddMapping(size, size.Name());
		}
	}
	#endregion

	#region AztecSize
	internal class AztecSizeConverter : MappedEnumConverter
	{
		public AztecSizeConverter() : base()
		{
			// Automatic followed by Size1 through Size37 are registered in order; as with the
			// other hand-written lists, a value left out here has no label.
			foreach (AztecSize size in new[]
			{
				AztecSize.Automatic,
				AztecSize.Size1,
				AztecSize.Size2,
				AztecSize.Size3,
				AztecSize.Size4,
				AztecSize.Size5,
				AztecSize.Size6,
				AztecSize.Size7,
				AztecSize.Size8,
				AztecSize.Size9,
				AztecSize.Size10,
				AztecSize.Size11,
				AztecSize.Size12,
				AztecSize.Size13,
				AztecSize.Size14,
				AztecSize.Size15,
				AztecSize.Size16,
				AztecSize.Size17,
				AztecSize.Size18,
				AztecSize.Size19,
				AztecSize.Size20,
				AztecSize.Size21,
				AztecSize.Size22,
				AztecSize.Size23,
				AztecSize.Size24,
				AztecSize.Size25,
				AztecSize.Size26,
				AztecSize.Size27,
				AztecSize.Size28,
				AztecSize.Size29,
				AztecSize.Size30,
				AztecSize.Size31,
				AztecSize.Size32,
				AztecSize.Size33,
				AztecSize.Size34,
				AztecSize.Size35,
				AztecSize.Size36,
				AztecSize.Size37
			})
				AddMapping(size, size.Name());
		}
	}
	#endregion

	#region QRCodeErrorCorrectionLevel
	internal class QRCodeErrorCorrectionLevelConverter : MappedEnumConverter
	{
		public QRCodeErrorCorrectionLevelConverter() : base()
		{
			// Exactly four levels are offered, each labelled through Name() in the order Low,
			// Medium, Quartile, High.
			foreach (QRCodeErrorCorrectionLevel level in new[]{
				QRCodeErrorCorrectionLevel.Low,
				QRCodeErrorCorrectionLevel.Medium,
				QRCodeErrorCorrectionLevel.Quartile,
				QRCodeErrorCorrectionLevel.High })
			{
				AddMapping(level, level.Name());
			}
		}
	}
	#endregion

	#region PDF417ErrorCorrectionLevel
	internal class PDF417ErrorCorrectionLevelConverter : MappedEnumConverter
	{
		public PDF417ErrorCorrectionLevelConverter() : base()
		{
			// Default plus EccLevel0 to EccLevel8 gives ten choices, each labelled by Name().
			foreach (PDF417ErrorCorrectionLevel level in new[]{
				PDF417ErrorCorrectionLevel.Default,
				PDF417ErrorCorrectionLevel.EccLevel0,
				PDF417ErrorCorrectionLevel.EccLevel1,
				PDF417ErrorCorrectionLevel.EccLevel2,
				PDF417ErrorCorrectionLevel.EccLevel3,
				PDF417ErrorCorrectionLevel.EccLevel4,
				PDF417ErrorCorrectionLevel.EccLevel5,
				PDF417ErrorCorrectionLevel.EccLevel6,
				PDF417ErrorCorrectionLevel.EccLevel7,
				PDF417ErrorCorrectionLevel.EccLevel8})
			{
				AddMapping(level, level.Name());
			}
		}
	}
	#endregion

	#region PDF417Rows
	internal class PDF417RowsConverter : MappedItemConverter<int>
	{
		public PDF417RowsConverter()
		{
			// -1 marks the default row count and takes its label from resources. Explicit counts
			// run from 3 to 90 inclusive, 88 entries labelled with the plain number, so 12 shows
			// as "12".
			AddMapping(-1, Resources.BarcodePDF417RowsDefault); 
			for (int i = 3; i <= 90; i++)
				AddMapping(i, i.ToString());
		}
	}
	#endregion

	#region PDF417Columns
	internal class PDF417ColumnsConverter : MappedItemConverter<int>
	{
		public PDF417ColumnsConverter()
		{
			// -1 again marks the default, labelled from resources, and explicit column counts run
			// from 1 to 30, for 31 entries in all.
			AddMapping(-1, Resources.BarcodePDF417ColumnsDefault);
			for (int i = 1; i <= 30; i++)
				AddMapping(i, i.ToString());
		}
	}
	#endregion

	#region AztecErrorCorrectionLevel
	internal class AztecErrorCorrectionLevelConverter : MappedItemConverter<int>
	{
		public AztecErrorCorrectionLevelConverter()
		{
			// Builds 90 percentage labels for 0 to 89, and only 23 gets the default suffix. So 23
			// yields "23% (" plus Resources.Default plus ")", while 40 yields just "40%".
			for (int i = 0; i <= 89; i++)
				AddMapping(i, i.ToString() + "%" + (i == 23 ? " (" + Resources.Default + ")" : string.Empty));
		}
	}
	#endregion

	#region PDF417Code Page
	internal class BarcodeCodePageConverter : MappedEnumConverter
	{
		public BarcodeCodePageConverter() : base()
		{
			// Only these twelve code pages, eleven ISO 8859 variants and UTF_8, can be mapped,
			// each labelled through Name().
			foreach (BarcodeCodePage page in new[] {
				BarcodeCodePage.ISO_8859_1_LATIN_1,
				BarcodeCodePage.ISO_8859_2_LATIN_2,
				BarcodeCodePage.ISO_8859_3_LATIN_3,
				BarcodeCodePage.ISO_8859_4_LATIN_4,
				BarcodeCodePage.ISO_8859_5_LATIN_5,
				BarcodeCodePage.ISO_8859_7_LATIN_7,
				BarcodeCodePage.ISO_8859_9_LATIN_9,
				BarcodeCodePage.ISO_8859_10_LATIN_10,
				BarcodeCodePage.ISO_8859_13_LATIN_13,
				BarcodeCodePage.ISO_8859_15_LATIN_15,
				BarcodeCodePage.ISO_8859_16_LATIN_16,
				BarcodeCodePage.UTF_8
			} )
			AddMapping(page, page.Name());
		}
	}
	#endregion

	#region AztecRune

	internal class AztecRuneConverter : MappedItemConverter<int>
	{
		public AztecRuneConverter()
		{
			// -1 means no rune and shows Resources.None. It is followed by 0 to 255 as plain
			// numbers, 257 entries in all, so 7 shows as "7".
			for (int i = -1; i <= 255; i++)
				AddMapping(i, i == -1 ? Resources.None : i.ToString());
		}
	}
	#endregion
}
