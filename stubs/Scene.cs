// Stand-in for the CAD host's interaction window as the panel sees it (its root context and
// selection, its scene redraws) and for the graphics scene's preview overrides. Nothing is drawn:
// a redraw request is only counted.
using System.Collections.Generic;
using OblaLio.Scene;

namespace OblaLio.UserInterface
{
    public enum UpdateSceneType
    {
        Update
    }

    /// <summary>What a window works on; the root context holds the window's selection.</summary>
    public interface IInteractionContext
    {
        ICollection<IEvaluation> Selection { get; }
    }

    public interface IInteractionWindow
    {
        IInteractionContext RootContext { get; }

        void UpdateScenes(UpdateSceneType updateType, bool immediate, bool allViews);
    }

    public class InteractionContext : IInteractionContext
    {
        /// <summary>The selected objects; the host sets them when the user selects.</summary>
        public ICollection<IEvaluation> Selection { get; set; } = new List<IEvaluation>();
    }

    public partial class InteractionWindow : IInteractionWindow
    {
        public InteractionContext RootContext { get; } = new InteractionContext();

        IInteractionContext IInteractionWindow.RootContext
        {
            get { return RootContext; }
        }

        public void UpdateScenes(UpdateSceneType updateType, bool immediate, bool allViews)
        {
            UpdateScenes();
        }
    }

    /// <summary>
    /// What the scene draws differently for a preview: the reference images listed here are drawn
    /// with the override transparency instead of their own, until the list is cleared.
    /// </summary>
    public class GraphicsSceneContext
    {
        public static List<IRefImage> RefImagesToOverrideTransparencyForPreview { get; } = new List<IRefImage>();

        public static float OverrideTransparencyForPreview { get; set; }
    }
}
