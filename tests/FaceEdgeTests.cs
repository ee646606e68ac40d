/*
 * Tests the property-grid proxies for faces, edges and edge points of an example document. Each
 * test opens a fresh document, builds one proxy for a named selection through ProxyFactory, reads
 * rows by their grid names and edits them through the rows' descriptors. The edits are checked on
 * the model objects behind the rows: the offset relationship of a wall, a face's fillet or chamfer
 * info, a thread, a mesh control or a sheet-metal junction. The last tests call the row converters
 * directly to check how they map enum values to display text and back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Example;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>The face, edge and edge point proxies, their converters and the rules their rows rest on.</summary>
    public class FaceEdgeTests
    {
        /// <summary>
        /// Set by Proxy, or by a test that opens its own document, so Again and Get only work after
        /// one of these has run. Because it is static, it relies on this class's tests running one
        /// at a time, as xUnit does within one test class by default.
        /// </summary>
        static Document document;

        /// <summary>
        /// Opens a fresh document on every call, so nothing an earlier test changed carries over,
        /// and then builds the proxy of the named objects in it.
        /// </summary>
        static object Proxy(params string[] names)
        {
            document = TestHost.Open();
            return Again(names);
        }

        /// <summary>A new proxy of the objects of the document already open, as a new selection makes it.</summary>
        static object Again(params string[] names)
        {
            // Single asserts that the whole selection yields exactly one proxy; a selection that
            // split into several proxies would throw here.
            return ProxyFactory.CreateProxies(names.Select(n => (IEvaluation)TestHost.Get<Evaluation>(document, n))).Single();
        }

        static T Get<T>(string name) where T : Evaluation
        {
            return TestHost.Get<T>(document, name);
        }

        static string Text(object proxy, string row)
        {
            // TestHost.Value gives the row's raw value, and the row's own converter turns it into
            // the text the grid shows, e.g. a Baseline value reads as This Face or a Chamfer value
            // as True or False.
            return TestHost.Row(proxy, row).Converter.ConvertToString(TestHost.Value(proxy, row));
        }

        static void Set(object proxy, string row, object value)
        {
            TestHost.Row(proxy, row).SetValue(proxy, value);
        }

        static string[] Choices(object proxy, string row)
        {
            PropertyDescriptor descriptor = TestHost.Row(proxy, row);
            TypeConverter converter = descriptor.Converter;
            // The context carries the proxy and the row, so converters whose list depends on the
            // selection (baselines, setbacks) can read it; each choice is turned into its display
            // text so the lists compare as strings.
            return converter.GetStandardValues(new Context(proxy, descriptor)).Cast<object>().Select(v => converter.ConvertToString(v)).ToArray();
        }

        static IOffsetRelationship Wall(string face)
        {
            // The wall of a face is the offset relationship found on that face; the asserts read
            // its offset, baseline face, baseline and deletion through it.
            return Get<NominalFace>(face).FindRelationship<IOffsetRelationship>();
        }

        [Fact]
        public void TheFacesOfAThinWallShowTheirShapeWallAndMeshRowsAndTakeANewOffset()
        {
            object proxy = Proxy("Top Face", "Bottom Face");

            Assert.IsType<NominalFacePropertiesProxy>(proxy);
            Assert.Equal("Plane", TestHost.Value(proxy, "Shape"));
            Assert.True(TestHost.Row(proxy, "Shape").IsReadOnly);
            Assert.Equal("False", Text(proxy, "Chamfer"));
            Assert.Equal("5mm", TestHost.Value(proxy, "Offset"));
            // Null here because the two faces see the wall from different sides: alone, Top Face
            // reads This Face and Bottom Face reads Other Face, as the next test shows.
            Assert.Null(TestHost.Value(proxy, "Baseline"));
            Assert.Equal("5mm", TestHost.Value(proxy, "Size"));
            Assert.Equal("By Layer", TestHost.Value(proxy, "Style"));

            // Only the first of these three edits is kept: the row shows 4mm and the relationship
            // holds -0.004 afterwards, so abc, which does not parse, and -1 leave the offset
            // alone. The stored value is in metres and has the opposite sign to the shown one.
            Set(proxy, "Offset", "4");
            Set(proxy, "Offset", "abc");
            Set(proxy, "Offset", "-1");

            Assert.Equal(-0.004, Wall("Top Face").Offset, 9);
            Assert.Equal("4mm", TestHost.Value(proxy, "Offset"));
        }

        [Fact]
        public void AWallIsMeasuredFromEitherFaceOrItsMiddleOrRemoved()
        {
            object proxy = Proxy("Top Face");
            // One wall seen from its two faces gives mirrored answers: by default the face the
            // proxy is built for is This Face and its partner is Other Face.
            Assert.Equal("This Face", Text(proxy, "Baseline"));
            Assert.Equal("Other Face", Text(Again("Bottom Face"), "Baseline"));
            // A plain wall offers four baselines, while a sheet-metal wall offers only two (see
            // the next test); None removes the wall.
            Assert.Equal(new[] { "None", "This Face", "Other Face", "Center" }, Choices(proxy, "Baseline"));

            // Measuring from the other face makes Bottom Face the relationship's baseline face,
            // and the bottom's own proxy now reads This Face, the mirror of the top's answer.
            Set(proxy, "Baseline", BaselineOptions.OtherFace);
            Assert.Same(Get<NominalFace>("Bottom Face"), Wall("Top Face").BaselineFace);
            Assert.Equal("Other Face", Text(proxy, "Baseline"));
            Assert.Equal("This Face", Text(Again("Bottom Face"), "Baseline"));

            Set(proxy, "Baseline", BaselineOptions.Center);
            Assert.Equal(OffsetRelationshipBaseline.MidSurface, Wall("Top Face").Baseline);
            Assert.Equal("Center", Text(proxy, "Baseline"));

            // None deletes the relationship instead of storing a None baseline: the Offset row
            // then reads an empty string, and a newly built proxy has no Baseline row at all.
            Set(proxy, "Baseline", BaselineOptions.None);
            Assert.True(Wall("Top Face").IsDeleted);
            Assert.Equal("None", Text(proxy, "Baseline"));
            Assert.Equal(string.Empty, TestHost.Value(proxy, "Offset"));
            Assert.Null(TestHost.Row(Again("Top Face"), "Baseline"));
        }

        [Fact]
        public void AWallOfSheetMetalOffersOnlyTheFaceBaselines()
        {
            object proxy = Proxy("Bracket Top Face");

            // A sheet-metal wall has no Offset row and drops None and Center from its baseline
            // list, which leaves only the two faces.
            Assert.Null(TestHost.Row(proxy, "Offset"));
            Assert.Equal(new[] { "This Face", "Other Face" }, Choices(proxy, "Baseline"));
        }

        [Fact]
        public void RoundsShowAndTakeOneRadius()
        {
            // For this pair the Radius row starts null; after an edit it shows the one value that
            // both rounds then have.
            object proxy = Proxy("Round 1", "Round 2");
            Assert.Equal("True", Text(proxy, "Round"));
            Assert.Null(TestHost.Value(proxy, "Radius"));

            Set(proxy, "Radius", "2.5");
            Assert.Equal("2.5mm", TestHost.Value(proxy, "Radius"));
            // A negative radius is taken by its size, so -3 gives 3mm, unlike the wall offset,
            // where -1 was refused; abc does not parse and changes nothing.
            Set(proxy, "Radius", "-3");
            Set(proxy, "Radius", "abc");

            Assert.Equal(0.003, Get<NominalFace>("Round 2").ModelerFace.FilletInfo.Radius, 9);
            Assert.Equal("3mm", TestHost.Value(proxy, "Radius"));
            // Removing every Change Radius entry must leave exactly the two Round entries, so the
            // radius edits record no other kind of history entry.
            Assert.Equal(new[] { "Round", "Round" }, Session.Current.History.Where(name => name != "Change Radius").ToArray());
        }

        [Fact]
        public void ARoundOfVaryingRadiusShowsVariesAndTakesNone()
        {
            object proxy = Proxy("Round (varying radius)");

            // A round of varying radius shows Varies, and typing 5 leaves its stored fillet radius
            // at 0.002 m.
            Assert.Equal("Varies", TestHost.Value(proxy, "Radius"));
            Set(proxy, "Radius", "5");
            Assert.Equal(0.002, Get<NominalFace>("Round (varying radius)").ModelerFace.FilletInfo.Radius, 9);
            Assert.Equal("Varies", TestHost.Value(proxy, "Radius"));
        }

        [Fact]
        public void ARoundTheUserUnmakesCanBeMadeAgainButAPlainCylinderCannot()
        {
            object proxy = Proxy("Round 1");

            // Setting Round to Other unmakes the round and empties Radius; setting Fillet again
            // brings it back with its 2mm radius, so the radius survives the round trip.
            Set(proxy, "Round", FaceType.Other);
            Assert.Equal("False", Text(proxy, "Round"));
            Assert.Equal(string.Empty, TestHost.Value(proxy, "Radius"));
            Set(proxy, "Round", FaceType.Fillet);
            Assert.Equal("True", Text(proxy, "Round"));
            Assert.Equal("2mm", TestHost.Value(proxy, "Radius"));

            // A cylinder that never was a round refuses Fillet: its Round row stays False after
            // the edit.
            object hole = Again("Hole Face");
            Set(hole, "Round", FaceType.Fillet);
            Assert.Equal("False", Text(hole, "Round"));
        }

        [Fact]
        public void ChamferSetbacksKeepASymmetricChamferSymmetric()
        {
            object proxy = Proxy("Chamfer 1");
            Assert.Equal("True", Text(proxy, "Chamfer"));
            // A symmetric chamfer shows Same as first in place of a second setback value.
            Assert.Equal("1mm", TestHost.Value(proxy, "Setback #1"));
            Assert.Equal("Same as first", TestHost.Value(proxy, "Setback #2"));

            // Editing the first setback keeps the chamfer symmetric; x does not parse and is
            // ignored, so 1.5mm stays.
            Set(proxy, "Setback #1", "1.5");
            Set(proxy, "Setback #1", "x");

            Assert.Equal("1.5mm", TestHost.Value(proxy, "Setback #1"));
            Assert.Equal("Same as first", TestHost.Value(proxy, "Setback #2"));
        }

        [Fact]
        public void AnAsymmetricChamferChangesOneSetbackOrTakesTheFirstForBoth()
        {
            object proxy = Proxy("Chamfer 2");
            Assert.Equal("2mm", TestHost.Value(proxy, "Setback #2"));

            // An asymmetric chamfer keeps its setbacks apart: each edit below changes only its own
            // row.
            Set(proxy, "Setback #1", "1.5");
            Assert.Equal("1.5mm", TestHost.Value(proxy, "Setback #1"));
            Assert.Equal("2mm", TestHost.Value(proxy, "Setback #2"));
            Set(proxy, "Setback #2", "3");
            Assert.Equal("1.5mm", TestHost.Value(proxy, "Setback #1"));
            Assert.Equal("3mm", TestHost.Value(proxy, "Setback #2"));

            // Typing Same as first into the second setback turns the chamfer symmetric, as the
            // face's chamfer info shows.
            Set(proxy, "Setback #2", "Same as first");
            Assert.Equal("Same as first", TestHost.Value(proxy, "Setback #2"));
            Assert.True(Get<NominalFace>("Chamfer 2").ChamferInfo.IsSetbackSymmetric);
        }

        [Fact]
        public void TheSetbackListsOfferTheOtherSetbackOrSameAsFirst()
        {
            object proxy = Proxy("Chamfer 2");
            // The first setback's list holds the second setback's 2mm, and the second's list holds
            // Same as first; a symmetric chamfer offers no item in either list.
            Assert.Equal(new[] { "2mm" }, Choices(proxy, "Setback #1"));
            Assert.Equal(new[] { "Same as first" }, Choices(proxy, "Setback #2"));

            object symmetric = Again("Chamfer 1");
            Assert.Empty(Choices(symmetric, "Setback #1"));
            Assert.Empty(Choices(symmetric, "Setback #2"));
        }

        [Fact]
        public void APlanarFaceThatBevelsTwoFacesBecomesAChamferAndBack()
        {
            // A plain planar side face has no setback rows until it is made a chamfer.
            object proxy = Proxy("Side Face");
            Assert.Equal("False", Text(proxy, "Chamfer"));
            Assert.Null(TestHost.Row(proxy, "Setback #1"));

            // A new proxy is built after the change, as a new selection would build it, to read
            // the Setback rows the first proxy lacked; the new chamfer starts symmetric at 1.5mm.
            Set(proxy, "Chamfer", FaceType.Chamfer);
            object chamfer = Again("Side Face");
            Assert.Equal("True", Text(chamfer, "Chamfer"));
            Assert.Equal("1.5mm", TestHost.Value(chamfer, "Setback #1"));
            Assert.Equal("Same as first", TestHost.Value(chamfer, "Setback #2"));

            // Going back to Other removes the chamfer info from the face altogether.
            Set(chamfer, "Chamfer", FaceType.Other);
            Assert.Null(Get<NominalFace>("Side Face").ChamferInfo);
            Assert.Equal("False", Text(chamfer, "Chamfer"));
        }

        [Fact]
        public void FacesOfMixedSurfacesOfferNeitherRoundNorChamfer()
        {
            // A plane and a cylinder share no shape, so Shape is empty and neither the Round row
            // nor the Chamfer row is offered; the hole face alone reads Cylinder.
            object proxy = Proxy("Top Face", "Hole Face");

            Assert.Equal(string.Empty, TestHost.Value(proxy, "Shape"));
            Assert.Null(TestHost.Row(proxy, "Chamfer"));
            Assert.Null(TestHost.Row(proxy, "Round"));
            Assert.Equal("Cylinder", TestHost.Value(Again("Hole Face"), "Shape"));
        }

        [Fact]
        public void StyleTellsWhetherTheColourComesFromTheLayerBodyOrFace()
        {
            object proxy = Proxy("Side Face");
            // By Color marks a face with its own colour; Hole Face carries a named material
            // instead, read through the same IColorHelper.
            Assert.Equal("By Color", TestHost.Value(proxy, "Style"));
            Assert.Equal(Color.Gold.ToArgb(), ((IColorHelper)TestHost.Value(proxy, "Color")).Color.ToArgb());
            Assert.Equal("Anodized Red", ((IColorHelper)TestHost.Value(Again("Hole Face"), "Color")).ColorMaterial.Name);

            var plate = Get<NominalBody>("Plate (body)");
            // Colouring the body makes a face without its own colour report By Body, and a fill
            // style on the body adds By Style to the same text.
            AppearanceHelper.SetColor(plate, Color.SteelBlue, null);
            Assert.Equal("By Body", TestHost.Value(Again("Round 1"), "Style"));
            AppearanceHelper.SetFillStyle(plate, FillStyle.None);
            Assert.Equal("By Body, By Style", TestHost.Value(Again("Round 1"), "Style"));
        }

        [Fact]
        public void ThreadFacesAndEdgesShowTheirThreadsRowsOnlyWhenAllAreOnThreads()
        {
            object face = Proxy("M8 Thread Face");
            Assert.Equal("M8", TestHost.Value(face, "Size"));
            // 10 typed into Depth is read in millimetres and lands as 0.01 m on the thread the
            // face belongs to.
            Set(face, "Depth", "10");
            Assert.Equal(0.01, Get<NominalThread>("Thread M8 (tapped hole)").Depth.Value, 9);

            Assert.Equal("M10", TestHost.Value(Again("M10 Thread Edge"), "Size"));
            // Thread rows appear only when every selected face or edge lies on a thread; adding a
            // plain face or edge removes Depth.
            Assert.Null(TestHost.Row(Again("M8 Thread Face", "Top Face"), "Depth"));
            Assert.Null(TestHost.Row(Again("M8 Thread Edge", "Edge 1"), "Depth"));
        }

        [Fact]
        public void EdgesShowTheRowsOfTheirMeshControlAndJunction()
        {
            object edge = Proxy("Edge 1");
            Assert.IsType<NominalEdgePropertiesProxy>(edge);
            Assert.Equal("2mm", TestHost.Value(edge, "Size"));
            // An edge's Size row edits the element size of its mesh control, so 3 becomes 0.003 m.
            Set(edge, "Size", "3");
            Assert.Equal(0.003, Get<AnalysisMeshEdgeControl>("Edge Mesh Control 1").ElementSize.Value, 9);

            object bend = Again("Bend 1 Edge");
            // Inner Radius edits the bend's sheet-metal junction, and the bend's inner face shows
            // that same junction's value; mixing the bend with a plain edge hides the row.
            Set(bend, "Inner Radius", "3");
            Assert.Equal(0.003, Get<SheetMetalJunction>("Bend 1").InnerRadius, 9);
            Assert.Equal("3mm", TestHost.Value(Again("Bend 1 Inner Face"), "Inner Radius"));
            Assert.Null(TestHost.Row(Again("Edge 1", "Bend 1 Edge"), "Inner Radius"));
        }

        [Fact]
        public void EdgePointsShowTheVertexTheyLieAtAmongTheDebugRows()
        {
            try
            {
                // The debug rows appear only while this static switch is on; the finally block
                // turns it off so that later tests see the usual rows.
                PropertyGridControl.ShowDebugProperties = true;
                object start = Proxy("Edge 1 Start Point");
                Assert.IsType<EdgePointPropertiesProxy>(start);
                // The start point lies at a vertex, shown with its coordinates; it has no
                // precision of its own, and its precision row is read-only.
                Assert.Equal("Vertex (0, 0, 0.005)", TestHost.Value(start, DebugResources.ModelerVertex));
                Assert.Equal(false, TestHost.Value(start, DebugResources.HasPrecision));
                Assert.True(TestHost.Row(start, DebugResources.EdgePointPrecision).IsReadOnly);

                // Once the edge has a precision, the midpoint reads it through its precision row;
                // the midpoint lies at no vertex, so ModelerVertex is null, and a selection mixing
                // the start point and the midpoint shows no vertex either.
                Get<NominalEdge>("Edge 1").ModelerEdge.Precision = 1e-5;
                object middle = Again("Edge 1 Midpoint");
                Assert.Null(TestHost.Value(middle, DebugResources.ModelerVertex));
                Assert.Null(TestHost.Value(middle, DebugResources.HasPrecision));
                Assert.Equal(1e-5, TestHost.Value(middle, DebugResources.EdgePointPrecision));
                Assert.Null(TestHost.Value(Again("Edge 1 Start Point", "Edge 1 Midpoint"), DebugResources.ModelerVertex));
            }
            finally
            {
                PropertyGridControl.ShowDebugProperties = false;
            }
        }

        [Fact]
        public void RefreshedCopiesGoWithTheirBody()
        {
            // The proxies are taken before the deletions; while their objects exist,
            // CreateRefreshedCopy rebuilds a proxy of the same type.
            var face = (IMultiPropertyProxy)Proxy("Top Face");
            var edge = (IMultiPropertyProxy)Again("Edge 1");
            var point = (IMultiPropertyProxy)Again("Edge 1 Start Point");
            Assert.IsType<NominalFacePropertiesProxy>(face.CreateRefreshedCopy());

            // Deleting the body takes the face and the edge with it, since the edge is never
            // deleted directly, while the edge point is deleted itself; every refreshed copy is
            // then null.
            Get<NominalBody>("Plate (body)").Delete();
            Get<EdgePoint>("Edge 1 Start Point").Delete();

            Assert.Null(face.CreateRefreshedCopy());
            Assert.Null(edge.CreateRefreshedCopy());
            Assert.Null(point.CreateRefreshedCopy());
        }

        [Fact]
        public void SurfaceAndFaceTypeConvertersMapBothWays()
        {
            var surface = new SurfaceTypeOptionsConverter();
            Assert.Equal("Torus", surface.ConvertToString(SurfaceType.Torus));
            Assert.Equal(SurfaceType.Cone, surface.ConvertFromString("Cone"));

            var round = new RoundFaceTypeOptionsConverter();
            Assert.Equal("True", round.ConvertToString(FaceType.Fillet));
            Assert.Equal(FaceType.Other, round.ConvertFromString("False"));
            var chamfer = new ChamferFaceTypeOptionsConverter();
            // The chamfer converter lists Chamfer before Other, in step with True and False.
            Assert.Equal(new object[] { FaceType.Chamfer, FaceType.Other }, chamfer.GetStandardValues(null).Cast<object>().ToArray());
            Assert.Equal(FaceType.Chamfer, chamfer.ConvertFromString("True"));
        }

        [Fact]
        public void TheBaselineOfAWallIsReadFromTheFaceItIsSeenFrom()
        {
            document = TestHost.Open();
            var top = Get<NominalFace>("Top Face");
            var bottom = Get<NominalFace>("Bottom Face");
            // A wall built here from Top Face to Bottom Face at 0.002 lets the converter be asked
            // from each face without the property grid.
            var wall = new OffsetRelationship(top, bottom, 0.002);

            // The answer depends on which face asks: the top gets WhereThis and the bottom
            // OtherFace, and the top still gets WhereThis after the baseline is set to OtherFace.
            Assert.Equal(BaselineOptions.WhereThis, BaselineOptionsConverter.GetBaselineOptionsFromRelationship(wall, top));
            Assert.Equal(BaselineOptions.OtherFace, BaselineOptionsConverter.GetBaselineOptionsFromRelationship(wall, bottom));
            wall.Baseline = OffsetRelationshipBaseline.OtherFace;
            Assert.Equal(BaselineOptions.WhereThis, BaselineOptionsConverter.GetBaselineOptionsFromRelationship(wall, top));
            // MidSurface maps to Center and None to None whichever face asks; a null relationship
            // throws ArgumentNullException instead of returning a value.
            wall.Baseline = OffsetRelationshipBaseline.MidSurface;
            Assert.Equal(BaselineOptions.Center, BaselineOptionsConverter.GetBaselineOptionsFromRelationship(wall, bottom));
            wall.Baseline = OffsetRelationshipBaseline.None;
            Assert.Equal(BaselineOptions.None, BaselineOptionsConverter.GetBaselineOptionsFromRelationship(wall, top));
            Assert.Throws<ArgumentNullException>(() => BaselineOptionsConverter.GetBaselineOptionsFromRelationship(null, top));
            Assert.Equal(BaselineOptions.Center, new BaselineOptionsConverter().ConvertFromString("Center"));
        }

        [Fact]
        public void NullableOverrideConvertersOfferDefaultFirst()
        {
            var boolean = new NullableBooleanOverrideConverter();
            // Default, which stands for no override, comes ahead of Yes and No, and it converts to
            // and from a wrapper holding null.
            Assert.Equal(new[] { "Default", "Yes", "No" }, boolean.GetStandardValues(null).Cast<object>().Select(v => boolean.ConvertToString(v)).ToArray());
            Assert.Equal(new NullableWrapper<bool>(false), boolean.ConvertFromString("No"));
            Assert.Equal("Default", boolean.ConvertToString(new NullableWrapper<bool>(null)));

            var dimension = new NullableChamferDimensionTypeOverrideConverter();
            // Type2 reads Normal to Chamfer and Linear reads back as Type1; Default gives the
            // empty wrapper.
            Assert.Equal("Normal to Chamfer", dimension.ConvertToString(new NullableWrapper<ChamferDimensionType>(ChamferDimensionType.Type2)));
            Assert.Equal(new NullableWrapper<ChamferDimensionType>(ChamferDimensionType.Type1), dimension.ConvertFromString("Linear"));
            Assert.Equal(new NullableWrapper<ChamferDimensionType>(null), dimension.ConvertFromString("Default"));
        }
    }
}
