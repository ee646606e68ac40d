using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Attributes;
using OblaLio.Commands;
using OblaLio.Example;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>Beams and sketch curves, through the proxies the example makes for them.</summary>
    public class BeamTests
    {
        /// <summary>The one proxy the example makes for the named objects of the sample document.</summary>
        static object Proxy(Document document, params string[] names)
        {
            return ProxyFactory.CreateProxies(names.Select(n => (IEvaluation)TestHost.Get<Evaluation>(document, n))).Single();
        }

        static object Refreshed(object proxy)
        {
            return ((IMultiPropertyProxy)proxy).CreateRefreshedCopy();
        }

        [Fact]
        public void BeamsShowProfileSectionAnchorAndMaterialWithCommonValues()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Beam 1", "Beam 2");

            Assert.IsType<BeamPropertiesProxy>(proxy);
            Assert.Equal("I-Profile 200x100", TestHost.Value(proxy, "Profile"));
            Assert.Null(TestHost.Value(proxy, "Orientation"));
            Assert.Equal(SectionAnchor.AreaCentroid, TestHost.Value(proxy, "Section Anchor"));
            Assert.Equal("2848mm^2", TestHost.Value(proxy, "Area"));
            Assert.Equal("19430000mm^4", TestHost.Value(proxy, "Ixx"));
            Assert.Equal("100mm", TestHost.Value(proxy, "Shear Center Y"));
            Assert.Equal("Steel", ((MaterialProxy)TestHost.Value(proxy, "Material Name")).Material);
            Assert.Null(TestHost.Row(proxy, "Location"));
        }

        [Fact]
        public void OrientationRunsItsCommandOnEveryBeam()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Beam 1", "Beam 2");

            TestHost.Row(proxy, "Orientation").SetValue(proxy, "45°");

            Assert.Equal("45°", TestHost.Value(proxy, "Orientation"));
            Assert.Equal(System.Math.PI / 4, TestHost.Get<Beam>(document, "Beam 2").Orientation, 9);
            Assert.Equal("Set Beam Orientation", Session.Current.History.Last());
        }

        [Fact]
        public void OrientationRejectsTextThatIsNoAngleAndTakesNegativeAngles()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Beam 2");

            Assert.Throws<CommandException>(() => TestHost.Row(proxy, "Orientation").SetValue(proxy, "steep"));
            Assert.Equal(System.Math.PI / 2, TestHost.Get<Beam>(document, "Beam 2").Orientation, 9);
            TestHost.Row(proxy, "Orientation").SetValue(proxy, "-10");
            Assert.Equal("-10°", TestHost.Value(proxy, "Orientation"));
        }

        [Fact]
        public void ProfileIsChosenByNameAmongTheDesignsProfiles()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Beam 1", "Beam 2");
            PropertyDescriptor profile = TestHost.Row(proxy, "Profile");

            Assert.Equal(new[] { "I-Profile 200x100", "Square Tube 80x80" }, profile.Converter.GetStandardValues(new Context(proxy)).Cast<string>());
            profile.SetValue(proxy, "Square Tube 80x80");
            Assert.Equal("Square Tube 80x80", TestHost.Value(proxy, "Profile"));
            Assert.Equal("1170mm^2", TestHost.Value(Refreshed(proxy), "Area"));
            Assert.Equal("Aluminium", ((MaterialProxy)TestHost.Value(proxy, "Material Name")).Material);

            int commands = Session.Current.History.Count;
            profile.SetValue(proxy, "");
            Assert.Equal(commands, Session.Current.History.Count);

            // A beam of another design takes that design's profile of the name; the others keep theirs.
            var other = new Document();
            var otherTube = new Part(other, "Square Tube 80x80", PartType.BeamProfile);
            var otherBeam = new Beam(other, "Beam 3", null, null);
            var beams = new BeamPropertiesProxy(new IBeam[] { TestHost.Get<Beam>(document, "Beam 2"), otherBeam }, true);
            TestHost.Row(beams, "Profile").SetValue(beams, "I-Profile 200x100");
            Assert.Same(TestHost.Get<Part>(document, "I-Profile 200x100"), TestHost.Get<Beam>(document, "Beam 2").SectionSource);
            Assert.Null(otherBeam.SectionSource);
            TestHost.Row(beams, "Profile").SetValue(beams, "Square Tube 80x80");
            Assert.Same(TestHost.Get<Part>(document, "Square Tube 80x80"), TestHost.Get<Beam>(document, "Beam 2").SectionSource);
            Assert.Same(otherTube, otherBeam.SectionSource);
        }

        [Fact]
        public void CustomAnchorAddsALocationRowThatShowsWhatWasTyped()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Beam 1");
            PropertyDescriptor anchor = TestHost.Row(proxy, "Section Anchor");

            anchor.SetValue(proxy, anchor.Converter.ConvertFromString("Location"));
            object refreshed = Refreshed(proxy);
            TestHost.Row(refreshed, "Location").SetValue(refreshed, new PointProxy("5", "-2"));

            var location = (PointProxy)TestHost.Value(refreshed, "Location");
            Assert.Equal("5mm", location.X);
            Assert.Equal("-2mm", location.Y);
            int commands = Session.Current.History.Count;
            TestHost.Row(refreshed, "Location").SetValue(refreshed, new PointProxy("five", "1"));
            Assert.Equal(commands, Session.Current.History.Count);
        }

        [Fact]
        public void EditingASectionValueMakesTheProfilesValuesCustomUntilSwitchedOff()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Beam 1");

            TestHost.Row(proxy, "Area").SetValue(proxy, "3000 mm^2");

            Assert.Equal("3000mm^2", TestHost.Value(Proxy(document, "Beam 2"), "Area"));
            Assert.Equal(true, TestHost.Value(proxy, "Custom Section Properties"));
            TestHost.Row(proxy, "Custom Section Properties").SetValue(proxy, false);
            Assert.Equal("2848mm^2", TestHost.Value(proxy, "Area"));
        }

        [Fact]
        public void SectionValuesKeepTheirSignRuleAndIgnoreTextThatIsNoLength()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Beam 1");

            TestHost.Row(proxy, "Area").SetValue(proxy, "-5");
            TestHost.Row(proxy, "Ixx").SetValue(proxy, "-5");
            TestHost.Row(proxy, "Iyy").SetValue(proxy, "wide");
            TestHost.Row(proxy, "Ixy").SetValue(proxy, "-5mm^4");

            Assert.Equal("2848mm^2", TestHost.Value(proxy, "Area"));
            Assert.Equal("19430000mm^4", TestHost.Value(proxy, "Ixx"));
            Assert.Equal("1424000mm^4", TestHost.Value(proxy, "Iyy"));
            Assert.Equal("-5mm^4", TestHost.Value(proxy, "Ixy"));
            TestHost.Row(proxy, "Area").SetValue(proxy, "-0.0000001");
            Assert.Equal("0mm^2", TestHost.Value(proxy, "Area"));
        }

        [Fact]
        public void CustomToggleSortsFirstAndIsMixedOverProfilesThatDiffer()
        {
            Document document = TestHost.Open();
            var hexagon = TestHost.Get<SketchCurve>(document, "Sketch Hexagon");
            var tube = Design.Of(document).Parts.OfType<Part>().Single(p => p.Name == "Square Tube 80x80");
            new Beam(document, "Beam 3", hexagon, tube);
            object proxy = Proxy(document, "Beam 1", "Beam 3");

            object beam3 = Proxy(document, "Beam 3");
            TestHost.Row(beam3, "Area").SetValue(beam3, "1000");

            Assert.Null(TestHost.Value(proxy, "Custom Section Properties"));
            var section = ((DynamicPropertyList)proxy).Properties.Where(p => p.CategoryAttribute == "Section Properties").ToList();
            Assert.Equal("Custom Section Properties", section.First().Name);
        }

        [Fact]
        public void RecordingLeavesTheValueInMetresToItsPower()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Beam 1");
            ScriptRecordManager recorder = Session.Current.ScriptingContext.ScriptRecordManager;
            recorder.IsRecordEnabled = true;

            TestHost.Row(proxy, "Area").SetValue(proxy, "3000");
            Assert.Equal(0.003, ((SetBeamProfileAreaCommandInitializer)recorder.BufferScripter).Area, 12);
            TestHost.Row(proxy, "Iyy").SetValue(proxy, "2000000");
            var inertia = (SetBeamProfileMomentOfInertiaCommandInitializer)recorder.BufferScripter;
            Assert.Equal(new double?[] { null, null }, new[] { inertia.Ixx, inertia.Ixy });
            Assert.Equal(2e-6, inertia.Iyy.Value, 15);
        }

        [Fact]
        public void StraightBeamTypeChangesOnlyBeamsAlongALineAndReportsTheRest()
        {
            Document document = TestHost.Open();
            var hexagon = TestHost.Get<SketchCurve>(document, "Sketch Hexagon");
            var beam3 = new Beam(document, "Beam 3", hexagon, null);
            object proxy = Proxy(document, "Beam 1", "Beam 3");

            TestHost.Row(proxy, "Beam Type").SetValue(proxy, BeamType.Straight);

            Assert.Equal(BeamType.Straight, TestHost.Get<Beam>(document, "Beam 1").BeamType);
            Assert.Equal(BeamType.Beam, beam3.BeamType);
            Assert.Equal(Properties.Resources.FailedToSetBeamType, Session.Current.StatusQueue.Messages.Last().Key);
            Assert.Equal("No Cross Section", TestHost.Value(Proxy(document, "Beam 3"), "Profile"));
        }

        [Fact]
        public void SectionAnchorAndBeamTypeConvertersMapBothWays()
        {
            TypeConverter anchor = new BeamSectionAnchorTypeConverter();
            TypeConverter type = new BeamTypeConverter();

            Assert.Equal("Location", anchor.ConvertToString(SectionAnchor.Custom));
            Assert.Equal(SectionAnchor.ShearCenter, anchor.ConvertFromString("Shear Center"));
            Assert.Equal(3, anchor.GetStandardValues().Count);
            Assert.Equal(BeamType.ThermalFluid, type.ConvertFromString("Thermal Fluid"));
            Assert.Equal("Truss", type.ConvertToString(BeamType.Truss));
            Assert.DoesNotContain(BeamType.Straight, type.GetStandardValues().Cast<BeamType>());
        }

        [Fact]
        public void SketchCurvesShowBeamRowsOnlyWhenEveryCurveHasABeam()
        {
            Document document = TestHost.Open();
            object line = Proxy(document, "Sketch Line 1", "Sketch Line 2");
            object hexagon = Proxy(document, "Sketch Hexagon");
            object mixed = Proxy(document, "Sketch Line 1", "Sketch Hexagon");

            Assert.IsType<SketchCurvePropertiesProxy>(line);
            Assert.Equal("I-Profile 200x100", TestHost.Value(line, "Profile"));
            Assert.Equal("2848mm^2", TestHost.Value(line, "Area"));
            Assert.Equal(false, TestHost.Value(line, "Construction"));
            Assert.Equal(new[] { "Beam 1", "Beam 2" }, ((IMaterialPropertiesProxy)line).MaterialTargets.Select(t => t.ToString()));
            Assert.Equal(6, TestHost.Value(hexagon, "Number of Sides"));
            Assert.Null(TestHost.Row(hexagon, "Profile"));
            Assert.Null(TestHost.Row(hexagon, "Construction"));
            Assert.Null(TestHost.Row(mixed, "Profile"));
            Assert.Null(TestHost.Row(mixed, "Number of Sides"));
            Assert.Equal(System.Drawing.Color.RoyalBlue, TestHost.Value(mixed, "Color"));
        }

        [Fact]
        public void BeamRowsOfASketchCurveChangeItsBeam()
        {
            Document document = TestHost.Open();
            object line = Proxy(document, "Sketch Line 2");

            TestHost.Row(line, "Rigid").SetValue(line, true);

            Assert.True(TestHost.Get<Beam>(document, "Beam 2").IsRigid);
            Assert.False(TestHost.Get<Beam>(document, "Beam 1").IsRigid);
        }

        [Fact]
        public void PolygonSidesChangeWithinThreeToSixtyFour()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Sketch Hexagon");
            PropertyDescriptor sides = TestHost.Row(proxy, "Number of Sides");

            sides.SetValue(proxy, 8);
            sides.SetValue(proxy, 2);
            sides.SetValue(proxy, 65);

            Assert.Equal(8, TestHost.Value(proxy, "Number of Sides"));
            Assert.Equal(0.25, TestHost.Get<SketchCurve>(document, "Sketch Hexagon").TrimmedCurve.GetGeometry<IPolygon>().Radius);
        }

        [Fact]
        public void LayoutMovesCurvesToALayoutSketchAndBackUnlessOnADatum()
        {
            Document document = TestHost.Open();
            var spline = TestHost.Get<SketchCurve>(document, "Sketch Spline");
            ISketchCurveContainer geometry = spline.Parent;
            object proxy = Proxy(document, "Sketch Spline");

            TestHost.Row(proxy, "Layout").SetValue(proxy, true);
            Assert.True(spline.Parent.IsDraftingSketch);
            Assert.Equal(true, TestHost.Value(proxy, "Layout"));
            TestHost.Row(proxy, "Layout").SetValue(proxy, false);
            Assert.Same(geometry, spline.Parent);

            var onDatum = new SketchCurveContainer(TestHost.Get<DatumPlane>(document, "Datum Plane (sketch)"), SketchCurveContainerType.Geometry);
            new SketchCurve(document, "Datum Sketch Line", onDatum, TrimmedCurve.Create(new Line(new Point3D(0, 0, 0), new Direction(0, 1, 0)), new Interval(0, 1)));
            Assert.True(TestHost.Row(Proxy(document, "Datum Sketch Line"), "Layout").IsReadOnly);
            Assert.False(TestHost.Row(Proxy(document, "Datum Sketch Line", "Sketch Spline"), "Layout").IsReadOnly);
        }

        [Fact]
        public void PeriodicMakesTheSplineClosedThroughItsCommand()
        {
            Document document = TestHost.Open();
            object proxy = Proxy(document, "Sketch Spline");

            TestHost.Row(proxy, "Periodic").SetValue(proxy, true);

            Assert.True(TestHost.Get<SketchCurve>(document, "Sketch Spline").IsPeriodic);
            Assert.Equal(true, TestHost.Value(proxy, "Periodic"));
            Assert.Equal("Change Periodic", Session.Current.History.Last());
        }

        [Fact]
        public void GeneratedCurvesShowConstructionReadOnly()
        {
            Document document = TestHost.Open();
            TestHost.Get<SketchCurve>(document, "Sketch Line 1").IsGeneratedCurve = true;

            Assert.True(TestHost.Row(Proxy(document, "Sketch Line 1"), "Construction").IsReadOnly);
            Assert.False(TestHost.Row(Proxy(document, "Sketch Line 1", "Sketch Line 2"), "Construction").IsReadOnly);
        }

        [Fact]
        public void MirrorIsOfferedWithAMirrorLineAndSkipsGeneratedCurves()
        {
            Document document = TestHost.Open();
            var context = (DesignWindowContext)InteractionWindow.ActiveWindow.RootContext;
            Assert.Null(TestHost.Row(Proxy(document, "Sketch Line 1"), "Mirror"));
            context.SketchingPlane = new Plane(new Point3D(0, 0, 0), new Direction(1, 0, 0), new Direction(0, 1, 0));
            context.BucketSelections[SelectionBucket.SketchMirror] = new List<IEvaluation> { TestHost.Get<SketchCurve>(document, "Sketch Line 2") };
            TestHost.Get<SketchCurve>(document, "Sketch Spline").IsGeneratedCurve = true;
            object proxy = Proxy(document, "Sketch Line 1", "Sketch Spline");

            TestHost.Row(proxy, "Mirror").SetValue(proxy, true);

            Assert.Equal(true, TestHost.Value(Proxy(document, "Sketch Line 1"), "Mirror"));
            Assert.Equal(false, TestHost.Value(Proxy(document, "Sketch Spline"), "Mirror"));
        }

        [Fact]
        public void FeedrateIsEditedOrRemovedAndCurveTablesAreRefreshed()
        {
            Document document = TestHost.Open();
            var line = TestHost.Get<SketchCurve>(document, "Sketch Line 1");
            var feedrate = new CustomTextAttribute(document, line, ReservedAttributeName.feedrateAttrName, "100");
            var table = new Table(document, "Curve Table", 2, 0, new MfgCurveTable(new[] { line })) { Parent = TestHost.Get<DatumPlane>(document, "Datum Plane XY") };
            object proxy = Proxy(document, "Sketch Line 1");
            Assert.Null(TestHost.Row(Proxy(document, "Sketch Line 2"), "Feedrate"));

            TestHost.Row(proxy, "Feedrate").SetValue(proxy, "250");
            Assert.Equal("250", feedrate.Value);
            Assert.Equal("250", table.Rows.Single()[1]);

            TestHost.Row(proxy, "Feedrate").SetValue(proxy, "");
            Assert.True(feedrate.IsDeleted);
            Assert.Null(TestHost.Row(Refreshed(proxy), "Feedrate"));
        }

        [Fact]
        public void CurvesOfADCubedSketchShowTheConstraintsTheyStillNeed()
        {
            Document document = TestHost.Open();
            var sketch = new SketchCurveContainer(TestHost.Get<DatumPlane>(document, "Datum Plane (sketch)"), SketchCurveContainerType.Geometry) { IsDCubedSketch = true };
            var line = new SketchCurve(document, "Solved Line", sketch, TrimmedCurve.Create(new Line(new Point3D(0, 0, 0), new Direction(0, 1, 0)), new Interval(0, 1)));
            sketch.Constraints.Add(new SketchConstraint(ConstraintType.Vertical, ConstraintKind.Constraint, line));

            var row = ((DynamicPropertyList)Proxy(document, "Solved Line")).Properties.Single(p => p.JournalName == "ConstraintsNeeded");

            Assert.Equal("3 constraints needed", row.Name);
            Assert.Equal(Properties.Resources.AdvSkConstraintsForWellDefined, row.CategoryAttribute);
        }
    }
}
