using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Example;
using Xunit;
using Xunit.Abstractions;

namespace OblaLio.Tests
{
    public class DrawingViewTests
    {
        private readonly ITestOutputHelper output;
        public DrawingViewTests(ITestOutputHelper output) { this.output = output; }

        class Thing
        {
            [Category("Scale")] public string Scale { get; set; }
            [Category("Scale")] public string ScaleType { get; set; }
            [Category("Other")] public string Foo { get; set; }
        }
        class Thing2
        {
            [Category("Other")] public string Scale { get; set; }
            [Category("Scale")] public string ScaleType { get; set; }
        }
        class Thing3
        {
            [Category("Depth")] public string Depth { get; set; }
        }

        void Dump(GridItem item, string indent)
        {
            output.WriteLine(indent + item.GridItemType + " " + item.Label);
            foreach (GridItem c in item.GridItems) Dump(c, indent + "  ");
        }

        [Fact]
        public void Probe()
        {
            using (var form = new Form())
            {
                var grid = new PropertyGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                foreach (object o in new object[] { new Thing(), new Thing2(), new Thing3() })
                {
                grid.SelectedObject = o;
                System.Windows.Forms.Application.DoEvents();
                var item = grid.SelectedGridItem;
                if (item == null) { output.WriteLine("no selected item for " + o); continue; }
                while (item.Parent != null) item = item.Parent;
                Dump(item, "");
                }
            }
        }
    }
}
