// Stand-in for host namespaces that the panel's files import but from which they call nothing yet.
// A namespace is only seen by another assembly through a type in it, so each holds one internal
// marker type; a later stand-in type that the panel calls takes its place.
namespace OblaLio.Drawing { internal static class NamespaceMarker { } }
namespace OblaLio.Api.V20.Display { internal static class NamespaceMarker { } }
namespace OblaLio.Model { internal static class NamespaceMarker { } }
namespace OblaLio.ModelInterface { internal static class NamespaceMarker { } }
namespace OblaLio.ComponentConstraintSolver { internal static class NamespaceMarker { } }
namespace OblaLio.MeshedModes.ModelInterface { internal static class NamespaceMarker { } }
namespace OblaLio.Application.Geometry.ModelInterface { internal static class NamespaceMarker { } }
namespace OblaLio.Parameters { internal static class NamespaceMarker { } }
namespace OblaLio.Graphics { internal static class NamespaceMarker { } }
namespace OblaLio.Colors { internal static class NamespaceMarker { } }
namespace OblaLio.Scene { internal static class NamespaceMarker { } }
namespace OblaLio.UserInterface.AutoPropertyProperties { internal static class NamespaceMarker { } }
namespace OblaLio.Api.V18 { internal static class NamespaceMarker { } }
namespace OblaLio.Api.V18.Custom { internal static class NamespaceMarker { } }
namespace OblaLio.Api.V18.Geometry { internal static class NamespaceMarker { } }
namespace OblaLio.Api.V18.Modeler { internal static class NamespaceMarker { } }
namespace OblaLio.AddInLibrary { internal static class NamespaceMarker { } }
namespace OblaLio.Enums { internal static class NamespaceMarker { } }
namespace OblaLio.InstancingGeometry { internal static class NamespaceMarker { } }
namespace OblaLio.Settings { internal static class NamespaceMarker { } }
namespace OblaLio.Geometry.Constructors { internal static class NamespaceMarker { } }
namespace OblaLio.SheetMetal.Features { internal static class NamespaceMarker { } }
