/*
 * Supplies display labels for five sheet metal enums, each class deriving from MappedEnumConverter
 * and pairing enum values with localized resource strings through AddMapping in its constructor.
 * The junction-type and bend-relief-type converters are the ones named as property converters by
 * the junction proxy, so their mappings decide what those two dropdowns offer. Only the corner
 * relief converter filters its values; the other four register every listed value unconditionally.
 */
using OblaLio.SheetMetal;

namespace OblaLio
{
    /// <summary>
    /// Enum names and labels differ here: Cut is shown as NoOverlap, Partial as PartialOverlap and
    /// Filled as FullOverlap, so renaming what users see means changing the resource string, not
    /// the enum member.
    /// </summary>
    public class SheetMetalJunctionTypeConverter : MappedEnumConverter
    {
        #region Constructors

        public SheetMetalJunctionTypeConverter()
        {
            AddMapping(SheetMetalJunctionType.Cut, Properties.Resources.NoOverlap);
            AddMapping(SheetMetalJunctionType.Partial, Properties.Resources.PartialOverlap);
            AddMapping(SheetMetalJunctionType.Filled, Properties.Resources.FullOverlap);
            AddMapping(SheetMetalJunctionType.Bend, Properties.Resources.Bend);
        }

        #endregion
    }

    public class SheetMetalBendReliefTypeConverter : MappedEnumConverter
    {
        #region Constructors

        public SheetMetalBendReliefTypeConverter()
        {
            AddMapping(SheetMetalBendReliefType.Square, Properties.Resources.Square);
            AddMapping(SheetMetalBendReliefType.Rounded, Properties.Resources.Rounded);
            AddMapping(SheetMetalBendReliefType.Rip, Properties.Resources.Rip);
            AddMapping(SheetMetalBendReliefType.Circular, Properties.Resources.Circular);
            AddMapping(SheetMetalBendReliefType.Smooth, Properties.Resources.Smooth);
        }

        #endregion
    }

    /// <summary>
    /// The label set is fixed when an instance is built, because each candidate is checked once in
    /// the constructor; a relief type hidden at that moment stays absent from that instance even if
    /// it becomes shown later.
    /// </summary>
    public class SheetMetalCornerReliefTypeConverter : MappedEnumConverter
    {
        #region Constructors

        public SheetMetalCornerReliefTypeConverter()
        {
            TryAddMapping(SheetMetalCornerReliefType.Default, Properties.Resources.Default);
            TryAddMapping(SheetMetalCornerReliefType.Filled, Properties.Resources.Filled);
            TryAddMapping(SheetMetalCornerReliefType.Smooth, Properties.Resources.Smooth);
            TryAddMapping(SheetMetalCornerReliefType.Square, Properties.Resources.Square);
            TryAddMapping(SheetMetalCornerReliefType.Circular, Properties.Resources.Circular);
            TryAddMapping(SheetMetalCornerReliefType.Triangular, Properties.Resources.Triangular);
            TryAddMapping(SheetMetalCornerReliefType.Rectangular, Properties.Resources.Rectangular);
            TryAddMapping(SheetMetalCornerReliefType.Oblong, Properties.Resources.Oblong);
            TryAddMapping(SheetMetalCornerReliefType.Diagonal, Properties.Resources.Diagonal);
            TryAddMapping(SheetMetalCornerReliefType.LaserEdge, Properties.Resources.LaserEdge);
            TryAddMapping(SheetMetalCornerReliefType.LaserSymmetric, Properties.Resources.LaserSymmetric);
            TryAddMapping(SheetMetalCornerReliefType.Watertight, Properties.Resources.Watertight);
            TryAddMapping(SheetMetalCornerReliefType.Punch, Properties.Resources.Punch);
        }

        /// <summary>
        /// Wraps AddMapping with a visibility check so hidden corner relief types never get a
        /// label; if every type is hidden, the converter ends up with no mappings at all.
        /// </summary>
        private void TryAddMapping(SheetMetalCornerReliefType reliefType, string label)
        {
            if (!UserInterface.SheetMetalManager.IsCornerReliefShown(reliefType))
                return;

            AddMapping(reliefType, label);
        }

        #endregion
    }

    public class SheetMetalReliefReferenceTypeConverter : MappedEnumConverter
    {
        #region Constructors

        public SheetMetalReliefReferenceTypeConverter()
        {
            AddMapping(SheetMetalReliefReferenceType.Corner, Properties.Resources.Corner);
            AddMapping(SheetMetalReliefReferenceType.Middle, Properties.Resources.Middle);
        }

        #endregion
    }

    /// <summary>
    /// Registers the three gusset kinds, Basic, Flat and Cylindrical, with no filtering.
    /// </summary>
    public class SheetMetalGussetTypeConverter : MappedEnumConverter
    {
        #region Constructors

        public SheetMetalGussetTypeConverter()
        {
            AddMapping(SheetMetalGussetType.Basic, Properties.Resources.Basic);
            AddMapping(SheetMetalGussetType.Flat, Properties.Resources.Flat);
            AddMapping(SheetMetalGussetType.Cylindrical, Properties.Resources.Cylindrical);
        }

        #endregion
    }
}
