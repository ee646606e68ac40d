/*
 * Tests that the panel proxies for analysis meshes, mesh controls, boundary conditions, blockings
 * and body or part mesh settings show combined values for a selection and that writing a row
 * reaches every selected object. Most tests open the sample document, build one proxy for named
 * objects through ProxyOf, then read or write rows by display name through TestHost. A row that is
 * absent (TestHost.Row returns null) is kept apart from a row whose value differs across the
 * selection (TestHost.Value returns null). Body and part settings are built directly through
 * BodyRows and PartRows, and each call makes a fresh proxy, so tests call them again to read back
 * what a setter stored.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Example;
using OblaLio.UserInterface;
using Xunit;

namespace OblaLio.Tests
{
    /// <summary>Analysis meshes, mesh controls, boundary conditions and blockings in the panel.</summary>
    public class AnalysisMeshTests
    {
        static object ProxyOf(Document document, params string[] names)
        {
            // Each name is looked up as an Evaluation and handed to the factory as one selection;
            // Single makes the test fail if the factory answers that selection with anything but
            // exactly one proxy.
            return ProxyFactory.CreateProxies(names.Select(name => (IEvaluation)TestHost.Get<Evaluation>(document, name))).Single();
        }

        /// <summary>A parent proxy for the part mesh settings, whose own proxy comes with another family.</summary>
        class Host : MultiObjectProxy<IEvaluation>
        {
            /// <summary>
            /// The evaluations and the three flags go to MultiObjectProxy as they stand; the part
            /// rows attached in PartRows read and write through these evaluations.
            /// </summary>
            public Host(ICollection<IEvaluation> evals)
                : base(evals, true, false, true)
            {
            }

            public override IMultiPropertyProxy CreateRefreshedCopy()
            {
                // No refreshed copy is made; tests that need to see new values build a new host
                // with PartRows instead.
                return null;
            }
        }

        /// <summary>The body proxy, which shows the mesh settings in the host's meshing mode (on in the sample).</summary>
        static NominalBodyPropertiesProxy BodyRows(params INominalBody[] bodies)
        {
            // A new proxy is made on each call, so after MeshSettings are changed directly, or
            // after a setter runs, a fresh call is needed to see which rows now exist.
            return new NominalBodyPropertiesProxy(bodies, true);
        }

        static Host PartRows(params IEvaluation[] parts)
        {
            var host = new Host(parts);
            // The sub-proxy's reference is dropped here; the tests read and write the part rows
            // through the returned host.
            new PartMeshSettingsSubProxy<IEvaluation>(host, parts, true);
            return host;
        }

        [Fact]
        public void MeshRowsAddUpTheSelectedMeshes()
        {
            Document document = TestHost.Open();
            object proxy = ProxyOf(document, "Analysis Mesh (Block)", "Analysis Mesh (Plate)");

            // The selection shares one mesh state, so it is shown; the counts are totals over both
            // meshes, 2000 elements and 750 corner nodes.
            Assert.Equal(AnsysMeshState.PermanentCornerNodes, TestHost.Value(proxy, "Mesh State"));
            Assert.Equal(2000, TestHost.Value(proxy, "Number of Elements"));
            Assert.Equal(750, TestHost.Value(proxy, "Number of Corner Nodes"));
        }

        [Fact]
        public void MeshRowsOfMixedStatesMeshingOrTheOptionOff()
        {
            Document document = TestHost.Open();
            object mixed = ProxyOf(document, "Analysis Mesh (Block)", "Analysis Mesh (Lid, not meshed)");
            // The meshes are in different states, so the state reads null, while the node count is
            // still given as a total of 300.
            Assert.Null(TestHost.Value(mixed, "Mesh State"));
            Assert.Equal(300, TestHost.Value(mixed, "Number of Nodes"));

            // MeshingInProgress is a static switch; while it is on the element count reads 0, and
            // the finally block turns it off again so a failed assertion cannot leave it set.
            AmiMeshHelper.MeshingInProgress = true;
            try
            {
                Assert.Equal(0, TestHost.Value(mixed, "Number of Elements"));
            }
            finally
            {
                AmiMeshHelper.MeshingInProgress = false;
            }

            IncubatorOptions.AnsysMeshingIntegration = false;
            // With the integration option off the Mesh State row is not shown at all, not merely
            // empty.
            Assert.Null(TestHost.Row(ProxyOf(document, "Analysis Mesh (Block)"), "Mesh State"));
        }

        [Fact]
        public void LayersRowWritesTheCountEachControlUses()
        {
            Document document = TestHost.Open();
            var first = TestHost.Get<AnalysisMeshBoundaryLayersControl>(document, "Boundary Layers (first layer)");
            var maximum = TestHost.Get<AnalysisMeshBoundaryLayersControl>(document, "Boundary Layers (maximum)");
            object proxy = ProxyOf(document, first.Name, maximum.Name);

            Assert.Equal(5, TestHost.Value(proxy, "Maximum Layers"));
            // One write of 7 gives each control the count its own kind uses: the first-layer
            // control gets NumLayers 7 and MaxLayers 8, the maximum control gets MaxLayers 7.
            TestHost.Row(proxy, "Maximum Layers").SetValue(proxy, 7);

            Assert.Equal(7, first.NumLayers);
            Assert.Equal(8, first.MaxLayers);
            Assert.Equal(7, maximum.MaxLayers);
        }

        [Fact]
        public void EdgeRowsShowOnlySharedValuesAndSizesAreLengths()
        {
            Document document = TestHost.Open();
            var edge = TestHost.Get<AnalysisMeshEdgeControl>(document, "Edge Mesh Control 1");
            object both = ProxyOf(document, edge.Name, "Edge Mesh Control 2");

            Assert.Equal("2mm", TestHost.Value(both, "Size"));
            // With both edge controls selected the Divisions row is not shown, though the shared
            // Size is.
            Assert.Null(TestHost.Row(both, "Divisions"));
            // A bare number is read in millimetres: "3.5" is stored as 0.0035 in the model's
            // length unit.
            TestHost.Row(both, "Size").SetValue(both, "3.5");
            Assert.Equal(0.0035, TestHost.Get<AnalysisMeshEdgeControl>(document, "Edge Mesh Control 2").ElementSize.Value, 12);

            object one = ProxyOf(document, edge.Name);
            TestHost.Row(one, "Divisions").SetValue(one, 6);
            Assert.Equal(6, edge.EdgeDivision);
            // Text that is not a number and a size of zero both throw CommandException, and the
            // stored size stays 0.0035.
            Assert.Throws<CommandException>(() => TestHost.Row(one, "Size").SetValue(one, "abc"));
            Assert.Throws<CommandException>(() => TestHost.Row(one, "Size").SetValue(one, "0"));
            Assert.Equal(0.0035, edge.ElementSize.Value, 12);
        }

        [Fact]
        public void FaceSizeRowIsShownEvenWhenSizesDifferAndRejectsNegativeLengths()
        {
            Document document = TestHost.Open();
            var face = TestHost.Get<AnalysisMeshFaceControl>(document, "Face Mesh Control 1");
            // Clearing one face's size makes the two sizes differ, yet the Size row stays present
            // with a null value and can still be written.
            face.ElementSize = null;
            object proxy = ProxyOf(document, face.Name, "Face Mesh Control 2");

            Assert.Null(TestHost.Value(proxy, "Size"));
            TestHost.Row(proxy, "Size").SetValue(proxy, "4mm");
            Assert.Equal(0.004, face.ElementSize.Value, 12);
            // A negative length is refused with CommandException after "4mm" was accepted as
            // 0.004.
            Assert.Throws<CommandException>(() => TestHost.Row(proxy, "Size").SetValue(proxy, "-1"));
        }

        [Fact]
        public void FaceStyleRowsWriteDivisionsAndSize()
        {
            Document document = TestHost.Open();
            var style = TestHost.Get<AnalysisMeshFaceStyleControl>(document, "Face Style Control 2");
            object proxy = ProxyOf(document, "Face Style Control 1", style.Name);

            Assert.Equal(3, TestHost.Value(proxy, "Divisions"));
            Assert.Null(TestHost.Value(proxy, "Maximum Size"));
            // These rows take numbers, not text: 0.015 is stored as given, with no millimetre
            // conversion.
            TestHost.Row(proxy, "Maximum Size").SetValue(proxy, 0.015);
            TestHost.Row(proxy, "Divisions").SetValue(proxy, 5);

            Assert.Equal(0.015, style.ElementSize);
            Assert.Equal(5, style.NumberDivision);
        }

        [Fact]
        public void BoundaryConditionRowIsNamedByItsTypeAndEditableOnlyForScalars()
        {
            Document document = TestHost.Open();
            var outlet = TestHost.Get<NominalBoundaryCondition>(document, "Temperature (outlet)");
            object proxy = ProxyOf(document, "Temperature (inlet)", outlet.Name);

            // The row is named after the condition type and shows the shared value with its unit.
            Assert.Equal("68 °F", TestHost.Value(proxy, "Temperature"));
            // The unit is optional on input: "72" and "75 °F" store 72 and 75.
            TestHost.Row(proxy, "Temperature").SetValue(proxy, "72");
            Assert.Equal(72, outlet.Value);
            TestHost.Row(proxy, "Temperature").SetValue(proxy, "75 °F");
            Assert.Equal(75, outlet.Value);

            object mixed = ProxyOf(document, outlet.Name, "Force");
            // Conditions of different types show a row named Varies with no value and no setter.
            Assert.Null(TestHost.Value(mixed, "Varies"));
            Assert.Null(((PropertyDataDescriptor)TestHost.Row(mixed, "Varies")).PropertyData.SetterDelegate);
            // A Force condition alone gets no setter either, so only scalar conditions can be
            // edited here.
            Assert.Null(((PropertyDataDescriptor)TestHost.Row(ProxyOf(document, "Force"), "Force")).PropertyData.SetterDelegate);
        }

        [Fact]
        public void BlockingCountsBlocksAndShowsItsMeshes()
        {
            Document document = TestHost.Open();
            object proxy = ProxyOf(document, "Blocking (Block)", "Blocking (Plate)");

            // Block counts are totals over both blockings: 3 mapped, 1 swept and 2 free.
            Assert.Equal(3, TestHost.Value(proxy, "Number of Mapped Blocks"));
            Assert.Equal(1, TestHost.Value(proxy, "Number of Swept Blocks"));
            Assert.Equal(2, TestHost.Value(proxy, "Number of Free Blocks"));
            // Minimum Quality is text made with float.ToString, so the expected value is built the
            // same way to match the current culture.
            Assert.Equal(0.35f.ToString(), TestHost.Value(proxy, "Minimum Quality"));
            Assert.Equal(2000, TestHost.Value(proxy, "Number of Elements"));
        }

        [Fact]
        public void MinimumQualityIsOneWithoutAPreMeshAndNotComputedAtMinusTwo()
        {
            Document document = TestHost.Open();
            var block = TestHost.Get<Blocking>(document, "Blocking (Block)");
            // Without a pre-mesh the quality reads 1 however the blocking is otherwise set up.
            block.HexaBlocking.HasPreMesh = false;
            object proxy = ProxyOf(document, block.Name);
            Assert.Equal(1f.ToString(), TestHost.Value(proxy, "Minimum Quality"));

            // The blocking is replaced after the proxy was made and the same proxy shows the new
            // one, so the row reads the live blocking; a minimum quality of -2 shows "Not
            // computed".
            block.HexaBlocking = new OblaLio.BlockModeler.HexaBlocking { HasPreMesh = true, MinElementQuality = -2 };
            Assert.Equal("Not computed", TestHost.Value(proxy, "Minimum Quality"));
        }

        [Fact]
        public void AnalysisMeshConvertersMapValuesAndCaptionsBothWays()
        {
            var structural = new StructuralShapeCheckingTypeConverter();
            // The structural and fluid-flow converters caption Automatic differently, and a
            // caption maps back to its enum value, so "Nonlinear Structural" reads as Aggressive.
            Assert.Equal("Automatic (Standard Structural)", structural.ConvertToString(ShapeCheckingType.Automatic));
            Assert.Equal(ShapeCheckingType.Aggressive, structural.ConvertFromString("Nonlinear Structural"));
            Assert.Equal("Automatic (Fluid Flow)", new FluidFlowShapeCheckingTypeConverter().ConvertToString(ShapeCheckingType.Automatic));
            // The solid element shape list offers exactly these two values in this order.
            Assert.Equal(new object[] { ElementShapeType.QuadPref, ElementShapeType.TetraOnly }, new SolidElementShapeTypeConverter().GetStandardValues().Cast<object>());
            Assert.Equal(MeshBasedDefeaturingType.Program_Controlled, new MeshBasedDefeaturingTypeConverter().ConvertFromString("No Defeaturing"));
            Assert.Equal("Advancing Front", new PatchConformingTriangleSurfaceMesherTypeConverter().ConvertToString(PatchConformingTriangleSurfaceMesherType.Program_Controlled));
            Assert.Equal(PhysicsType.FluidDynamics, new PhysicsTypeConverter().ConvertFromString("Fluid Dynamics"));
        }

        [Fact]
        public void BodyHoleRowsFollowRemoveSmallHolesAsItsCommandWritesIt()
        {
            Document document = TestHost.Open();
            var sheet = new NominalBody(document, "Sheet");
            // Mesh settings are stored as invariant strings keyed by parameter type; a length such
            // as "0.001" is in metres and shows as "1mm".
            sheet.MeshSettings[AnalysisMeshSettingsParameterType.RemoveSmallHoles] = "True";
            sheet.MeshSettings[AnalysisMeshSettingsParameterType.HoleRemovalTolerance] = "0.001";
            var rows = BodyRows(sheet);

            Assert.Equal(true, TestHost.Value(rows, "Remove Small Holes"));
            Assert.Equal("1mm", TestHost.Value(rows, "Maximum Radius to Remove"));
            // Turning hole removal off is one undoable command named Body Mesh Settings, and a
            // fresh proxy then hides the radius row.
            TestHost.Row(rows, "Remove Small Holes").SetValue(rows, false);

            Assert.Equal("Body Mesh Settings", Session.Current.History.Last());
            Assert.Equal(false, TestHost.Value(BodyRows(sheet), "Remove Small Holes"));
            Assert.Null(TestHost.Row(BodyRows(sheet), "Maximum Radius to Remove"));
        }

        [Fact]
        public void BodySizeRowsFollowTheSizeFunctionAndSeedSizeTheElementSizeSwitch()
        {
            Document document = TestHost.Open();
            var solid = new NominalBody(document, "Solid") { IsSolid = true };
            // Enum settings are stored as the integer value written as a string.
            solid.MeshSettings[AnalysisMeshSettingsParameterType.SizeFunction] = ((int)SizeFunctionType.BodyOfInfluence).ToString();
            solid.MeshSettings[AnalysisMeshSettingsParameterType.AutomaticElementSize] = "True";
            solid.MeshSettings[AnalysisMeshSettingsParameterType.ElementSeedSize] = "0.002";
            solid.MeshSettings[AnalysisMeshSettingsParameterType.MaximumSize] = "0.01";
            var rows = BodyRows(solid);

            // With the body-of-influence size function, Maximum Size is hidden, and with automatic
            // element size on, Element Seed Size is hidden too.
            Assert.Null(TestHost.Row(rows, "Maximum Size"));
            Assert.Null(TestHost.Row(rows, "Element Seed Size"));
            PropertyDescriptor automatic = TestHost.Row(rows, "Automatic Element Size");
            // The value goes through the row's own converter so that the setter gets the type it
            // expects.
            automatic.SetValue(rows, automatic.Converter.ConvertFromString("False"));

            // With automatic sizing off a fresh proxy shows the seed size, 0.002 as "2mm";
            // switching the size function to Fixed then shows Maximum Size, 0.01 as "10mm".
            Assert.Equal("2mm", TestHost.Value(BodyRows(solid), "Element Seed Size"));
            solid.MeshSettings[AnalysisMeshSettingsParameterType.SizeFunction] = ((int)SizeFunctionType.Fixed).ToString();
            Assert.Equal("10mm", TestHost.Value(BodyRows(solid), "Maximum Size"));
        }

        [Fact]
        public void BodyShapeCheckingChoicesFollowPhysicsOrTheCheckItself()
        {
            Document document = TestHost.Open();
            var body = new NominalBody(document, "Body");
            body.MeshSettings[AnalysisMeshSettingsParameterType.ShapeChecking] = ((int)ShapeCheckingType.Error).ToString();
            body.MeshSettings[AnalysisMeshSettingsParameterType.Physics] = ((int)PhysicsType.CFD).ToString();
            // The Error check with CFD physics uses the fluid-flow captions.
            Assert.IsType<FluidFlowShapeCheckingTypeConverter>(TestHost.Row(BodyRows(body), "Shape Checking").Converter);

            body.MeshSettings[AnalysisMeshSettingsParameterType.ShapeChecking] = ((int)ShapeCheckingType.Aggressive).ToString();
            // Aggressive uses the structural captions even though physics is still CFD, so the
            // check itself chooses here.
            Assert.IsType<StructuralShapeCheckingTypeConverter>(TestHost.Row(BodyRows(body), "Shape Checking").Converter);

            body.MeshSettings[AnalysisMeshSettingsParameterType.ShapeChecking] = ((int)ShapeCheckingType.CheckedByViolations).ToString();
            // Violation-based checking falls back to a plain EnumConverter.
            Assert.IsType<EnumConverter>(TestHost.Row(BodyRows(body), "Shape Checking").Converter);
        }

        [Fact]
        public void BodySettersRejectValuesOutOfRange()
        {
            Document document = TestHost.Open();
            var solid = new NominalBody(document, "Solid") { IsSolid = true };
            solid.MeshSettings[AnalysisMeshSettingsParameterType.GrowthRate] = "1.2";
            solid.MeshSettings[AnalysisMeshSettingsParameterType.AdaptiveResolution] = "1";
            solid.MeshSettings[AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap] = "3";
            var rows = BodyRows(solid);

            // A growth rate of 0.9 and an adaptive resolution of 2.5 are refused with
            // CommandException.
            Assert.Throws<CommandException>(() => TestHost.Row(rows, "Growth Rate").SetValue(rows, "0.9"));
            Assert.Throws<CommandException>(() => TestHost.Row(rows, "Adaptive Resolution").SetValue(rows, "2.5"));
            PropertyDescriptor cells = TestHost.Row(rows, "Number of Cells Across Gap");
            // The cell count has an inclusive upper bound: 101 is refused and 100 is stored as
            // "100", while the refused growth rate leaves "1.2" in place.
            Assert.Throws<CommandException>(() => cells.SetValue(rows, cells.Converter.ConvertFromString("101")));
            cells.SetValue(rows, cells.Converter.ConvertFromString("100"));

            Assert.Equal("100", solid.MeshSettings[AnalysisMeshSettingsParameterType.NumberOfCellsAcrossGap]);
            Assert.Equal("1.2", solid.MeshSettings[AnalysisMeshSettingsParameterType.GrowthRate]);
        }

        [Fact]
        public void PartRowsReadTheRootPartAndShowWhatTheirSettersWrite()
        {
            Document document = TestHost.Open();
            var root = (Part)Design.Of(document).MasterPart;
            // The rows read the root part's settings; the adaptive size function is set so that
            // the Adaptive Resolution row is there to write.
            root.MeshSettings[AnalysisMeshSettingsParameterType.SizeFunction] = ((int)SizeFunctionType.Adaptive).ToString();
            root.MeshSettings[AnalysisMeshSettingsParameterType.AdaptiveResolution] = "1";
            root.MeshSettings[AnalysisMeshSettingsParameterType.UseAllProcessors] = "False";
            root.MeshSettings[AnalysisMeshSettingsParameterType.ProcessorLimit] = "4";
            Host rows = PartRows(root);

            // The write is stored and read back through a new host, and it is recorded as a
            // command named Part Mesh Settings.
            TestHost.Row(rows, "Adaptive Resolution").SetValue(rows, "1.5");
            Assert.Equal("1.5", TestHost.Value(PartRows(root), "Adaptive Resolution"));
            Assert.Equal("Part Mesh Settings", Session.Current.History.Last());

            PropertyDescriptor limit = TestHost.Row(rows, "Processor Limit");
            // With UseAllProcessors off, the limit row shows 4 as an integer, and 257 is refused
            // with CommandException.
            Assert.Equal(4, limit.GetValue(rows));
            Assert.Throws<CommandException>(() => limit.SetValue(rows, limit.Converter.ConvertFromString("257")));
        }

        [Fact]
        public void PartShapeCheckingOfTheLicenceSpecificCheckFollowsPhysics()
        {
            Document document = TestHost.Open();
            var root = (Part)Design.Of(document).MasterPart;
            root.MeshSettings[AnalysisMeshSettingsParameterType.ShapeChecking] = ((int)ShapeCheckingType.LicensingSpecific).ToString();
            root.MeshSettings[AnalysisMeshSettingsParameterType.Physics] = ((int)PhysicsType.Explicit).ToString();

            // The licence-specific check takes its captions from physics, here the explicit
            // converter, and the physics row captions Explicit as "Explicit".
            Assert.IsType<ExplicitShapeCheckingTypeConverter>(TestHost.Row(PartRows(root), "Shape Checking").Converter);
            Assert.Equal("Explicit", TestHost.Row(PartRows(root), "Physics").Converter.ConvertToString(PhysicsType.Explicit));
        }
    }
}
