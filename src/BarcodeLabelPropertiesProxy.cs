/*
 * Exposes a selection of barcode labels as editable rows in a multi-object property grid. The
 * constructor scans the selection once. It uses that scan to decide which symbology groups to add
 * and which rows to lock, then registers each row with a getter for its displayed value and a
 * setter that writes to the matching labels. Getters merge per-label values read from the live
 * targets. Setters walk Targets and either replace each label's barcode with a modified copy or
 * resize the label. Barcode errors go to the session status queue only after all labels have been
 * updated, and lengths are converted between stored values and inch or millimeter display units.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
	/// <summary>
	/// Typed on IBarcodeLabel, so Targets and the live-target helpers of the base class yield
	/// labels with no further casting in the getters.
	/// </summary>
	public sealed class BarcodeLabelPropertiesProxy : MultiObjectProxy<IBarcodeLabel>
	{
		/// <summary>
		/// The base class is asked for debug rows and told this is no sub-proxy. Properties are
		/// built once here, so a changed selection or symbology needs CreateRefreshedCopy.
		/// </summary>
		public BarcodeLabelPropertiesProxy(ICollection<IBarcodeLabel> barcodeLabels, bool modifiesDocument)
			: base(barcodeLabels, modifiesDocument, showDebugProps: true, isSubProxy: false)
		{
			// These flags are filled in one pass over the selection. For an empty collection all
			// stay false, so only the nine common rows are added.
			bool anyAreIndependent = false;
			bool anyDataMatrix = false;
			bool anyQRCode = false;
			bool anyPDF417 = false;
			bool anyAztec = false;
			foreach (IBarcodeLabel barcodeLabel in barcodeLabels)
			{
				// The flag is set when a label reports AreViewSpaceValuesIndependent as false.
				// Once set, every row built below except none becomes read-only, including the
				// symbology rows.
				if (!barcodeLabel.AreViewSpaceValuesIndependent)
				{
					anyAreIndependent = true;
				}
				// Each symbology is tested separately, so a mixed selection can switch on several
				// of the groups added further down.
				if (barcodeLabel.Barcode.Type == BarcodeType.DataMatrix)
				{
					anyDataMatrix = true;
				}
				if (barcodeLabel.Barcode.Type == BarcodeType.QRCode)
				{
					anyQRCode = true;
				}
				if (barcodeLabel.Barcode.Type == BarcodeType.PDF417)
				{
					anyPDF417 = true;
				}
				if (barcodeLabel.Barcode.Type == BarcodeType.Aztec)
				{
					anyAztec = true;
				}
			}
			// Each row receives its current value, computed now by calling the getter, plus the
			// setter and getter delegates. The typed rows also name a converter and the undo text
			// resource.
			PropertyData spaceProperty = new PropertyData("Space", Resources.CosmeticSpaceType, typeof(CosmeticSpaceType), Resources.CosmeticSpaceGroup, Resources.EmptyHelp, null, typeof(CosmeticSpaceTypeConverter), GetCosmeticSpace(), SetCosmeticSpace, GetCosmeticSpace, null, requestHelp: false, Resources.ChangeCosmeticSpaceType);
			PropertyData barcodeTypeProperty = new PropertyData("Barcode Type", Resources.BarcodeType, typeof(BarcodeType), Resources.BarcodeGroup, Resources.EmptyHelp, null, typeof(BarcodeTypeConverter), GetBarcodeType(), SetBarcodeType, GetBarcodeType, null, requestHelp: false, Resources.BarcodeChangeBarcodeType);
			PropertyData checkDigitMethodProperty = new PropertyData("Check Digit Method", Resources.BarcodeCheckDigitMethod, typeof(CheckDigitMethod), Resources.BarcodeGroup, Resources.EmptyHelp, null, typeof(BarcodeCheckDigitMethodConverter), GetBarcodeCheckDigitMethod(), SetBarcodeCheckDigitMethod, GetBarcodeCheckDigitMethod, null, requestHelp: false, Resources.BarcodeChangeBarcodeCheckDigitMethod);
			PropertyData barcodeDataProperty = new PropertyData("Barcode Data", Resources.BarcodeData, typeof(string), Resources.BarcodeGroup, Resources.EmptyHelp, GetBarcodeData(), SetBarcodeData, GetBarcodeData, null, Resources.BarcodeChangeBarcodeData);
			PropertyData checkDigitsProperty = new PropertyData("Check Digits", Resources.BarcodeCheckDigits, typeof(string), Resources.BarcodeGroup, Resources.EmptyHelp, GetBarcodeCheckDigits(), SetBarcodeCheckDigits, GetBarcodeCheckDigits, null, Resources.BarcodeChangeBarcodeCheckDigits);
			PropertyData showTextProperty = new PropertyData("Show Barcode Text", Resources.BarcodeShowText, typeof(bool), Resources.BarcodeGroup, Resources.EmptyHelp, null, typeof(BooleanConverter), GetShowText(), SetShowText, GetShowText, null, requestHelp: false, Resources.BarcodeShowOrHideBarcodeText);
			PropertyData moduleWidthProperty = new PropertyData("Barcode Module Width", Resources.BarcodeModuleWidth, typeof(double), Resources.BarcodeGroup, Resources.EmptyHelp, GetBarcodeModuleWidth(), SetBarcodeModuleWidth, GetBarcodeModuleWidth, null, Resources.BarcodeChangeBarcodeModuleWidth);
			PropertyData widthProperty = new PropertyData("Barcode Width", Resources.BarcodeWidth, typeof(double), Resources.BarcodeGroup, Resources.EmptyHelp, GetBarcodeWidth(), SetBarcodeWidth, GetBarcodeWidth, null, Resources.BarcodeChangeBarcodeWidth);
			PropertyData heightProperty = new PropertyData("Barcode Height", Resources.BarcodeHeight, typeof(double), Resources.BarcodeGroup, Resources.EmptyHelp, GetBarcodeHeight(), SetBarcodeHeight, GetBarcodeHeight, null, Resources.BarcodeChangeBarcodeHeight);
			// One attribute array is shared by every row that gets locked.
			System.Attribute[] readOnly = new System.Attribute[1]
			{
				ReadOnlyAttribute.Yes
			};
			// Check digits are always read-only, whatever the selection holds.
			checkDigitsProperty.Attributes = readOnly;
			if (anyAreIndependent)
			{
				spaceProperty.Attributes = readOnly;
				barcodeTypeProperty.Attributes = readOnly;
				checkDigitMethodProperty.Attributes = readOnly;
				barcodeDataProperty.Attributes = readOnly;
				moduleWidthProperty.Attributes = readOnly;
				widthProperty.Attributes = readOnly;
				heightProperty.Attributes = readOnly;
			}
			// Show text is also locked when no live target's barcode has text, as decided by
			// IsShowTextEnabled.
			if (anyAreIndependent || !IsShowTextEnabled)
			{
				showTextProperty.Attributes = readOnly;
			}
			// The common rows are added in a fixed order, before any symbology group.
			Properties.Add(spaceProperty);
			Properties.Add(barcodeTypeProperty);
			Properties.Add(checkDigitMethodProperty);
			Properties.Add(barcodeDataProperty);
			Properties.Add(checkDigitsProperty);
			Properties.Add(showTextProperty);
			Properties.Add(moduleWidthProperty);
			Properties.Add(widthProperty);
			Properties.Add(heightProperty);
			// DataMatrix rows appear when at least one label is DataMatrix. In a mixed selection
			// the other labels feed the getters' fallback values into the merge.
			if (anyDataMatrix)
			{
				PropertyData dataMatrixSizeProperty = new PropertyData("Data Matrix Size", Resources.BarcodeDataMatrixSize, typeof(DataMatrixSize), Resources.BarcodeDataMatrixGroup, Resources.EmptyHelp, null, typeof(DataMatrixSizeConverter), GetDataMatrixSize(), SetDataMatrixSize, GetDataMatrixSize, null, requestHelp: false, Resources.BarcodeChangeDataMatrixSize);
				PropertyData dataMatrixRectangularProperty = new PropertyData("Data Matrix Rectangular", Resources.BarcodeDataMatrixRectangular, typeof(bool), Resources.BarcodeDataMatrixGroup, Resources.EmptyHelp, null, typeof(BooleanConverter), GetDataMatrixRectangular(), SetDataMatrixRectangular, GetDataMatrixRectangular, null, requestHelp: false, Resources.BarcodeChangeDataMatrixRectangular);
				if (anyAreIndependent)
				{
					dataMatrixSizeProperty.Attributes = readOnly;
					dataMatrixRectangularProperty.Attributes = readOnly;
				}
				Properties.Add(dataMatrixSizeProperty);
				Properties.Add(dataMatrixRectangularProperty);
			}
			// The same pattern applies to QR code: two rows, locked under the same flag as the
			// common rows.
			if (anyQRCode)
			{
				PropertyData qrErrorCorrectionProperty = new PropertyData("QRCode Error Correction Level", Resources.BarcodeQRCodeErrorCorrectionLevel, typeof(QRCodeErrorCorrectionLevel), Resources.BarcodeQRCodeGroup, Resources.EmptyHelp, null, typeof(QRCodeErrorCorrectionLevelConverter), GetQRCodeErrorCorrectionLevel(), SetQRCodeErrorCorrectionLevel, GetQRCodeErrorCorrectionLevel, null, requestHelp: false, Resources.BarcodeChangeQRCodeErrorCorrectionLevel);
				PropertyData qrEncodingProperty = new PropertyData("QRCode Encoding", Resources.BarcodeQRCodeEncoding, typeof(BarcodeCodePage), Resources.BarcodeQRCodeGroup, Resources.EmptyHelp, null, typeof(BarcodeCodePageConverter), GetBarcodeCodePage(), SetBarcodeCodePage, GetBarcodeCodePage, null, requestHelp: false, Resources.BarcodeChangeQRCodeEncoding);
				if (anyAreIndependent)
				{
					qrErrorCorrectionProperty.Attributes = readOnly;
					qrEncodingProperty.Attributes = readOnly;
				}
				Properties.Add(qrErrorCorrectionProperty);
				Properties.Add(qrEncodingProperty);
			}
			// PDF417 adds three rows. Their getters give -1-based fallbacks for labels of other
			// types.
			if (anyPDF417)
			{
				PropertyData pdf417ErrorCorrectionProperty = new PropertyData("PDF417 Error Correction Level", Resources.BarcodePDF417ErrorCorrectionLevel, typeof(PDF417ErrorCorrectionLevel), Resources.BarcodePDF417Group, Resources.EmptyHelp, null, typeof(PDF417ErrorCorrectionLevelConverter), GetPDF417ErrorCorrectionLevel(), SetPDF417ErrorCorrectionLevel, GetPDF417ErrorCorrectionLevel, null, requestHelp: false, Resources.BarcodeChangePDF417ErrorCorrectionLevel);
				PropertyData pdf417RowsProperty = new PropertyData("PDF417 Rows", Resources.BarcodePDF417Rows, typeof(int), Resources.BarcodePDF417Group, Resources.EmptyHelp, null, typeof(PDF417RowsConverter), GetPDF417Rows(), SetPDF417Rows, GetPDF417Rows, null, requestHelp: false, Resources.BarcodeChangePDF417Rows);
				PropertyData pdf417ColumnsProperty = new PropertyData("PDF417 Columns", Resources.BarcodePDF417Columns, typeof(int), Resources.BarcodePDF417Group, Resources.EmptyHelp, null, typeof(PDF417ColumnsConverter), GetPDF417Columns(), SetPDF417Columns, GetPDF417Columns, null, requestHelp: false, Resources.BarcodeChangePDF417Columns);
				if (anyAreIndependent)
				{
					pdf417ErrorCorrectionProperty.Attributes = readOnly;
					pdf417RowsProperty.Attributes = readOnly;
					pdf417ColumnsProperty.Attributes = readOnly;
				}
				Properties.Add(pdf417ErrorCorrectionProperty);
				Properties.Add(pdf417RowsProperty);
				Properties.Add(pdf417ColumnsProperty);
			}
			// This return ends the constructor when no Aztec label is present, so anything added
			// after this point only appears for Aztec selections.
			if (!anyAztec)
			{
				return;
			}
			PropertyData aztecErrorCorrectionProperty = new PropertyData("Aztec Error Correction Level", Resources.BarcodeAztecErrorCorrectionLevel, typeof(int), Resources.BarcodeAztecGroup, Resources.EmptyHelp, null, typeof(AztecErrorCorrectionLevelConverter), GetAztecErrorCorrectionLevel(), SetAztecErrorCorrectionLevel, GetAztecErrorCorrectionLevel, null, requestHelp: false, Resources.BarcodeChangeAztecErrorCorrectionLevel);
			PropertyData aztecSizeProperty = new PropertyData("Aztec Size", Resources.BarcodeAztecSize, typeof(AztecSize), Resources.BarcodeAztecGroup, Resources.EmptyHelp, null, typeof(AztecSizeConverter), GetAztecSize(), SetAztecSize, GetAztecSize, null, requestHelp: false, Resources.BarcodeChangeAztecSize);
			PropertyData aztecBinaryEncodingProperty = new PropertyData("Aztec Enforce Binary Encoding", Resources.BarcodeAztecEnforceBinaryEncoding, typeof(bool), Resources.BarcodeAztecGroup, Resources.EmptyHelp, null, typeof(BooleanConverter), GetEnforceBinaryEncoding(), SetEnforceBinaryEncoding, GetEnforceBinaryEncoding, null, requestHelp: false, Resources.BarcodeChangeAztecEnforceBinaryEncoding);
			PropertyData aztecRuneProperty = new PropertyData("Aztec Rune", Resources.BarcodeAztecRune, typeof(int), Resources.BarcodeAztecGroup, Resources.EmptyHelp, null, typeof(AztecRuneConverter), GetRune(), SetRune, GetRune, null, requestHelp: false, Resources.BarcodeChangeAztecRune);
			if (anyAreIndependent)
			{
				aztecErrorCorrectionProperty.Attributes = readOnly;
				aztecSizeProperty.Attributes = readOnly;
				aztecBinaryEncodingProperty.Attributes = readOnly;
				aztecRuneProperty.Attributes = readOnly;
			}
			Properties.Add(aztecErrorCorrectionProperty);
			Properties.Add(aztecSizeProperty);
			Properties.Add(aztecBinaryEncodingProperty);
			Properties.Add(aztecRuneProperty);
		}

		/// <summary>
		/// Returns true as soon as one live target's barcode has text, and false when there are no
		/// live targets.
		/// </summary>
		private bool IsShowTextEnabled
		{
			get
			{
				foreach (IBarcodeLabel liveTarget in WalkLiveTargets())
				{
					if (BarcodeHelper.BarcodeHasText(liveTarget.Barcode))
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Rebuilds the proxy from the current live targets, so the rows and locks match the
		/// selection as it is now. Returns null when no live targets remain; otherwise the
		/// ModifiesDocument setting is carried over.
		/// </summary>
		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<IBarcodeLabel> liveTargets = GetLiveTargets();
			if (liveTargets.Count == 0)
			{
				return null;
			}
			return new BarcodeLabelPropertiesProxy(liveTargets, base.ModifiesDocument);
		}

		/// <summary>
		/// Adds nothing of its own, so only the base class's debug rows appear.
		/// </summary>
		protected override void AddDebugProperties()
		{
			base.AddDebugProperties();
		}

		private object GetCosmeticSpace()
		{
			// Passes a per-label selector to the base helper, which merges the selected values
			// over the live targets.
			return GetCommonValueInLiveTargets((IBarcodeLabel barcodeLabel) => barcodeLabel.CosmeticSpace);
		}

		private void SetCosmeticSpace(object value)
		{
			// Setters walk Targets, not the live targets the getters use. The is-pattern also
			// skips null entries, because the loop variable is already typed IBarcodeLabel.
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel)
				{
					barcodeLabel.CosmeticSpace = (CosmeticSpaceType)value;
				}
			}
		}

		private object GetBarcodeType()
		{
			return GetCommonValueInLiveTargets((IBarcodeLabel barcodeLabel) => barcodeLabel.Barcode.Type);
		}

		private void SetBarcodeType(object value)
		{
			// This is an unboxing cast: a value of another type throws InvalidCastException before
			// any label is changed.
			BarcodeType newBarcodeType = (BarcodeType)value;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel)
				{
					// MakeBarcode builds a barcode of the new type from the existing one, with
					// null for its five remaining arguments.
					barcodeLabel.Barcode = Barcode.MakeBarcode(newBarcodeType, barcodeLabel.Barcode, null, null, null, null, null);
					// A nonzero Error marks a failed barcode. It is kept and reported after the
					// loop, so every label is converted before any message is queued.
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			// Each failed barcode queues one status message, in the order the targets were walked.
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetBarcodeCheckDigitMethod()
		{
			return GetCommonValueInLiveTargets((IBarcodeLabel barcodeLabel) => barcodeLabel.Barcode.Properties.CheckDigitMethod);
		}

		private void SetBarcodeCheckDigitMethod(object value)
		{
			CheckDigitMethod newCheckDigitMethod = (CheckDigitMethod)value;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel)
				{
					// The method goes in as the third positional argument of Properties.Copy. That
					// new properties object then becomes the fourth argument of the barcode Copy.
					barcodeLabel.Barcode = barcodeLabel.Barcode.Copy(null, null, null, barcodeLabel.Barcode.Properties.Copy(null, null, newCheckDigitMethod));
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetBarcodeData()
		{
			return GetCommonValueInLiveTargets((IBarcodeLabel barcodeLabel) => barcodeLabel.Barcode.Data);
		}

		private void SetBarcodeData(object value)
		{
			string text = (string)value;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel)
				{
					// The new text is the third argument of Copy, with the first two left null.
					barcodeLabel.Barcode = barcodeLabel.Barcode.Copy(null, null, text);
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetBarcodeCheckDigits()
		{
			return GetCommonValueInLiveTargets((IBarcodeLabel barcodeLabel) => barcodeLabel.Barcode.CheckDigits);
		}

		private void SetBarcodeCheckDigits(object value)
		{
		}

		private object GetShowText()
		{
			// A barcode without text reports false whatever its ShowText flag holds, which keeps
			// the row consistent with the lock applied in the constructor.
			return GetCommonValueInLiveTargets((IBarcodeLabel barcodeLabel) => BarcodeHelper.BarcodeHasText(barcodeLabel.Barcode) && barcodeLabel.Barcode.Properties.ShowText);
		}

		private void SetShowText(object value)
		{
			bool showText = (bool)value;
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel)
				{
					// The flag is written to every label, including ones whose barcode has no
					// text. No error check follows this change.
					barcodeLabel.Barcode = barcodeLabel.Barcode.Copy(null, null, null, barcodeLabel.Barcode.Properties.Copy(null, showText));
				}
			}
		}

		private object GetBarcodeModuleWidth()
		{
			return GetCommonValueInLiveTargets(delegate(IBarcodeLabel barcodeLabel)
			{
				double moduleWidth = barcodeLabel.Barcode.ModuleWidth;
				IUnits units = DocumentUnitHelper.GetUnits((IEvaluation)barcodeLabel);
				// The width is converted with this label's own units and rounded to four decimals,
				// so 0.123456 shows as 0.1235.
				return Math.Round(moduleWidth * (units.IsMetric ? ModelerLengthFactor.Millimeters : ModelerLengthFactor.Inches), 4);
			});
		}

		private void SetBarcodeModuleWidth(object value)
		{
			double d = (double)value;
			// Negative input is ignored without a message; zero passes this check.
			if (d < 0.0)
			{
				return;
			}
			IUnits units = null;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (!(target is IBarcodeLabel barcodeLabel))
				{
					continue;
				}
				// Units come from the first label and the value is converted only once. Later
				// labels use the same converted value even if their documents differ.
				if (units == null)
				{
					units = DocumentUnitHelper.GetUnits((IEvaluation)barcodeLabel);
					d /= (units.IsMetric ? ModelerLengthFactor.Millimeters : ModelerLengthFactor.Inches);
				}
				// Labels whose module width is zero are skipped, which avoids dividing by it.
				if (!Accuracy.LengthIsZero(barcodeLabel.Barcode.ModuleWidth))
				{
					// Module width is changed by scaling the label width. Going from 0.5 to 1.0
					// gives a ratio of 2, so a width of 30 becomes 60.
					barcodeLabel.Width *= d / barcodeLabel.Barcode.ModuleWidth;
					// Only labels that were actually scaled are checked for errors.
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetBarcodeWidth()
		{
			return GetCommonValueInLiveTargets(delegate(IBarcodeLabel barcodeLabel)
			{
				double width = barcodeLabel.Width;
				// Width is held in meters and shown in inches or millimeters, following this
				// label's document units.
				TextHeightUnits textHeightUnits = ((!DocumentUnitHelper.GetUnits((IEvaluation)barcodeLabel).IsMetric) ? TextHeightUnits.Inches : TextHeightUnits.Millimeters);
				return TextRunProperties.ConvertMetersToTextHeightUnits(width, textHeightUnits);
			});
		}

		private void SetBarcodeWidth(object value)
		{
			double d = (double)value;
			// Negative input is ignored; zero is accepted and written.
			if (d < 0.0)
			{
				return;
			}
			IUnits units = null;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (!(target is IBarcodeLabel barcodeLabel))
				{
					continue;
				}
				if (units == null)
				{
					// The first label's units decide the conversion back to meters, which happens
					// once for the whole selection.
					units = DocumentUnitHelper.GetUnits((IEvaluation)barcodeLabel);
					TextHeightUnits textHeightUnits = ((!units.IsMetric) ? TextHeightUnits.Inches : TextHeightUnits.Millimeters);
					d = TextRunProperties.ConvertTextHeightUnitsToMeters(d, textHeightUnits);
				}
				// Every label gets the same absolute width, and its barcode is checked after the
				// resize.
				barcodeLabel.Width = d;
				if (barcodeLabel.Barcode.Error != 0)
				{
					list.Add(barcodeLabel.Barcode);
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetBarcodeHeight()
		{
			return GetCommonValueInLiveTargets(delegate(IBarcodeLabel barcodeLabel)
			{
				double height = barcodeLabel.Height;
				// Height is displayed the same way as width: meters converted to inches or
				// millimeters per label.
				TextHeightUnits units = ((!DocumentUnitHelper.GetUnits((IEvaluation)barcodeLabel).IsMetric) ? TextHeightUnits.Inches : TextHeightUnits.Millimeters);
				return TextRunProperties.ConvertMetersToTextHeightUnits(height, units);
			});
		}

		private void SetBarcodeHeight(object value)
		{
			// Negative heights are dropped; zero goes through.
			double d = (double)value;
			if (d < 0.0)
			{
				return;
			}
			IUnits units = null;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (!(target is IBarcodeLabel barcodeLabel))
				{
					continue;
				}
				if (units == null)
				{
					// As with width, the conversion to meters uses only the first label's units.
					units = DocumentUnitHelper.GetUnits((IEvaluation)barcodeLabel);
					TextHeightUnits textHeightUnits = ((!units.IsMetric) ? TextHeightUnits.Inches : TextHeightUnits.Millimeters);
					d = TextRunProperties.ConvertTextHeightUnitsToMeters(d, textHeightUnits);
				}
				// The same height is assigned to every label before its barcode error is read.
				barcodeLabel.Height = d;
				if (barcodeLabel.Barcode.Error != 0)
				{
					list.Add(barcodeLabel.Barcode);
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetDataMatrixSize()
		{
			// Non-DataMatrix labels contribute default(DataMatrixSize), so in a mixed selection
			// that value takes part in the merge.
			return GetCommonValueInLiveTargets((IBarcodeLabel barcodeLabel) => (barcodeLabel.Barcode.Type == BarcodeType.DataMatrix) ? ((IDatamatrixBarcodeProperties)barcodeLabel.Barcode.Properties).Size : default(DataMatrixSize));
		}

		private void SetDataMatrixSize(object value)
		{
			DataMatrixSize size = (DataMatrixSize)value;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				// Only DataMatrix labels are changed, and the cast on the next line relies on this
				// type check.
				if (target is IBarcodeLabel barcodeLabel && barcodeLabel.Barcode.Type == BarcodeType.DataMatrix)
				{
					IDatamatrixBarcodeProperties datamatrixBarcodeProperties = (IDatamatrixBarcodeProperties)barcodeLabel.Barcode.Properties;
					// Size is the first argument of the DataMatrix properties Copy.
					barcodeLabel.Barcode = barcodeLabel.Barcode.Copy(null, null, null, datamatrixBarcodeProperties.Copy(size));
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetDataMatrixRectangular()
		{
			// Labels of other types contribute false.
			return GetCommonValueInLiveTargets((IBarcodeLabel barcodeLabel) => (barcodeLabel.Barcode.Type == BarcodeType.DataMatrix) ? ((IDatamatrixBarcodeProperties)barcodeLabel.Barcode.Properties).Rectangular : false);
		}

		private void SetDataMatrixRectangular(object value)
		{
			bool rectangular = (bool)value;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel && barcodeLabel.Barcode.Type == BarcodeType.DataMatrix)
				{
					IDatamatrixBarcodeProperties datamatrixBarcodeProperties = (IDatamatrixBarcodeProperties)barcodeLabel.Barcode.Properties;
					// Rectangular is the second argument, with size left null.
					barcodeLabel.Barcode = barcodeLabel.Barcode.Copy(null, null, null, datamatrixBarcodeProperties.Copy(null, rectangular));
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetQRCodeErrorCorrectionLevel()
		{
			// Labels that are not QR codes contribute level M.
			return GetCommonValueInLiveTargets((IBarcodeLabel barcodeLabel) => (barcodeLabel.Barcode.Type == BarcodeType.QRCode) ? ((IQRCodeBarcodeProperties)barcodeLabel.Barcode.Properties).ErrorCorrectionLevel : QRCodeErrorCorrectionLevel.M);
		}

		private void SetQRCodeErrorCorrectionLevel(object value)
		{
			QRCodeErrorCorrectionLevel level = (QRCodeErrorCorrectionLevel)value;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel && barcodeLabel.Barcode.Type == BarcodeType.QRCode)
				{
					IQRCodeBarcodeProperties qrCodeProperties = (IQRCodeBarcodeProperties)barcodeLabel.Barcode.Properties;
					// The level is the first argument of the QR properties Copy.
					barcodeLabel.Barcode = barcodeLabel.Barcode.Copy(null, null, null, qrCodeProperties.Copy(level));
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetBarcodeCodePage()
		{
			// Labels that are not QR codes contribute ISO_8859_1.
			return GetCommonValueInLiveTargets((IBarcodeLabel barcodeLabel) => (barcodeLabel.Barcode.Type == BarcodeType.QRCode) ? ((IQRCodeBarcodeProperties)barcodeLabel.Barcode.Properties).Encoding : BarcodeCodePage.ISO_8859_1);
		}

		private void SetBarcodeCodePage(object value)
		{
			BarcodeCodePage encoding = (BarcodeCodePage)value;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel && barcodeLabel.Barcode.Type == BarcodeType.QRCode)
				{
					IQRCodeBarcodeProperties qrCodeProperties = (IQRCodeBarcodeProperties)barcodeLabel.Barcode.Properties;
					// The encoding is the second argument, with the level left null.
					barcodeLabel.Barcode = barcodeLabel.Barcode.Copy(null, null, null, qrCodeProperties.Copy(null, encoding));
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetPDF417ErrorCorrectionLevel()
		{
			// Labels that are not PDF417 contribute the level cast from -1.
			return GetCommonValueInLiveTargets((IBarcodeLabel barcodeLabel) => (barcodeLabel.Barcode.Type == BarcodeType.PDF417) ? ((IPDF417BarcodeProperties)barcodeLabel.Barcode.Properties).ErrorCorrectionLevel : ((PDF417ErrorCorrectionLevel)(-1)));
		}

		private void SetPDF417ErrorCorrectionLevel(object value)
		{
			PDF417ErrorCorrectionLevel level = (PDF417ErrorCorrectionLevel)value;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel && barcodeLabel.Barcode.Type == BarcodeType.PDF417)
				{
					IPDF417BarcodeProperties pdf417Properties = (IPDF417BarcodeProperties)barcodeLabel.Barcode.Properties;
					// The PDF417 Copy takes level, rows and columns in that order; null leaves an
					// argument out.
					barcodeLabel.Barcode = barcodeLabel.Barcode.Copy(null, null, null, pdf417Properties.Copy(level, null, null));
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetPDF417Rows()
		{
			// This getter calls PropertiesHelper.GetCommonValue directly on GetLiveTargets().
			// Labels that are not PDF417 contribute -1.
			return PropertiesHelper.GetCommonValue(GetLiveTargets(), (IBarcodeLabel barcodeLabel) => (barcodeLabel.Barcode.Type == BarcodeType.PDF417) ? ((IPDF417BarcodeProperties)barcodeLabel.Barcode.Properties).Rows : (-1));
		}

		private void SetPDF417Rows(object value)
		{
			int rows = (int)value;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel && barcodeLabel.Barcode.Type == BarcodeType.PDF417)
				{
					IPDF417BarcodeProperties pdf417Properties = (IPDF417BarcodeProperties)barcodeLabel.Barcode.Properties;
					// Rows is the second of the three Copy arguments.
					barcodeLabel.Barcode = barcodeLabel.Barcode.Copy(null, null, null, pdf417Properties.Copy(null, rows, null));
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetPDF417Columns()
		{
			// The columns getter follows the same direct helper call, with -1 for labels of other
			// types.
			return PropertiesHelper.GetCommonValue(GetLiveTargets(), (IBarcodeLabel barcodeLabel) => (barcodeLabel.Barcode.Type == BarcodeType.PDF417) ? ((IPDF417BarcodeProperties)barcodeLabel.Barcode.Properties).Columns : (-1));
		}

		private void SetPDF417Columns(object value)
		{
			int columns = (int)value;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel && barcodeLabel.Barcode.Type == BarcodeType.PDF417)
				{
					IPDF417BarcodeProperties pdf417Properties = (IPDF417BarcodeProperties)barcodeLabel.Barcode.Properties;
					// Columns is the third Copy argument.
					barcodeLabel.Barcode = barcodeLabel.Barcode.Copy(null, null, null, pdf417Properties.Copy(null, null, columns));
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetAztecErrorCorrectionLevel()
		{
			// Labels that are not Aztec contribute 23.
			return GetCommonValueInLiveTargets((IBarcodeLabel barcodeLabel) => (barcodeLabel.Barcode.Type == BarcodeType.Aztec) ? ((IAztecBarcodeProperties)barcodeLabel.Barcode.Properties).ErrorCorrectionLevel : 23);
		}

		private void SetAztecErrorCorrectionLevel(object value)
		{
			int errorCorrectionLevel = (int)value;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel && barcodeLabel.Barcode.Type == BarcodeType.Aztec)
				{
					IAztecBarcodeProperties aztecProperties = (IAztecBarcodeProperties)barcodeLabel.Barcode.Properties;
					// The error correction level is the first of the four Aztec Copy arguments.
					barcodeLabel.Barcode = barcodeLabel.Barcode.Copy(null, null, null, aztecProperties.Copy(errorCorrectionLevel, null, null, null));
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetAztecSize()
		{
			return GetCommonValueInLiveTargets(delegate(IBarcodeLabel barcodeLabel)
			{
				if (barcodeLabel.Barcode.Type != BarcodeType.Aztec)
				{
					return default(AztecSize);
				}
				IAztecBarcodeProperties aztecBarcodeProperties = (IAztecBarcodeProperties)barcodeLabel.Barcode.Properties;
				// A rune other than -1 makes the row show AztecSize.Runes in place of the stored
				// size; a rune of -1 shows Size itself.
				return (aztecBarcodeProperties.Rune == -1) ? aztecBarcodeProperties.Size : AztecSize.Runes;
			});
		}

		private void SetAztecSize(object value)
		{
			AztecSize size = (AztecSize)value;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel && barcodeLabel.Barcode.Type == BarcodeType.Aztec)
				{
					IAztecBarcodeProperties aztecProperties = (IAztecBarcodeProperties)barcodeLabel.Barcode.Properties;
					// Size is the second argument and the rune is left as it is. A label with a
					// rune other than -1 therefore keeps showing Runes after this change.
					barcodeLabel.Barcode = barcodeLabel.Barcode.Copy(null, null, null, aztecProperties.Copy(null, size));
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetEnforceBinaryEncoding()
		{
			// Labels that are not Aztec contribute false.
			return GetCommonValueInLiveTargets((IBarcodeLabel barcodeLabel) => (barcodeLabel.Barcode.Type == BarcodeType.Aztec) ? ((IAztecBarcodeProperties)barcodeLabel.Barcode.Properties).EnforceBinaryEncoding : false);
		}

		private void SetEnforceBinaryEncoding(object value)
		{
			bool enforceBinaryEncoding = (bool)value;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel && barcodeLabel.Barcode.Type == BarcodeType.Aztec)
				{
					IAztecBarcodeProperties aztecProperties = (IAztecBarcodeProperties)barcodeLabel.Barcode.Properties;
					// Enforce binary encoding is the third Aztec Copy argument.
					barcodeLabel.Barcode = barcodeLabel.Barcode.Copy(null, null, null, aztecProperties.Copy(null, null, enforceBinaryEncoding));
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}

		private object GetRune()
		{
			// Aztec labels contribute their Rune as a boxed int and others a boxed false. The
			// object cast lets both branches of the conditional share one type.
			return GetCommonValueInLiveTargets((IBarcodeLabel barcodeLabel) => (barcodeLabel.Barcode.Type == BarcodeType.Aztec) ? (object)((IAztecBarcodeProperties)barcodeLabel.Barcode.Properties).Rune : false);
		}

		private void SetRune(object value)
		{
			int rune = (int)value;
			List<IBarcode> list = new List<IBarcode>();
			foreach (IBarcodeLabel target in Targets)
			{
				if (target is IBarcodeLabel barcodeLabel && barcodeLabel.Barcode.Type == BarcodeType.Aztec)
				{
					IAztecBarcodeProperties aztecProperties = (IAztecBarcodeProperties)barcodeLabel.Barcode.Properties;
					// The rune is the fourth Aztec Copy argument; it also changes what
					// GetAztecSize reports.
					barcodeLabel.Barcode = barcodeLabel.Barcode.Copy(null, null, null, aztecProperties.Copy(null, null, null, rune));
					if (barcodeLabel.Barcode.Error != 0)
					{
						list.Add(barcodeLabel.Barcode);
					}
				}
			}
			foreach (IBarcode item in list)
			{
				Session.Current.StatusQueue.ReportStatus(item.ErrorMessage);
			}
		}
	}
}
