/*
 * Exposes one or more leaders to a property grid as a single set of editable properties: an arrow
 * style composite, unless styles are omitted, and an All Around flag. Each PropertyData pairs a
 * getter that folds the per-leader values through GetCommonValueInLiveTargets with a setter that
 * writes every non-null leader in Targets. The arrow size shown and written depends on the end
 * terminator's style: dot styles use EndTerminatorOverrideSize, others EndArrowOverrideLength.
 * Static helpers convert between nullable lengths and strings, where null stands for the localized
 * Default text or the invariant word "Default".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.Utilities.ComponentModel;
using ExtensionMethods = OblaLio.Utilities.ComponentModel.ExtensionMethods;

namespace OblaLio
{
	public class LeaderPropertiesProxy : MultiObjectProxy<ILeader>, IDimensionPropertiesProxy
	{
		/// <summary>
		/// omitStyles is stored so CreateRefreshedCopy can rebuild the same property set; initial
		/// values are computed here by calling the same getters that are also passed as delegates.
		/// </summary>
		public LeaderPropertiesProxy(ICollection<ILeader> leaders, bool omitStyles, bool modifiesDocument) : base(leaders, modifiesDocument, true, false)
		{
			this.omitStyles = omitStyles;
			ILeader firstMember = CollectionHelper.GetFirstMember<ILeader>(leaders);
			if (!omitStyles)
			{
				// The style property's value is a DimensionArrowStyleProperty, edited with
				// LeaderArrowStylesCombo, converted by DimensionArrowStylePropertyConverter, and
				// written through SetArrow1Props.
				this.complexArrow1Property = new PropertyData("Style", Resources.ArrowStyle, typeof(DimensionArrowStyleProperty), Resources.DimArrowGroup, Resources.EmptyHelp, typeof(LeaderArrowStylesCombo), typeof(DimensionArrowStylePropertyConverter), this.GetArrow1Props(), new SetterDelegate(this.SetArrow1Props), new GetterDelegate(this.GetArrow1Props), null, false, OblaLio.Commands.AnnotationCommandDispatcher.ChangeArrowStyleCommandName);
				this.complexArrow1Property.ToggleExpand = new bool?(true);
				base.Properties.Add(this.complexArrow1Property);
			}
			// All Around is added whether or not styles are omitted.
			base.Properties.Add(new PropertyData("All Around", Resources.AllAround, typeof(bool), Resources.LeaderStyleGroup, Resources.EmptyHelp, null, typeof(BooleanConverter), this.GetAllAround(), new SetterDelegate(this.SetAllAround), new GetterDelegate(this.GetAllAround), null, false, Resources.AllAround));
		}

		public MappedEnumConverter StyleConverter
		{
			get
			{
				// Created on first use and reused afterwards by this proxy.
				if (this.styleConverter == null)
				{
					this.styleConverter = new PropertyPageLeaderArrowStyleConverter();
				}
				return this.styleConverter;
			}
		}

		public IDimensionPresentation[] DimensionPresentations
		{
			get
			{
				// Each call returns a new empty array; this proxy supplies no dimension
				// presentations.
				return new IDimensionPresentation[0];
			}
		}

		/// <summary>
		/// Reports whether a size field applies to the current common style and gives its default
		/// from user settings. Smart is first resolved to the style as rendered; then Oblique
		/// yields true with LeaderArrowLength, and the three dot styles yield true with
		/// LeaderCircleSize. Any other style, or a null style, yields false with defaultValue left
		/// at LeaderArrowLength. Example: Smart rendered as DotFilled returns true and
		/// LeaderCircleSize.
		/// </summary>
		public bool IsShowSize(int index, out double defaultValue)
		{
			defaultValue = ((IUserDetailSettings)Settings).LeaderArrowLength;
			PropertyPageLeaderArrowStyle? propertyPageLeaderArrowStyle = (PropertyPageLeaderArrowStyle?)this.GetArrowStyle(index);
			if (propertyPageLeaderArrowStyle != null)
			{
				if (propertyPageLeaderArrowStyle.GetValueOrDefault() == PropertyPageLeaderArrowStyle.Smart)
				{
					propertyPageLeaderArrowStyle = (PropertyPageLeaderArrowStyle?)this.GetArrowEffectiveStyle(index);
				}
				if (propertyPageLeaderArrowStyle != null)
				{
					PropertyPageLeaderArrowStyle? propertyPageLeaderArrowStyle2 = propertyPageLeaderArrowStyle;
					PropertyPageLeaderArrowStyle propertyPageLeaderArrowStyle3 = PropertyPageLeaderArrowStyle.Oblique;
					// Styles other than Oblique and the three dot styles return false here.
					if (!(propertyPageLeaderArrowStyle2.GetValueOrDefault() == propertyPageLeaderArrowStyle3 & propertyPageLeaderArrowStyle2 != null) && !(propertyPageLeaderArrowStyle2 == PropertyPageLeaderArrowStyle.DotClosed) && !(propertyPageLeaderArrowStyle2 == PropertyPageLeaderArrowStyle.DotFilled) && !(propertyPageLeaderArrowStyle2 == PropertyPageLeaderArrowStyle.DotBlank))
					{
						return false;
					}
					if (propertyPageLeaderArrowStyle2 != null && propertyPageLeaderArrowStyle2.GetValueOrDefault() == propertyPageLeaderArrowStyle3)
					{
						defaultValue = ((IUserDetailSettings)Settings).LeaderArrowLength;
					}
					else
					{
						defaultValue = ((IUserDetailSettings)Settings).LeaderCircleSize;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Per leader, dot styles report the terminator size override and others the arrow length
		/// override, so a selection mixing the two compares different fields.
		/// </summary>
		public double? GetArrowLength(int index)
		{
			return (double?)base.GetCommonValueInLiveTargets((ILeader leader) => this.IsUsingSize(leader) ? leader.EndTerminatorOverrideSize : leader.EndArrowOverrideLength);
		}

		/// <summary>
		/// Same field choice as GetArrowLength, formatted in this proxy's Units; a leader without
		/// an override gives Resources.Default.
		/// </summary>
		public string GetArrowLengthString(int index)
		{
			return (string)base.GetCommonValueInLiveTargets((ILeader leader) => GetLengthStringFromNullable(IsUsingSize(leader) ? leader.EndTerminatorOverrideSize : leader.EndArrowOverrideLength, this.Units));
		}

		public string GetArrowWidthString(int index)
		{
			return (string)base.GetCommonValueInLiveTargets((ILeader leader) => GetLengthStringFromNullable(leader.EndArrowOverrideWidth, this.Units));
		}

		public double? GetArrowWidth(int index)
		{
			return (double?)base.GetCommonValueInLiveTargets((ILeader leader) => leader.EndArrowOverrideWidth);
		}

		/// <summary>
		/// Maps each leader's EndStyle fill and shape to a page style; GetArrowEffectiveStyle does
		/// the same with EndStyleAsRendered, which IsShowSize uses to resolve Smart.
		/// </summary>
		public object GetArrowStyle(int index)
		{
			return base.GetCommonValueInLiveTargets(delegate(ILeader leader)
			{
				LeaderTerminatorStyle terminatorStyle = leader.EndStyle;
				return ImportedLineStyles.GetPropertyStyleFromShapeAndFillStyle(terminatorStyle.FillStyle, terminatorStyle.Shape);
			});
		}

		private object GetArrowEffectiveStyle(int index)
		{
			return base.GetCommonValueInLiveTargets(delegate(ILeader leader)
			{
				LeaderTerminatorStyle terminatorStyle = leader.EndStyleAsRendered;
				return ImportedLineStyles.GetPropertyStyleFromShapeAndFillStyle(terminatorStyle.FillStyle, terminatorStyle.Shape);
			});
		}

		/// <summary>
		/// Null becomes the localized Default text; other values are formatted in the given units.
		/// </summary>
		public static string GetLengthStringFromNullable(double? value, IUnits units)
		{
			if (value == null)
			{
				return Resources.Default;
			}
			return Length.Format(value.Value, units, false);
		}

		/// <summary>
		/// Inverse of GetLengthStringFromNullable: Default or empty text gives null, while text
		/// that fails to parse or gives a negative length throws CommandException.
		/// </summary>
		public static double? GetNullableLengthFromString(string lengthStr, IUnits units)
		{
			double? result = null;
			if (!(lengthStr == Resources.Default) && !string.IsNullOrEmpty(lengthStr))
			{
				double num;
				if (!Length.Parse(lengthStr, units, out num) || num < 0.0)
				{
					throw CommandException.Create(Resources.InvalidProperty);
				}
				result = new double?(num);
			}
			return result;
		}

		public static double? GetNullableLengthFromInvariantString(string invariantString, IUnits units)
		{
			double? result = null;
			if (!(invariantString == "Default") && !string.IsNullOrEmpty(invariantString))
			{
				result = new double?(Convert.ToDouble(invariantString, CultureInfo.InvariantCulture));
			}
			return result;
		}

		/// <summary>
		/// Writes with InvariantCulture so the string reads back the same under any UI culture.
		/// </summary>
		public static string GetInvariantLengthStringFromNullable(double? value)
		{
			if (value == null)
			{
				return "Default";
			}
			return Convert.ToString(value.Value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The lambda ignores its leader and rebuilds the composite from the index-0 getters, each
		/// of which already combines values across live targets.
		/// </summary>
		private object GetArrow1Props()
		{
			return base.GetCommonValueInLiveTargets((ILeader leader) => new DimensionArrowStyleProperty((PropertyPageLeaderArrowStyle?)this.GetArrowStyle(0), this.GetArrowLengthString(0), this.GetArrowWidthString(0)));
		}

		/// <summary>
		/// Accepts either a bare style, which is wrapped with the current length and width strings,
		/// or a full DimensionArrowStyleProperty; null and other types change nothing.
		/// </summary>
		private void SetArrowPropsAtIndex(object value, int index)
		{
			if (value == null)
			{
				return;
			}
			if (value is PropertyPageLeaderArrowStyle)
			{
				value = new DimensionArrowStyleProperty((PropertyPageLeaderArrowStyle?)value, this.GetArrowLengthString(index), this.GetArrowWidthString(index));
			}
			if (value is DimensionArrowStyleProperty)
			{
				foreach (ILeader leader in this.Targets)
				{
					if (leader != null)
					{
						DimensionArrowStyleProperty dimensionArrowStyleProperty = (DimensionArrowStyleProperty)value;
						PropertyPageLeaderArrowStyle? style = dimensionArrowStyleProperty.Style;
						// A null Style keeps each leader's current terminator style.
						if (style != null)
						{
							LeaderTerminatorFillStyle fillStyle;
							LeaderTerminatorShape shape;
							ImportedLineStyles.GetShapeAndFillStyleFromCompositeStyle(style.Value, out fillStyle, out shape);
							leader.EndTerminator.TerminatorStyle = new LeaderTerminatorStyle(shape, fillStyle);
						}
						if (dimensionArrowStyleProperty.Length != null)
						{
							// The string is parsed per leader, so an invalid length throws on the
							// first leader after its style was already set above.
							double? nullableLengthFromString = LeaderPropertiesProxy.GetNullableLengthFromString(dimensionArrowStyleProperty.Length, this.Units);
							// IsUsingSize runs after the style assignment, so it reads the
							// terminator's effective style once the new style is set, choosing the
							// size override for dot styles.
							if (this.IsUsingSize(leader))
							{
								leader.EndTerminatorOverrideSize = nullableLengthFromString;
							}
							else
							{
								leader.EndArrowOverrideLength = nullableLengthFromString;
							}
						}
						// A null Width leaves the width override as it is, while the Default text
						// clears it.
						if (dimensionArrowStyleProperty.Width != null)
						{
							double? nullableLengthFromString2 = LeaderPropertiesProxy.GetNullableLengthFromString(dimensionArrowStyleProperty.Width, this.Units);
							leader.EndArrowOverrideWidth = nullableLengthFromString2;
						}
					}
				}
			}
		}

		/// <summary>
		/// These three dot styles are sized through EndTerminatorOverrideSize rather than the arrow
		/// length override.
		/// </summary>
		private bool IsUsingSize(ILeader leader)
		{
			PropertyPageLeaderArrowStyle propertyStyleFromShapeAndFillStyle = ImportedLineStyles.GetPropertyStyleFromShapeAndFillStyle(leader.EndTerminator.EffectiveTerminatorStyle.FillStyle, leader.EndTerminator.EffectiveTerminatorStyle.Shape);
			return propertyStyleFromShapeAndFillStyle == PropertyPageLeaderArrowStyle.DotClosed || propertyStyleFromShapeAndFillStyle == PropertyPageLeaderArrowStyle.DotFilled || propertyStyleFromShapeAndFillStyle == PropertyPageLeaderArrowStyle.DotBlank;
		}

		private void SetArrow1Props(object value)
		{
			this.SetArrowPropsAtIndex(value, 0);
		}

		/// <summary>
		/// Rebuilds over only the live targets with the same options; returns null when none
		/// remain, so callers must handle a null proxy.
		/// </summary>
		public override IMultiPropertyProxy CreateRefreshedCopy()
		{
			ICollection<ILeader> liveTargets = base.GetLiveTargets();
			if (liveTargets.Count == 0)
			{
				return null;
			}
			return new LeaderPropertiesProxy(liveTargets, this.omitStyles, base.ModifiesDocument);
		}

		protected override void AddDebugProperties()
		{
			base.AddDebugProperties();
		}

		/// <summary>
		/// Maps the declared TerminatorStyle inline; any fill and shape pair not listed, such as
		/// Open with Circle, falls back to None.
		/// </summary>
		private object GetArrowFillStyle()
		{
			return base.GetCommonValueInLiveTargets(delegate(ILeader leader)
			{
				switch (leader.EndTerminator.TerminatorStyle.FillStyle)
				{
				case LeaderTerminatorFillStyle.Unfilled:
					switch (leader.EndTerminator.TerminatorStyle.Shape)
					{
					case LeaderTerminatorShape.None:
						return PropertyPageLeaderArrowStyle.None;
					case LeaderTerminatorShape.Pointer:
						return PropertyPageLeaderArrowStyle.Smart;
					case LeaderTerminatorShape.Oblique:
						return PropertyPageLeaderArrowStyle.Oblique;
					}
					break;
				case LeaderTerminatorFillStyle.Open:
					if (leader.EndTerminator.TerminatorStyle.Shape == LeaderTerminatorShape.Arrow)
					{
						return PropertyPageLeaderArrowStyle.Open;
					}
					break;
				case LeaderTerminatorFillStyle.Closed:
					switch (leader.EndTerminator.TerminatorStyle.Shape)
					{
					case LeaderTerminatorShape.Arrow:
						return PropertyPageLeaderArrowStyle.Closed;
					case LeaderTerminatorShape.Circle:
						return PropertyPageLeaderArrowStyle.DotClosed;
					}
					break;
				case LeaderTerminatorFillStyle.Fill:
					switch (leader.EndTerminator.TerminatorStyle.Shape)
					{
					case LeaderTerminatorShape.Arrow:
						return PropertyPageLeaderArrowStyle.ClosedFilled;
					case LeaderTerminatorShape.Circle:
						return PropertyPageLeaderArrowStyle.DotFilled;
					}
					break;
				case LeaderTerminatorFillStyle.Blank:
					switch (leader.EndTerminator.TerminatorStyle.Shape)
					{
					case LeaderTerminatorShape.Arrow:
						return PropertyPageLeaderArrowStyle.ClosedBlank;
					case LeaderTerminatorShape.Circle:
						return PropertyPageLeaderArrowStyle.DotBlank;
					}
					break;
				}
				return PropertyPageLeaderArrowStyle.None;
			});
		}

		/// <summary>
		/// Casts value to PropertyPageLeaderArrowStyle, so any other type throws; each style writes
		/// a fixed shape and fill pair, an unlisted value leaves the leader unchanged, and the
		/// active window's scenes are refreshed after the loop.
		/// </summary>
		private void SetArrowFillStyle(object value)
		{
			foreach (ILeader leader in this.Targets)
			{
				if (leader != null)
				{
					switch ((PropertyPageLeaderArrowStyle)value)
					{
					case PropertyPageLeaderArrowStyle.Smart:
						leader.EndTerminator.TerminatorStyle = new LeaderTerminatorStyle(LeaderTerminatorShape.Pointer, LeaderTerminatorFillStyle.Unfilled);
						continue;
					case PropertyPageLeaderArrowStyle.ClosedFilled:
						leader.EndTerminator.TerminatorStyle = new LeaderTerminatorStyle(LeaderTerminatorShape.Arrow, LeaderTerminatorFillStyle.Fill);
						continue;
					case PropertyPageLeaderArrowStyle.ClosedBlank:
						leader.EndTerminator.TerminatorStyle = new LeaderTerminatorStyle(LeaderTerminatorShape.Arrow, LeaderTerminatorFillStyle.Blank);
						continue;
					case PropertyPageLeaderArrowStyle.Closed:
						leader.EndTerminator.TerminatorStyle = new LeaderTerminatorStyle(LeaderTerminatorShape.Arrow, LeaderTerminatorFillStyle.Closed);
						continue;
					case PropertyPageLeaderArrowStyle.Open:
						leader.EndTerminator.TerminatorStyle = new LeaderTerminatorStyle(LeaderTerminatorShape.Arrow, LeaderTerminatorFillStyle.Open);
						continue;
					case PropertyPageLeaderArrowStyle.DotFilled:
						leader.EndTerminator.TerminatorStyle = new LeaderTerminatorStyle(LeaderTerminatorShape.Circle, LeaderTerminatorFillStyle.Fill);
						continue;
					case PropertyPageLeaderArrowStyle.DotBlank:
						leader.EndTerminator.TerminatorStyle = new LeaderTerminatorStyle(LeaderTerminatorShape.Circle, LeaderTerminatorFillStyle.Blank);
						continue;
					case PropertyPageLeaderArrowStyle.DotClosed:
						leader.EndTerminator.TerminatorStyle = new LeaderTerminatorStyle(LeaderTerminatorShape.Circle, LeaderTerminatorFillStyle.Closed);
						continue;
					case PropertyPageLeaderArrowStyle.None:
						leader.EndTerminator.TerminatorStyle = new LeaderTerminatorStyle(LeaderTerminatorShape.None, LeaderTerminatorFillStyle.Unfilled);
						continue;
					case PropertyPageLeaderArrowStyle.Oblique:
						leader.EndTerminator.TerminatorStyle = new LeaderTerminatorStyle(LeaderTerminatorShape.Oblique, LeaderTerminatorFillStyle.Unfilled);
						continue;
					}
				}
			}
			((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
		}

		/// <summary>
		/// Scans non-null targets in order: the first leader with an Arrow shape returns true, and
		/// the first with a Pointer ends the scan with its rendered shape. Example: Circle, then
		/// Pointer rendered as Circle, then Arrow returns false.
		/// </summary>
		private bool IsArrowExist()
		{
			foreach (ILeader leader in this.Targets)
			{
				if (leader != null)
				{
					if (leader.EndTerminator.TerminatorStyle.Shape == LeaderTerminatorShape.Arrow)
					{
						return true;
					}
					if (leader.EndTerminator.TerminatorStyle.Shape == LeaderTerminatorShape.Pointer)
					{
						return leader.EndStyleAsRendered.Shape == LeaderTerminatorShape.Arrow;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Same scan as IsArrowExist, looking for Circle.
		/// </summary>
		private bool IsCircleExist()
		{
			foreach (ILeader leader in this.Targets)
			{
				if (leader != null)
				{
					if (leader.EndTerminator.TerminatorStyle.Shape == LeaderTerminatorShape.Circle)
					{
						return true;
					}
					if (leader.EndTerminator.TerminatorStyle.Shape == LeaderTerminatorShape.Pointer)
					{
						return leader.EndStyleAsRendered.Shape == LeaderTerminatorShape.Circle;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Reads only EndArrowOverrideLength, unlike GetArrowLength(int), which picks the size
		/// override for dot styles; no override gives Resources.Default.
		/// </summary>
		private object GetArrowLength()
		{
			return base.GetCommonValueInLiveTargets(delegate(ILeader leader)
			{
				double? endArrowOverrideLength = leader.EndArrowOverrideLength;
				if (endArrowOverrideLength != null)
				{
					return Length.Format(endArrowOverrideLength.GetValueOrDefault(), this.Units, false);
				}
				return Resources.Default;
			});
		}

		/// <summary>
		/// Value must be a string; Default in any case under the current culture clears the
		/// override, other text must parse to a non-negative length or CommandException is thrown,
		/// and scenes are refreshed only when the loop completes.
		/// </summary>
		private void SetArrowLength(object value)
		{
			bool flag = false;
			if (((string)value).Equals(Resources.Default, StringComparison.CurrentCultureIgnoreCase))
			{
				flag = true;
			}
			foreach (ILeader leader in this.Targets)
			{
				if (leader != null)
				{
					if (flag)
					{
						leader.EndArrowOverrideLength = null;
					}
					else
					{
						double val;
						if (!Length.Parse((string)value, this.Units, out val) || val < 0.0)
						{
							throw CommandException.Create(Resources.InvalidProperty);
						}
						leader.EndArrowOverrideLength = new double?(val);
					}
				}
			}
			((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
		}

		private object GetArrowWidth()
		{
			return base.GetCommonValueInLiveTargets(delegate(ILeader leader)
			{
				double? endArrowOverrideWidth = leader.EndArrowOverrideWidth;
				if (endArrowOverrideWidth != null)
				{
					return Length.Format(endArrowOverrideWidth.GetValueOrDefault(), this.Units, false);
				}
				return Resources.Default;
			});
		}

		/// <summary>
		/// Same rules as SetArrowLength, applied to the width override.
		/// </summary>
		private void SetArrowWidth(object value)
		{
			bool flag = false;
			if (((string)value).Equals(Resources.Default, StringComparison.CurrentCultureIgnoreCase))
			{
				flag = true;
			}
			foreach (ILeader leader in this.Targets)
			{
				if (leader != null)
				{
					if (flag)
					{
						leader.EndArrowOverrideWidth = null;
					}
					else
					{
						double val;
						if (!Length.Parse((string)value, this.Units, out val) || val < 0.0)
						{
							throw CommandException.Create(Resources.InvalidProperty);
						}
						leader.EndArrowOverrideWidth = new double?(val);
					}
				}
			}
			((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
		}

		private object GetRadius()
		{
			return base.GetCommonValueInLiveTargets(delegate(ILeader leader)
			{
				double? endTerminatorOverrideSize = leader.EndTerminatorOverrideSize;
				if (endTerminatorOverrideSize != null)
				{
					return Length.Format(endTerminatorOverrideSize.GetValueOrDefault(), this.Units, false);
				}
				return Resources.Default;
			});
		}

		/// <summary>
		/// Same rules as SetArrowLength, applied to the terminator size override used by dot
		/// styles.
		/// </summary>
		private void SetRadius(object value)
		{
			bool flag = false;
			if (((string)value).Equals(Resources.Default, StringComparison.CurrentCultureIgnoreCase))
			{
				flag = true;
			}
			foreach (ILeader leader in this.Targets)
			{
				if (leader != null)
				{
					if (flag)
					{
						leader.EndTerminatorOverrideSize = null;
					}
					else
					{
						double val;
						if (!Length.Parse((string)value, this.Units, out val) || val < 0.0)
						{
							throw CommandException.Create(Resources.InvalidProperty);
						}
						leader.EndTerminatorOverrideSize = new double?(val);
					}
				}
			}
			((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
		}

		/// <summary>
		/// Combines each leader's AllAround flag across live targets.
		/// </summary>
		private object GetAllAround()
		{
			return base.GetCommonValueInLiveTargets((ILeader leader) => leader.AllAround);
		}

		private void SetAllAround(object value)
		{
			foreach (ILeader leader in this.Targets)
			{
				if (leader != null)
				{
					// Unboxing requires value to be a bool.
					leader.AllAround = (bool)value;
				}
			}
			((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
		}

		/// <summary>
		/// Initialized once from resources and read by PropertyPageLeaderArrowStyleConverter for
		/// the Oblique entry.
		/// </summary>
		public static string ObliqueStringTranslated = Resources.LeaderTerminatorShape_Oblique;

		/// <summary>
		/// Null when omitStyles was true.
		/// </summary>
		private PropertyData complexArrow1Property;

		/// <summary>
		/// Passed to the proxy built by CreateRefreshedCopy so the refreshed grid keeps the same
		/// properties.
		/// </summary>
		private bool omitStyles;

		private MappedEnumConverter styleConverter;
	}
}
