/*
 * Tests the rows the panel shows for parts, components, their custom properties and add-in custom
 * objects. Show opens a fresh document, makes the named objects the active window's selection,
 * builds their one proxy and hands it to a properties dock item, so edits run as commands on the
 * session. Custom and Field then reach a custom property's row and its Name, Type or Value
 * sub-rows by display name. Results are checked on the document, on the parts' user attributes, in
 * the session history and among the journal's recorded actions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Example;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>Parts, components, their custom properties and custom objects in the panel, and the rules their rows rest on.</summary>
    public class PartTests
    {
        /// <summary>
        /// Set by Show, or by a test that opens the document itself; Get, DocumentProperty and
        /// Attributes all read from it, so they see the document of the latest Show.
        /// </summary>
        static Document document;

        /// <summary>The proxy of the named objects, selected in the window and handed to the example's dock item, which runs each edit as a command on the session.</summary>
        static object Show(params string[] names)
        {
            document = TestHost.Open();
            List<IEvaluation> selection = names.Select(n => (IEvaluation)TestHost.Get<Evaluation>(document, n)).ToList();
            // The window's selection and the proxy are made from the same list, so the window and
            // the grid agree on what is selected.
            InteractionWindow.ActiveWindow.RootContext.Selection = selection;
            object proxy = ProxyFactory.CreateProxies(selection).Single();
            var dockItem = new PropertiesDockItem();
            dockItem.Control = new PropertyGridControl(Session.Current, dockItem);
            // The dock item receives the one proxy and an empty set of common properties.
            dockItem.SetPropertyGrid(new[] { proxy }, new ICommonProperties[0]);
            return proxy;
        }

        static T Get<T>(string name) where T : Evaluation
        {
            return TestHost.Get<T>(document, name);
        }

        static void Set(object proxy, string row, object value)
        {
            TestHost.Row(proxy, row).SetValue(proxy, value);
        }

        /// <summary>A custom property's row, by the name the grid shows.</summary>
        static PropertyDescriptor Custom(object proxy, string name)
        {
            // FirstOrDefault gives null when no row has that name, which the tests use to check
            // that a custom property is hidden.
            return TypeDescriptor.GetProperties(proxy).Cast<PropertyDescriptor>().FirstOrDefault(p => p.DisplayName == name);
        }

        /// <summary>The Name, Type or Value row under a custom property's row.</summary>
        static PropertyDescriptor Field(object proxy, string property, string field)
        {
            PropertyDescriptor row = Custom(proxy, property);
            // The sub-rows come from the row's converter, given a context and the row's current
            // value; Single throws unless exactly one sub-row has that name. The tests set these
            // sub-rows with a null component.
            return row.Converter.GetProperties(new Context(proxy, row), row.GetValue(proxy)).Cast<PropertyDescriptor>().Single(p => p.DisplayName == field);
        }

        static CustomDocumentProperty DocumentProperty(string name)
        {
            // Null when the document has no property of that name; SingleOrDefault throws if two
            // share it.
            return document.CustomProperties.Properties.SingleOrDefault(p => p.Name == name);
        }

        static List<CustomUserAttribute> Attributes(string name)
        {
            // Deleted attributes are skipped, so only live ones are counted and checked.
            return document.Objects.OfType<CustomUserAttribute>().Where(a => a.Name == name && !a.IsDeleted).ToList();
        }

        static string LastStatus
        {
            // The key of the newest status message; with no messages it is the key of a default
            // pair.
            get { return Session.Current.StatusQueue.Messages.LastOrDefault().Key; }
        }

        [Fact]
        public void PartsShowTheirDocumentsFilePropertiesAndShareTopologyAndEditThemThroughTheSession()
        {
            object proxy = Show("Bracket", "Folded Box");
            // Title shows the document's file property, and no Display Name row is offered here,
            // while the root part has one (see the next test).
            Assert.Equal("Gearbox Housing", TestHost.Value(proxy, "Title"));
            Assert.Equal(ShareTopologyType.None, TestHost.Value(proxy, "Share Topology"));
            Assert.Null(TestHost.Row(proxy, "Display Name"));
            Assert.True(((DynamicPropertyList)proxy).ShowCategoryCollapsed(Resources.FileProperties));

            Set(proxy, "Title", "Housing");
            PropertyDescriptor topology = TestHost.Row(proxy, "Share Topology");
            // Share Topology is set from its text through the row's converter, and the one edit
            // reaches both selected parts.
            topology.SetValue(proxy, topology.Converter.ConvertFromString("Merge"));

            Assert.Equal("Housing", document.Properties.Title);
            Assert.All(new[] { Get<Part>("Bracket"), Get<Part>("Folded Box") }, p => Assert.Equal(ShareTopologyType.Merge, p.ShareTopology));
            Assert.Equal(new[] { "Change Title", "Change Share Topology" }, Session.Current.History);
        }

        [Fact]
        public void TheRootPartShowsItsDocumentsNamePathAndLockAndItsMeshSettings()
        {
            object proxy = Show("Design");
            Assert.Equal("Gearbox Housing.scdoc", TestHost.Value(proxy, "Document Path"));

            Set(proxy, "Display Name", "Housing");
            Set(proxy, "Lock Name", true);
            Set(proxy, "Locked", true);
            Set(proxy, "Retry on Mesh Failure", false);

            // Display Name renamed the root part, so the part is looked up under its new name.
            var design = Get<Part>("Housing");
            Assert.True(document.RootCaption.IsNameLocked);
            Assert.True(document.IsLocked);
            // Mesh settings hold their values as text, so the false written through the row reads
            // back as False.
            Assert.Equal("False", design.MeshSettings[AnalysisMeshSettingsParameterType.RetryOnMeshFailure]);
            Assert.Equal("Housing", TestHost.Value(proxy, "Display Name"));
        }

        [Fact]
        public void ABeamPartShowsItsSectionAndNoMaterialWhileSheetMetalStaysBehindTheLicence()
        {
            object beam = Show("I-Profile 200x100");
            // A beam part shows its section's Area but no material; a sheet-metal bracket shows
            // its material but neither the Sheet Metal nor the Thickness row.
            Assert.NotNull(TestHost.Row(beam, "Area"));
            Assert.Null(TestHost.Row(beam, "Material Name"));

            object bracket = Show("Bracket");
            Assert.NotNull(TestHost.Row(bracket, "Material Name"));
            Assert.Null(TestHost.Row(bracket, "Sheet Metal"));
            Assert.Null(TestHost.Row(bracket, "Thickness"));
        }

        [Fact]
        public void ComponentsShowTheirNameAndTheRowsOfThePartTheyPlace()
        {
            object proxy = Show("Bracket (1)", "Bracket (2)");
            // The two components' names differ, so Component Name is null, while a custom property
            // of the part they place is shown.
            Assert.Null(TestHost.Value(proxy, "Component Name"));
            Assert.Equal("Acme Sheet Metal", Custom(proxy, "Supplier").GetValue(proxy));

            Set(proxy, "Component Name", "Bracket Mount");

            // One edit through the shared row renames both components.
            Assert.Equal(2, document.Objects.OfType<Component>().Count(c => c.Name == "Bracket Mount"));
            // A component and the part it places count as a single target part.
            Assert.Single(PartComponentPropertiesProxy.GetTargetParts(new IEvaluation[] { Get<Component>("Bracket Mount"), Get<Part>("Bracket") }));
        }

        [Fact]
        public void ComponentsOfAnotherDocumentSwapItsConfigurationAndOverrideItsParameters()
        {
            object proxy = Show("Bolt (1)", "Bolt (2)");
            PropertyDescriptor arrangement = TestHost.Row(proxy, "Arrangement");
            Assert.Equal("M8 x 20", arrangement.Converter.ConvertToString(arrangement.GetValue(proxy)));
            // The list holds the component's configurations plus an empty entry, which converts to
            // null and means no configuration (see the next test).
            Assert.Equal(new[] { "M8 x 20", "M8 x 30", "" }, arrangement.Converter.GetStandardValues(new Context(proxy, arrangement)).Cast<object>().Select(arrangement.Converter.ConvertToString));

            arrangement.SetValue(proxy, arrangement.Converter.ConvertFrom(new Context(proxy, arrangement), null, "M8 x 30"));
            // A refreshed copy is taken after the swap to read the new configuration's 0.03
            // length, and a length set on that copy reads back from a further copy.
            object swapped = ((IMultiPropertyProxy)proxy).CreateRefreshedCopy();
            Assert.Equal(0.03, TestHost.Value(swapped, "Length"));
            Set(swapped, "Length", 0.035);
            Assert.Equal(0.035, TestHost.Value(((IMultiPropertyProxy)swapped).CreateRefreshedCopy(), "Length"));

            // A null configuration puts both components back on the base document, not on a
            // document derived from a configuration.
            Set(swapped, "Arrangement", null);
            Assert.All(new[] { Get<Component>("Bolt (1)"), Get<Component>("Bolt (2)") }, c => Assert.Equal("Bolt M8.scdoc", ((Document)c.Source.Context.Document).Path));
            Assert.All(new[] { Get<Component>("Bolt (1)"), Get<Component>("Bolt (2)") }, c => Assert.IsNotType<ConfigurationDerivedDocument>(c.Source.Context.Document));
        }

        [Fact]
        public void ConfigurationConverterReadsOnlyTheComponentsConfigurations()
        {
            object proxy = Show("Bolt (1)");
            PropertyDescriptor arrangement = TestHost.Row(proxy, "Arrangement");
            var context = new Context(proxy, arrangement);

            // Empty text and null map to each other, and a name that is not one of this
            // component's configurations throws FormatException.
            Assert.Null(arrangement.Converter.ConvertFrom(context, null, ""));
            Assert.Equal("", arrangement.Converter.ConvertToString(null));
            Assert.Throws<FormatException>(() => arrangement.Converter.ConvertFrom(context, null, "M10 x 20"));
        }

        [Fact]
        public void CustomDocumentPropertiesAreSetRenamedAndRetypedThroughTheJournal()
        {
            object proxy = Show("Bracket", "Folded Box");
            // Document custom properties show the grid's text, e.g. the resource text for true.
            Assert.Equal("GH-1001", Custom(proxy, "Part Number").GetValue(proxy));
            Assert.Equal(Resources.Boolean_True, Custom(proxy, "Released").GetValue(proxy));

            Custom(proxy, "Part Number").SetValue(proxy, "GH-2002");
            Field(proxy, "Part Number", "Name").SetValue(null, "Drawing No");
            Field(proxy, "Weight Limit", "Type").SetValue(null, Resources.TextType);

            Assert.Equal("GH-2002", ((CustomDocumentTextProperty)DocumentProperty("Drawing No")).Value);
            // 12.5 retyped to text keeps its value as the number's text in the current culture,
            // hence 12.5.ToString() instead of a fixed string.
            Assert.Equal(12.5.ToString(), ((CustomDocumentTextProperty)DocumentProperty("Weight Limit")).Value);
            // The value, name and type edits each record one journal action, checked as the last
            // three in order.
            Assert.Equal(new[] { "EditCustomPropValue", "EditCustomPropName", "EditCustomPropType" },
                JournalManager.Instance.JournalActionManager.Recorded.Skip(JournalManager.Instance.JournalActionManager.Recorded.Count - 3).Select(a => a.Key));
        }

        [Fact]
        public void CustomDocumentPropertyEditsKeepTheirTypeAndShowOnlyWhereEveryDocumentHasThem()
        {
            object proxy = Show("Bracket");
            int recorded = JournalManager.Instance.JournalActionManager.Recorded.Count;
            // Retyping a property to the type it already has records no journal action.
            Field(proxy, "Weight Limit", "Type").SetValue(null, Resources.NumberType);
            Assert.Equal(recorded, JournalManager.Instance.JournalActionManager.Recorded.Count);

            // Text that is not a number leaves 12.5 in place and posts a status message that names
            // the input.
            Custom(proxy, "Weight Limit").SetValue(proxy, "heavy");
            Assert.Equal(12.5, ((CustomDocumentNumberProperty)DocumentProperty("Weight Limit")).Value);
            Assert.Contains("heavy", LastStatus);

            Field(proxy, "Part Number", "Type").SetValue(null, Resources.NumberType);
            // A text property retyped to a number and then to a bool ends as true.
            Field(proxy, "Part Number", "Type").SetValue(null, Resources.BoolType);
            Assert.True(((CustomDocumentBoolProperty)DocumentProperty("Part Number")).Value);

            // Bracket and Bolt (1) do not both have this document property, so no row is shown.
            Assert.Null(Custom(Show("Bracket", "Bolt (1)"), "Part Number"));
        }

        [Fact]
        public void CustomComponentPropertiesAreSetRenamedAndRetypedThroughTheirCommands()
        {
            object proxy = Show("Bracket", "Folded Box");
            // Component properties are user attributes on each part; an empty Unit Cost reads as
            // an empty string, and Purchased offers only the resource texts for true and false.
            Assert.Equal("", Custom(proxy, "Unit Cost").GetValue(proxy));
            Assert.Equal(Resources.Boolean_False, Custom(proxy, "Purchased").GetValue(proxy));
            Assert.Equal(new[] { Resources.Boolean_True, Resources.Boolean_False }, Custom(proxy, "Purchased").Converter.GetStandardValues(new Context(proxy, Custom(proxy, "Purchased"))).Cast<string>());

            Custom(proxy, "Purchased").SetValue(proxy, Custom(proxy, "Purchased").Converter.ConvertFrom(Resources.Boolean_True));
            // Value, type and name edits all run the same user-attribute command, four entries in
            // all; Supplier retyped to a number starts at 0 on both parts and keeps its new type
            // under its new name.
            Field(proxy, "Unit Cost", "Value").SetValue(null, 5.5);
            Field(proxy, "Supplier", "Type").SetValue(null, Resources.NumberType);
            Field(proxy, "Supplier", "Name").SetValue(null, "Supplier Id");

            Assert.All(Attributes("Purchased"), a => Assert.Equal(true, a.Value));
            Assert.All(Attributes("Unit Cost"), a => Assert.Equal(5.5, a.Value));
            Assert.Equal(2, Attributes("Supplier Id").Count(a => a.Type == typeof(double) && (double)a.Value == 0));
            Assert.Equal(Enumerable.Repeat(CustomUserAttributeHelper.UserAttributeValueCommandName, 4), Session.Current.History);
            Assert.Equal(Resources.NumberType, Field(proxy, "Supplier Id", "Type").GetValue(null));
        }

        [Fact]
        public void CustomComponentPropertyRowsIgnoreInputTheyCannotTakeAndShowOnlyWhereEveryPartHasThem()
        {
            object proxy = Show("Bracket", "Folded Box");
            // An unknown type, an empty name, text that is not a number and a null value: the
            // asserts find values and types unchanged and only one history entry from the four
            // edits.
            Field(proxy, "Supplier", "Type").SetValue(null, "Colour");
            Field(proxy, "Supplier", "Name").SetValue(null, "");
            Field(proxy, "Unit Cost", "Value").SetValue(null, "lots");
            Custom(proxy, "Unit Cost").SetValue(proxy, null);

            Assert.Equal(new object[] { 4.25, 7.5 }, Attributes("Unit Cost").Select(a => a.Value));
            Assert.Equal(2, Attributes("Supplier").Count(a => a.Type == typeof(string)));
            Assert.Single(Session.Current.History);
            // No Supplier row is shown once Design joins the selection.
            Assert.Null(Custom(Show("Bracket", "Design"), "Supplier"));
        }

        [Fact]
        public void UserAttributeCommandsReplayFromTheirJournalSignature()
        {
            Show("Bracket", "Folded Box");
            IPart[] parts = { Get<Part>("Bracket"), Get<Part>("Folded Box") };

            // Each command is replayed from the signature that a newly made command produces; the
            // hand-built signature of the last call changes nothing, as the count of three history
            // entries shows.
            UserAttributeNameCommand.Execute(parts, new UserAttributeNameCommand(Attributes("Unit Cost").ToArray(), "Price").Signature);
            UserAttributeTypeCommand.Execute(parts, new UserAttributeTypeCommand(Attributes("Purchased").ToArray(), typeof(DateTime)).Signature);
            UserAttributeValueCommand.Execute(parts, new UserAttributeValueCommand(Attributes("Price").ToArray(), 9.75).Signature);
            UserAttributeTypeCommand.Execute(parts, XmlNoNamespaceWriter.ToXmlString(new[] { "Price", "colour" }));

            Assert.All(Attributes("Price"), a => Assert.Equal(9.75, a.Value));
            Assert.All(Attributes("Purchased"), a => Assert.Equal(typeof(DateTime), a.Type));
            Assert.Equal(3, Session.Current.History.Count);
            // A command that retypes to int yields an empty signature.
            Assert.Equal("", new UserAttributeTypeCommand(Attributes("Price").ToArray(), typeof(int)).Signature);
        }

        [Fact]
        public void RightClickingTheGridWithAPartSelectedOpensThePartsMenuWhoseItemsAddAndDelete()
        {
            Document opened = TestHost.Open();
            // Helpers such as Attributes read the static document, which must be this form's
            // document until Show replaces it.
            document = opened;
            using (var form = new MainForm(Session.Current, opened))
            {
                form.Show();
                form.ObjectList.SelectedItem = TestHost.Get<Evaluation>(opened, "Design");
                PropertyGrid grid = form.Grid.Controls.OfType<PropertyGrid>().Single();
                // Part Number is made the grid's selected row, so the menu built on right-click is
                // the one for a custom property.
                grid.SelectedGridItem = Rows(grid).Single(r => r.Label == "Part Number");

                ContextMenuStrip menu = RightClick(form.Grid);
                Assert.Equal(new[] { "Add Custom Property", "Delete Custom Property" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                // Delete runs first and removes Part Number, then Add appends Property 1 after the
                // three remaining properties.
                menu.Items[1].PerformClick();
                menu.Items[0].PerformClick();

                Assert.Equal(new[] { "Weight Limit", "Released", "Release Date", "Property 1" }, opened.CustomProperties.Properties.Select(p => p.Name));
            }

            // The two-part proxy fills its menu for the Supplier row of a proxy of Bracket alone;
            // clicking the menu's second item adds Property 1 as an attribute on each of the two
            // parts.
            var menuOfParts = new ContextMenuStrip();
            ((IHasContextMenu)Show("Bracket", "Folded Box")).PopulateMenu(menuOfParts, Custom(ProxyFactory.CreateProxies(new[] { Get<Part>("Bracket") }).Single(), "Supplier"));
            Assert.Equal(new[] { "Add Custom Property", "Add Custom Component Property", "Delete Custom Component Property" }, menuOfParts.Items.Cast<ToolStripItem>().Select(i => i.Text));
            menuOfParts.Items[1].PerformClick();
            Assert.Equal(2, Attributes("Property 1").Count);
        }

        static IEnumerable<GridItem> Rows(PropertyGrid grid)
        {
            // The selected row's parents lead up to the root, whose children are categories; the
            // rows under each category are flattened, and rows nested below other rows are not
            // listed.
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null)
                root = root.Parent;
            return root.GridItems.Cast<GridItem>().SelectMany(category => category.GridItems.Cast<GridItem>());
        }

        /// <summary>What the grid's watch on its view does on a right mouse-up: fills and shows its menu.</summary>
        static ContextMenuStrip RightClick(PropertyGridControl control)
        {
            // Calls the grid's private mouse-up handler with the right button and reads its
            // private menu field; if either member's name changes, GetMethod or GetField returns
            // null and the call fails with NullReferenceException.
            const BindingFlags instance = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(PropertyGridControl).GetMethod("OnPropGridViewMouseUp", instance).Invoke(control, new object[] { control, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0) });
            return (ContextMenuStrip)typeof(PropertyGridControl).GetField("contextMenu", instance).GetValue(control);
        }

        [Fact]
        public void CustomObjectsShowTheirAddInsRowsAndEditsWriteToEach()
        {
            object proxy = Show("Valve (add-in object)", "Sensor (add-in object)");
            // The rows come from the add-in: a shared value is shown, differing values read null,
            // and an edit writes to every selected object; Bracket has no add-in rows.
            Assert.Equal("12", TestHost.Value(proxy, "Stock Level"));
            Assert.Null(TestHost.Value(proxy, "Supplier Code"));

            Set(proxy, "Supplier Code", "X-1");

            Assert.All(new[] { Get<CustomObject>("Valve (add-in object)"), Get<CustomObject>("Sensor (add-in object)") }, o => Assert.Equal("X-1", o.Values["Supplier Code"]));
            Assert.Null(TestHost.Row(Show("Bracket"), "Stock Level"));
        }
    }
}
