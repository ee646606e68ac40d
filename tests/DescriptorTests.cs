/*
 * Tests how PropertyData rows added to a DynamicPropertyList subclass, or to a
 * DynamicPropertyTable, come out of TypeDescriptor as grid descriptors. They also test how those
 * descriptors read, write, reset, sort and wrap values. Each test builds its own list, adds rows
 * to Properties, and then fetches the descriptor by display name through the Descriptor helper.
 * The descriptor is fetched only after its row is added, so attributes and delegates set on the
 * row beforehand are the ones the descriptor reports.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>How PropertyData rows become grid descriptors, and how those read and write.</summary>
    public class DescriptorTests
    {
        /// <summary>
        /// The smallest list subclass these tests need: it passes true to the base constructor and
        /// names its journal.
        /// </summary>
        class Rows : DynamicPropertyList
        {
            public Rows() : base(true)
            {
            }

            public override string JournalIdentifier
            {
                get { return "Rows"; }
            }
        }

        /// <summary>
        /// Looks a row up by display name the way a property grid does; the collection indexer
        /// gives null for an unknown name, so a misspelled name only fails at the first member
        /// access.
        /// </summary>
        static PropertyDescriptor Descriptor(DynamicPropertyList list, string name)
        {
            return TypeDescriptor.GetProperties(list)[name];
        }

        [Fact]
        public void DescriptorCarriesCategoryDescriptionConverterAndReadOnlyAttributes()
        {
            var rows = new Rows();
            // The row is journalled as "Journal" but shown as "Size"; the last assert finds the
            // same instance back by the journalled name.
            var data = new PropertyData("Journal", "Size", typeof(int), "Group", "Help", null, typeof(YesNoConverter), 1, null, () => 1, null);
            // Set after construction but before the row is added, so the descriptor fetched below
            // already sees it.
            data.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
            rows.Properties.Add(data);

            var descriptor = Descriptor(rows, "Size");
            Assert.Equal("Group", descriptor.Category);
            Assert.Equal("Help", descriptor.Description);
            Assert.IsType<YesNoConverter>(descriptor.Converter);
            Assert.True(descriptor.IsReadOnly);
            Assert.Equal(typeof(int), descriptor.PropertyType);
            Assert.Same(data, rows.FindPropertyByJournalledName("Journal", null));
        }

        [Fact]
        public void GetterRunsAfterHandlersAndASetterCanBeSkipped()
        {
            var rows = new Rows();
            object stored = null;
            // The getter always returns "getter" and the setter writes into stored, so the asserts
            // can tell which path ran.
            rows.Properties.Add(new PropertyData("A", "A", typeof(string), null, null, null, v => stored = v, () => "getter"));
            // The handler sets "handler", yet the descriptor returns "getter", so the row's getter
            // runs after GetValue handlers and its result wins.
            rows.GetValue += (s, e) => e.Value = "handler";
            // The handler marks the setter as already executed only for "skip", so that value
            // never reaches stored, while "run" does.
            rows.SetValue += (s, e) => e.SetterExecuted = e.Value.Equals("skip");
            var descriptor = Descriptor(rows, "A");

            Assert.Equal("getter", descriptor.GetValue(rows));
            descriptor.SetValue(rows, "skip");
            Assert.Null(stored);
            descriptor.SetValue(rows, "run");
            Assert.Equal("run", stored);
        }

        [Fact]
        public void TableStoresValuesAndKeepsThePreviousOne()
        {
            // This table row has no getter or setter, so the table itself has to hold the written
            // values.
            var table = new DynamicPropertyTable(false);
            table.Properties.Add(new PropertyData("A", "A", typeof(string), null, null, null, null, null));
            var descriptor = Descriptor(table, "A");

            descriptor.SetValue(table, "one");
            descriptor.SetValue(table, "two");

            Assert.Equal("two", descriptor.GetValue(table));
            // OldValues keeps the value the last write replaced: after "one" and then "two", it
            // holds "one".
            Assert.Equal("one", table.OldValues["A"]);
        }

        [Fact]
        public void BoldAndResetFollowTheDefaultValueUnlessADelegateDecides()
        {
            var rows = new Rows();
            object value = 2;
            // The default is 1 and the current value is 2, so the row differs from its default,
            // shows bold and can reset; the reset writes 1 through the setter.
            rows.Properties.Add(new PropertyData("A", "A", typeof(int), null, null, 1, v => value = v, () => value));
            // Row B has no default, so it is neither bold nor resettable until a delegate decides.
            var noDefault = new PropertyData("B", "B", typeof(int), null, null, null, null, () => 5);
            rows.Properties.Add(noDefault);
            var descriptor = Descriptor(rows, "A");

            Assert.True(descriptor.ShouldSerializeValue(rows));
            Assert.True(descriptor.CanResetValue(rows));
            descriptor.ResetValue(rows);
            Assert.Equal(1, value);
            Assert.False(descriptor.ShouldSerializeValue(rows));
            Assert.False(Descriptor(rows, "B").ShouldSerializeValue(rows));
            Assert.False(Descriptor(rows, "B").CanResetValue(rows));

            // The delegate receives the current value 5 and returns true, which overrides the
            // default-based rule.
            noDefault.ShowAsBoldDelegate = v => (int)v == 5;
            Assert.True(Descriptor(rows, "B").ShouldSerializeValue(rows));

            // A row with a default whose getter gives no value, as over a mixed selection.
            rows.Properties.Add(new PropertyData("C", "C", typeof(int), null, null, 1, null, () => null));
            // A null current value still differs from the default 1, so the row stays resettable.
            Assert.True(Descriptor(rows, "C").CanResetValue(rows));
        }

        [Fact]
        public void SortUsesNamesUnlessARowBringsItsOwnComparer()
        {
            var rows = new Rows();
            rows.Properties.Add(new PropertyData("b", "b", typeof(int), null, null, null, null, null));
            rows.Properties.Add(new PropertyData("a", "a", typeof(int), null, null, null, null, null));
            rows.Sort();
            Assert.Equal(new[] { "a", "b" }, rows.Properties.Select(p => p.Name));

            // This comparer reverses ordinal name order, and Sort honours it, so "b" comes first.
            rows.Properties[1].ComparerDelegate = (first, second) => string.CompareOrdinal(((PropertyData)second).Name, ((PropertyData)first).Name);
            rows.Sort();
            Assert.Equal("b", rows.Properties[0].Name);
            // DefaultCompare(null, row) returns 1, so a null entry sorts after a real row.
            Assert.Equal(1, PropertyData.DefaultCompare(null, rows.Properties[0]));
        }

        [Fact]
        public void EditorInstanceAndTranslatedNameReachTheGrid()
        {
            var rows = new Rows();
            var editor = new UITypeEditor();
            var data = new PropertyData("A", "A", typeof(string), null, null, null, null, () => "x");
            // The editor is given as a ready instance through an attribute rather than as a type
            // to create.
            data.Attributes = new Attribute[] { new EditorInstanceAttribute(editor) };
            rows.Properties.Add(data);
            var descriptor = Descriptor(rows, "A");

            Assert.Same(editor, descriptor.GetEditor(typeof(UITypeEditor)));
            // The proxy brings its own display name and attributes but still reads values through
            // the wrapped descriptor, as the "x" read below shows.
            var proxy = new PropertyDescriptorProxy(descriptor, "Shown", new Attribute[] { new EditorInstanceAttribute(editor), ReadOnlyAttribute.Yes });
            Assert.Equal("Shown", proxy.DisplayName);
            Assert.True(proxy.IsReadOnly);
            Assert.Same(editor, proxy.GetEditor(typeof(UITypeEditor)));
            Assert.Equal("x", proxy.GetValue(rows));
        }
    }
}
