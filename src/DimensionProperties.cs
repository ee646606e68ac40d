/*
 * Supplies the property-grid support for dimension annotations: enum converters that map each enum
 * value to a display string through AddMapping, a type editor that paints arrow-style icons and
 * wraps a chosen style together with its arrow length and width strings, and the struct that
 * carries those three values. The limits-and-fits converters build their lists either from one
 * fixed deviation or by walking a contiguous range of enum values. MethodOfDesignatingConverter
 * works differently from the rest: it computes its display strings from the first selected
 * dimension's nominal and tolerance texts, and clears and rebuilds its map on each successful
 * computation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UICommands;

namespace OblaLio
{
	/// <summary>
	/// Linear display shares the LinearType resource text with the chamfer converter below, so the
	/// two lists show the same wording for their linear entries.
	/// </summary>
	internal class ArcLengthDimensionDisplayTypeEnumConverter : MappedEnumConverter
	{
		public ArcLengthDimensionDisplayTypeEnumConverter()
		{
			AddMapping(ArcLengthDimensionDisplayType.Automatic, Properties.Resources.Automatic);
			AddMapping(ArcLengthDimensionDisplayType.Linear, Properties.Resources.LinearType);
			AddMapping(ArcLengthDimensionDisplayType.Radial, Properties.Resources.RadialType);
		}
	}	
	internal class ChamferDimensionTypeEnumConverter : MappedEnumConverter
	{
		public ChamferDimensionTypeEnumConverter()
		{
			AddMapping(ChamferDimensionType.Linear, Properties.Resources.LinearType);
			AddMapping(ChamferDimensionType.Normal, Properties.Resources.NormalToChamfer);
		}
	}
	internal class ArrowStylesTypeEditor : CustomImageComboTypeEditor
	{
		/// <summary>
		/// The base editor returns the picked value. An arrow-style enum is wrapped in a
		/// DimensionArrowStyleProperty so the grid keeps the arrow's length and width beside it;
		/// any other value is returned unchanged.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			object val = base.EditValue(context, provider, value);
			if (val is Annotations.PropertyPageLeaderArrowStyle)
			{
				int arrowIndex = 0;
				// Arrow index 0 is used for Arrow1Style, ArrowStyle and any other property name,
				// because the variable starts at 0; only Arrow2Style selects index 1.
				if (context.PropertyDescriptor.Name == Properties.Resources.Arrow1Style ||
					context.PropertyDescriptor.Name == Properties.Resources.ArrowStyle)
					arrowIndex = 0;
				else if (context.PropertyDescriptor.Name == Properties.Resources.Arrow2Style)
					arrowIndex = 1;
				// Without a dimension proxy as the edited instance, both strings fall back to the
				// Default resource text.
				IDimensionPropertiesProxy proxy = context.Instance as IDimensionPropertiesProxy;
				if (proxy != null)
				{
					string length = proxy.GetArrowLengthString(arrowIndex);
					string width = proxy.GetArrowWidthString(arrowIndex);
					return new DimensionArrowStyleProperty((Annotations.PropertyPageLeaderArrowStyle)val,length, width);
				}
				return new DimensionArrowStyleProperty((Annotations.PropertyPageLeaderArrowStyle)val,
					Properties.Resources.Default, Properties.Resources.Default);
			}
			return val;
		}

		/// <summary>
		/// Draws only DimensionArrowStyleProperty values whose Style is set and has a non-null icon
		/// in ItemDictionary; in every other case the cell is left blank.
		/// </summary>
		public override void PaintValue(PaintValueEventArgs e)
		{
			if (e.Value == null)
				return;

			try
			{
				if (e.Value != null
					&& e.Value is DimensionArrowStyleProperty)
				{
					IconItem item;
					DimensionArrowStyleProperty val = (DimensionArrowStyleProperty)e.Value;
					if (val.Style.HasValue)
					{
						if (ItemDictionary.TryGetValue(val.Style.Value, out item) && item != null)
						{
							Image img = item.Image;
							if (img != null)
							{
								// Centering uses the image's own width, but the image is drawn as
								// a square of the bounds' height. For example, bounds 40 wide and
								// an image 16 wide give an offset of (40 - 16) / 2 = 12, so
								// drawing starts 12 pixels right of Left.
								int offWidth = (int)(((double)e.Bounds.Width - (double)img.Width) / 2.0);
								e.Graphics.DrawImage(img, offWidth + e.Bounds.Left, e.Bounds.Top, e.Bounds.Height,
									e.Bounds.Height);
							}
						}

					}
				}
			}
			catch (NullReferenceException)
			{
			}
		}
		
		/// <summary>
		/// The label is the converter's string form of the value, so the icon list shows the same
		/// text as the grid. The item is keyed by the enum value, which is the key PaintValue looks
		/// up.
		/// </summary>
		public virtual void AddEnumItem(MappedEnumConverter converter, Enum value, Image image)
		{
			IconItem newItem = new IconItem((string)converter.ConvertTo(value, typeof(string)), image);
			AddItemToDictionary(value, newItem);
		}
	}
	internal class DimensionArrowStylesCombo : ArrowStylesTypeEditor
	{
		/// <summary>
		/// Registers ten arrow styles, each paired with the image of a named UI command.
		/// DimensionArrowStyleConverter supplies the labels, so Smart appears with the Default
		/// text.
		/// </summary>
		public DimensionArrowStylesCombo()
		{
			UICommand dimArrowStyleOblique = UICommandManager.Instance.GetUICommand("ArrowStyleOblique");
			UICommand dimArrowStyleClosed = UICommandManager.Instance.GetUICommand("DimArrowStyleClosed");
			UICommand dimArrowStyleClosedBlank = UICommandManager.Instance.GetUICommand("DimArrowStyleClosedBlank");
			UICommand dimArrowStyleClosedFilled = UICommandManager.Instance.GetUICommand("DimArrowStyleClosedFilled");
			UICommand dimArrowStyleDotBlank = UICommandManager.Instance.GetUICommand("DimArrowStyleDotBlank");
			UICommand dimArrowStyleDotClosed = UICommandManager.Instance.GetUICommand("DimArrowStyleDotClosed");
			UICommand dimArrowStyleDotFilled = UICommandManager.Instance.GetUICommand("DimArrowStyleDotFilled");
			UICommand dimArrowStyleNone = UICommandManager.Instance.GetUICommand("DimArrowStyleNone");
			UICommand dimArrowStyleOpen = UICommandManager.Instance.GetUICommand("DimArrowStyleOpen");
			UICommand dimArrowStyleSmart = UICommandManager.Instance.GetUICommand("DimArrowStyleSmart");

			DimensionArrowStyleConverter dimensionArrowStyleConverter = new DimensionArrowStyleConverter();
			
			AddEnumItem(dimensionArrowStyleConverter, OblaLio.Annotations.PropertyPageLeaderArrowStyle.None, dimArrowStyleNone.Image);
			AddEnumItem(dimensionArrowStyleConverter, OblaLio.Annotations.PropertyPageLeaderArrowStyle.Smart, dimArrowStyleSmart.Image);
			AddEnumItem(dimensionArrowStyleConverter, OblaLio.Annotations.PropertyPageLeaderArrowStyle.Open, dimArrowStyleOpen.Image);
			AddEnumItem(dimensionArrowStyleConverter, OblaLio.Annotations.PropertyPageLeaderArrowStyle.Oblique, dimArrowStyleOblique.Image);
			AddEnumItem(dimensionArrowStyleConverter, OblaLio.Annotations.PropertyPageLeaderArrowStyle.DotClosed, dimArrowStyleDotClosed.Image);
			AddEnumItem(dimensionArrowStyleConverter, OblaLio.Annotations.PropertyPageLeaderArrowStyle.DotFilled, dimArrowStyleDotFilled.Image);
			AddEnumItem(dimensionArrowStyleConverter, OblaLio.Annotations.PropertyPageLeaderArrowStyle.DotBlank, dimArrowStyleDotBlank.Image);
			AddEnumItem(dimensionArrowStyleConverter, OblaLio.Annotations.PropertyPageLeaderArrowStyle.ClosedFilled, dimArrowStyleClosedFilled.Image);
			AddEnumItem(dimensionArrowStyleConverter, OblaLio.Annotations.PropertyPageLeaderArrowStyle.ClosedBlank, dimArrowStyleClosedBlank.Image);
			AddEnumItem(dimensionArrowStyleConverter, OblaLio.Annotations.PropertyPageLeaderArrowStyle.Closed, dimArrowStyleClosed.Image);
		}
	}

	/// <summary>
	/// The display strings come from static translated texts on DimensionPropertiesProxy rather
	/// than from the resources used by the other converters.
	/// </summary>
	public class DimensionStringFormatConverter : EnumConverterWithValidValues<DimensionStringFormat>
	{
		public DimensionStringFormatConverter()
		{
			AddMapping(DimensionStringFormat.Angular, DimensionPropertiesProxy.TranslatedAngularDimensionString);
			AddMapping(DimensionStringFormat.Diameter, DimensionPropertiesProxy.TranslatedDiameterDimensionString);
			AddMapping(DimensionStringFormat.Linear, DimensionPropertiesProxy.TranslatedLinearDimensionString);
			AddMapping(DimensionStringFormat.Radial, DimensionPropertiesProxy.TranslatedRadialDimensionString);
			AddMapping(DimensionStringFormat.ArcLength, DimensionPropertiesProxy.TranslatedArcLengthDimensionString);
		}
	}
	public class DimensionToleranceTypeConverter : MappedEnumConverter
	{
		public DimensionToleranceTypeConverter()
		{
			AddMapping(DimensionToleranceType.None, Properties.Resources.ToleranceTypeNone);
			AddMapping(DimensionToleranceType.Basic, Properties.Resources.ToleranceTypeBasic);
			AddMapping(DimensionToleranceType.Limits, Properties.Resources.ToleranceTypeLimits);
			AddMapping(DimensionToleranceType.PlusMinus, Properties.Resources.ToleranceTypePlusMinus);
			AddMapping(DimensionToleranceType.PlusMinusSymmetric, Properties.Resources.ToleranceTypePlusMinusSymmetric);
			AddMapping(DimensionToleranceType.Min, Properties.Resources.ToleranceTypeMin);
			AddMapping(DimensionToleranceType.Max, Properties.Resources.ToleranceTypeMax);
		}
	}
	/// <summary>
	/// The base constructor runs first, so LimitsAndFits is added after the seven standard
	/// tolerance types.
	/// </summary>
	public class DimensionToleranceTypeWithLimitsAndFitsConverter : DimensionToleranceTypeConverter
	{
		public DimensionToleranceTypeWithLimitsAndFitsConverter()
		{
			AddMapping(DimensionToleranceType.LimitsAndFits, Properties.Resources.ToleranceTypeLimitsAndFits);
		}
	}

	public class SystemOfFitsConverter : MappedEnumConverter
	{
		public SystemOfFitsConverter()
		{
			AddMapping(SystemOfFits.HoleBasis, Properties.Resources.SystemOfFitsHoleBasis);
			AddMapping(SystemOfFits.ShaftBasis, Properties.Resources.SystemOfFitsShaftBasis);
		}
	}

	/// <summary>
	/// Offers a single choice, the uppercase H deviation, named through
	/// GetFundamentalDeviationName.
	/// </summary>
	public class HoleBasisHoleFundamentalDeviationForHoleConverter : MappedEnumConverter
	{
		public HoleBasisHoleFundamentalDeviationForHoleConverter()
		{
			AddMapping(FundamentalDeviation.H, LimitsAndFitsExtensions.GetFundamentalDeviationName(FundamentalDeviation.H));
		}
	}

	/// <summary>
	/// Offers a single choice, the lowercase h deviation.
	/// </summary>
	public class ShaftBasisShaftFundamentalDeviationForShaftConverter : MappedEnumConverter
	{
		public ShaftBasisShaftFundamentalDeviationForShaftConverter()
		{
			AddMapping(FundamentalDeviation.h, LimitsAndFitsExtensions.GetFundamentalDeviationName(FundamentalDeviation.h));
		}
	}

	/// <summary>
	/// Same single H entry as the hole-basis converter for the hole.
	/// </summary>
	public class HoleBasisHoleFundamentalDeviationForShaftConverter : MappedEnumConverter
	{
		public HoleBasisHoleFundamentalDeviationForShaftConverter()
		{
			AddMapping(FundamentalDeviation.H, LimitsAndFitsExtensions.GetFundamentalDeviationName(FundamentalDeviation.H));
		}
	}

	/// <summary>
	/// Same single h entry as the shaft-basis converter for the shaft.
	/// </summary>
	public class ShaftBasisShaftFundamentalDeviationForHoleConverter : MappedEnumConverter
	{
		public ShaftBasisShaftFundamentalDeviationForHoleConverter()
		{
			AddMapping(FundamentalDeviation.h, LimitsAndFitsExtensions.GetFundamentalDeviationName(FundamentalDeviation.h));
		}
	}

	public class ShaftBasisHoleFundamentalDeviationForHoleConverter : MappedEnumConverter
	{
		public ShaftBasisHoleFundamentalDeviationForHoleConverter()
		{
			// Maps every integer value from A through ZC inclusive, so the list depends on the
			// enum's numeric order. Any member declared between them would be included.
			for (FundamentalDeviation fundDev = FundamentalDeviation.A; fundDev <= FundamentalDeviation.ZC; fundDev++)
			{
				AddMapping(fundDev, LimitsAndFitsExtensions.GetFundamentalDeviationName(fundDev));
			}
		}
	}

	public class HoleBasisShaftFundamentalDeviationForShaftConverter : MappedEnumConverter
	{
		public HoleBasisShaftFundamentalDeviationForShaftConverter()
		{
			// Walks the lowercase range a through zc by integer increments, in the same way as the
			// uppercase loops.
			for (FundamentalDeviation fundDev = FundamentalDeviation.a; fundDev <= FundamentalDeviation.zc; fundDev++)
			{
				AddMapping(fundDev, LimitsAndFitsExtensions.GetFundamentalDeviationName(fundDev));
			}
		}
	}

	public class ShaftBasisHoleFundamentalDeviationForShaftConverter : MappedEnumConverter
	{
		public ShaftBasisHoleFundamentalDeviationForShaftConverter()
		{
			for (FundamentalDeviation fundDev = FundamentalDeviation.A; fundDev <= FundamentalDeviation.ZC; fundDev++)
			{
				AddMapping(fundDev, LimitsAndFitsExtensions.GetFundamentalDeviationName(fundDev));
			}
		}
	}

	public class HoleBasisShaftFundamentalDeviationForHoleConverter : MappedEnumConverter
	{
		public HoleBasisShaftFundamentalDeviationForHoleConverter()
		{
			for (FundamentalDeviation fundDev = FundamentalDeviation.a; fundDev <= FundamentalDeviation.zc; fundDev++)
			{
				AddMapping(fundDev, LimitsAndFitsExtensions.GetFundamentalDeviationName(fundDev));
			}
		}
	}

	public class InternationalToleranceGradeConverter : MappedEnumConverter
	{
		public InternationalToleranceGradeConverter()
		{
			// Each label is "IT" plus the name returned for the grade, covering every value from
			// IT01 through IT18 in numeric order.
			for (InternationalToleranceGrade gr = InternationalToleranceGrade.IT01; gr <= InternationalToleranceGrade.IT18; gr++)
			{
				AddMapping(gr, "IT" + LimitsAndFitsExtensions.GetInternationalToleranceGradeName(gr));
			}
		}
	}
	
	public class MethodOfDesignatingConverter : MappedEnumConverter
	{
		/// <summary>
		/// The map starts empty; ConvertTo fills it from the selected dimension.
		/// </summary>
		public MethodOfDesignatingConverter()
		{

		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			MethodOfDesignating method = (MethodOfDesignating)value;
			string str = null;
			// The cast runs before the null test, so a null value throws here instead of reaching
			// the check below; the check only guards the lookup. A cached display string from an
			// earlier call is returned only when no dimension proxy is being edited.
			if (value != null && Map.Count > 0 && !(context != null && context.Instance is IDimensionPropertiesProxy) && Map.TryGetValue(method, out str))
				return str;

			//If user wants to another method of designation he need to click some dimension before using property panel
			IDimensionPropertiesProxy proxy = context.Instance as IDimensionPropertiesProxy;
			// Only the first presentation is used, so with several dimensions selected the texts
			// describe the first one.
			if (proxy != null && proxy.DimensionPresentations.Length > 0)
			{
				IDimensionPresentation presentation = proxy.DimensionPresentations[0];
				IDimension dimension = presentation.Dimension;
				// Other tolerance types skip the custom strings and fall through to the base
				// conversion.
				if (dimension.Tolerance.Type == DimensionToleranceType.LimitsAndFits)
				{
					IUnits unit = DocumentUnitHelper.GetUnits(presentation);
					IDetailSettings detailSettings = DetailSettingsHelper.GetSettings(presentation);
					string nominal, tol, limitsAndFits, limitsLower, limitsUpper;
					bool align;
					// Produces the nominal, tolerance, limits-and-fits, lower-limit and
					// upper-limit texts. When this returns false, the map is left as it was and
					// the base conversion is used.
					if (OblaLio.Annotations.DimensionTextReference.GetDimensionValueAndToleranceStrings(dimension, dimension.Tolerance, dimension.Tolerance.Type, Annotations.StandardDimensionGeometryProvider.Instance, unit, detailSettings, false, false, false, false, false, out nominal, out tol, out limitsAndFits, out limitsLower, out limitsUpper, out align))
					{
						bool diameter = false;						
						// A dimension counts as a diameter only when it has exactly one item whose
						// determinants are exactly one INominalHole. Such a dimension gets only
						// the nominal-plus-tolerance mapping.
						if (dimension.Items.Count == 1)
						{
							List<IEvaluation> determinants = new List<IEvaluation>(dimension.Items[0].Determinants(dimension.Context));
							if (determinants.Count == 1 && determinants[0] is INominalHole)
								diameter = true;
						}
						// Mappings are rebuilt on each successful conversion, so they follow the
						// currently selected dimension.
						Map.Clear();
						AddMapping(MethodOfDesignating.DimensionToleranceLimitsAndFits, nominal + tol);
						if (!diameter)
						{
							// With nominal N, tolerance T, lower L and upper U, the four entries
							// read "NT (L/U)", "L/U (NT)", "L/U" and N followed by the
							// limits-and-fits text.
							AddMapping(MethodOfDesignating.DimensionToleranceLimitsAndFitsLowerUpper, nominal + tol + " (" + limitsLower + "/" + limitsUpper + ")");
							AddMapping(MethodOfDesignating.LimitsLowerUpperAndFitsDimensionTolerance, limitsLower + "/" + limitsUpper + " (" + nominal + tol + ")");
							AddMapping(MethodOfDesignating.LimitsLowerUpper, limitsLower + "/" + limitsUpper);
							AddMapping(MethodOfDesignating.DimensionAndFits, nominal + limitsAndFits);
						}
						// A method that was not mapped, such as a lower/upper form on a diameter
						// dimension, falls through to the base conversion.
						if (Map.TryGetValue(method, out str))
						{
							return str;
						}
					}
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Maps the fraction precision choices, plus Default, to resource texts.
	/// </summary>
	public class DecimalFractionDropDownListConverter : MappedEnumConverter
	{
		public DecimalFractionDropDownListConverter()
		{
			AddMapping(DecimalFractionDropDownList.Default, Properties.Resources.Default);
			AddMapping(DecimalFractionDropDownList.Decimal, Properties.Resources.Decimal);
			AddMapping(DecimalFractionDropDownList.Half, Properties.Resources.Half);
			AddMapping(DecimalFractionDropDownList.Quarter, Properties.Resources.Quarter);
			AddMapping(DecimalFractionDropDownList.Eighth, Properties.Resources.Eighth);
			AddMapping(DecimalFractionDropDownList.Sixteenth, Properties.Resources.Sixteenth);
			AddMapping(DecimalFractionDropDownList.ThirtySecond, Properties.Resources.ThirtySecond);
			AddMapping(DecimalFractionDropDownList.SixtyFourth, Properties.Resources.SixtyFourth);
			AddMapping(DecimalFractionDropDownList.OneHundredTwentyEighth, Properties.Resources.OneHundredTwentyEighth);
		}
	}
	public class DimensionArrowStyleConverter : PropertyPageLeaderArrowStyleConverter
	{
		public DimensionArrowStyleConverter()
		{
			// Runs after the base constructor and overwrites the Smart entry through the indexer,
			// so Smart displays as Default.
			Map[Annotations.PropertyPageLeaderArrowStyle.Smart] = Properties.Resources.Default;
		}
	}

	public class ArrowLenghtPropertyDescriptorProxy : PropertyDescriptorProxy
	{
		public ArrowLenghtPropertyDescriptorProxy(PropertyDescriptor original, string name, Attribute[] attributes)
			: base(original, name, attributes)
		{
		}
		/// <summary>
		/// Any DimensionArrowStyleProperty component reads as the Default text here, whatever
		/// Length it holds; other components use the wrapped descriptor.
		/// </summary>
		public override object GetValue(object component)
		{
			if (component != null && component is DimensionArrowStyleProperty)
			{
				return Properties.Resources.Default;
			}
			return base.GetValue(component);
		}
	}

	/// <summary>
	/// A value type, so changing a property on a copy leaves the original unchanged. A null Style
	/// makes PaintValue draw nothing.
	/// </summary>
	[TypeConverter(typeof(DimensionArrowStylePropertyConverter))]
	public struct DimensionArrowStyleProperty
	{
		private Annotations.PropertyPageLeaderArrowStyle? style;
		private string length;
		private string width;
		public DimensionArrowStyleProperty(Annotations.PropertyPageLeaderArrowStyle? style, string length, string width)
		{
			this.style = style;
			this.length = length;
			this.width = width;
		}
		public Annotations.PropertyPageLeaderArrowStyle? Style
		{
			get { return style; }
			set { style = value; }
		}
		public string Length
		{
			get { return length; }
			set { length = value; }
		}
		public string Width
		{
			get { return width; }
			set { width = value; }
		}
	}
}
