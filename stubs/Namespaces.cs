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
