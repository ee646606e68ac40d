/*
 * Provides static helpers that merge per-object values into one shared value, either by exact
 * Equals comparison or within a numeric tolerance. It also provides a wrapper that exposes a
 * generic collection as a non-generic ICollection.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio
{
    public class PropertiesHelper
    {
        /// <summary>
        /// Returns value as object unchanged; a value type becomes a new boxed copy.
        /// </summary>
        public static object ReturnItself<T>(T value)
        {
            return value;
        }

        public static ICollection AsTypelessCollection<T>(ICollection<T> collection)
        {
            return new TypelessCollectionWrapper<T>(collection);
        }

        /// <summary>
        /// Returns the value that all objects agree on, or null for no objects, any disagreement,
        /// or a mix of null and non-null values, stopping at the first mismatch. For example, 3, 3,
        /// 3 gives 3, while 3, null or 3, 4 gives null. When the subdivision option is on,
        /// subdivision edges are left out of the comparison.
        /// </summary>
        public static object GetCommonValue<T>(IEnumerable<T> objects, GetCommonValueDelegate<T> getCommonValueDelegate)
        {
            bool gotFirst = false;
            object result = null;
            foreach (T obj in objects)
            {
                if (OblaLio.IncubatorOptions.SubdivisionSurfaces)
                {
                    INominalEdge nominalEdge = (obj as INominalEdge);
                    if (nominalEdge != null && nominalEdge.ModelerEdge is OblaLio.Modeler.ISubDivEdge)
                    {
                        continue;
                    }
                }

                object current = getCommonValueDelegate(obj);
                if (!gotFirst)
                {
                    gotFirst = true;
                    result = current;
                }
                else
                {
                    if (current != null && result == null)
                    {
                        result = null;
                        break;
                    }
                    if (current == null && result != null)
                    {
                        result = null;
                        break;
                    }
                    if (current != null && !current.Equals(result))
                    {
                        result = null;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Each value is compared with the first value, not the previous one, so with a tolerance
        /// of 0.01 the values 1.0, 1.009, 0.992 all pass. A null conversion or a difference that is
        /// not below the tolerance, including a NaN difference, returns false and leaves
        /// commonValue at the first value. An empty input returns false with commonValue null.
        /// </summary>
        public static bool TryGetDoubleCommonValue<TInput>(IEnumerable<TInput> inputs, Converter<TInput, double?> converter, double tolerance, out double? commonValue)
        {
            commonValue = null;
            bool gotFirst = false;
            foreach (TInput input in inputs)
            {
                double? value = converter(input);
                if (!value.HasValue)
                    return false;
                if (!gotFirst)
                {
                    commonValue = value;
                    gotFirst = true;
                }
                else if (!(Math.Abs(value.Value - commonValue.Value) < tolerance))
                    return false;
            }
            return gotFirst;
        }
    }
    public class TypelessCollectionWrapper<T> : ICollection
    {
        /// <summary>
        /// A null collection is replaced by Collections.EmptyArray&lt;T&gt;.Default instead of
        /// being stored as null.
        /// </summary>
        public TypelessCollectionWrapper(ICollection<T> collection)
        {
            if (collection == null)
                collection = Collections.EmptyArray<T>.Default;
            this.collection = collection;
        }

        /// <summary>
        /// Writes the items into consecutive slots starting at index, so the array needs room for
        /// Count items from that position on.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            foreach (T item in this)
                array.SetValue(item, index++);
        }

        public int Count
        {
            get
            {
                return collection.Count;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        public object SyncRoot
        {
            get
            {
                return collection;
            }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (T obj in collection)
            {
                yield return obj;
            }
        }

        private readonly ICollection<T> collection;
    }
}
