// Copies, for this branch's build alone, of members that the notes and datum-annotation files call
// and that stand in files of other families, not built here yet: drop each copy when its file
// comes into the build (the compiler then names it twice).
//   AnchorPositionConverter                 ExtensibleColumnPropertyUI.cs (tables)
//   BlockInstancePropertiesProxy            Proxies.cs (drawing views and sections)
//   DatumTargetPointPropertiesProxy         GeomPropProxies.cs (patterns)
//   BooleanConverter                        RefImagePropertiesProxy.cs (reference images)
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using Resources = OblaLio.Properties.Resources;

namespace OblaLio
{
    /// <summary>
    /// Four corners first, then the four edge midpoints and the center, nine positions in all.
    /// </summary>
    internal class AnchorPositionConverter : MappedEnumConverter
    {
        public AnchorPositionConverter()
        {
            this.AddMapping(AnchorPosition.TopLeft, Resources.AnchorPositionLeftTop);
            this.AddMapping(AnchorPosition.BottomLeft, Resources.AnchorPositionLeftBottom);
            this.AddMapping(AnchorPosition.BottomRight, Resources.AnchorPositionRightBottom);
            this.AddMapping(AnchorPosition.TopRight, Resources.AnchorPositionRightTop);

            this.AddMapping(AnchorPosition.LeftCenter, Resources.AnchorPositionLeftCenter);
            this.AddMapping(AnchorPosition.RightCenter, Resources.AnchorPositionRightCenter);
            this.AddMapping(AnchorPosition.TopCenter, Resources.AnchorPositionTopCenter);
            this.AddMapping(AnchorPosition.BottomCenter, Resources.AnchorPositionBottomCenter);
            this.AddMapping(AnchorPosition.Center, Resources.AnchorPositionCenter);
        }
    }

    public class BlockInstancePropertiesProxy
    {
        /// <summary>
        /// Exposed so other code can use the same "Text Height" label that this panel shows.
        /// </summary>
        public static string TextHeightString => Resources.TextHeight;
    }

    public class DatumTargetPointPropertiesProxy
    {
        /// <summary>
        /// Unlike the angle parser, this one rejects negative lengths as well as text that does not
        /// parse. For example, entering -1 gives an InvalidProperty error, while Default gives null
        /// and restores the inherited value.
        /// </summary>
        public static void ParseDoubleValue(IUnits units, object value, ref double? valueStr)
        {
            if (((string)value).Equals(Resources.Default, System.StringComparison.CurrentCultureIgnoreCase))
            {
                valueStr = null;
            }
            else
            {
                double val;
                if (!Length.Parse((string)value, units, out val) || Accuracy.LengthIsNegative(val))
                    throw CommandException.Create(Resources.InvalidProperty);
                valueStr = val;
            }
        }
        /// <summary>
        /// This takes IDatumTarget, not IDatumTargetPoint, so it also serves other datum target
        /// kinds; it writes to the definition, the same as the hatch setters.
        /// </summary>
        public static void DoSetPointSize(IDatumTarget pt, object value, double? valueStr)
        {
            if (pt != null)
                pt.Definition.PointSize = valueStr;
        }
    }

    /// <summary>
    /// This converter maps true and false to localized display text.
    /// </summary>
    public class BooleanConverter : MappedItemConverter<bool>
    {
        public BooleanConverter()
        {
            this.AddMapping(true, OblaLio.Properties.Resources.Boolean_True);
            this.AddMapping(false, OblaLio.Properties.Resources.Boolean_False);
        }
    }
}
