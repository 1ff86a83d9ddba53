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

        public INominalBody Body => GetOccurrence(Original.Body);

        /// <summary>
        /// The face is mapped to its master before querying the original, and the returned curves
        /// are mapped back to occurrences.
        /// </summary>
        public ICollection<ISectionCurve> GetSectionCurves(INominalFace face) => GetOccurrences(Original.GetSectionCurves(Occurrence.GetMaster(face)));

        public abstract IPlane SlicerPlane { get; }
    }
}
