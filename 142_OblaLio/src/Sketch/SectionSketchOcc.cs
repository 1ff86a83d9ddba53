/*
 * Presents a section sketch as seen from one occurrence. Each query maps its face or curve
 * argument to the master, asks the master or original sketch, and maps the answer back through
 * GetOccurrence or TransformFromMaster. Subclasses supply the slicing plane.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;
using OblaLio.Section;

namespace OblaLio.Sketch
{
    public abstract class SectionSketchOcc : SketchOccBase, ISectionSketchOcc
    {
        public SectionSketchOcc(ITransformInstance instance, ISectionSketch original) : base(instance, original) { }

        public new ISectionSketch Original => (ISectionSketch)base.Original;

        public new ISectionSketch Master => (ISectionSketch)base.Master;

        /// <summary>
        /// The original's body is turned into its occurrence in this instance.
        /// </summary>
        public INominalBody Body => GetOccurrence(Original.Body);

        /// <summary>
        /// The face is mapped to its master before lookup, and the returned curves are mapped back
        /// to occurrences.
        /// </summary>
        public ICollection<ISectionCurve> GetSectionCurves(INominalFace face) => GetOccurrences(Original.GetSectionCurves(Occurrence.GetMaster(face)));

        public abstract IPlane SlicerPlane { get; }

        public ITrimmedCurve GetSingleSectionCurve(FaceAndIndex index)
        {
            // As GetSectionCurves, the face is mapped to its master; the master's curve is moved
            // into this occurrence.
            ITrimmedCurve curve = Master.GetSingleSectionCurve(new FaceAndIndex(Occurrence.GetMaster(index.Face), index.Track, index.Fragment));
            // A missing curve stays null instead of being transformed.
            return curve == null ? null : TrimmedCurve.Create(curve, TransformFromMaster);
        }

        /// <summary>
        /// Follows the same route as GetSingleSectionCurve, but returns the curve object's
        /// occurrence instead of transformed geometry.
        /// </summary>
        public ISectionCurve GetSectionCurve(FaceAndIndex index) => GetOccurrence(Original.GetSectionCurve(new FaceAndIndex(Occurrence.GetMaster(index.Face), index.Track, index.Fragment)));

        /// <summary>
        /// The check runs against the master, so the curve must be one that maps to a master curve.
        /// </summary>
        public bool SectionCurveExists(ISectionCurve curve) => Master.SectionCurveExists(Occurrence.GetMaster(curve));

        public override void Transform(Matrix trans)
        {
            // As SketchOcc: the move is re-expressed in the master's frame.
            ((ITransformable)Master).Transform(TransformFromMaster.Inverse * trans * TransformFromMaster);
        }
    }
}
