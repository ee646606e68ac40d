// Stand-in for the CAD host's surface finish symbols (OblaLio.Annotations) and the UI commands
// (OblaLio.UICommands) whose images the panel shows: finishes keep their values in memory, and
// the commands' images are blank.
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Numeric;

namespace OblaLio.Annotations
{
    /// <summary>The kinds of surface finish symbol, with the values of SurfaceFinishMaterialRemovalAllowance.</summary>
    public enum SurfaceFinishType
    {
        Basic = 0,
        MaterialRemovalRequired = 1,
        MaterialRemovalProhibited = 2
    }

    public enum SurfaceFinishMaterialRemovalAllowance
    {
        Undefined = 0,
        Required = 1,
        Prohibited = 2
    }

    /// <summary>A named layout of a surface finish symbol's texts, kept in the document settings.</summary>
    public interface ISurfaceFinishTemplate
    {
        string Name { get; }
    }

    public class SurfaceFinishTemplate : ISurfaceFinishTemplate
    {
        public SurfaceFinishTemplate(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public interface ISurfaceFinishDefinition : IDefinition
    {
        /// <summary>Keeps the definition's state before a change, for undo.</summary>
        void Backup();
    }

    public interface ISurfaceFinish : IEvaluation
    {
        new ISurfaceFinishDefinition Definition { get; }

        SurfaceFinishMaterialRemovalAllowance MaterialRemovalAllowance { get; set; }

        bool AllAroundSymbol { get; set; }

        /// <summary>In metres.</summary>
        double FontSize { get; set; }

        ISurfaceFinishTemplate Template { get; set; }
    }

    public class SurfaceFinish : Evaluation, ISurfaceFinish
    {
        private class FinishDefinition : Definition, ISurfaceFinishDefinition
        {
            /// <summary>The stand-in keeps no undo record, so there is nothing to keep.</summary>
            public void Backup()
            {
            }
        }

        private readonly FinishDefinition definition = new FinishDefinition();

        public SurfaceFinish(Document document, string name, ISurfaceFinishTemplate template)
            : base(document, name)
        {
            Template = template;
            FontSize = 0.0035;
        }

        public new ISurfaceFinishDefinition Definition
        {
            get { return definition; }
        }

        IDefinition IEvaluation.Definition
        {
            get { return definition; }
        }

        public SurfaceFinishMaterialRemovalAllowance MaterialRemovalAllowance { get; set; }

        public bool AllAroundSymbol { get; set; }

        public double FontSize { get; set; }

        public ISurfaceFinishTemplate Template { get; set; }
    }

    public static class AnnotationHelper
    {
        /// <summary>The font sizes offered for an annotation, in its document's text height units.</summary>
        public static IEnumerable<double> DefaultFontSizes(IEvaluation annotation)
        {
            if (DocumentUnitHelper.GetUnits(annotation).TextHeightUnits == TextHeightUnits.Inches)
                return new[] { 0.08, 0.1, 0.12, 0.16, 0.2, 0.25 };
            return new[] { 1.8, 2.5, 3.5, 5.0, 7.0, 10.0 };
        }
    }
}

namespace OblaLio.UICommands
{
    /// <summary>A command of the host's menus and ribbons; it runs what its owner hooked to Executed.</summary>
    public class UICommand
    {
        public UICommand(Image image)
        {
            Image = image;
        }

        public UICommand(Image image, string text)
            : this(image)
        {
            Text = text;
        }

        public Image Image { get; private set; }

        public string Text { get; private set; }

        /// <summary>Whether a mode command is on.</summary>
        public bool Checked { get; set; }

        public event EventHandler Executed;

        /// <summary>Runs the command; the source is what the user picked it from.</summary>
        public void Execute(object source)
        {
            if (Executed != null)
                Executed(source, EventArgs.Empty);
        }
    }

    /// <summary>The host's registered UI commands, by name.</summary>
    public class UICommandManager
    {
        private readonly Dictionary<string, UICommand> commands = new Dictionary<string, UICommand>();

        private UICommandManager()
        {
            foreach (string name in new[] { "SurfaceFinishMaterialRemovalProhibited", "SurfaceFinishMaterialRemovalRequired", "SurfaceFinishMaterialRemovalUndefined" })
                commands.Add(name, new UICommand(new Bitmap(16, 16)));
            // Drawing views' display styles and the blocks' colour toggle.
            foreach (string name in new[] { "Shaded", "Wireframe", "HiddenLine", "HiddenLineRemoved", "DrawingViewRenderModeDontCare" })
                commands.Add(name, new UICommand(new Bitmap(16, 16)));
            commands.Add("EditBlockUseOriginalColor", new UICommand(new Bitmap(16, 16), "Use Original Color"));
            // The analysis mesh's mode, in which the bodies show their mesh settings.
            commands.Add("Ami.MeshingMode", new UICommand(new Bitmap(16, 16), "Meshing Mode"));
            // The leader and dimension arrow styles.
            foreach (string name in new[] { "ArrowStyleOblique", "DimArrowStyleClosed", "DimArrowStyleClosedBlank", "DimArrowStyleClosedFilled", "DimArrowStyleDotBlank",
                "DimArrowStyleDotClosed", "DimArrowStyleDotFilled", "DimArrowStyleNone", "DimArrowStyleOpen", "DimArrowStyleSmart" })
                commands.Add(name, new UICommand(new Bitmap(16, 16)));
            // The custom property commands of the properties panel's menu.
            foreach (KeyValuePair<string, UICommand> command in CustomPropertyUICommands.Create())
                commands.Add(command.Key, command.Value);
        }

        public static UICommandManager Instance { get; } = new UICommandManager();

        /// <summary>The command of that name, or null when none is registered.</summary>
        public UICommand GetUICommand(string name)
        {
            UICommand command;
            commands.TryGetValue(name, out command);
            return command;
        }
    }
}
