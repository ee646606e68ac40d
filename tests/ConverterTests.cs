/*
 * Checks the TypeConverters the grid uses to show values as text and read them back. These include
 * enum converters with fixed texts, whose drop-down can be narrowed by the edited object's valid
 * values, value-and-unit pairs, and materials and points. The material and point converters give a
 * display string when a context is present and XML when it is not. FillWithValidValues,
 * OnlyAutomatic and RecordingDescriptor are small helpers that supply mappings, valid values and a
 * written-value log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>The converters the grid uses to show values as text and read them back.</summary>
    public class ConverterTests
    {
        /// <summary>
        /// Maps two fill values to texts, and its drop-down lists them in the order they were
        /// added.
        /// </summary>
        class FillWithValidValues : EnumConverterWithValidValues<DatumPlaneGraphicsFill>
        {
            public FillWithValidValues()
            {
                AddMapping(DatumPlaneGraphicsFill.NoFill, "No Fill");
                AddMapping(DatumPlaneGraphicsFill.Automatic, "Automatic");
            }
        }

        /// <summary>
        /// Offers Automatic as the only valid value, building a new array on each read.
        /// </summary>
        class OnlyAutomatic : IValidValuesProvider<DatumPlaneGraphicsFill>
        {
            public ICollection<DatumPlaneGraphicsFill> ValidValues
            {
                get { return new[] { DatumPlaneGraphicsFill.Automatic }; }
            }
        }

        [Fact]
        public void MappedEnumConverterTurnsValuesIntoTheirTextsAndBack()
        {
            var converter = new DatumPlaneGraphicsFillConverter();

            Assert.Equal("No Fill", converter.ConvertToString(DatumPlaneGraphicsFill.NoFill));
            Assert.Equal(DatumPlaneGraphicsFill.Automatic, converter.ConvertFromString("Automatic"));
            Assert.Equal(new object[] { DatumPlaneGraphicsFill.NoFill, DatumPlaneGraphicsFill.Automatic }, converter.GetStandardValues().Cast<object>());
            // The list is exclusive, and text that has no mapping, such as "Solid", throws
            // NotSupportedException.
            Assert.True(converter.GetStandardValuesExclusive());
            Assert.Throws<NotSupportedException>(() => converter.ConvertFromString("Solid"));
            Assert.Equal("Yes", new YesNoConverter().ConvertToString(YesNo.Yes));
        }

        [Fact]
        public void ValidValuesOfTheEditedObjectNarrowTheDropDown()
        {
            var converter = new FillWithValidValues();

            // A context whose instance is a plain object leaves both mapped values. An instance
            // that provides valid values narrows the list to those.
            Assert.Equal(2, converter.GetStandardValues(new Context(new object())).Count);
            Assert.Equal(new object[] { DatumPlaneGraphicsFill.Automatic }, converter.GetStandardValues(new Context(new OnlyAutomatic())).Cast<object>());
        }

        [Fact]
        public void ValueAndUnitsShowAsOneTextAndOnlyANumberIsWritten()
        {
            var proxy = new ValueAndUnitsProxy("7.85", "g/cm3");
            var converter = new ValueAndUnitConverter();
            var rows = converter.GetProperties(new Context(proxy), proxy, null);
            var units = rows.Cast<PropertyDescriptor>().OfType<ReadOnlyUnitPropertyDescriptor>().Single();
            var written = new List<object>();
            var value = new ValuePropertyDescriptor(rows["Value"], "Value", new Attribute[0]);

            // Value and units show as one text separated by a space. The units sub-row is
            // read-only, so writing "kg" leaves "g/cm3".
            Assert.Equal("7.85 g/cm3", converter.ConvertToString(new Context(proxy), proxy));
            Assert.True(units.IsReadOnly);
            units.SetValue(proxy, "kg");
            Assert.Equal("g/cm3", units.GetValue(proxy));
            Assert.Equal("Value", value.DisplayName);

            // The wrapping descriptor passes on only a value whose text is a number. "abc" is
            // dropped and "2.5" reaches the inner descriptor, and the display name is the one
            // given to the wrapper.
            var checkedValue = new ValueAndUnitPropertyDescriptor(new RecordingDescriptor(written), "Density", new Attribute[0]);
            checkedValue.SetValue(null, new ValueAndUnitsProxy("abc", "kg"));
            checkedValue.SetValue(null, new ValueAndUnitsProxy("2.5", "kg"));
            Assert.Equal("2.5", ((ValueAndUnitsProxy)written.Single()).Value);
            Assert.Equal("Density", checkedValue.DisplayName);
        }

        [Fact]
        public void UnitValuesAreEditableOnlyForAnUnknownOrMissingMaterial()
        {
            var converter = new ValueAndUnitConverter();
            var unknown = new Context(new MaterialProxy(BodyMaterial.UnknownMaterialName, 1.0));
            var steel = new Context(new MaterialProxy("Steel", 7850.0));

            // For an unknown material the value can be typed as text but no instance is created
            // from sub-values. For a known material such as Steel it is the other way round, and
            // CreateInstance builds a proxy from the Value and Units entries.
            Assert.True(converter.CanConvertFrom(unknown, typeof(string)));
            Assert.False(converter.GetCreateInstanceSupported(unknown));
            Assert.False(converter.CanConvertFrom(steel, typeof(string)));
            Assert.True(converter.GetCreateInstanceSupported(steel));
            var created = (ValueAndUnitsProxy)converter.CreateInstance(steel, new Dictionary<string, string> { { "Value", "3" }, { "Units", "kg" } });
            Assert.Equal("3", created.Value);
        }

        [Fact]
        public void MaterialTextIsItsNameInTheGridAndXmlInTheJournal()
        {
            var converter = new ComplexMaterialConverter();
            var proxy = new MaterialProxy("Steel", 7850.0) { IsFluid = true, TensileStrength = 4e8 };

            // With a context the text is the material's name. Without one it is XML that
            // round-trips every field, including IsFluid and TensileStrength.
            Assert.Equal("Steel", converter.ConvertTo(new Context(null), null, proxy, typeof(string)));
            string xml = (string)converter.ConvertTo(null, null, proxy, typeof(string));
            Assert.Equal(proxy, converter.ConvertFrom(null, null, xml));
            // Text of the form name,density is also read, with "null" for no density. Text with no
            // comma gives the unknown material, and a density that is not a number throws
            // ArgumentException.
            Assert.Equal(new MaterialProxy("Oak", 700.0), converter.ConvertFrom(null, null, "Oak,700"));
            Assert.Equal(new MaterialProxy("Oak", null), converter.ConvertFrom(null, null, "Oak,null"));
            Assert.Equal(BodyMaterial.UnknownMaterialName, ((MaterialProxy)converter.ConvertFrom(null, null, "no comma")).Material);
            Assert.Throws<ArgumentException>(() => converter.ConvertFrom(null, null, "Oak,heavy"));
            // With a context, the text is taken as a name and trimmed.
            Assert.Equal("Pine", ((MaterialProxy)converter.ConvertFrom(new Context(null), null, " Pine ")).Material);
        }

        [Fact]
        public void PointTextIsDisplayTextInTheGridAndXmlOtherwise()
        {
            var converter = new PointExpandableConverter();
            var point = new PointProxy("1", "2");

            // With a context a point shows as "1, 2". Without one it is XML that round-trips.
            Assert.Equal("1, 2", converter.ConvertTo(new Context(null), null, point, typeof(string)));
            string xml = (string)converter.ConvertTo(null, null, point, typeof(string));
            Assert.Equal(point, converter.ConvertFrom(null, null, xml));
            // XML that does not parse gives the shared PointProxy.Empty instance. Text with a
            // context is not parsed and returns null.
            Assert.Same(PointProxy.Empty, converter.ConvertFrom(null, null, "<broken"));
            Assert.Null(converter.ConvertFrom(new Context(null), null, "1, 2"));
            Assert.Equal(new[] { "X", "Y" }, converter.GetProperties(new Context(null), point, null).Cast<PropertyDescriptor>().Select(d => d.Name));
        }

        /// <summary>
        /// Appends each value written to the shared list and reads back the last one, or null while
        /// the list is empty.
        /// </summary>
        class RecordingDescriptor : PropertyDescriptor
        {
            private readonly List<object> written;

            public RecordingDescriptor(List<object> written) : base("Value", new Attribute[0])
            {
                this.written = written;
            }

            public override Type ComponentType { get { return typeof(object); } }
            public override bool IsReadOnly { get { return false; } }
            public override Type PropertyType { get { return typeof(ValueAndUnitsProxy); } }
            public override bool CanResetValue(object component) { return false; }
            public override object GetValue(object component) { return written.LastOrDefault(); }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { written.Add(value); }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }
}
