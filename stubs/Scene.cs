// Stand-in for the CAD host's interaction window as the panel sees it (its root context and
// selection, its scene redraws) and for the graphics scene's preview overrides. Nothing is drawn:
// a redraw request is only counted.
using System.Collections.Generic;
using OblaLio.Scene;

namespace OblaLio.UserInterface
{
    [System.Flags]
    public enum UpdateSceneType
    {
        None = 0,
        ModelTree = 1,
        ViewObjects = 2,
        Update = ModelTree | ViewObjects,
        RenderOnly = 4
    }

    public partial class InteractionWindow
    {
        public void UpdateScenes(UpdateSceneType updateType, bool immediate, bool allViews)
        {
            UpdateScenes();
        }
    }

    /// <summary>
    /// What the scene draws differently for a preview: the reference images listed here are drawn
    /// with the override transparency instead of their own, until the list is cleared.
    /// </summary>
    public partial class GraphicsSceneContext
    {
        public static List<IRefImage> RefImagesToOverrideTransparencyForPreview { get; } = new List<IRefImage>();

        public static float OverrideTransparencyForPreview { get; set; }
    }
}
