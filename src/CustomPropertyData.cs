/*
 * Property-grid entry for an application-defined custom property. Besides the usual PropertyData
 * fields, it keeps the ICustomProperty it came from and an optional list of allowed string values.
 * The name serves as both of the first two base arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio
{
    class CustomPropertyData : PropertyData
    {
        private readonly ICustomProperty prop;

        private readonly List<string> validValues = new List<string>();

        public CustomPropertyData(ICustomProperty prop, string name, Type type, string categoryAtt, string descriptionAtt,
            Type editorType, Type typeConverterType, object defaultValue, SetterDelegate setterDelegate,
            GetterDelegate getterDelegate, string undoTag)
            : base(name, name, type, categoryAtt, descriptionAtt, editorType, typeConverterType, defaultValue, setterDelegate, getterDelegate, null, undoTag: undoTag)
        {
            this.prop = prop;
        }

        public ICustomProperty Property
        {
            get { return prop; }
        }

        /// <summary>
        /// Replaces any earlier list rather than appending to it; a null argument makes AddRange
        /// throw after the list has already been cleared.
        /// </summary>
        public void SetValidValues(ICollection<string> validValues)
        {
            this.validValues.Clear();
            this.validValues.AddRange(validValues);
        }

        public ICollection ValidValues
        {
            get { return validValues; }
        }
    }

}
