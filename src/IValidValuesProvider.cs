/*
 * A typed valid-value collection, and an untyped internal variant whose type parameter must derive
 * from ValidValuesStringConverter.
 */
using System.Collections;
using System.Collections.Generic;

namespace OblaLio
{
    public interface IValidValuesProvider<T>
    {
        ICollection<T> ValidValues { get; }
    }

    internal interface IStringValidValuesProvider<TValidValueStringConverter> where TValidValueStringConverter : ValidValuesStringConverter
    {
        ICollection ValidValues { get; }
    }
}
