// Stand-in for the CAD host's blocks (symbols) and their instances (OblaLio.Annotations): how a
// symbol attaches, which space its cosmetics follow, and the frame an instance sits on. Plain
// in-memory objects.
namespace OblaLio.Annotations
{
    public enum AttachmentMethod
    {
        Free,
        OriginOnly,
        PerpendicularManualFlip,
        PerpendicularAutomaticFlip
    }

    /// <summary>
    /// Whether cosmetics follow the model or the drawing view. The files name the two spaces
    /// ModelSpace and ViewSpace, and ModelView and DrawingView.
    /// </summary>
    public enum CosmeticSpaceType
    {
        ModelSpace,
        ViewSpace,
        ModelView = ModelSpace,
        DrawingView = ViewSpace
    }

    /// <summary>A symbol definition that instances are placed from.</summary>
    public interface IBlock : IEvaluation
    {
        AttachmentMethod AttachmentPreference { get; set; }

        bool UseOriginalColor { get; set; }

        CosmeticSpaceType CosmeticSpace { get; set; }

        /// <summary>In metres.</summary>
        double RulerTextHeight { get; }

        /// <summary>Null goes back to the default height.</summary>
        void SetRulerHeight(double? height);
    }

    public class Block : Evaluation, IBlock
    {
        private double? rulerHeight;

        public Block(Document document, string name, double defaultRulerTextHeight)
            : base(document, name)
        {
            DefaultRulerTextHeight = defaultRulerTextHeight;
        }

        public AttachmentMethod AttachmentPreference { get; set; }

        public bool UseOriginalColor { get; set; }

        public CosmeticSpaceType CosmeticSpace { get; set; }

        public double DefaultRulerTextHeight { get; set; }

        public double RulerTextHeight
        {
            get { return rulerHeight ?? DefaultRulerTextHeight; }
        }

        public void SetRulerHeight(double? height)
        {
            rulerHeight = height;
        }
    }

    /// <summary>A frame that places an annotation on a datum and a piece of geometry; null ReverseFlip means it cannot flip.</summary>
    public interface IAnnotationOnDatumAndGeometryFrame
    {
        bool? ReverseFlip { get; }
    }

    public class AnnotationOnDatumAndGeometryFrame : IAnnotationOnDatumAndGeometryFrame
    {
        public AnnotationOnDatumAndGeometryFrame(IEvaluation datum, bool? reverseFlip)
        {
            Datum = datum;
            ReverseFlip = reverseFlip;
        }

        /// <summary>The frame on the same datum, flipped as given.</summary>
        public AnnotationOnDatumAndGeometryFrame(bool reverseFlip, AnnotationOnDatumAndGeometryFrame frame)
            : this(frame.Datum, reverseFlip)
        {
        }

        public IEvaluation Datum { get; private set; }

        public bool? ReverseFlip { get; private set; }
    }

    /// <summary>A placed symbol. Null attachment or cosmetic space means the block's own.</summary>
    public interface IBlockInstance : IEvaluation
    {
        AttachmentMethod? AttachmentPreference { get; set; }

        CosmeticSpaceType? OverrideCosmeticSpace { get; set; }

        bool UseOriginalColor { get; set; }

        bool Flipped { get; set; }

        /// <summary>Null for an instance that sits on no datum.</summary>
        IAnnotationOnDatumAndGeometryFrame EvaluatedFrame { get; set; }

        /// <summary>In metres.</summary>
        double TextHeight { get; set; }

        double Scale { get; set; }

        /// <summary>In radians.</summary>
        double Rotation { get; set; }
    }

    public class BlockInstance : Evaluation, IBlockInstance
    {
        public BlockInstance(Document document, string name, IBlock block)
            : base(document, name)
        {
            Block = block;
            Scale = 1;
        }

        public IBlock Block { get; private set; }

        public AttachmentMethod? AttachmentPreference { get; set; }

        public CosmeticSpaceType? OverrideCosmeticSpace { get; set; }

        public bool UseOriginalColor { get; set; }

        public bool Flipped { get; set; }

        public IAnnotationOnDatumAndGeometryFrame EvaluatedFrame { get; set; }

        public double TextHeight { get; set; }

        public double Scale { get; set; }

        public double Rotation { get; set; }
    }
}
