// Stand-in for the BelraRio framework, the host of the BelraRio property-pad API
// (src/BelraRio/Properties): its workshop, pads and spare services, and the shape elements of its
// documents with their property sets. Those files only name these types, so each is empty; none
// uses WPF, so nothing built on this stand-in needs WPF at run time.
namespace BelraRio.Framework
{
    /// <summary>The application frame that property items and synchronizers are initialized with.</summary>
    public interface IWorkshop
    {
    }

    /// <summary>A pad (dockable panel) of the workshop.</summary>
    public interface IPad
    {
    }

    /// <summary>A service that the workshop holds and hands out.</summary>
    public interface ISpareService
    {
    }
}

namespace BelraRio.Documents
{
    /// <summary>A shape of a document, whose properties the property service merges.</summary>
    public class ShapeElement
    {
    }

    /// <summary>The property settings of shapes, copied and merged per property type.</summary>
    public class ShapeProperties
    {
    }
}
