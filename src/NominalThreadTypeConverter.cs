using System;
using System.ComponentModel;
using OblaLio.Api.V18.Custom;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Type converter for a control that displays available standard tables.
    /// </summary>
    internal sealed class NominalThreadStandardTableStringConverter : ValidValuesStringConverter
    {
        /// <summary>
        /// Construct the typeconverter.
        /// </summary>
        public NominalThreadStandardTableStringConverter() : base()
        {
        }
    }

    /// <summary>
    /// Type Converter specifically for choosing nominal thread standard tables
    /// </summary>
    internal sealed class NominalThreadTypeConverter : EnumConverterWithValidValues<NominalThreadType>
    {
        /// <summary>
        /// Maps each thread type to its localized display text, so the property grid shows resource
        /// strings instead of the enum names. Unknown gets a mapping too, which lets a value in
        /// that state still be displayed.
        /// </summary>
        public NominalThreadTypeConverter()
        {
            // Each mapping pairs one enum value with one resource string; adding a value to the
            // enum without a mapping here leaves it without localized text.
            AddMapping(NominalThreadType.Custom, NominalThreadResources.NominalThreadTypeCustom);
            AddMapping(NominalThreadType.StandardTable, NominalThreadResources.NominalThreadTypeStandard);
            AddMapping(NominalThreadType.Unknown, NominalThreadResources.NominalThreadTypeUnknown);
        }
    }

    /// <summary>
    /// Type converter for thread depth types (blind or through).
    /// </summary>
    internal sealed class NominalThreadDepthTypeConverter : MappedEnumConverter
    {
        /// <summary>
        /// Construct the converter for depth types.
        /// </summary>
        public NominalThreadDepthTypeConverter()
        {
            // Blind and through-all are the depth types the proxy sets, so only those two appear
            // as localized choices.
            AddMapping(NominalThreadDepthType.Blind, NominalThreadResources.NominalThreadBlind);
            AddMapping(NominalThreadDepthType.ThroughAll, NominalThreadResources.NominalThreadThroughAll);
        }
    }

    /// <summary>
    /// Type converter for a control that displays valid default inner diameters
    /// for a ThreadType
    /// </summary>
    internal sealed class NominalThreadInnerDiameterStringConverter : DefaultValuesStringConverter
    {
        /// <summary>
        /// Construct the TypeConverter
        /// </summary>
        public NominalThreadInnerDiameterStringConverter() : base()
        {
        }
    }

    /// <summary>
    /// Type converter for a control that displays valid default outer diameters
    /// for a ThreadType
    /// </summary>
    internal sealed class NominalThreadOuterDiameterStringConverter : DefaultValuesStringConverter
    {
        /// <summary>
        /// Construct the TypeConverter
        /// </summary>
        public NominalThreadOuterDiameterStringConverter() : base()
        {
        }
    }
}
