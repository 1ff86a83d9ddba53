/*
 * Records how one section curve (a sketch curve lying on a body face) is replaced, and turns that
 * into either new face geometry or trimming of faces. The constructor moves the curve, the point
 * mapping and the replacement curves into the master curve's coordinates, so every later
 * calculation works in one space. GetReplacement handles a non-uniform scale through a temporary
 * modeler sheet. Otherwise it works out which way the face points and calls GetReplacementSurface,
 * which picks a surface by the original surface type and the new curve type, or returns a rigid
 * transform instead. TrimFaces handles replacements that only shorten or lengthen the original
 * curve: it splits the face, deletes faces on removed segments and extends edges for added ones.
 * ChangeFunction returns an existing change for the same master face or builds a new one.
 */
using OblaLio.Modeler;
using OblaLio.Section;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;
using MGeom = OblaLio.Geometry;
using static OblaLio.Collections.CollectionHelper;
using static OblaLio.Geometry.GeometryComparisonHelper;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Geometry read from masterCurve, and the values passed to the constructor after conversion,
    /// are all in master-curve coordinates.
    /// </summary>
    class SectionChange : IBodyChange
    {
        /// <summary>
        /// Replacement curves for the section. TrimFaces deletes the face when this is empty;
        /// GetReplacement and GetReplacementSurface only compute a surface when it holds exactly
        /// one curve.
        /// </summary>
        ICollection<MGeom.ITrimmedCurve> newSectionCurves;
        public INominalBody Body
        {
            // The body is reached through the parent of the master curve, not through an
            // occurrence.
            get { return masterCurve.Parent.Body; }
        }

        public ICollection<INominalFace> AffectedFaces
        {
            // Only the master curve's face is reported, as a one-element collection.
            get { return Collections.CollectionHelper.Collection(masterCurve.Face); }
        }

        /// <summary>
        /// Inverse of the occurrence's TransformFromMaster, or identity for a plain curve.
        /// TrimFaces applies its inverse to map section-space points back toward the start and end
        /// faces.
        /// </summary>
        public MGeom.Matrix transformToMaster;
        /// <summary>
        /// This function calculates the replacement surface for the section face.
        /// </summary>
        /// <returns>The replacement surface, if there is a suitable calculation.</returns>
        public ICollection<NominalFaceGeometry> GetReplacement(out MGeom.Matrix transform, out bool trimmedOrDeleted)
        {
            if (masterCurve.Face.IsDeleted)
            {
                trimmedOrDeleted = false;
                transform = null;
                return Collections.EmptyCollection<NominalFaceGeometry>.Default;
            }
            MGeom.ITrimmedCurve replacementCurve;
            // TryGetSingleMember fails for zero or for several curves, so both cases are reported
            // as trimming or deletion.
            if (!NewSectionCurves.TryGetSingleMember(out replacementCurve) ||
                replacementCurve.CoincidentForms(originalSectionCurve))
            {
                trimmedOrDeleted = true;
                transform = null;
                return Collections.EmptyCollection<NominalFaceGeometry>.Default;
            }
            MGeom.ISurface newSurface = null;
            // Under a non-uniform scale the face surface is copied onto a temporary sheet in a new
            // model and scaled there, and the first face of that sheet supplies the new surface.
            // ACIS builds the sheet from the surface alone; the other modeler also gets the face's
            // UV box. If no face comes out, control falls through to the general path below.
            if (pointMapping is MGeom.NonUniformScale scale)
            {
                transform = null;
                trimmedOrDeleted = false;
                using (new SetPartition(Partition.Instance))
                {
                    Modeler.IFace face = masterCurve.Face.ModelerFace;
                    Modeler.IModel model = DefaultModeler.Modeler.CreateModel();
                    Modeler.ISolidBody body = DefaultModeler.IsAcis ? model.CreateSheet(face.Surface) : model.CreateSheet(face.Surface, face.BoxUV);
                    body.Scale(scale, null);
                    foreach (Modeler.IFace candidateFace in body.Faces)
                    {
                        newSurface = candidateFace.Surface;
                        break;
                    }
                }
                // Orientation is kept from the original face, and points are mapped by the same
                // scale.
                if (newSurface != null)
                    return Collections.CollectionHelper.Create(
                        new NominalFaceGeometry(masterCurve.Face, newSurface, masterCurve.Face.ModelerFace.IsReversed,
                                                (MGeom.Point3D p) => scale * p));
            }

            // Stays zero when either curve is periodic; branches of GetReplacementSurface that
            // test IsZero then keep the original face orientation.
            MGeom.Direction faceOutwards = MGeom.Direction.Zero;
            if (!MGeom.TrimmedCurve.IsPeriodic(originalSectionCurve) && !MGeom.TrimmedCurve.IsPeriodic(replacementCurve))
            {
                bool reversed = masterCurve.Face.ModelerFace.IsReversed;
                MGeom.Point3D origPtStart = originalSectionCurve.StartPoint;
                MGeom.Point3D origPtEnd = originalSectionCurve.EndPoint;
                Modeler.IFace modelerFace = masterCurve.Face.ModelerFace;
                // Normals at the two ends are summed. If they are opposite the sum is zero, so the
                // normal at the curve's midpoint is used instead.
                MGeom.Direction facenormal = (modelerFace.ProjectPointToSurface(origPtStart).Normal + modelerFace.ProjectPointToSurface(origPtEnd).Normal).Direction;
                if (facenormal.IsZero)
                    facenormal = modelerFace.ProjectPointToSurface(originalSectionCurve.MidPoint).Normal;
                // Flipped for a reversed modeler face, so the direction follows the side the face
                // presents rather than the raw surface normal.
                faceOutwards = reversed ? -facenormal : facenormal;
            }

            bool newSurfaceReversed;
            // transform may come back set while newSurface is null; that transform is passed to
            // the caller along with the empty collection.
            newSurface = GetReplacementSurface(faceOutwards, out transform, out newSurfaceReversed);
            trimmedOrDeleted = false;
            if (newSurface == null)
                return Collections.EmptyCollection<NominalFaceGeometry>.Default;
            return Collections.CollectionHelper.Create(
                new NominalFaceGeometry(masterCurve.Face, newSurface, newSurfaceReversed, (MGeom.Point3D p) => pointMapping.Map(p)));
        }
        /// <summary>
        /// Held in master coordinates after the constructor. Tested in GetReplacement for
        /// NonUniformScale and in GetReplacementSurface for Matrix.
        /// </summary>
        private readonly MGeom.IGeometryMapping pointMapping;
        public MGeom.IGeometryMapping PointMapping { get { return pointMapping; } }
        public ICollection<MGeom.ITrimmedCurve> NewSectionCurves
        {
            get { return newSectionCurves; }
            set { newSectionCurves = value; }
        }
        /// <summary>
        /// Either the curve passed in or the master of an occurrence; ChangeFunction matches
        /// existing changes by this curve's face.
        /// </summary>
        public ISectionCurve masterCurve;

        /// <summary>
        /// Faces found from the start and end curves; TrimFaces looks for split points where their
        /// section cuts cross the section face.
        /// </summary>
        public IEnumerable<INominalFace> StartFaces;
        public IEnumerable<INominalFace> EndFaces;
        public MGeom.ITrimmedCurve originalSectionCurve;
        /// <summary>
        /// Normal of the section plane; GetReplacementSurface uses it as the profile plane
        /// direction.
        /// </summary>
        public MGeom.Direction DirZ;

        /// <summary>
        /// For an occurrence, both the mapping and each replacement curve are transformed by the
        /// inverse of TransformFromMaster, so they line up with originalSectionCurve and DirZ,
        /// which are read from the master. The parameter pointMapping is reassigned before it is
        /// stored, so the field always holds the converted mapping.
        /// </summary>
        public SectionChange(ISketchCurve sectionCurve, MGeom.IGeometryMapping pointMapping, ICollection<MGeom.ITrimmedCurve> replacementCurves,
                             IEnumerable<INominalFace> startFaces, IEnumerable<INominalFace> endFaces)
        {
            MGeom.Matrix transToMaster;
            if (sectionCurve is ISketchCurveOcc occCurve)
            {
                this.masterCurve = (ISectionCurve)occCurve.Master;
                transToMaster = occCurve.TransformFromMaster.Inverse;
                // A null mapping stays null.
                pointMapping = pointMapping == null?null:pointMapping.CreateTransformedCopy(transToMaster);
                replacementCurves = Collections.CollectionHelper.ConvertAll(replacementCurves, c => MGeom.TrimmedCurve.Create(c, transToMaster));
            }
            else
            {
                this.masterCurve = (ISectionCurve)sectionCurve;
                transToMaster = MGeom.Matrix.Identity;
            }
            this.transformToMaster = transToMaster;

            this.NewSectionCurves = replacementCurves;
            this.originalSectionCurve = masterCurve.TrimmedCurve;
            DirZ = masterCurve.Parent.Plane.DirZ;
            this.StartFaces = startFaces;
            this.EndFaces = endFaces;

            this.pointMapping = pointMapping;
        }
        /// <summary>
        /// Returns a surface with its orientation flag, or null. Null with transformOut set means
        /// the face should be moved rigidly; null with transformOut still null means no replacement
        /// was found. Branches are tried in order, and the first that applies wins: frame
        /// transform, cylinder to torus, revolution about the original axis, line cases, circle
        /// cases, matrix mapping, ruled surface.
        /// </summary>
        private MGeom.ISurface GetReplacementSurface(MGeom.Direction faceOutwards, out MGeom.Matrix transformOut, out bool newSurfaceReversed)
        {
            MGeom.Direction dirProfilePlane = DirZ;
            Modeler.IFace oldFace = masterCurve.Face.ModelerFace;

            // Most replacement surfaces will not be oriented
            newSurfaceReversed = masterCurve.Face.ModelerFace.IsReversed;

            transformOut = null;

            // Same guards as GetReplacement: exactly one new curve whose form differs from the
            // original.
            if (!NewSectionCurves.TryGetSingleMember(out var newSectionCurveSingle))
                return null;
            MGeom.ICurve newSectionCurve = newSectionCurveSingle.Curve;

            MGeom.ITrimmedCurve originalSectionTrimmed = originalSectionCurve;

            MGeom.ICurve originalSectionCurveObject = originalSectionTrimmed.Curve;
            if (newSectionCurve.CoincidentForms(originalSectionCurveObject))
                return null;

            MGeom.ISurface originalSurface = oldFace.Surface;

            // Set from whichever of cylinder, cone or torus the original surface is; a surface is
            // at most one of these.
            MGeom.ILine originalAxisLine = null;

            MGeom.ICylinder cylinder = originalSurface as MGeom.ICylinder;
            if (cylinder != null)
                originalAxisLine = cylinder.Axis;

            MGeom.ICone cone = originalSurface as MGeom.ICone;
            if (cone != null)
                originalAxisLine = cone.Axis;

            MGeom.ITorus torus = originalSurface as MGeom.ITorus;
            if (torus != null)
                originalAxisLine = torus.Axis;

            MGeom.ISphere originalSphere = originalSurface as MGeom.ISphere;

            MGeom.ILine newSectionLine = newSectionCurve as MGeom.ILine;
            MGeom.ICircle newSectionCircle = newSectionCurve as MGeom.ICircle;
            MGeom.ILine origSectionLine = originalSectionCurveObject as MGeom.ILine;

            // Non-null only when a frame-to-frame matrix maps the old curve exactly onto the new
            // one.
            MGeom.Matrix transViaFrames = GetCurveFrameTransform(originalSectionCurveObject, newSectionCurve);

            // Frame-based transform for cylinders and cones.
            if (transViaFrames != null)
            {
                // Cones and cylinders are then moved rigidly by that matrix instead of getting a
                // new surface; other surface types ignore it here.
                if (originalSurface is MGeom.ICone || originalSurface is MGeom.ICylinder)
                {
                    transformOut = transViaFrames;
                    return null;
                }
            }

            // With the cylinder axis lying parallel to the profile plane and a circular new
            // section, the result is a torus that follows the circle.
            if (cylinder != null && newSectionCircle != null)
            {
                if (cylinder.Axis.Direction.IsPerpendicularTo(dirProfilePlane))
                {
                    // +1 when the new section's midpoint lies on the same side of its circle
                    // centre as the original midpoint lies of the cylinder origin, otherwise -1.
                    int upperLower = MGeom.Vector.Dot(newSectionCurveSingle.MidPoint - newSectionCircle.Origin, originalSectionTrimmed.MidPoint - cylinder.Origin) > 0 ? 1 : -1;
                    // Signed height of the cylinder axis above the circle's plane along DirZ; asin
                    // of its ratio to the radius gives the tilt of the tube. Example: height 0,
                    // circle radius 10, cylinder radius 2, upperLower 1 gives angle 0, major
                    // radius 10 - 1*1*2 = 8, minor radius 2, centred on the circle origin.
                    double deltOfAxis = MGeom.Vector.Dot(dirProfilePlane, cylinder.Axis.Origin - newSectionCircle.Origin);
                    double angOfAxis = MGeom.AngleHelper.Asin(System.Math.Abs(deltOfAxis / cylinder.Radius));
                    return new MGeom.Torus(newSectionCircle.Origin + deltOfAxis * dirProfilePlane,
                               newSectionCircle.DirX, newSectionCircle.DirY,
                               newSectionCircle.Radius - upperLower * System.Math.Cos(angOfAxis) * cylinder.Radius,
                               cylinder.Radius);
                }
            }
            if (originalAxisLine != null)
            {
                // Used when the original axis is not along the profile normal; for a torus only
                // when the new section is a line.
                if (!originalAxisLine.Direction.IsParallelTo(dirProfilePlane))
                {
                    if (torus == null || newSectionLine != null)
                    {
                        // Only the end points of the new curve are revolved about the original
                        // axis. Equal distances from the axis give a cylinder of that radius;
                        // otherwise a cone.
                        MGeom.Point3D startPoint = newSectionCurveSingle.StartPoint;
                        MGeom.Point3D endPoint = newSectionCurveSingle.EndPoint;
                        double firstRadCyl = MGeom.Vector.Cross(startPoint - originalAxisLine.Origin, originalAxisLine.Direction).Magnitude;
                        double secRadCyl = MGeom.Vector.Cross(endPoint - originalAxisLine.Origin, originalAxisLine.Direction).Magnitude;
                        if (MGeom.Accuracy.EqualLengths(firstRadCyl, secRadCyl))
                            return new MGeom.Cylinder(originalAxisLine.Origin, originalAxisLine.Direction, firstRadCyl);
                        double deltaVecOnAxis = MGeom.Vector.Dot(endPoint - startPoint, originalAxisLine.Direction);
                        // Half angle from the radius change over the axial distance. Example:
                        // radii 1 and 2 with axial distance 1 gives atan2(1, 1) = 45 degrees.
                        double angOnCone = System.Math.Atan2(System.Math.Abs(secRadCyl - firstRadCyl), System.Math.Abs(deltaVecOnAxis));
                        // The cone starts at the projection of the end with the smaller radius,
                        // and the angle's sign follows the axial direction from that end to the
                        // other. Example: start radius 1, end radius 2, deltaVecOnAxis 1 gives a
                        // cone at the start's projection with +45 degrees.
                        return 
                            secRadCyl > firstRadCyl 
                            ? new MGeom.Cone(originalAxisLine.ProjectPoint(startPoint).Point, originalAxisLine.Direction, firstRadCyl, deltaVecOnAxis > 0 ? angOnCone : -angOnCone)
                            : new MGeom.Cone(originalAxisLine.ProjectPoint(endPoint).Point, originalAxisLine.Direction, secRadCyl, deltaVecOnAxis < 0 ? angOnCone : -angOnCone);
                    }
                }
            }

            if (newSectionLine != null)
            {
                MGeom.Direction dirNewSectionLine = newSectionLine.Direction;
                // A planar face cut by a new line is never given a new surface. GetPlaneTransform
                // supplies a rigid move, or nothing when the lines are skew.
                if (originalSurface is MGeom.IPlane)
                {
                    MGeom.Matrix transPlanarFace = GetPlaneTransform(origSectionLine, newSectionLine);
                    if (transPlanarFace != null)
                    {
                        transformOut = transPlanarFace;
                        return null;
                    }
                    return null;
                }

                if (torus == null)
                {
                    // Plane containing the new line and the profile normal; its normal is line
                    // direction cross DirZ.
                    MGeom.Direction normal = MGeom.Vector.Cross(dirNewSectionLine, dirProfilePlane).Direction; ;
                    // The flag is only changed when the outward direction is known, and is set
                    // when the plane normal opposes it.
                    if(!faceOutwards.IsZero)
                        newSurfaceReversed = MGeom.Vector.Dot(normal,faceOutwards) < 0;
                    return new MGeom.Plane(newSectionLine.Origin, normal);

                }

                // Torus cut by a new line: a cylinder of the torus minor radius along the line,
                // shifted by the offset from the original section midpoint to the torus core
                // circle, so the new axis keeps the tube centre's offset.
                MGeom.Point3D midPoint = originalSectionTrimmed.MidPoint;
                MGeom.Vector delta = torus.Circle.ProjectPoint(midPoint).Point - midPoint;
                MGeom.ICylinder newCylinder = new MGeom.Cylinder(newSectionLine.Origin + delta, newSectionLine.Direction, torus.MinorRadius);
                MGeom.Direction originalNormal = FaceGeometry.Normal(oldFace, originalSectionTrimmed.MidPoint);
                // Reversed when the new cylinder's normal at the new midpoint opposes the old face
                // normal at the old midpoint.
                newSurfaceReversed = MGeom.Vector.Dot(newCylinder.ProjectPoint(newSectionCurveSingle.MidPoint).Normal, originalNormal) < 0;
                return newCylinder;
            }

            // A circular new section keeps the original surface type where possible. At most one
            // of the four cases below applies, since the original surface has one type.
            if (newSectionCircle != null)
            {
                MGeom.Direction normal = FaceGeometry.Normal(oldFace, originalSectionTrimmed.MidPoint);
                MGeom.ISurface originalFrameSurface = null;
                if (cone != null)
                {
                    // Cone keeps the original axes and half angle but is placed at the new circle
                    // with its radius.
                    originalFrameSurface = new MGeom.Cone(newSectionCircle.Origin, cone.DirX, cone.DirY, newSectionCircle.Radius, cone.HalfAngle  );
                }

                if (cylinder != null)
                {
                    originalFrameSurface = new MGeom.Cylinder(newSectionCircle.Origin, cylinder.DirX, cylinder.DirY, newSectionCircle.Radius);
                }

                if (originalSphere != null)
                {

                    // The sphere centre is projected onto the circle's plane. The new radius is
                    // sqrt(rc^2 + d^2), with d the centre-to-plane distance, and the centre is
                    // shifted by the offset from that projection to the circle origin. Example:
                    // circle radius 3 at distance 4 gives radius 5.
                    MGeom.Point3D newsphereOrigin = newSectionCircle.Plane.ProjectPoint(originalSphere.Origin).Point;
                    double radiusdssq = System.Math.Sqrt(newSectionCircle.Radius * newSectionCircle.Radius + (newsphereOrigin - originalSphere.Origin).MagnitudeSquared);
                    originalFrameSurface = new MGeom.Sphere(originalSphere.Origin + (newSectionCircle.Origin - newsphereOrigin), originalSphere.DirX, originalSphere.DirY, radiusdssq);
                }

                if (torus != null)
                {
                    MGeom.Point3D tourGeomOrigin = newSectionCircle.Origin;
                    // With the torus axis parallel to the profile plane, the new torus keeps that
                    // axis. Its major radius is the circle origin's distance from the axis and its
                    // minor radius is the new circle's radius.
                    if (torus.Axis.Direction.IsPerpendicularTo(dirProfilePlane))
                    {
                        double radiusTor = MGeom.Vector.Cross(torus.Axis.Direction, tourGeomOrigin - torus.Axis.Origin).Magnitude ;
                                                
                        originalFrameSurface = new MGeom.Torus(torus.Axis.ProjectPoint(tourGeomOrigin).Point, torus.Axis.Direction, radiusTor, newSectionCircle.Radius );
                    }
                    else
                    {
                        // Otherwise the same construction as the cylinder case is used, with the
                        // torus minor radius as tube radius. The side sign compares the new
                        // midpoint's offset from its circle centre with the original midpoint's
                        // offset from the torus core circle.
                        MGeom.Point3D midPointOfProfile = originalSectionTrimmed.MidPoint;
                        int upperLower = MGeom.Vector.Dot(newSectionCurveSingle.MidPoint - newSectionCircle.Origin, midPointOfProfile - torus.Circle.ProjectPoint(midPointOfProfile).Point) > 0 ? 1 : -1;
                        double deltOfAxis = MGeom.Vector.Dot(dirProfilePlane, torus.Origin - newSectionCircle.Origin);
                        double angOfAxis = MGeom.AngleHelper.Asin(System.Math.Abs(deltOfAxis / torus.MinorRadius));
                        originalFrameSurface = new MGeom.Torus(newSectionCircle.Origin + deltOfAxis * dirProfilePlane,
                                   newSectionCircle.DirX, newSectionCircle.DirY,
                                   newSectionCircle.Radius - upperLower * System.Math.Cos(angOfAxis) * torus.MinorRadius,
                                   torus.MinorRadius);
                    }
                }

                if (originalFrameSurface != null)
                {
                    // Orientation is found by comparing the new surface normal at the new midpoint
                    // with the old face normal at the old midpoint.
                    newSurfaceReversed = MGeom.Vector.Dot(originalFrameSurface.ProjectPoint(newSectionCurveSingle.MidPoint).Normal, normal) < 0;
                    return originalFrameSurface;
                }

                // Circle on any other surface type gives a cylinder through the circle. Its
                // orientation comes from the start-to-midpoint chord against faceOutwards when
                // known, else it keeps the original orientation.
                if (!faceOutwards.IsZero)
                    newSurfaceReversed = MGeom.Vector.Dot(newSectionCurveSingle.MidPoint - newSectionCurveSingle.StartPoint, faceOutwards) < 0;
                return new MGeom.Cylinder(newSectionCircle.Origin, newSectionCircle.DirX, newSectionCircle.DirY, newSectionCircle.Radius);
            }

            // A rigid matrix mapping moves the face unchanged.
            MGeom.Matrix transform = PointMapping as MGeom.Matrix;
            if (transform != null)
            {
                transformOut = transform;
                return null;
            }

            MGeom.IPlane profilePlane;
            // A planar new curve gets a surface ruled along its plane's normal; whatever
            // TryCreateRuledSurface puts in its out parameter is returned.
            if(MGeom.TrimmedCurve.IsPlanarSet(new Collections.Set<MGeom.ITrimmedCurve>() { newSectionCurveSingle }, out profilePlane)){
                Modeler.GeometryHelper.TryCreateRuledSurface(newSectionCurveSingle, profilePlane.DirZ.UnitVector, out var ruled);
                return ruled;
            }

            return null;
        }

        /// <summary>
        /// Both curves must expose a frame. The frame-to-frame matrix is kept only if the old
        /// curve, transformed by it, has the same form as the new curve, so for example circles of
        /// different radius give null.
        /// </summary>
        private static MGeom.Matrix GetCurveFrameTransform(MGeom.ICurve oldCurve, MGeom.ICurve newCurve)
        {
            if (oldCurve is MGeom.IHasFrame oldCurveFraom && newCurve is MGeom.IHasFrame newCurveFrame)
            {
                MGeom.Matrix retTrans = MGeom.Matrix.CreateTransformFromFrameToFrame(oldCurveFraom.Frame, newCurveFrame.Frame);
                if (oldCurve.CreateTransformedCopy(retTrans).CoincidentForms(newCurve)) 
                    return retTrans;
            }
            return null;
        }

        /// <summary>
        /// Parallel lines give a translation between their origins. Crossing lines give a rotation
        /// about the intersection point, and skew lines give null.
        /// </summary>
        private static MGeom.Matrix GetPlaneTransform(MGeom.ILine oldSectionLine, MGeom.ILine newSectionLine)
        {
            MGeom.Direction dirNewSectionLine = newSectionLine.Direction;
            if (dirNewSectionLine.IsParallelTo(oldSectionLine.Direction))
                return MGeom.Matrix.CreateTranslation(newSectionLine.Origin - oldSectionLine.Origin);

            MGeom.Point3D postIntersect;
            if (MGeom.CurvesHelper.TryIntersectLines(newSectionLine, oldSectionLine, out postIntersect) == MGeom.LineIntersection.OK)
            {
                // Axis perpendicular to both lines; the angle is atan2 of sine and cosine in the
                // plane of the lines. Example: old along X, new along Y gives axis Z, Z cross X =
                // Y, atan2(1, 0) = 90 degrees.
                MGeom.Direction axis = MGeom.Vector.Cross(oldSectionLine.Direction, dirNewSectionLine).Direction;
                double ang = System.Math.Atan2(
                                MGeom.Vector.Dot(MGeom.Vector.Cross(axis, oldSectionLine.Direction).Direction, newSectionLine.Direction),
                                MGeom.Vector.Dot(oldSectionLine.Direction, newSectionLine.Direction));
                return MGeom.Matrix.CreateRotationAboutAxis(new MGeom.Line(postIntersect, axis), ang);
            }
            return null;
        }

        /// <summary>
        /// Returns false when the curve is deleted, when a single replacement differs in form, or
        /// when the change is not a simple add or remove of intervals. True means the faces were
        /// handled, including the cases of deleting the whole face and of a replacement identical
        /// to the original.
        /// </summary>
        public bool TrimFaces()
        {
            if (masterCurve.IsDeleted)
                return false;
            if (newSectionCurves.Count == 0)
            {
                Commands.DeleteHelper.DeleteObjects(Collections.CollectionHelper.Create<IEvaluation>(masterCurve.Face));
                return true;
            }

            MGeom.ITrimmedCurve original = ((ISketchCurve)masterCurve).TrimmedCurve;
            MGeom.ITrimmedCurve replacement = null;
            newSectionCurves.TryGetSingleMember(out replacement);
            if (NewSectionCurves.Count == 1)
            {
                // A single replacement must lie on the same underlying curve; an identical extent
                // needs no work.
                if (!replacement.CoincidentForms(original))
                    return false;
                if (MGeom.TrimmedCurve.AreCoincident(replacement, original))
                    return true;
            }

            MGeom.IntervalSet added;
            MGeom.IntervalSet subtracted;
            // added and subtracted are parameter intervals of the original curve gained and lost
            // by the new curves.
            if (!MGeom.TrimHelper.TryGetSimpleChange(original, NewSectionCurves, out added, out subtracted))
                return false;

            ICollection<MGeom.Point3D> splitPoints;
            // Removed stretches become curve segments; their end points, other than the curve's
            // own ends, become candidate split points.
            IEnumerable<MGeom.ITrimmedCurve> removedSegments = GetRemovedFaceSegments(masterCurve, subtracted, out splitPoints);


            List<Collections.Pair<MGeom.Point3D, MGeom.IHasSurface>> markers = new List<Collections.Pair<MGeom.Point3D, MGeom.IHasSurface>>();

            PlanarSection section = null;
            INominalBody curBody = null;
            ICollection<INominalFace> additionalSplitFaces;
            // Each start and end face is replaced by its first survivor if it was deleted, and
            // skipped if none remains usable.
            foreach (INominalFace face in Collections.Walk.Over(StartFaces, EndFaces))
            {
                INominalFace curFace = face;
                if (face.IsDeleted)
                {
                    foreach (INominalFace fcsurv in face.Moniker.ResolveSurvivors(face.Context))
                    {
                        curFace = fcsurv;
                        break;
                    }
                }
                if (curFace.IsDeleted)
                    continue;

                // flattenMatr takes section-master coordinates to the face's master coordinates:
                // undo transformToMaster, then apply the inverse of the face occurrence's
                // TransformFromMaster.
                MGeom.Matrix curFaceMat = curFace is INominalFaceOcc faceOcc ? faceOcc.TransformFromMaster.Inverse : MGeom.Matrix.Identity;
                INominalFace curFaceMaster = curFace is INominalFaceOcc ? ((INominalFaceOcc)curFace).Master : curFace;
                MGeom.Matrix flattenMatr = curFaceMat * transformToMaster.Inverse;
                MGeom.IPlane flattenPlane = masterCurve.Parent.Plane.CreateTransformedCopy(flattenMatr);
                INominalBody curbody = curFace.Parent;
                // The planar section is rebuilt only when the body changes between consecutive
                // faces.
                if (curBody != curbody)
                {
                    section = SectionManager.DemandPlanarSection(curFaceMaster.Parent, flattenPlane);
                    curBody = curbody;
                }

                foreach (SectionCut cut in section.GetCuts(curFaceMaster))
                {
                    // Removals go through a modifier from CollectionHelper rather than straight
                    // into splitPoints while it is being enumerated.
                    using (Collections.CollectionModifier<MGeom.Point3D> removedsplits = Collections.CollectionHelper.GetModifier(splitPoints))
                    {
                        foreach (MGeom.Point3D curPoint in splitPoints)
                        {
                            MGeom.Direction edgeNormal = FaceGeometry.Normal(masterCurve.Face.ModelerFace, curPoint);
                            MGeom.Direction cutNormal = FaceGeometry.Normal(curFaceMaster.ModelerFace, flattenMatr * curPoint);
                            // A cut whose face normal is parallel to the section face's normal at
                            // the point gives no marker.
                            bool coplanarcuts = edgeNormal.IsParallelTo(cutNormal);
                            if (!coplanarcuts)
                            {
                                if (cut.Geometry.ContainsPoint(flattenMatr * curPoint))
                                {
                                    removedsplits.Remove(curPoint);
                                    // A matched split point becomes a marker carrying the cutting
                                    // face's surface, brought back into section space by
                                    // flattenMatr.Inverse.
                                    markers.Add(new Collections.Pair<MGeom.Point3D, MGeom.IHasSurface>(curPoint, (((IDesignFace)curFace).ModelerFace).SurfaceCreateTransformedCopy(flattenMatr.Inverse)));
                                }
                            }
                        }
                    }
                }
            }
            // Split points no cut claimed are still split, with no bounding surface.
            foreach (MGeom.Point3D splitPoint in splitPoints)
            {
                markers.Add(new Collections.Pair<MGeom.Point3D, MGeom.IHasSurface>(splitPoint, null));
            }
            if (markers.Count > 0)
                additionalSplitFaces = Nominal.SplitFaceHelper.SplitFaceByCrossSectionPoints(masterCurve.Face, markers, masterCurve.Parent.Plane, null);
            else
                additionalSplitFaces = Collections.CollectionHelper.Create(masterCurve.Face);

            // Maps each face left after splitting to its section cuts in the sketch plane, so
            // segments can be matched to faces.
            Collections.MultiValueDictionary<INominalFace, MGeom.ITrimmedCurve> faceToSection = GetFaceToSectionTable(masterCurve.Parent.Plane, additionalSplitFaces);


            // Removed segments delete their faces first; added intervals then extend edges of the
            // faces that remain.
            foreach (MGeom.ITrimmedCurve removed in removedSegments)
                RemoveFaceSegment(faceToSection, removed);

            foreach (MGeom.Interval interval in added.Intervals)
                AddFaceSegment(faceToSection, interval, masterCurve.TrimmedCurve, masterCurve.Parent.Plane);

            return true;
        }

        /// <summary>
        /// Finds the first face whose section cut contains one end of the added interval. That end
        /// is the start, the other end is the target, and the straight distance between them is the
        /// extension length. The edge meeting the plane at the start is then extended by that
        /// length.
        /// </summary>
        private static void AddFaceSegment(IEnumerable<KeyValuePair<INominalFace, ICollection<MGeom.ITrimmedCurve>>> faceToSection, MGeom.Interval interval, MGeom.ITrimmedCurve originalCurve, MGeom.IPlane plane)
        {
            List<MGeom.Point3D> pts = new List<MGeom.Point3D>() {
                originalCurve.Evaluate(interval.Start).Point,
                originalCurve.Evaluate(interval.End).Point };

            INominalFace ourFace = null;
            MGeom.Point3D startPt = MGeom.Point3D.Origin;
            MGeom.Point3D endPt = MGeom.Point3D.Origin;
            foreach (KeyValuePair<INominalFace, ICollection<MGeom.ITrimmedCurve>> kvp in faceToSection)
            {
                foreach (MGeom.ITrimmedCurve curve in kvp.Value)
                {
                    for (int n = 0; n < 2; n++)
                    {
                        var pt = pts[n];
                        MGeom.ICurveEvaluation projection = (curve).ProjectPoint(pt);
                        // The projection must land on the point itself and within the cut's
                        // interval for the face to match.
                        if (projection.Point == pt)
                        {
                            if (curve.Interval.Contains(projection.Param))
                            {
                                // found our face
                                startPt = pt;
                                endPt = pts[(n + 1) % 2];
                                ourFace = kvp.Key;
                                break;
                            }
                        }
                    }
                    if (ourFace != null)
                        break;
                }
                if (ourFace != null)
                    break;
            }



            if (ourFace == null)
                return;

            double length = (endPt - startPt).Magnitude;
            // Zero-length additions do nothing.
            if (!MGeom.Accuracy.LengthIsPositive(length))
                return;

            INominalEdge edge = GetEdgeAtPoint(ourFace, Collections.Walk.Over(startPt), plane);
            if (edge == null)
                return;

            using (ReusableLabelTracker labelTracker = new ReusableLabelTracker(edge.Parent))
            {
                INominalBody body = edge.Parent;
                bool closed = body.Form.Body.IsClosedBody;
                BodyAppearanceHelper helper = new BodyAppearanceHelper(body);

                MGeom.Point3D pt_0 = edge.ModelerEdge.MidPoint;
                // The edge midpoint is recorded before extending so the ACIS cleanup below can
                // test the old face region.
                bool extended = body.Form.Body.Extend(Collections.CollectionHelper.Create(edge.ModelerEdge), length, null, labelTracker);

                // we need to remove extra face only in ACIS. In Parasolid it will be removed automacly
                if (Modeler.DefaultModeler.IsAcis && extended && length > 0 && (!((IDeleteStateProvider)edge).IsDeleted) && edge.Faces.Count == 1)
                {
                    Modeler.IFace face = Collections.CollectionHelper.GetSingleMember(edge.Faces).ModelerFace;
                    if (!face.ContainsPoint(pt_0))
                    {
                        body.Form.Body.DeleteFaces(Collections.CollectionHelper.Collection(face), labelTracker);
                    }
                }
                // Appearance is reapplied only when the extension changes whether the body is
                // closed.
                if (body.Form.Body.IsClosedBody != closed)
                    helper.Apply(body);
            }
        }

        /// <summary>
        /// Returns the first non-seam edge of the face that the plane meets at one of the given
        /// points, or null.
        /// </summary>
        public static INominalEdge GetEdgeAtPoint(INominalFace ourFace, IEnumerable<MGeom.Point3D> points, MGeom.IPlane plane)
        {
            INominalEdge result = null;
            foreach (INominalEdge edge in ourFace.Edges)
            {
                if (edge.ModelerEdge.Type != Modeler.EdgeType.Seam)
                {
                    MGeom.ITrimmedCurve src2 = MGeom.TrimmedCurve.Create(edge.TrimmedCurve.Curve, edge.TrimmedCurve.Interval);
                    // The intersection uses a fresh trimmed curve built from the edge's curve and
                    // interval.
                    foreach (var point in Modeler.DefaultModeler.Modeler.Intersect(plane, src2))
                    {
                        foreach (MGeom.Point3D p in points)
                        {
                            if (point.Point == p)
                            {
                                result = edge;
                                break;
                            }
                        }
                    }
                    if (result != null)
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// A zero-span interval yields one point and no segment; a longer interval yields a segment
        /// plus its two end points. Points equal to the curve's start or end, or already collected,
        /// are not added. Example: curve over 0..10 with [0,3] subtracted gives segment 0..3 and
        /// split point at 3 only.
        /// </summary>
        private static IEnumerable<MGeom.ITrimmedCurve> GetRemovedFaceSegments(ISketchCurve masterCurve, MGeom.IntervalSet subtracted, out ICollection<MGeom.Point3D> splitPoints)
        {
            splitPoints = new List<MGeom.Point3D>();
            List<MGeom.ITrimmedCurve> retVal = new List<MGeom.ITrimmedCurve>();
            MGeom.Point3D faceStart = masterCurve.TrimmedCurve.StartPoint;
            MGeom.Point3D faceEnd = masterCurve.TrimmedCurve.EndPoint;
            foreach (MGeom.Interval interval in subtracted.Intervals)
            {
                MGeom.Point3D[] pointsToExam;

                if (MGeom.Accuracy.LengthIsZero(interval.Span))
                {
                    pointsToExam = Collections.ArrayHelper.Create(masterCurve.TrimmedCurve.Evaluate(interval.Start).Point);
                }
                else
                {
                    MGeom.ITrimmedCurve removedCurve = MGeom.TrimmedCurve.Create(masterCurve.TrimmedCurve.Curve, interval);
                    pointsToExam = Collections.ArrayHelper.Create(removedCurve.StartPoint, removedCurve.EndPoint);
                    retVal.Add(removedCurve);
                }
                foreach (MGeom.Point3D potentialSplitPoint in pointsToExam)
                {
                    // Point at split is a potential split point
                    if (Collections.CollectionHelper.TestAll(Collections.Walk.Over(splitPoints, faceStart, faceEnd),
                                                         point => point == potentialSplitPoint) == false)
                    {
                        splitPoints.Add(potentialSplitPoint);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// The planar section is reused while consecutive faces share a body; every cut of each
        /// face is added under that face.
        /// </summary>
        private static Collections.MultiValueDictionary<INominalFace, MGeom.ITrimmedCurve> GetFaceToSectionTable(MGeom.IPlane plane, IEnumerable<INominalFace> resultFaces)
        {
            Collections.MultiValueDictionary<INominalFace, MGeom.ITrimmedCurve> retVal = new Collections.MultiValueDictionary<INominalFace, MGeom.ITrimmedCurve>();
            INominalBody currentBody = null;
            PlanarSection currentSection = null;
            foreach (INominalFace newFace in resultFaces)
            {
                INominalBody faceBody = newFace.Parent;
                PlanarSection section;
                if (currentBody == faceBody)
                {
                    section = currentSection;
                }
                else
                {
                    currentSection = section = SectionManager.DemandPlanarSection(faceBody, plane);
                    currentBody = faceBody;
                }
                foreach (SectionCut cut in section.GetCuts(newFace))
                    retVal.Add(newFace, cut.Geometry);
            }
            return retVal;
        }

        /// <summary>
        /// The first face with a cut coincident with the removed curve is deleted from its body and
        /// dropped from the table, so later lookups skip it. No match does nothing.
        /// </summary>
        private static void RemoveFaceSegment(Collections.IMultiValueDictionary<INominalFace, MGeom.ITrimmedCurve> faceToSection, MGeom.ITrimmedCurve curve)
        {
            INominalFace removedFace = null;
            foreach (var item in faceToSection)
            {
                bool found = false;
                foreach (MGeom.ITrimmedCurve candidate in item.Value)
                {
                    if (MGeom.TrimmedCurve.AreCoincident(curve, candidate))
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    removedFace = item.Key;
                    break;
                }
            }
            if (removedFace != null)
            {
                removedFace.Parent.DeleteFaces(Collections.CollectionHelper.Collection(removedFace));
                faceToSection.RemoveKey(removedFace);
            }
        }

        /// <summary>
        /// Returns null for curves that are not section curves. A SectionChange already recorded
        /// for the same master face is returned as it is, without the new values. Otherwise a new
        /// change is built with the faces found from the start and end curves.
        /// </summary>
        public static IBodyChange ChangeFunction(
            ISketchCurve curve,
            ICollection<IBodyChange> currentChanges,
            ICollection<MGeom.ITrimmedCurve> values,
            MGeom.IGeometryMapping pointMapping,
            IEnumerable<ISketchCurve> startCurves,
            IEnumerable<ISketchCurve> endCurves)
        {
            ISectionCurve sectionCurve = curve as ISectionCurve;
            if (sectionCurve == null)
                return null;
            INominalFace masterFace = Occurrence.GetMaster(sectionCurve.Face);
            IBodyChange change = Collections.Walk.Filter(currentChanges, c => c is SectionChange && ((SectionChange)c).masterCurve.Face == masterFace).FirstOrDefault();
            if (change == null)
            {
                IEnumerable<INominalFace> startfaces = SectionHelper.GetFacesFromCurves(startCurves);
                IEnumerable<INominalFace> endfaces = SectionHelper.GetFacesFromCurves(endCurves);
                return new SectionChange(sectionCurve, pointMapping, values, startfaces, endfaces);
            }
            return change;
        }
    }
}
