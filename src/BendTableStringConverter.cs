using System;
using System.ComponentModel;
using OblaLio.Api.V18.Modeler;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18;

namespace OblaLio
{
    /// <summary>
    /// Type converter for a control that displays available bend tables
    /// </summary>
    internal class BendTableStringConverter : ValidValuesStringConverter
    {
        /// <summary>
        /// Construct the TypeConverter for choosing a bend table
        /// </summary>
        public BendTableStringConverter()
        {
        }
    }
}
