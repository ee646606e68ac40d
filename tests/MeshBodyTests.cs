/*
 * Exercises the property-grid proxy built for a selection of mesh bodies in an opened test
 * document. Each test opens the document through TestHost and builds one proxy over one or both
 * named meshes. It then reads or writes rows by their display names and checks the meshes'
 * effective material, appearance or undo history. Material sub-rows are reached the way the grid
 * expands a row: the material row's converter lists child descriptors for the current material
 * value. Edits to that value reach the meshes only when the value is set back on the material row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using OblaLio.Example;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>Mesh bodies in the panel: appearance, triangle count and material rows, with the mesh descriptors.</summary>
    public class MeshBodyTests
    {
        /// <summary>
        /// Mesh body names looked up in the test document; the tests below show that these two
        /// meshes differ in triangle count and style.
        /// </summary>
        const string Scan = "Scan Mesh", Casting = "Casting Mesh";

        static object ProxyOf(Document document, params string[] names)
        {
            // Single() checks that the factory groups all the named evaluations into exactly one
            // proxy, and it throws if it gets none or several.
            return ProxyFactory.CreateProxies(names.Select(name => (IEvaluation)TestHost.Get<Evaluation>(document, name))).Single();
        }

        /// <summary>The rows under the material row, as the grid lists them when the row is expanded.</summary>
        static PropertyDescriptorCollection MaterialRows(object proxy, out object material)
        {
            PropertyDescriptor row = TestHost.Row(proxy, "Material Name");
            material = row.GetValue(proxy);
            // The converter gets the proxy and the row through the context, as the grid passes
            // them, and returns the child rows for this material value.
            return row.Converter.GetProperties(new Context(proxy, row), material);
        }

        /// <summary>Edits a row under the material row as the grid does: the changed material goes back through the material row.</summary>
        static void SetMaterialRow(object proxy, string name, object value)
        {
            object material;
            // This changes only the material value object; no mesh has changed yet.
            MaterialRows(proxy, out material)[name].SetValue(material, value);
            // Writing the edited value back through the material row is what applies it to the
            // meshes; without this line the edit is lost.
            TestHost.Row(proxy, "Material Name").SetValue(proxy, material);
        }

        [Fact]
        public void MeshRowsShowWhatTheSelectedMeshesShare()
        {
            Document document = TestHost.Open();
            object scan = ProxyOf(document, Scan);
            Assert.IsType<MeshBodyPropertiesProxy>(scan);
            // With a lone mesh selected, every row shows that mesh's own value.
            Assert.Equal("Steel", ((MaterialProxy)TestHost.Value(scan, "Material Name")).Material);
            Assert.Equal(12480, TestHost.Value(scan, "Number of Triangles"));
            Assert.Equal(Color.Blue.ToArgb(), ((IColorHelper)TestHost.Value(scan, "Color")).Color.ToArgb());
            Assert.Equal("By Layer", TestHost.Value(scan, "Style"));

            object both = ProxyOf(document, Scan, Casting);
            Assert.Equal("Steel", ((MaterialProxy)TestHost.Value(both, "Material Name")).Material);
            // Rows whose values differ between the selected meshes read as null, while the shared
            // material still reads "Steel".
            Assert.Null(TestHost.Value(both, "Number of Triangles"));
            Assert.Null(TestHost.Value(both, "Style"));
        }

        [Fact]
        public void MaterialRowAppliesANamedMaterialToEachSelectedMesh()
        {
            Document document = TestHost.Open();
            object proxy = ProxyOf(document, Scan, Casting);
            PropertyDescriptor row = TestHost.Row(proxy, "Material Name");

            // The converter turns the typed name into a material value, and setting the row
            // applies it to every selected mesh.
            row.SetValue(proxy, row.Converter.ConvertFromString(new Context(proxy, row), "Water"));

            Assert.Equal("Water", TestHost.Get<MeshBody>(document, Scan).EffectiveMaterial.Name);
            Assert.Equal("Water", TestHost.Get<MeshBody>(document, Casting).EffectiveMaterial.Name);
            // The master part keeps Steel, so only the selected meshes change.
            Assert.Equal("Steel", ((Part)Design.Of(document).MasterPart).EffectiveMaterial.Name);
            // Both meshes change under a single undo entry.
            Assert.Equal(new[] { "Change Material Properties" }, Session.Current.History);
        }

        [Fact]
        public void MaterialRowsAreTheMeshDescriptorsAndEditTheMeshesMaterial()
        {
            Document document = TestHost.Open();
            object proxy = ProxyOf(document, Scan, Casting);
            object material;
            // The first two child rows are the editable fluid-flag and density descriptors, and
            // every later row is the generic editable material descriptor.
            Assert.Equal(new[] { typeof(MeshIsFluidEditablePropertyDescriptiorProxy), typeof(MeshDensityEditablePropertyDescriptiorProxy) },
                MaterialRows(proxy, out material).Cast<PropertyDescriptor>().Take(2).Select(d => d.GetType()));
            Assert.All(MaterialRows(proxy, out material).Cast<PropertyDescriptor>().Skip(2), d => Assert.IsType<MeshEditableMaterialPropertyDescriptorProxy>(d));

            SetMaterialRow(proxy, "Density", "7900 kg/m³");
            SetMaterialRow(proxy, "Is Fluid", true);
            // Text without a unit is also accepted.
            SetMaterialRow(proxy, "Elastic Modulus", "2.1e11");

            IMaterial steel = TestHost.Get<MeshBody>(document, Scan).EffectiveMaterial;
            // After the edits both meshes share one material instance.
            Assert.Same(steel, TestHost.Get<MeshBody>(document, Casting).EffectiveMaterial);
            Assert.Equal(7900, steel.Density);
            Assert.True(steel.IsFluid);
            // The property is stored as plain integer text: 2.1e11 becomes "210000000000".
            Assert.Equal("210000000000", steel.MaterialProperties.GetProperty("ElasticModulus"));
            // A fresh proxy rereads the meshes, so these values come from the stored material.
            // Density shows two decimals and its unit, the modulus shows a four-decimal exponent
            // with Pa, and an unset property shows empty text.
            PropertyDescriptorCollection rows = MaterialRows(ProxyOf(document, Scan, Casting), out material);
            Assert.Equal("7900.00 kg/m³", rows["Density"].GetValue(material));
            Assert.Equal("2.1000E+11 Pa", rows["Elastic Modulus"].GetValue(material));
            Assert.Equal("", rows["Tensile Strength"].GetValue(material));
        }

        /// <summary>Shows the material row's drop-down on a form, as the grid does, and acts on it while it is shown.</summary>
        class DropDown : IServiceProvider, IWindowsFormsEditorService
        {
            /// <summary>
            /// Runs while the control is shown, standing in for the user's clicks.
            /// </summary>
            private readonly Action<Control> act;

            public DropDown(Action<Control> act)
            {
                this.act = act;
            }

            public object GetService(Type serviceType)
            {
                // Only the editor service is offered, and any other request gets null.
                return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            }

            public void DropDownControl(Control control)
            {
                // The form is disposed when the using block ends, so the control is on screen only
                // while act runs.
                using (var form = new Form())
                {
                    form.Controls.Add(control);
                    form.Show();
                    act(control);
                }
            }

            /// <summary>
            /// There is nothing to close here, because DropDownControl already disposes its form.
            /// </summary>
            public void CloseDropDown()
            {
            }

            public DialogResult ShowDialog(Form dialog)
            {
                // Any dialog that is asked for reports None without being shown.
                return DialogResult.None;
            }
        }

        [Fact]
        public void MaterialDropDownAppliesADocumentMaterialAndKeepsItsFluidFlag()
        {
            Document document = TestHost.Open();
            object proxy = ProxyOf(document, Scan, Casting);
            PropertyDescriptor row = TestHost.Row(proxy, "Material Name");
            var editor = (UITypeEditor)row.GetEditor(typeof(UITypeEditor));

            // The callback finds the list and OK button by control name, searching recursively.
            // Single throws unless exactly one of each exists and exactly one item reads "Water".
            object picked = editor.EditValue(new Context(proxy, row), new DropDown(control =>
            {
                ListView list = (ListView)control.Controls.Find("listView1", true).Single();
                list.Items.Cast<ListViewItem>().Single(item => item.Text == "Water").Selected = true;
                ((Button)control.Controls.Find("okButton", true).Single()).PerformClick();
            }), row.GetValue(proxy));
            // The value picked in the drop-down is applied through the row like a typed value.
            row.SetValue(proxy, picked);

            IMaterial water = TestHost.Get<MeshBody>(document, Casting).EffectiveMaterial;
            Assert.Equal("Water", water.Name);
            Assert.Same(water, TestHost.Get<MeshBody>(document, Scan).EffectiveMaterial);
            // A material taken from the document keeps its fluid flag once applied.
            Assert.True(water.IsFluid);
        }

        [Fact]
        public void MaterialRowsTakeTextWithTheirUnitAndIgnoreTextThatIsNoNumber()
        {
            Document document = TestHost.Open();
            object proxy = ProxyOf(document, Scan);
            object material;
            PropertyDescriptorCollection rows = MaterialRows(proxy, out material);

            // "heavy" is no number, so it is ignored and density stays 7850, as checked below.
            rows["Density"].SetValue(material, "heavy");
            // "strong" is ignored as well; the next line's text with a unit then sets 4e8.
            rows["Tensile Strength"].SetValue(material, "strong");
            rows["Tensile Strength"].SetValue(material, "4e8 Pa");

            Assert.Equal(7850, ((MaterialProxy)material).Density);
            Assert.Equal(4e8, ((MaterialProxy)material).TensileStrength);
        }

        [Fact]
        public void UnknownMaterialShowsDensityAndIsFluidReadOnlyAndNoOtherRows()
        {
            Document document = TestHost.Open();
            object proxy = ProxyOf(document, Scan);
            PropertyDescriptor row = TestHost.Row(proxy, "Material Name");
            // A blank name yields the unknown material, as the assert on its name shows.
            row.SetValue(proxy, row.Converter.ConvertFromString(new Context(proxy, row), " "));

            object material;
            PropertyDescriptorCollection rows = MaterialRows(ProxyOf(document, Scan), out material);
            Assert.Equal(BodyMaterial.UnknownMaterialName, ((MaterialProxy)material).Material);
            // For the unknown material only the read-only fluid and density rows appear, and
            // density reads "None".
            Assert.Equal(new[] { typeof(MeshIsFluidPropertyDescriptorProxy), typeof(MeshDensityPropertyDescriptorProxy) }, rows.Cast<PropertyDescriptor>().Select(d => d.GetType()));
            Assert.All(rows.Cast<PropertyDescriptor>(), d => Assert.True(d.IsReadOnly));
            Assert.Equal("None", rows["Density"].GetValue(material));
        }

        [Fact]
        public void StyleTellsAColourAndAFillOfTheMeshsOwn()
        {
            Document document = TestHost.Open();
            // Casting has a colour and a fill of its own, so both parts name them.
            Assert.Equal("By Color, By Style", TestHost.Value(ProxyOf(document, Casting), "Style"));

            // A fill of Scan's own changes only the second part, and its colour still follows the
            // layer.
            AppearanceHelper.SetFillStyle(TestHost.Get<MeshBody>(document, Scan), FillStyle.Shaded);
            Assert.Equal("By Layer, By Style", TestHost.Value(ProxyOf(document, Scan), "Style"));
        }

        [Fact]
        public void ColorIsTheSurfaceColourMaterialWhereTheMeshHasOne()
        {
            Document document = TestHost.Open();
            var chrome = new ColorMaterial("Chrome", Color.Silver);
            SurfaceColor.SetSurfaceColor(TestHost.Get<MeshBody>(document, Casting), new SurfaceColor(chrome));

            // The colour row hands back the very surface colour material set on the mesh.
            Assert.Same(chrome, ((IColorHelper)TestHost.Value(ProxyOf(document, Casting), "Color")).ColorMaterial);
        }

        [Fact]
        public void AMeshTheSceneHasNotDrawnCountsNoTriangles()
        {
            Document document = TestHost.Open();
            // With no facet count the row reads 0, not null.
            TestHost.Get<MeshBody>(document, Scan).FacetCount = null;

            Assert.Equal(0, TestHost.Value(ProxyOf(document, Scan), "Number of Triangles"));
        }

        [Fact]
        public void RefreshedCopyKeepsTheLiveMeshesAndIsNullWhenNoneIsLeft()
        {
            Document document = TestHost.Open();
            var proxy = (IMultiPropertyProxy)ProxyOf(document, Scan, Casting);
            // Deleting Casting leaves only Scan alive in the selection.
            TestHost.Get<MeshBody>(document, Casting).Delete();

            var refreshed = proxy.CreateRefreshedCopy();
            // The refreshed copy drops the deleted mesh, so the count is Scan's own 12480 instead
            // of null.
            Assert.Equal(12480, TestHost.Value(refreshed, "Number of Triangles"));

            TestHost.Get<MeshBody>(document, Scan).Delete();
            // Once no selected mesh is left, the refreshed copy is null.
            Assert.Null(proxy.CreateRefreshedCopy());
        }
    }
}
