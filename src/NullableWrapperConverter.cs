/*
 * Adapts a closed NullableWrapper<T> type for component-model conversion by finding its static
 * CanConvertFrom, CanConvertTo, ConvertFrom and ConvertTo methods by reflection and calling them.
 * The methods are looked up on each call and must match these parameter lists exactly; when one is
 * missing, the CanConvert checks return false and the Convert methods return null.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace OblaLio
{
	internal class NullableWrapperConverter : TypeConverter
	{
		public NullableWrapperConverter(Type nullableWrapperType)
		{
			this.nullableWrapperType = nullableWrapperType;
			// The field is assigned before these checks, but an exception means the converter is
			// never handed back.
			if (nullableWrapperType == null)
			{
				throw new ArgumentNullException();
			}
			if (!nullableWrapperType.IsGenericType)
			{
				throw new ArgumentException();
			}
			// Needs a closed type built from NullableWrapper<>; an open generic would pass this
			// check, but so would no other generic type.
			if (nullableWrapperType.GetGenericTypeDefinition() != typeof(NullableWrapper<>))
			{
				throw new ArgumentException();
			}
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Looks for public or non-public static methods only, so an instance method with this
			// signature is not found.
			MethodInfo method = this.nullableWrapperType.GetMethod("CanConvertFrom", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[]
			{
				typeof(ITypeDescriptorContext),
				typeof(Type)
			}, null);
			// The target is null because the method is static. Any exception it throws comes back
			// wrapped in a TargetInvocationException.
			return method != null && (bool)method.Invoke(null, new object[]
			{
				context,
				sourceType
			});
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			MethodInfo method = this.nullableWrapperType.GetMethod("CanConvertTo", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[]
			{
				typeof(ITypeDescriptorContext),
				typeof(Type)
			}, null);
			return method != null && (bool)method.Invoke(null, new object[]
			{
				context,
				destinationType
			});
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			MethodInfo method = this.nullableWrapperType.GetMethod("ConvertFrom", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[]
			{
				typeof(ITypeDescriptorContext),
				typeof(CultureInfo),
				typeof(object)
			}, null);
			if (method == null)
			{
				// Returns null rather than throwing when the wrapper type offers no ConvertFrom.
				return null;
			}
			return method.Invoke(null, new object[]
			{
				context,
				culture,
				value
			});
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			MethodInfo method = this.nullableWrapperType.GetMethod("ConvertTo", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[]
			{
				typeof(ITypeDescriptorContext),
				typeof(CultureInfo),
				typeof(object),
				typeof(Type)
			}, null);
			if (method == null)
			{
				// Returns null when no ConvertTo is found, instead of using the base
				// TypeConverter's conversion.
				return null;
			}
			return method.Invoke(null, new object[]
			{
				context,
				culture,
				value,
				destinationType
			});
		}

		private readonly Type nullableWrapperType;
	}
}
