/*
 * Maps each corner relief parameter value to a localized display label from the resource strings.
 * The corner relief properties proxy creates one of these for each label it needs and calls
 * ConvertToString to label the parameter rows it adds.
 */
using OblaLio.SheetMetal;

namespace OblaLio
{
  /// <summary>
  /// Converts a SheetMetalCornerReliefParameterType to a localized string
  /// </summary>
  internal  class SheetMetalCornerReliefParameterTypeTypeConverter : MappedEnumConverter
  {
    /// <summary>
    /// Initializes a new instance of the SheetMetalCornerReliefParameterTypeTypeConverter class
    /// </summary>
    public SheetMetalCornerReliefParameterTypeTypeConverter ()
    {
      // Six mappings cover Offset, Diameter, Width, Height, L1 and L2, and each enum value that
      // needs a label must be registered here with AddMapping.
      AddMapping(SheetMetalCornerReliefParameterType.Offset, Properties.Resources.SheetMetalReliefOffset);
      AddMapping(SheetMetalCornerReliefParameterType.Diameter, Properties.Resources.SheetMetalReliefDiameter);
      AddMapping(SheetMetalCornerReliefParameterType.Width, Properties.Resources.SheetMetalReliefWidth);
      AddMapping(SheetMetalCornerReliefParameterType.Height, Properties.Resources.SheetMetalReliefHeight);
      AddMapping(SheetMetalCornerReliefParameterType.L1, Properties.Resources.SheetMetalReliefL1);
      AddMapping(SheetMetalCornerReliefParameterType.L2, Properties.Resources.SheetMetalReliefL2);
    }
  }
}
