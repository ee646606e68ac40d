/*
 * Extension that returns the CustomPropertyData behind a type descriptor context, or null when the
 * context, its descriptor type or its data does not match.
 */
using System.ComponentModel;

namespace OblaLio
{
    static class TypeDescriptorContextHelper
    {
        public static CustomPropertyData GetCustomPropertyData(this ITypeDescriptorContext context)
        {
            if (context == null)
                return null;

            var d = context.PropertyDescriptor as PropertyDataDescriptor;
            return d == null ? null : d.PropertyData as CustomPropertyData;
        }
    }
}
