/*
 * Two converters pair sheet-metal enum values with localized resource strings by calling
 * MappedEnumConverter.AddMapping in their constructors, one for flatten-form types and one for
 * K-factor types.
 */
using OblaLio.Api.V18.Modeler;
using OblaLio.SheetMetal;

namespace OblaLio
{
    public class SheetMetalFlattenFormTypeConverter : MappedEnumConverter
    {
        public SheetMetalFlattenFormTypeConverter()
        {
            // Each pair links one enum value to the resource text shown for it, so these three
            // flatten-form values are the ones this converter maps.
            AddMapping(FlattenFormType.NoFlatten, Properties.Resources.FlattenFormTypeNoFlatten);
            AddMapping(FlattenFormType.Outline, Properties.Resources.FlattenFormTypeOutline);
            AddMapping(FlattenFormType.Remove, Properties.Resources.FlattenFormTypeRemove);
        }
    }
    public class SheetMetalKFactorTypeTypeConverter : MappedEnumConverter
    {
        public SheetMetalKFactorTypeTypeConverter()
        {
            // Only the Variable and Constant K-factor types are given display text here.
            AddMapping(KFactorType.Variable, Properties.Resources.KFactorTypeVariable);
            AddMapping(KFactorType.Constant, Properties.Resources.KFactorTypeConstant);
        }
    }
}
