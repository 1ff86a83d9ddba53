using System;
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Stores Broken View Cut information for a BrokenViewCut object, currently limited in functionality, but could be extended to do curve generation.
    /// </summary>
    public interface IBrokenViewCut :  IEquatable<IBrokenViewCut>
    {
        /// <summary>
        /// Attempts to Get the Clipping Direction (Vector direction gap portion is offset from attachment point + attachment points)
        /// Also returns the frame with the offset applied. (Vertical or horizontal).
        /// Also provides the cut angle
        /// </summary>
        bool TryGetClippingDirection(Nullable<Point3D> lastPoint, IDrawingView view, out OblaLio.Geometry.IFrame alignmentFrame, out OblaLio.Geometry.Point3D attachmentPoint, out OblaLio.Geometry.Point3D geometryAttachPt, out Matrix curveTransform);

        /// <summary>
        /// Needed for Sketch window, where the current document frame != drawing view frame.  Same as previous function with the sheet.DrawingToDocument
        /// matrix post-multiplied tot he end.
        /// </summary>
        bool TryGetClippingDirection(Nullable<Point3D> lastPoint, IDrawingView view, out OblaLio.Geometry.IFrame alignmentFrame, out OblaLio.Geometry.Point3D attachmentPoint, out OblaLio.Geometry.Point3D geometryAttachPt, out Matrix curveTransform, out IFrame unangledFrame);

        /// <summary>
        /// Gets the attachment point used to compute the placement of this cut
        /// NOTE: May or may not be the attachment point, as it may have been snapped to a curve.
        /// </summary>
        IDerivedGeometry AttachmentPoint
        { get; }

        /// <summary>
        /// Gets the Orientation moniker used for computations that ned to know if this cut is horizontal or vertical if the attached geometry is dynamic.
        /// </summary>
        IMoniker<IBrokenViewCutOrientation> OrientationMoniker { get; }

        /// <summary>
        /// If this BrokenViewCut is held by a BrokenViewCutHandle, BVCV, or BVCO
        /// give back the determinants so the owning view can possibly become forgettable.
        /// </summary>
        ICollection<IEvaluation> Determinants(IDrawingView view);

        /// <summary>
        /// Whether this cut is valid in the given document.
        /// </summary>
        bool IsValid(IDocument doc);

        /// <summary>
        /// Whether this cut depends on the given evaluation.
        /// </summary>
        bool IsDependentOn(IEvaluation eval);

        /// <summary>
        /// Any host curve splines on the break line.
        /// </summary>
        ITrimmedCurve Spline { get; }

        /// <summary>
        /// Gets the cut style enum.
        /// </summary>
        BrokenViewCutStyle Style { get; }
        
        /// <summary>
        /// Gets the angle
        /// </summary>
        double Angle { get; }

        /// <summary>
        /// Getts the flippedness (used in Sketchstack)
        /// </summary>
        bool Flipped { get; }
    }
}
