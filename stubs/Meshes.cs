// Stand-in for the CAD host's mesh bodies: the material a mesh body carries (its own, else its
// part's), and the triangle count the graphics scene keeps for each mesh it has drawn.
namespace OblaLio
{
    public partial interface IMesh : IHasMaterial
    {
    }

    public partial class MeshBody
    {
        public IMaterial OverrideMaterial { get; set; }

        /// <summary>The mesh's own material, else the one of the part it lies in.</summary>
        public IMaterial EffectiveMaterial
        {
            get
            {
                var part = Parent as IHasMaterial;
                return OverrideMaterial ?? (part == null ? null : part.EffectiveMaterial);
            }
        }

        /// <summary>The number of triangles the scene drew the mesh with; null before it is drawn.</summary>
        public int? FacetCount { get; set; }
    }
}

namespace OblaLio.UserInterface
{
    public partial class GraphicsSceneContext
    {
        /// <summary>The number of triangles the scene drew the mesh with; false for a mesh not drawn.</summary>
        public bool TryGetMeshFacetCountForSelectionValidation(IMesh mesh, out int facetCount)
        {
            var body = mesh as MeshBody;
            facetCount = body != null && body.FacetCount.HasValue ? body.FacetCount.Value : 0;
            return body != null && body.FacetCount.HasValue;
        }
    }
}
