/*
 * Plain data holders for drawing draft analysis: a per-body map of face draw info, each giving its
 * design faces and a map from trimmed curves to a rendering (model-space points) paired with
 * graphics (float vertex points), plus the trim curve that was hit, its body and a dim flag.
 */
namespace OblaLio.UserInterface
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::DxWrapper;
    using global::System.Diagnostics;
    using global::System.Collections;
    using global::OblaLio.Geometry;

    public class DrawAnalysisDraftInfo
    {
        public Dictionary<INominalBody, AnalysisDraftFaceDrawInfo> Faces;
        public TrimCurveGraphics HitTrimCurveGraphics;
        public INominalBody HitTrimCurveBody;
        public bool DimGraphics;
    }

    public abstract class AnalysisDraftFaceDrawInfo
    {
        public abstract HashSet<IDesignFace> Faces { get; }
        public abstract Dictionary<ITrimmedCurve, Collections.Pair<TrimCurveRendering, TrimCurveGraphics>> Curves { get; }
    }

    public class TrimCurveRendering
    {
        public TrimCurveRendering(Geometry.Point3D[] points)
        {
            this.Points = points;
            // A null array becomes the shared empty array, so Points is never null after
            // construction.
            if (this.Points == null)
                this.Points = Collections.EmptyArray<Geometry.Point3D>.Default;
        }

        public Geometry.Point3D[] Points;
    }

    public class TrimCurveGraphics
    {
        public Vector3[] Points;
    }
}
