/*
 * Drives the example's MainForm as a user would. Choosing an item in its object list fills the
 * grid with that object's proxy, a delete run through the session clears the grid, and a row edit
 * becomes one named session command. The last test builds datum proxies through ProxyFactory and
 * checks the text their rows give.
 */
using System.Linq;
using System.Windows.Forms;
using OblaLio.Example;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>The panel's jobs, run through the example's window as a user would.</summary>
    public class PanelJobTests
    {
        [Fact]
        public void GridShowsTheSelectionAndDropsItWhenTheSessionReportsItDeleted()
        {
            Document document = TestHost.Open();
            using (var form = new MainForm(Session.Current, document))
            {
                form.Show();
                // Lets the shown form handle its pending window messages before the list is
                // driven.
                System.Windows.Forms.Application.DoEvents();
                form.ObjectList.SelectedIndex = 0;
                // Index 0 of the list is the XY datum plane, which is deleted below and edited in
                // the next test.
                Assert.IsType<DatumPlanePropertiesProxy>(Assert.Single(form.Grid.SelectedObjects));

                var plane = TestHost.Get<DatumPlane>(document, "Datum Plane XY");
                // The delete runs through the session, so the grid hears of it and drops the
                // object that is gone.
                Session.Current.ExecuteCommand("Delete", plane.Delete);

                Assert.Empty(form.Grid.SelectedObjects);
            }
        }

        [Fact]
        public void EditingARowRunsItsCommandAndChangesThePlane()
        {
            Document document = TestHost.Open();
            using (var form = new MainForm(Session.Current, document))
            {
                form.Show();
                form.ObjectList.SelectedIndex = 0;
                object proxy = form.Grid.SelectedObjects.Single();

                TestHost.Row(proxy, "Fill").SetValue(proxy, DatumPlaneGraphicsFill.NoFill);

                // A Fill edit is recorded as Change Color, and reading the grid's object again
                // shows the new fill.
                Assert.Equal("Change Color", Session.Current.History.Single());
                DatumPlaneGraphicsAttribute attribute;
                Assert.True(AppearanceHelper.GetDatumPlaneAttribute(TestHost.Get<DatumPlane>(document, "Datum Plane XY"), out attribute));
                Assert.True(attribute.IsFillColorSet);
                Assert.Equal(DatumPlaneGraphicsFill.NoFill, TestHost.Value(form.Grid.SelectedObjects.Single(), "Fill"));
            }
        }

        [Fact]
        public void DatumPlaneLineAndPointRowsDescribeTheirObjects()
        {
            Document document = TestHost.Open();
            // Every datum plane, line and point except the XY plane; three remain, in the order
            // the asserts index them.
            var proxies = ProxyFactory.CreateProxies(document.Objects.Where(o => ((Evaluation)o).Name != "Datum Plane XY" && (o is IDatum || o is IDatumLine || o is IDatumPoint)));

            Assert.Equal(3, proxies.Length);
            Assert.Null(TestHost.Value(proxies[0], "Plane"));
            var plane = ProxyFactory.CreateProxies(new[] { TestHost.Get<DatumPlane>(document, "Datum Plane XZ") }).Single();
            // Origins are in millimetres and directions are unit vectors shown to five decimals,
            // e.g. 0.70711 for a line at 45 degrees in the XY plane.
            Assert.Equal("Datum Plane: Origin = (0, 0, 10) mm, DirX = (1, 0, 0), DirY = (0, 0, 1), DirZ = (0, -1, 0)", TestHost.Value(plane, "Plane"));
            Assert.Equal("Datum Line: Origin = (5, 12.5, 0) mm, Direction = (0.70711, 0.70711, 0)", TestHost.Value(proxies[1], "Line"));
            Assert.Equal("Datum Point: (1, 2, 3) mm", TestHost.Value(proxies[2], "Point"));
            Assert.Equal(true, TestHost.Value(proxies[2], "Pinned"));
        }
    }
}
