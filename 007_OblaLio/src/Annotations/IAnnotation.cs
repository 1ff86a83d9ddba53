using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Alignment position to anchor (always logical or physical left-top corner in evaluated annotation space)
    /// </summary>
    public enum AnchorPosition
    {
        /// <summary>
        /// Left Top
        /// </summary>
        LeftTop = 0,
        /// <summary>
        /// LeftBottom
        /// </summary>
        LeftBottom = 1,
        /// <summary>
        /// RighTop
        /// </summary>
        RightTop = 2,
        /// <summary>
        /// RightBottom
        /// </summary>
        RightBottom = 3,
        /// <summary>
        /// LeftCenter
        /// </summary>
        LeftCenter = 4,
        /// <summary>
        /// RightCenter
        /// </summary>
        RightCenter = 5,
        /// <summary>
        /// TopCenter
        /// </summary>
        TopCenter = 6,
        /// <summary>
        /// BottomCenter
        /// </summary>
        BottomCenter = 7,
        /// <summary>
        /// Center
        /// </summary>
        Center = 8,
        /// <summary>
        /// No anchor position set (087 NoteDrawMethods shows the anchor sprite for any other): a
        /// value of its own after Center, which no annotation is given by default. It stands here,
        /// and Bottom below BottomLeft, so that under Mono every value keeps the name
        /// Enum.ToString gave it before (ExtensibleEnum writes that name).
        /// </summary>
        None = 9,
        /// <summary>
        /// Anchored to the page (the drawing sheet) rather than to a point of the annotation: the
        /// table edit tool offers such an anchor for picking only while dragging. A new value
        /// after None.
        /// </summary>
        Page = 10,
        /// <summary>
        /// Center, as the spellings that name the middle of both sides call it
        /// </summary>
        MiddleCenter = Center,
        /// <summary>
        /// LeftTop, the north-west corner
        /// </summary>
        NW = LeftTop,
        /// <summary>
        /// The base position, left top (zero), which a published cross section reports.
        /// </summary>
        Base = LeftTop,
        Left = LeftCenter,
        Top = TopCenter,
        Right = RightCenter,
        TopLeft = LeftTop,
        TopRight = RightTop,
        BottomLeft = LeftBottom,
        Bottom = BottomCenter,
        BottomRight = RightBottom,
        MiddleLeft = LeftCenter,
        MiddleRight = RightCenter,
        UpperLeft = LeftTop,
        NorthWest = LeftTop,
        NorthEast = RightTop,
        SouthWest = LeftBottom,
        SouthEast = RightBottom,
        // The note edit handler's spelling of a note anchored nowhere (free).
        Free = None
    }
    
    /// <summary>
    /// Evaluated annotation. Placement comes from Frame, PlaneLocation and AnchorPosition; size
    /// comes from Width and Height.
    /// </summary>
    public interface IAnnotation : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>,
        IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility,
        IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation,
        IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings,
        IAnnotationBase, IBounded
    {
        IMoniker<IAnnotation> Moniker { get; }
        IMoniker<IAnnotation> GetTargetMoniker(IEvalContext sourceContext);
        IAnnotationDef Definition { get; }
        BoxUV PlaneBox { get; }

        ParamUV PlaneLocation { get; set; }

        /// <summary>
        /// selectionEps is nullable, so a frame can be set with or without a tolerance.
        /// </summary>
        void SetFrame(IFrame frame, double? selectionEps = null);

        IFrame Frame { get; set; }

        /// <summary>
        /// TransformFromModel and TransformToModel map in opposite directions, as do their Scale
        /// counterparts. Changing one side means keeping the pair consistent.
        /// </summary>
        Matrix TransformFromModel { get; }

        Matrix TransformToModel { get; }

        double TransformFromModelScale { get; }

        double TransformToModelScale { get; }

        double Width { get; set; }

        double Height { get; set; }

        void UpdateAnnotationLayout();

        IEnumerable<IAnnotationConnectPointTag> ConnectPointTags { get; }

        /// <summary>
        /// Each connect point tag from ConnectPointTags gives an outer point, an inner point and a
        /// normal. Every Try method returns false when that value cannot be produced.
        /// </summary>
        bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point);

        bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point);

        bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction);

        /// <summary>
        /// Used when a tag alone does not single out a connection point, yielding a tag that does.
        /// </summary>
        bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag,
            out IAnnotationConnectPointTag disambiguationTag);
        void UpdateChildren();

        IEvaluatedAnnotationFrame EvaluatedFrame { get; set; }

        CosmeticSpaceType CosmeticSpace { get; set; }

        ICollection<ITrimmedCurve> TrimmedCurves { get; }

        AnchorPosition AnchorPosition { get; set; }

        bool IsSuppressed { get; set; }

        /// <summary>
        /// Font and paragraph properties are read with a Try method that can return false. Callers
        /// must not assume they exist.
        /// </summary>
        bool TryGetFontProperties(out IFontProperties fontProperties);
        void SetFontProperties(IFontProperties fontProperties);
        bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties);
        void SetParagraphProperties(IParagraphProperties paragraphProperties);

        void IncrementWidthFactor(double increment);
        void Backup();
        bool CanBeRotated{ get; }
        void Mirror();
        /// <summary>
        /// Master/slave link: Attach and Detach manage Slaves. TryGetMaster returns false for an
        /// annotation that has no master.
        /// </summary>
        void Attach(IAnnotation slave);
        void Detach(IAnnotation slave);
        bool TryGetMaster(out IAnnotation master);
        IEnumerable<IAnnotation> Slaves { get; }
        /// <summary>
        /// Returns false when there is no master frame to take, and the out frame is then not to be
        /// used.
        /// </summary>
        bool TryGetFrameFromMaster(out IFrame frame);
        void AdjustConnectionTag();
    }
}
