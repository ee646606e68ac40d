#pragma warning disable 1591

using System;
using OblaLio;

namespace OblaLio
{
    /// <summary>
    /// Two-way string conversion used by ComplexTypesToStringConverterAttribute for property values
    /// that have no plain text form.
    /// </summary>
    public abstract class ComplexTypeConverter
    {
        /// <summary>
        /// This method is used by ComplexTypesToStringConverter to convert a string into an object
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public abstract object ConvertFromString(string str);
        /// <summary>
        /// This method is used by ComplexTypesToStringConverter to convert an object to a string
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public abstract string ConvertToString(Object obj);
    }

    /// <summary>
    /// If the object is present in the Assocation collection then you could this converted.
    /// </summary>
    public class FixedComplexTypeConverter : ComplexTypeConverter
    {
        private readonly OblaLio.Collections.Association<object, string> association;

        public FixedComplexTypeConverter(OblaLio.Collections.Association<object, string> association)
        {
            this.association = association;
        }

        /// <summary>
        /// The result for a string with no entry depends on Association.GetKey.
        /// </summary>
        public override object ConvertFromString(string str)
        {
            return Association.GetKey(str);
        }

        public override string ConvertToString(object obj)
        {
            return Association.GetValue(obj);
        }

        private OblaLio.Collections.Association<object, string> Association => association;
    }

    /// <summary>
    /// Converts through caller-supplied delegates, so the set of valid values can be worked out
    /// when the call is made.
    /// </summary>
    public class DynamicComplexTypeConverter : ComplexTypeConverter
    {
        private readonly GetValue<object, string> convertToString;
        private readonly GetValue<string, object> convertFromString;

        public DynamicComplexTypeConverter(GetValue<object, string> convertToString, GetValue<string, object> convertFromString)
        {
            this.convertToString = convertToString;
            this.convertFromString = convertFromString;

        }
        public override object ConvertFromString(string str)
        {
            return convertFromString(str);
        }

        public override string ConvertToString(Object obj)
        {
            return convertToString(obj);
        }
    }

}
#pragma warning restore 1591
