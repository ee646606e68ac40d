using System.Collections.Generic;
using System.Linq;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>A multi-object analysis mesh proxy, which wraps one analysis meshes' sub-proxy</summary>
    public class AnalysisMeshPropertiesProxy : MultiObjectProxy<IAnalysisMeshAspect>
    {
        readonly AnalysisMeshSubProxy<IAnalysisMeshAspect> analysisMeshSubProxy;

        /// <summary>Constructs a multi analysis mesh proxy.</summary>
        /// <param name="analysisMeshes">Selected analysis mesh aspects</param>
        /// <param name="modifiesDocument">Whether changes to properties will modify the underlying document</param>
        public AnalysisMeshPropertiesProxy(ICollection<IAnalysisMeshAspect> analysisMeshes, bool modifiesDocument)
            : base(analysisMeshes, modifiesDocument, true, false)
        {
            // The sub-proxy gets the same targets and flag, and this proxy as parent, so both
            // share one property list; the sub-proxy adds its rows to that list before Sort below
            // runs.
            analysisMeshSubProxy = new AnalysisMeshSubProxy<IAnalysisMeshAspect>(this, analysisMeshes, modifiesDocument);

            // Sort runs after the sub-proxy has added its rows, so the parent's list is ordered
            // with them included.
            Sort();
        }

        /// <inheritdoc/>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<IAnalysisMeshAspect> liveTargets = GetLiveTargets();
            // When none of the original targets are still alive there is nothing to show, and null
            // is returned in place of an empty proxy.
            if (liveTargets.Count == 0)
                return null;

            // The refreshed copy is built through the constructor, so the sub-proxy and its rows
            // are created again for the live targets only.
            return new AnalysisMeshPropertiesProxy(liveTargets, ModifiesDocument);
        }
    }

    /// <summary>A multi-object analysis mesh proxy.</summary>
    public class AnalysisMeshSubProxy<TParentEvaluation> : MultiObjectProxy<IAnalysisMeshAspect>
        where TParentEvaluation : class, IEvaluation
    {
        readonly MultiObjectProxy<TParentEvaluation> parentProxy;

        /// <inheritdoc/>
        public override IList<PropertyData> Properties
        {
            // Returns the parent's list rather than a list of its own, so every Properties.Add in
            // the constructor lands in the parent proxy and shows up in its panel.
            get { return parentProxy.Properties; }
        }

        /// <inheritdoc/>
        protected override void AddDebugProperties()
        {
            // does nothing, so parent's debug properties aren't included
        }

        /// <summary>Constructs a multi analysis mesh proxy.</summary>
        /// <param name="parentProxy">The proxy's parent</param>
        /// <param name="analysisMeshes">Selected analysis mesh aspects</param>
        /// <param name="modifiesDocument">Whether changes to properties will modify the underlying document</param>
        public AnalysisMeshSubProxy(MultiObjectProxy<TParentEvaluation> parentProxy, ICollection<IAnalysisMeshAspect> analysisMeshes, bool modifiesDocument) : base(analysisMeshes, modifiesDocument, true, true)
        {
            this.parentProxy = parentProxy;

            // The mesh rows are added only when this incubator option is on; otherwise the
            // sub-proxy contributes no properties.
            if (IncubatorOptions.AnsysMeshingIntegration)
            {
                Properties.Add(new PropertyData(
                    "Mesh State",
                    Resources.MeshState,
                    typeof(string),
                    Resources.AnalysisMeshGroup,
                    Resources.EmptyHelp,
                    GetAnsysMeshState(),
                    null,
                    GetAnsysMeshState));

                Properties.Add(new PropertyData(
                    "Number of Elements",
                    Resources.NumberOfElements,
                    typeof(int),
                    Resources.AnalysisMeshGroup,
                    Resources.EmptyHelp,
                    GetAnsysMeshElementsCount(),
                    null,
                    GetAnsysMeshElementsCount));

                // The caption is chosen once, here, from the state at construction; the getter
                // passed below refreshes only the value, so a later state change does not relabel
                // the row between corner nodes and all nodes.
                string numberOfNodes = Equals(GetAnsysMeshState(), AnsysMeshState.PermanentCornerNodes) ? Resources.NumberOfCornerNodes : Resources.NumberOfNodes;
                Properties.Add(new PropertyData("Number of Nodes",
                    numberOfNodes,
                    typeof(int),
                    Resources.AnalysisMeshGroup,
                    Resources.EmptyHelp,
                    GetAnsysMeshNodesCount(),
                    null,
                    GetAnsysMeshNodesCount
                ));
            }

            // The shared list is sorted again after the mesh rows are added, which also covers the
            // case where the incubator option adds nothing.
            Sort();
        }

        /// <inheritdoc/>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<IAnalysisMeshAspect> liveTargets = GetLiveTargets();
            if (liveTargets.Count == 0)
                return null;

            // The copy keeps the same parent proxy, so its rows still go into the parent's
            // property list.
            return new AnalysisMeshSubProxy<TParentEvaluation>(parentProxy, liveTargets, ModifiesDocument);
        }

        /// <summary> Get the mesh state of the given analysis mesh, or null if the mesh state is inconsistent
        /// across the selected mesh aspects.
        /// </summary>
        /// <returns>The common mesh state</returns>
        object GetAnsysMeshState()
        {
            // Each property takes the current value here and also this method as its getter, so
            // the panel can re-read the state later without rebuilding the proxy.
            return GetCommonValueInLiveTargets(
                delegate (IAnalysisMeshAspect meshProxy)
                {
                    // A selected aspect with no mesh body counts as NoMesh, so a mix of meshed and
                    // unmeshed bodies has no common state and yields the inconsistent result
                    // rather than failing on null.
                    return meshProxy.MeshBody != null ? ((IAnsysMeshState)meshProxy.MeshBody).MeshState : AnsysMeshState.NoMesh;
                }
            );
        }

        /// <summary>Get the total number of elements of the selected Ansys meshes, or zero while meshing is in progress.
        /// </summary>
        /// <returns>The element count</returns>
        object GetAnsysMeshElementsCount()
        {
            // While meshing runs, the counts are shown as zero instead of being read from aspects
            // that are still being written.
            if (Commands.AmiMeshHelper.IsMeshingInProgress())
                return 0;

            // Counts add up across the whole selection, for example 1200 and 800 elements on two
            // bodies show 2000; an empty live set sums to 0.
            return WalkLiveTargets().Sum(
                delegate (IAnalysisMeshAspect item)
                {
                    return item.ElementCount;
                }); // get the count of all selected aspects
        }

        /// <summary>Get the total number of nodes of the selected Ansys meshes, or zero while meshing is in progress.
        /// </summary>
        /// <returns>The node count</returns>
        object GetAnsysMeshNodesCount()
        {
            if (Commands.AmiMeshHelper.IsMeshingInProgress())
                return 0;

            // Summed like the element count, for example 300 and 450 nodes give 750; whether these
            // are corner nodes or all nodes follows the caption picked from the mesh state.
            return WalkLiveTargets().Sum(
                delegate (IAnalysisMeshAspect item)
                {
                    return item.NodeCount;
                }); // get the count of all selected aspects
        }

    }

    #region Analysis Mesh Converters 

    /// <summary>Provides a string list to describe a list of physics type.</summary>
    public class PhysicsTypeConverter : MappedEnumConverter
    {
        /// <summary>Helper function executed in the constructor to create the list of values and captions</summary>
        public PhysicsTypeConverter()
        {
            AddMapping(PhysicsType.Structural, Resources.AmiStructuralPhysics);
            AddMapping(PhysicsType.FluidDynamics, Resources.AmiFluidDynamicsPhysics);
            AddMapping(PhysicsType.Explicit, Resources.AmiExplicitPhysics);
        }
    }

    /// <summary>Provides a string list to describe a list of Size Function Types.</summary>
    public class SizeFunctionTypeConverter : MappedEnumConverter
    {
        /// <summary>Helper function executed in the constructor to create the list of values and captions</summary>
        public SizeFunctionTypeConverter()
        {
            AddMapping(SizeFunctionType.Curvature, Resources.AmiSFCurvature);
            AddMapping(SizeFunctionType.Proximity, Resources.AmiSFProximity);
            AddMapping(SizeFunctionType.Fixed, Resources.AmiSFFixed);
            AddMapping(SizeFunctionType.CurvatureAndProximity, Resources.AmiSFCurvProx);
        }
    }

    /// <summary>Provides a string list to describe a list of Shape Check Types.</summary>
    public class StructuralShapeCheckingTypeConverter : MappedEnumConverter
    {
        /// <summary>Helper function executed in the constructor to create the list of values and captions</summary>
        public StructuralShapeCheckingTypeConverter()
        {
            // Each physics type has its own converter so the list offers only the checks that
            // apply to it; CheckedByViolations and Automatic appear in all three.
            AddMapping(ShapeCheckingType.CheckedByViolations, Resources.AmiNoShapeChecking);
            // The Automatic caption names the check it falls back to, for example "Automatic
            // (structural check)", built by joining the two resource strings.
            AddMapping(ShapeCheckingType.Automatic, Resources.AmiAutomatic + " (" + Resources.AmiStructuralShapeCheck + ")");
            AddMapping(ShapeCheckingType.Standard, Resources.AmiStructuralShapeCheck);
            AddMapping(ShapeCheckingType.Aggressive, Resources.AmiNonLinearShapeCheck);
        }
    }

    /// <summary>Provides a string list to describe a list of Shape Check Types.</summary>
    public class FluidFlowShapeCheckingTypeConverter : MappedEnumConverter
    {
        /// <summary>Helper function executed in the constructor to create the list of values and captions</summary>
        public FluidFlowShapeCheckingTypeConverter()
        {
            AddMapping(ShapeCheckingType.CheckedByViolations, Resources.AmiNoShapeChecking);
            // Same pattern as the structural list, with the fluid check named inside the
            // parentheses.
            AddMapping(ShapeCheckingType.Automatic, Resources.AmiAutomatic + " (" + Resources.AmiFluidShapeCheck + ")");
            AddMapping(ShapeCheckingType.Fluid, Resources.AmiFluidShapeCheck);
        }
    }

    /// <summary>Provides a string list to describe a list of Shape Check Types.</summary>
    public class ExplicitShapeCheckingTypeConverter : MappedEnumConverter
    {
        /// <summary>Helper function executed in the constructor to create the list of values and captions</summary>
        public ExplicitShapeCheckingTypeConverter()
        {
            AddMapping(ShapeCheckingType.CheckedByViolations, Resources.AmiNoShapeChecking);
            // Same pattern as the structural list, with the explicit check named inside the
            // parentheses.
            AddMapping(ShapeCheckingType.Automatic, Resources.AmiAutomatic + " (" + Resources.AmiExplicitShapeCheck + ")");
            AddMapping(ShapeCheckingType.Explicit, Resources.AmiExplicitShapeCheck);
        }
    }

    /// <summary>Provides a string list to describe a list of 2D element shape types.</summary>
    public class SheetElementShapeTypeConverter : MappedEnumConverter
    {
        /// <summary>Helper function executed in the constructor to create the list of values and captions</summary>
        public SheetElementShapeTypeConverter()
        {
            // QuadPref is captioned as Automatic in both the sheet and solid lists, so the two
            // lists share that caption for the same value.
            AddMapping(ElementShapeType.QuadPref, Resources.AmiAutomatic);
            AddMapping(ElementShapeType.QuadDom, Resources.AmiQuadDomShape);
            AddMapping(ElementShapeType.AllQuad, Resources.AmiAllQuadShape);
            AddMapping(ElementShapeType.TriangleOnly, Resources.AmiTriangleShape);
        }
    }

    /// <summary>Provides a string list to describe a list of 3D element shape types.</summary>
    public class SolidElementShapeTypeConverter : MappedEnumConverter
    {
        /// <summary>Helper function executed in the constructor to create the list of values and captions</summary>
        public SolidElementShapeTypeConverter()
        {
            // Solid bodies offer only automatic or tetrahedra-only shapes; the quad options belong
            // to the sheet list.
            AddMapping(ElementShapeType.QuadPref, Resources.AmiAutomatic);
            AddMapping(ElementShapeType.TetraOnly, Resources.AmiTetraShape);
        }
    }

    /// <summary>Provides a string list to describe a list of Proximity Type.</summary>
    public class ProximitySizeFunctionSourcesTypeConverter : MappedEnumConverter
    {
        /// <summary>Helper function executed in the constructor to create the list of values and captions</summary>
        public ProximitySizeFunctionSourcesTypeConverter()
        {
            AddMapping(ProximitySizeFunctionSourcesType.FacesOnly, Resources.AmiProximitySourceFaces);
            AddMapping(ProximitySizeFunctionSourcesType.EdgesOnly, Resources.AmiProximitySourceEdges);
            AddMapping(ProximitySizeFunctionSourcesType.FacesAndEdges, Resources.AmiProximitySourceFacesAndEdges);
        }
    }

    /// <summary>Provides a string list to describe a list of Midside Node Type.</summary>
    public class MidsideNodesTypeConverter : MappedEnumConverter
    {
        /// <summary>Helper function executed in the constructor to create the list of values and captions</summary>
        public MidsideNodesTypeConverter()
        {
            AddMapping(MidsideNodesType.AutoDetect, Resources.AmiAutomatic);
            AddMapping(MidsideNodesType.Dropped, Resources.AmiMidnodesDropped);
            AddMapping(MidsideNodesType.Kept, Resources.AmiMidnodesKept);
        }
    }

    /// <summary>Provides a string list to describe a list of Mesh Based Defeaturing Type.</summary>
    public class MeshBasedDefeaturingTypeConverter : MappedEnumConverter
    {
        /// <summary>Helper function executed in the constructor to create the list of values and captions</summary>
        public MeshBasedDefeaturingTypeConverter()
        {
            // Program_Controlled is captioned as no defeaturing, while the separate Automatic
            // value carries the automatic caption.
            AddMapping(MeshBasedDefeaturingType.Program_Controlled, Resources.AmiNoMeshDefeaturing);
            AddMapping(MeshBasedDefeaturingType.Automatic, Resources.AmiAutomatic);
            AddMapping(MeshBasedDefeaturingType.User_Defined, Resources.AmiUserDefinedMeshDefeaturing);
        }
    }

    /// <summary>Provides a string list to describe a list of patch conforming triangle types.</summary>
    public class PatchConformingTriangleSurfaceMesherTypeConverter : MappedEnumConverter
    {
        /// <summary>Helper function executed in the constructor to create the list of values and captions</summary>
        public PatchConformingTriangleSurfaceMesherTypeConverter()
        {
            // Replace_on_failure is the value shown as Automatic, and Program_Controlled is shown
            // as the advancing front mesher.
            AddMapping(PatchConformingTriangleSurfaceMesherType.Replace_on_failure, Resources.AmiAutomatic);
            AddMapping(PatchConformingTriangleSurfaceMesherType.Program_Controlled, Resources.AmiAdvancingFrontSurfaceMesher);
        }
    }

    #endregion
}
