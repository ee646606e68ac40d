// Stand-in for the CAD host's collection helpers (OblaLio.Collections and the small helper types
// beside them): plain in-memory implementations of the members the panel calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel;

namespace OblaLio
{
    /// <summary>Base for objects that release what they hold once.</summary>
    public abstract class Disposable : IDisposable
    {
        private bool disposed;

        public void Dispose()
        {
            if (disposed)
                return;
            Dispose(true);
            disposed = true;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>An object that can tell whether it has been disposed.</summary>
    public interface INotifyDisposed
    {
        bool IsDisposed { get; }
    }

    /// <summary>A shared boolean that a SetFlag scope can change.</summary>
    public class Flag
    {
        public Flag(bool value)
        {
            Value = value;
        }

        public bool Value { get; set; }

        public static implicit operator bool(Flag flag)
        {
            return flag != null && flag.Value;
        }
    }

    /// <summary>Sets a flag for the length of a using block, and puts the old value back after it when restore is true.</summary>
    public sealed class SetFlag : IDisposable
    {
        private readonly Flag flag;
        private readonly bool oldValue;
        private readonly bool restore;

        public SetFlag(Flag flag, bool value)
            : this(flag, value, true)
        {
        }

        public SetFlag(Flag flag, bool value, bool restore)
        {
            this.flag = flag;
            this.restore = restore;
            oldValue = flag.Value;
            flag.Value = value;
        }

        public void Dispose()
        {
            if (restore)
                flag.Value = oldValue;
        }
    }

    public delegate TResult GetValue<TResult>();

    public delegate TResult GetValue<TArg, TResult>(TArg arg);
}

namespace OblaLio.Collections
{
    public class Pair<TFirst, TSecond>
    {
        public Pair()
        {
        }

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        public TFirst First { get; set; }

        public TSecond Second { get; set; }
    }

    /// <summary>A two-way map between keys and values.</summary>
    public class Association<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> values;
        private readonly Dictionary<TValue, TKey> keys;

        public Association()
            : this(null, null)
        {
        }

        public Association(int capacity)
        {
            values = new Dictionary<TKey, TValue>(capacity);
            keys = new Dictionary<TValue, TKey>(capacity);
        }

        /// <summary>Keys and values compare with the given comparers; null takes the default one.</summary>
        public Association(IEqualityComparer<TKey> keyComparer, IEqualityComparer<TValue> valueComparer)
        {
            values = new Dictionary<TKey, TValue>(keyComparer);
            keys = new Dictionary<TValue, TKey>(valueComparer);
        }

        public void Add(TKey key, TValue value)
        {
            values.Add(key, value);
            keys.Add(value, key);
        }

        public ICollection<TKey> Keys
        {
            get { return values.Keys; }
        }

        public int Count
        {
            get { return values.Count; }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return values.TryGetValue(key, out value);
        }

        public bool TryGetKey(TValue value, out TKey key)
        {
            return keys.TryGetValue(value, out key);
        }

        /// <summary>The value of a key, or the default when the key has none.</summary>
        public TValue GetValue(TKey key)
        {
            TValue value;
            values.TryGetValue(key, out value);
            return value;
        }

        /// <summary>The key of a value, or the default when no key has it.</summary>
        public TKey GetKey(TValue value)
        {
            TKey key;
            keys.TryGetValue(value, out key);
            return key;
        }
    }

    public static class EmptyArray<T>
    {
        public static readonly T[] Default = new T[0];
    }

    public static class EmptyCollection<T>
    {
        public static readonly ICollection<T> Default = new System.Collections.ObjectModel.ReadOnlyCollection<T>(new T[0]);
    }

    public static class EmptyList<T>
    {
        public static readonly IList<T> Default = new System.Collections.ObjectModel.ReadOnlyCollection<T>(new T[0]);
    }

    /// <summary>Makes its list on the first Add; List is empty until then.</summary>
    public struct LazyList<T> : IEnumerable<T>
    {
        private List<T> list;

        public void Add(T item)
        {
            if (list == null)
                list = new List<T>();
            list.Add(item);
        }

        public IList<T> List
        {
            get { return list ?? EmptyList<T>.Default; }
        }

        public int Count
        {
            get { return List.Count; }
        }

        public T this[int index]
        {
            get { return List[index]; }
        }

        public bool Contains(T item)
        {
            return List.Contains(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return List.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public static class Walk
    {
        /// <summary>The given items that are not null, in order.</summary>
        public static IEnumerable<T> Over<T>(params T[] items) where T : class
        {
            foreach (T item in items)
            {
                if (item != null)
                    yield return item;
            }
        }

        /// <summary>The items of the sequence that are of type T, in order.</summary>
        public static IEnumerable<T> Filter<T>(IEnumerable items)
        {
            if (items == null)
                yield break;
            foreach (object item in items)
            {
                if (item is T)
                    yield return (T)item;
            }
        }
    }

    public static class ListHelper
    {
        public static IList<T> Create<T>(IEnumerable<T> items)
        {
            return items == null ? new List<T>() : new List<T>(items);
        }
    }

    public static class CollectionHelper
    {
        /// <summary>The first item, or the default of T for an empty or null sequence.</summary>
        public static T GetFirstMember<T>(this IEnumerable<T> items)
        {
            if (items != null)
            {
                foreach (T item in items)
                    return item;
            }
            return default(T);
        }

        public static ICollection<T> Create<T>(T item)
        {
            return new List<T> { item };
        }

        /// <summary>A new collection holding the one item.</summary>
        public static ICollection<T> Collection<T>(this T item)
        {
            return new List<T> { item };
        }

        /// <summary>True with the value when there are items and every one gives the same value, not null.</summary>
        public static bool TryGetCommonNonNullValue<T, TValue>(this IEnumerable<T> items, Func<T, TValue> getValue, out TValue value) where TValue : class
        {
            return items.TryGetCommonValue(getValue, out value) && value != null;
        }

        public static bool IsEmpty<T>(this ICollection<T> items)
        {
            return items == null || items.Count == 0;
        }

        /// <summary>Whether the items give one value, within the comparison; false, with the default, for none or for several values.</summary>
        public static bool TryGetCommonValue<T, TValue>(this IEnumerable<T> items, Func<T, TValue> getValue, Func<TValue, TValue, bool> equal, out TValue value)
        {
            value = default(TValue);
            bool any = false;
            foreach (T item in items)
            {
                TValue itemValue = getValue(item);
                if (!any)
                    value = itemValue;
                else if (!equal(value, itemValue))
                {
                    value = default(TValue);
                    return false;
                }
                any = true;
            }
            return any;
        }

        public static bool TryGetCommonValue<T, TValue>(this IEnumerable<T> items, Func<T, TValue> getValue, out TValue value)
        {
            return TryGetCommonValue(items, getValue, EqualityComparer<TValue>.Default.Equals, out value);
        }

        public static ICollection<TOutput> ConvertAll<TInput, TOutput>(ICollection<TInput> items)
            where TInput : TOutput
        {
            var result = new List<TOutput>(items == null ? 0 : items.Count);
            if (items != null)
            {
                foreach (TInput item in items)
                    result.Add(item);
            }
            return result;
        }

        public static ICollection<TOutput> ConvertAll<TInput, TOutput>(ICollection<TInput> items, Func<TInput, TOutput> convert)
        {
            var result = new List<TOutput>(items.Count);
            foreach (TInput item in items)
                result.Add(convert(item));
            return result;
        }

        /// <summary>The only item; the default when there is none or more than one.</summary>
        public static T SingleMemberOrDefault<T>(this IEnumerable<T> items)
        {
            T single = default(T);
            int count = 0;
            foreach (T item in items)
            {
                if (++count > 1)
                    return default(T);
                single = item;
            }
            return single;
        }

        public static T[] ToArray<T>(ICollection<T> items)
        {
            var result = new T[items.Count];
            items.CopyTo(result, 0);
            return result;
        }

        /// <summary>True with the value when there are values and all are equal.</summary>
        public static bool TryGetCommonValue<T>(IEnumerable<T> values, out T value)
        {
            value = default(T);
            bool any = false;
            foreach (T item in values)
            {
                if (!any)
                {
                    value = item;
                    any = true;
                }
                else if (!Equals(value, item))
                {
                    value = default(T);
                    return false;
                }
            }
            return any;
        }

        /// <summary>The result the test gives for every item, or null when results differ or there are no items.</summary>
        public static TResult? TestAll<T, TResult>(IEnumerable<T> items, Func<T, TResult> test) where TResult : struct
        {
            TResult common;
            var results = new List<TResult>();
            foreach (T item in items)
                results.Add(test(item));
            return TryGetCommonValue(results, out common) ? common : (TResult?)null;
        }

        /// <summary>Adds the items that the collection does not hold yet.</summary>
        public static void AddUnique<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                if (!collection.Contains(item))
                    collection.Add(item);
            }
        }
    }

    public static class ArrayHelper
    {
        /// <summary>A new array with the items after those of the given array, which may be null.</summary>
        public static T[] AppendOrCreate<T>(this T[] array, params T[] items)
        {
            var result = new List<T>();
            if (array != null)
                result.AddRange(array);
            if (items != null)
                result.AddRange(items);
            return result.ToArray();
        }

        /// <summary>A new array with the items after those of the given array, which may be null.</summary>
        public static T[] Append<T>(this T[] array, params T[] items)
        {
            return AppendOrCreate(array, items);
        }
    }

    public static class StringConversion
    {
        /// <summary>Converts invariant-culture text to T through T's type converter.</summary>
        public static T ConvertFromInvariantStringTo<T>(this string text)
        {
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
        }
    }
}

namespace OblaLio
{
    /// <summary>
    /// A value that may be unset, for grid rows whose converter offers "unset" as a choice. Its
    /// static conversion methods are what NullableWrapperConverter calls.
    /// </summary>
    public struct NullableWrapper<T> where T : struct
    {
        public NullableWrapper(T? value)
            : this()
        {
            Value = value;
        }

        public T? Value { get; private set; }

        public static implicit operator NullableWrapper<T>(T? value)
        {
            return new NullableWrapper<T>(value);
        }

        public static bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public static bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        /// <summary>Empty text is the unset value; other text is converted to T.</summary>
        public static object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (string.IsNullOrEmpty(text))
                return new NullableWrapper<T>(null);
            return new NullableWrapper<T>((T)TypeDescriptor.GetConverter(typeof(T)).ConvertFrom(context, culture, text));
        }

        public static object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var wrapper = (NullableWrapper<T>)value;
            return wrapper.Value.HasValue ? TypeDescriptor.GetConverter(typeof(T)).ConvertTo(context, culture, wrapper.Value.Value, destinationType) : string.Empty;
        }

        public override string ToString()
        {
            return Value.HasValue ? Value.Value.ToString() : string.Empty;
        }
    }
}

namespace OblaLio.Collections
{
    /// <summary>A set whose ^ operator gives the items both sets hold.</summary>
    public class Set<T> : HashSet<T>
    {
        public Set()
        {
        }

        public Set(IEnumerable<T> items)
            : base(items)
        {
        }

        public void AddRange<TItem>(IEnumerable<TItem> items) where TItem : T
        {
            foreach (TItem item in items)
                Add(item);
        }

        public static Set<T> operator ^(Set<T> first, Set<T> second)
        {
            var result = new Set<T>(first);
            result.IntersectWith(second);
            return result;
        }
    }
}
