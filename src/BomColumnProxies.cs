using System;
using System.Collections.Generic;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// The panel's value for what a parts list column shows: a column category. Two proxies of the
    /// same category are equal, so a common value can be taken over several columns.
    /// </summary>
    public sealed class BomColumnCategoryProxy : IEquatable<BomColumnCategoryProxy>
    {
        public BomColumnCategoryProxy(BomColumnCategory category)
        {
            Category = category;
        }

        public BomColumnCategory Category { get; private set; }

        /// <summary>A singleton category has one content only, so its columns have no value to choose.</summary>
        public bool IsSingleton
        {
            get { return Category.IsSingleton; }
        }

        /// <summary>Whether a column value must be one of the category's, or may be typed.</summary>
        public bool ArePropertyValuesExclusive
        {
            get { return Category.ArePropertyValuesExclusive; }
        }

        /// <summary>Makes the column show the property of the proxy; false when it already did.</summary>
        public bool TrySetColumnPropertyProxy(IBillOfMaterials bom, ulong columnId, BomColumnPropertyProxy propertyProxy)
        {
            return Category.TrySetColumnProperty(bom, columnId, propertyProxy.ColumnName);
        }

        public bool Equals(BomColumnCategoryProxy other)
        {
            return other != null && other.Category == Category;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as BomColumnCategoryProxy);
        }

        public override int GetHashCode()
        {
            return Category.GetHashCode();
        }

        public override string ToString()
        {
            return Category.Title;
        }
    }

    /// <summary>
    /// The panel's value for the property a parts list column of a category shows, known by its
    /// column name and shown by its user-visible title. Proxies sort by that title.
    /// </summary>
    public sealed class BomColumnPropertyProxy : IEquatable<BomColumnPropertyProxy>, IComparable<BomColumnPropertyProxy>
    {
        public BomColumnPropertyProxy(BomColumnCategoryProxy category, string columnName)
        {
            Category = category;
            ColumnName = columnName;
        }

        public BomColumnCategoryProxy Category { get; private set; }

        public string ColumnName { get; private set; }

        public string UserVisibleTitle
        {
            get { return Category.Category.GetPropertyPageVisibleTitle(ColumnName); }
        }

        public bool Equals(BomColumnPropertyProxy other)
        {
            return other != null && Category.Equals(other.Category) && string.Equals(ColumnName, other.ColumnName, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as BomColumnPropertyProxy);
        }

        public override int GetHashCode()
        {
            return Category.GetHashCode() ^ (ColumnName ?? string.Empty).GetHashCode();
        }

        public int CompareTo(BomColumnPropertyProxy other)
        {
            return other == null ? 1 : string.Compare(UserVisibleTitle, other.UserVisibleTitle, StringComparison.CurrentCulture);
        }

        public override string ToString()
        {
            return UserVisibleTitle;
        }
    }

    /// <summary>Reads a parts list's columns, and a category's properties, as the panel's proxies.</summary>
    public static class BomColumnProxyExtensions
    {
        /// <summary>The category of the column; false when the parts list has no such column.</summary>
        public static bool TryGetColumnCategoryProxy(this IBillOfMaterials bom, ulong columnId, out BomColumnCategoryProxy proxy)
        {
            BomColumnCategory category;
            string columnName;
            proxy = bom.TryGetColumnContent(columnId, out category, out columnName) ? new BomColumnCategoryProxy(category) : null;
            return proxy != null;
        }

        /// <summary>The property the column shows; false when the parts list has no such column.</summary>
        public static bool TryGetColumnPropertyProxy(this IBillOfMaterials bom, ulong columnId, out BomColumnPropertyProxy proxy)
        {
            BomColumnCategory category;
            string columnName;
            proxy = bom.TryGetColumnContent(columnId, out category, out columnName) ? new BomColumnPropertyProxy(new BomColumnCategoryProxy(category), columnName) : null;
            return proxy != null;
        }

        /// <summary>The properties a column of the category can show in the parts list, in the category's order.</summary>
        public static ICollection<BomColumnPropertyProxy> GetAvailableBomColumnPropertyProxies(this BomColumnCategory category, IBillOfMaterials bom)
        {
            var categoryProxy = new BomColumnCategoryProxy(category);
            var result = new List<BomColumnPropertyProxy>();
            foreach (string columnName in category.GetColumnNames(bom))
                result.Add(new BomColumnPropertyProxy(categoryProxy, columnName));
            return result;
        }
    }
}
