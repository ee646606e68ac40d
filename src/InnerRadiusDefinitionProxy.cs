/*
 * Carries an inner radius as a raw string plus an optional value kind, in a serializable form that
 * InnerRadiusDefinitionConverter can present.
 */
using System;
using System.ComponentModel;
using OblaLio.SheetMetal;

namespace OblaLio
{
    [Serializable]
    [TypeConverter(typeof(InnerRadiusDefinitionConverter))]
    public class InnerRadiusDefinitionProxy
    {
        public static readonly InnerRadiusDefinitionProxy Empty = new InnerRadiusDefinitionProxy();
        private string radiusString;
        /// <summary>
        /// Null means no kind was set. The Type property reports this as
        /// default(ValueDefinition.ValueType).
        /// </summary>
        private ValueDefinition.ValueType? radiusType;

        private InnerRadiusDefinitionProxy()
        {
            radiusString = null;
            radiusType = null;
        }

        public InnerRadiusDefinitionProxy(string radiusString, ValueDefinition.ValueType? radiusType)
        {
            this.radiusString = radiusString;
            this.radiusType = radiusType;
        }

        public string Value
        {
            get
            {
                return radiusString;
            }
            set
            {
                radiusString = value;
            }
        }

        /// <summary>
        /// Hides the null state. Once the setter runs, the field always holds a value.
        /// </summary>
        public ValueDefinition.ValueType Type
        {
            get
            {
                if (!radiusType.HasValue)
                {
                    return default(ValueDefinition.ValueType);
                }
                return radiusType.Value;
            }
            set
            {
                radiusType = value;
            }
        }

        /// <summary>
        /// Compares through the properties, so a null kind equals an explicit default kind. For
        /// example, Empty equals new InnerRadiusDefinitionProxy(null,
        /// default(ValueDefinition.ValueType)).
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            InnerRadiusDefinitionProxy typedObj = (InnerRadiusDefinitionProxy)obj;
            if (Value != typedObj.Value)
            {
                return false;
            }
            if (Type != typedObj.Type)
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
