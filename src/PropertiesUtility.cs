using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using OblaLio.Collections;
using OblaLio.Properties;

namespace OblaLio
{
  /// <summary>
  ///   A custom string convertor whose list of values is supplied by the instance being edited
  ///   when it implements IStringValidValuesProvider for the converter type.
  /// </summary>
  internal abstract class ValidValuesStringConverter : StringConverter
  {
    /// <summary>
    ///   Invoke static generic methods of ValidStringValuesProviderHelper
    /// </summary>
    /// <param name="context">
    ///   Context mostly unused but, the property Instance contains the invoking object
    /// </param>
    /// <returns>
    ///   ValidStringValuesProviderHelper.GetValidValues of the specialized type determined by the converter type
    /// </returns>
    #region GetStandardValues override
    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      // Without an instance there is no provider to ask, so the drop-down is empty rather than
      // failing.
      if (context == null || context.Instance == null)
      {
        return new StandardValuesCollection(EmptyArray<string>.Default);
      }
      
      // Any reflection or provider exception is swallowed so the property grid still gets a list,
      // then empty.
      try
      {
        var instance = context.Instance;
        Type instanceType = instance.GetType();
        // The helper is closed over the runtime converter type, so a subclass only gets values
        // from instances implementing the provider interface for that exact subclass.
        Type mixedType = typeof(ValidStringValuesProviderHelper<>).MakeGenericType(GetType());
        // The lookup asks for a single object parameter, matching GetValidValues(object).
        var method = mixedType.GetMethod(nameof(ValidStringValuesProviderHelper<ValidValuesStringConverter>.GetValidValues),
                                         BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
                                         null, new[] { typeof(object) }, null);
        if (method != null)
        {
          // A result that is not an ICollection falls through to the empty list.
          if (method.Invoke(null, new[] { instance }) is ICollection target)
          {
            return new StandardValuesCollection(target);
          }
        }
      }

      catch (Exception)
      {
        // ignored
      }

      return new StandardValuesCollection(EmptyArray<string>.Default);
    }
    #endregion

    /// <summary>
    /// Exclusive means only listed values may be chosen; an empty list then offers nothing.
    /// </summary>
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return true;
    }

    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }
    #region Generic private class
    /// <summary>
    ///   Generic (private) class that test whether a type TStringConverterWithPredefinedValues
    ///   implements the interface IStringValidValuesProvider<TStringConverterWithPredefinedValues>.
    ///   If true, return its ValidValues.
    /// </summary>
    /// <typeparam name="TStringConverterWithPredefinedValues">
    ///   The type of the inheriting (invoking) class.
    /// </typeparam>
    private static class ValidStringValuesProviderHelper<TStringConverterWithPredefinedValues>
      where TStringConverterWithPredefinedValues : ValidValuesStringConverter
    {
      // Return ValidValues.
      public static ICollection GetValidValues(object provider)
        => provider is IStringValidValuesProvider<TStringConverterWithPredefinedValues> provider1 ? provider1.ValidValues : EmptyArray<string>.Default;
    }
    #endregion
  }

  /// <summary> The base class for all string converters that has a non-exclusive, hand-edited list.</summary>
  internal abstract class DefaultValuesStringConverter : ValidValuesStringConverter
  {
    /// <summary>
    /// Non-exclusive lets the user type a value outside the list.
    /// </summary>
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return false;
    }

    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      // The list is shown only when it has at least one entry, so an instance without a provider
      // gives a plain text field.
      var list = GetStandardValues(context);
      return list != null && list.Count > 0;
    }
  }
}
