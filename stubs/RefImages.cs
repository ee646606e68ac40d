// Stand-in for the CAD host's reference images (OblaLio.Scene): pictures or videos placed in the
// scene, with their transparency, lock, aspect and colour keys kept in memory; the host's check of
// a media source, and its command that sets the transparency of reference images.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Scene
{
    /// <summary>What of a reference image the user may not move or resize.</summary>
    public enum RefImageLock
    {
        None,
        Location,
        Size,
        LocationAndSize
    }

    public interface IRefImage : IEvaluation
    {
        /// <summary>From 0 (opaque) to 1 (invisible).</summary>
        float Transparency { get; set; }

        bool KeepAspect { get; set; }

        RefImageLock Lock { get; set; }

        /// <summary>The colours drawn transparent, as ARGB values; the first is the colour key.</summary>
        int[] ColorKeys { get; set; }

        /// <summary>The encoded picture, or null when the image has none.</summary>
        byte[] Image { get; }

        /// <summary>The file the image or video was taken from.</summary>
        string MediaSource { get; }
    }

    public class RefImage : Evaluation, IRefImage
    {
        public RefImage(Document document, string name, string mediaSource, byte[] image)
            : base(document, name)
        {
            MediaSource = mediaSource;
            Image = image;
        }

        public float Transparency { get; set; }

        public bool KeepAspect { get; set; }

        public RefImageLock Lock { get; set; }

        public int[] ColorKeys { get; set; } = new int[0];

        public byte[] Image { get; set; }

        public string MediaSource { get; set; }
    }
}

namespace OblaLio.ImportExport
{
    public static class RefImageHelper
    {
        private static readonly string[] videoExtensions = { ".avi", ".mov", ".mp4", ".mpg", ".wmv" };

        /// <summary>Whether the source is a video file, judged by its extension.</summary>
        public static bool IsSourceVideo(string mediaSource)
        {
            return !string.IsNullOrEmpty(mediaSource)
                && videoExtensions.Contains(Path.GetExtension(mediaSource).ToLowerInvariant());
        }
    }
}

namespace OblaLio.Commands
{
    using OblaLio.Scene;

    public static class ChangeRefImageTransparencyCommand
    {
        /// <summary>Sets the transparency of the images as one command of the session.</summary>
        public static void Execute(IInteractionWindow window, ICollection<IRefImage> refImages, float transparency)
        {
            var targets = refImages.ToList();
            Session.Current.ExecuteCommand("Change Transparency", () =>
            {
                foreach (IRefImage refImage in targets)
                    refImage.Transparency = transparency;
            });
        }
    }
}

namespace OblaLio.Svg
{
    // Imported by the reference images' proxy, which calls nothing from it.
    internal static class NamespaceMarker { }
}
