// Stand-in for the CAD host's faces and edges: the document's nominal faces and edges, owned by
// their bodies or parts, and the modeler's faces (with their surface) and edges under them.
using OblaLio.Modeler;

namespace OblaLio
{
    public interface INominalFace : IEvaluation
    {
        Face ModelerFace { get; }
    }

    public interface IDesignFace
    {
    }

    public class NominalFace : OwnedEvaluation, INominalFace
    {
        public NominalFace(IEvaluation owner, object geometry)
            : base(owner)
        {
            ModelerFace = new Face(geometry);
        }

        public Face ModelerFace { get; private set; }
    }
}

namespace OblaLio.Modeler
{
    /// <summary>A face of the modeler: its surface.</summary>
    public class Face
    {
        private readonly object geometry;

        public Face(object geometry)
        {
            this.geometry = geometry;
        }

        /// <summary>The surface, when it is of type T; else null.</summary>
        public T GetGeometry<T>() where T : class
        {
            return geometry as T;
        }
    }

    /// <summary>An edge of the modeler.</summary>
    public class Edge
    {
        internal INominalEdge NominalEdge { get; set; }

        /// <summary>One of the document's edges that stand on this one.</summary>
        public INominalEdge GetOneNominalEdge()
        {
            return NominalEdge;
        }
    }

    public class NominalEdge : OwnedEvaluation, INominalEdge
    {
        public NominalEdge(IEvaluation owner, Edge edge)
            : base(owner)
        {
            ModelerEdge = edge;
        }

        public object ModelerEdge { get; private set; }
    }
}

namespace OblaLio.Commands
{
    /// <summary>The face a thin wall is offset from.</summary>
    public enum BaselineOptions
    {
        WhereThis,
        OtherFace
    }
}
