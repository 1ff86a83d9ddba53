/*
 * Serializable pin references that record where a pin sits on a face, or on an edge or segment,
 * and recompute its point, normal or frame from the current references. FacePinReferenceInfo keeps
 * a surface parameter and the kind of surface, and for cylinders, cones and tori also the frame's
 * X direction and radius. Its CalculatePoint compares those with the face now referenced to decide
 * whether the stored parameter still applies or the original location must be projected onto the
 * face again, updating the stored values as it goes. SegmentPinReferenceInfo keeps a proportion
 * along the curve. Every calculation returns null unless the reference collection yields a single
 * member.
 */
#pragma warning disable 1591
using OblaLio.Collections;

namespace OblaLio
{
    [System.Serializable]
    public class FacePinReferenceInfo : IPinReferenceInfo
    {
        public FacePinReferenceInfo()
        {
        }
        /// <summary>
        /// Records uv and the surface kind; for cylinder, cone and torus it also records the
        /// frame's X direction and the radius, the major radius for a torus, which CalculatePoint
        /// later compares against. The cast to IHasFrameGeometry is not checked, so those three
        /// surface kinds must expose a frame or a NullReferenceException follows.
        /// </summary>
        public FacePinReferenceInfo(OblaLio.Geometry.ParamUV uv, INominalFace nomFace)
        {
            this.uv = uv;
            this.surfType = this.CalculateSurfaceType(nomFace);
            if (this.surfType == FacePinReferenceInfo.SurfaceType.Cylinder || this.surfType == FacePinReferenceInfo.SurfaceType.Cone || this.surfType == FacePinReferenceInfo.SurfaceType.Torus)
            {
                OblaLio.Geometry.IHasFrameGeometry iHasFrameGeometry = nomFace.ModelerFace.Surface as OblaLio.Geometry.IHasFrameGeometry;
                this.direction = new OblaLio.Geometry.Direction?(iHasFrameGeometry.DirX);
                OblaLio.Geometry.ICylinder cylinder = nomFace.ModelerFace.Surface as OblaLio.Geometry.ICylinder;
                if (cylinder != null)
                {
                    this.radius = new double?(cylinder.Radius);
                    return;
                }
                OblaLio.Geometry.ICone cone = nomFace.ModelerFace.Surface as OblaLio.Geometry.ICone;
                if (cone != null)
                {
                    this.radius = new double?(cone.Radius);
                    return;
                }
                OblaLio.Geometry.ITorus torus = nomFace.ModelerFace.Surface as OblaLio.Geometry.ITorus;
                if (torus != null)
                {
                    this.radius = new double?(torus.MajorRadius);
                }
            }
        }
        /// <summary>
        /// Normal at the stored UV of the single referenced face; unlike CalculatePoint and
        /// CalculateFrame, no containment check is made.
        /// </summary>
        public OblaLio.Geometry.Direction? CalculateNormal(System.Collections.Generic.ICollection<IEvaluation> references)
        {
            IEvaluation evaluation;
            if (!CollectionHelper.TryGetSingleMember<IEvaluation>(references, out evaluation))
            {
                return null;
            }
            INominalFace nominalFace = evaluation as INominalFace;
            if (nominalFace == null)
            {
                return null;
            }
            return new OblaLio.Geometry.Direction?(nominalFace.ModelerFace.Evaluate(this.UV).Normal);
        }
        public OblaLio.Geometry.ParamUV UV
        {
            get
            {
                return this.uv;
            }
            set
            {
                this.uv = value;
            }
        }
        /// <summary>
        /// NURBS faces are classified before the surface geometry is examined; the tests then go
        /// plane, sphere, cylinder, cone, torus, and anything else counts as procedural.
        /// </summary>
        private FacePinReferenceInfo.SurfaceType CalculateSurfaceType(INominalFace nomFace)
        {
            if (nomFace.ModelerFace.IsNurbs)
            {
                return FacePinReferenceInfo.SurfaceType.Nurbs;
            }
            OblaLio.Geometry.ISurface surface = nomFace.ModelerFace.Geometry.Surface;
            if (surface is OblaLio.Geometry.IPlane)
            {
                return FacePinReferenceInfo.SurfaceType.Plane;
            }
            if (surface is OblaLio.Geometry.ISphere)
            {
                return FacePinReferenceInfo.SurfaceType.Sphere;
            }
            if (surface is OblaLio.Geometry.ICylinder)
            {
                return FacePinReferenceInfo.SurfaceType.Cylinder;
            }
            if (surface is OblaLio.Geometry.ICone)
            {
                return FacePinReferenceInfo.SurfaceType.Cone;
            }
            if (surface is OblaLio.Geometry.ITorus)
            {
                return FacePinReferenceInfo.SurfaceType.Torus;
            }
            return FacePinReferenceInfo.SurfaceType.Procedural;
        }
        /// <summary>
        /// Recomputes the pin location on the single referenced face and, as a side effect,
        /// refreshes surfType, direction, radius and possibly UV to match that face.
        /// </summary>
        OblaLio.Geometry.Point3D? IPinReferenceInfo.CalculatePoint(System.Collections.Generic.ICollection<IEvaluation> references, OblaLio.Geometry.Point3D? originalLocation)
        {
            IEvaluation evaluation;
            if (!CollectionHelper.TryGetSingleMember<IEvaluation>(references, out evaluation))
            {
                return null;
            }
            INominalFace nominalFace = evaluation as INominalFace;
            if (nominalFace == null)
            {
                return null;
            }
            OblaLio.Geometry.Point3D point;
            bool reproject = true;
            FacePinReferenceInfo.SurfaceType surfaceType = this.CalculateSurfaceType(nominalFace);
            OblaLio.Geometry.Direction? direction = null;
            double? faceRadius = null;
            // Same direction and radius extraction as the constructor, done on the current face so
            // it can be compared with what is stored.
            if (surfaceType == FacePinReferenceInfo.SurfaceType.Cylinder || surfaceType == FacePinReferenceInfo.SurfaceType.Cone || surfaceType == FacePinReferenceInfo.SurfaceType.Torus)
            {
                OblaLio.Geometry.IHasFrameGeometry iHasFrameGeometry = nominalFace.ModelerFace.Surface as OblaLio.Geometry.IHasFrameGeometry;
                direction = new OblaLio.Geometry.Direction?(iHasFrameGeometry.DirX);
                OblaLio.Geometry.ICylinder cylinder = nominalFace.ModelerFace.Surface as OblaLio.Geometry.ICylinder;
                if (cylinder != null)
                {
                    faceRadius = new double?(cylinder.Radius);
                }
                else
                {
                    OblaLio.Geometry.ICone cone = nominalFace.ModelerFace.Surface as OblaLio.Geometry.ICone;
                    if (cone != null)
                    {
                        faceRadius = new double?(cone.Radius);
                    }
                    else
                    {
                        OblaLio.Geometry.ITorus torus = nominalFace.ModelerFace.Surface as OblaLio.Geometry.ITorus;
                        if (torus != null)
                        {
                            faceRadius = new double?(torus.MajorRadius);
                        }
                    }
                }
            }
            // Stored parameters are kept only when the surface kind is unchanged and it is NURBS,
            // or its X direction is nearly parallel to the stored one (dot product above 0.99) and
            // the radius differs by less than FitTolerance. A stored cylinder of radius 5 against
            // a cylinder of radius 5 with the same frame keeps UV; radius 6 forces reprojection; a
            // plane that became a cylinder updates surfType and reprojects. Planes, spheres and
            // procedural surfaces reproject whenever a location is given.
            if (this.surfType != surfaceType)
            {
                this.surfType = surfaceType;
            }
            else if (surfaceType == FacePinReferenceInfo.SurfaceType.Nurbs || (direction != null && faceRadius != null && direction.Value * this.direction.Value > 0.99 && System.Math.Abs(faceRadius.Value - this.radius.Value) < OblaLio.Geometry.Accuracy.FitTolerance))
            {
                reproject = false;
            }
            // Stored values are overwritten only after the comparison above, so the next call
            // compares against this face.
            this.direction = direction;
            this.radius = faceRadius;
            // With a starting location and reprojection needed, the point is projected onto the
            // face and its parameter becomes the new UV; otherwise the stored UV is evaluated.
            if (originalLocation != null && reproject)
            {
                OblaLio.Geometry.ISurfaceEvaluation surfaceEvaluation = nominalFace.ModelerFace.ProjectPoint(originalLocation.Value);
                point = surfaceEvaluation.Point;
                this.UV = surfaceEvaluation.Param;
            }
            else
            {
                point = nominalFace.ModelerFace.Evaluate(this.UV).Point;
            }
            // A point the face does not contain yields null, whether it was projected or
            // evaluated.
            if (!nominalFace.ContainsPoint(point))
            {
                return null;
            }
            return new OblaLio.Geometry.Point3D?(point);
        }
        /// <summary>
        /// Frame at the stored UV, with the evaluated point as origin and the surface normal there;
        /// null if the face does not contain that point. Unlike CalculatePoint it never reprojects
        /// or changes any stored value.
        /// </summary>
        public OblaLio.Geometry.IFrame CalculateFrame(System.Collections.Generic.ICollection<IEvaluation> references)
        {
            IEvaluation evaluation;
            if (!CollectionHelper.TryGetSingleMember<IEvaluation>(references, out evaluation))
            {
                return null;
            }
            INominalFace nominalFace = evaluation as INominalFace;
            if (nominalFace == null)
            {
                return null;
            }
            OblaLio.Geometry.ISurfaceEvaluation surfaceEvaluation = nominalFace.ModelerFace.Evaluate(this.UV);
            OblaLio.Geometry.Point3D point = surfaceEvaluation.Point;
            if (!nominalFace.ContainsPoint(point))
            {
                return null;
            }
            return new OblaLio.Geometry.Frame(point, surfaceEvaluation.Normal);
        }
        private OblaLio.Geometry.ParamUV uv;
        /// <summary>
        /// Held as an ExtensibleEnum of the private SurfaceType and compared directly with that
        /// enum's values.
        /// </summary>
        private ExtensibleEnum<FacePinReferenceInfo.SurfaceType> surfType;
        private OblaLio.Geometry.Direction? direction;
        private double? radius;
        private enum SurfaceType
        {
            Plane,
            Sphere,
            Torus,
            Cylinder,
            Cone,
            Nurbs,
            Procedural
        }
    }
    [System.Serializable]
    public class SegmentPinReferenceInfo : IPinReferenceInfo
    {
        /// <summary>
        /// Fraction along the curve passed to EvalProportion; readonly, so an instance keeps the
        /// same proportion for its lifetime.
        /// </summary>
        private readonly double proportion;
        public SegmentPinReferenceInfo()
        {
        }
        public SegmentPinReferenceInfo(double param)
        {
            this.proportion = param;
        }
        public double Proportion { get { return this.proportion; } }
        OblaLio.Geometry.Point3D? IPinReferenceInfo.CalculatePoint(System.Collections.Generic.ICollection<IEvaluation> references, OblaLio.Geometry.Point3D? originalLocation)
        {
            IEvaluation evaluation;
            if (!CollectionHelper.TryGetSingleMember<IEvaluation>(references, out evaluation))
            {
                return null;
            }
            OblaLio.Geometry.ITrimmedCurve trimmedCurve;
            INominalEdge nominalEdge = evaluation as INominalEdge;
            // An edge becomes a trimmed curve under the identity matrix and is reversed when the
            // modeler edge is reversed, so the proportion is taken along the edge's own direction
            // rather than its curve's.
            if (nominalEdge != null)
            {
                OblaLio.Modeler.IEdge modelerEdge = nominalEdge.ModelerEdge;
                trimmedCurve = OblaLio.Geometry.TrimmedCurve.Create(modelerEdge, OblaLio.Geometry.Matrix.Identity);
                if (modelerEdge.IsReversed)
                {
                    trimmedCurve = OblaLio.Geometry.TrimmedCurve.ReverseTrimmedCurve(trimmedCurve);
                }
                return new OblaLio.Geometry.Point3D?(trimmedCurve.EvalProportion(this.proportion).Point);
            }
            // Anything that is neither an edge nor a segment, or a segment without a trimmed
            // curve, gives null.
            ISegment segment = evaluation as ISegment;
            if (segment == null)
            {
                return null;
            }
            if (!segment.TryGetTrimmedCurve(out trimmedCurve))
            {
                return null;
            }
            return new OblaLio.Geometry.Point3D?(trimmedCurve.EvalProportion(this.proportion).Point);
        }
    }
}
