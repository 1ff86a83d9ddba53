/*
 * Describes one sheet-metal bend relief as a local frame with a width, a relief depth and a slot
 * depth, plus the width and depth faces that bound its cutout. Find measures an existing relief
 * through ComputeBendReliefParameters, which derives the frame and sizes from two parallel depth
 * walls and a single width face. Punch and Modify rebuild a closed outline in that frame with
 * CreatePunchProfile. Punch then cuts the outline from the sheet body by extrusion and a boolean
 * cut, while Modify replaces the existing relief faces with new planes or a cylinder. The profile
 * list, the face sets and the sizes are shared state: IsWidthFace and IsDepthFace classify faces
 * against the current profile, so the profile has to be rebuilt before faces are reclassified
 * after a model change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// Get the information in terms geometries
    /// </summary>
    public class SheetMetalBendReliefGeometry : ISheetMetalReliefGeometry
    {
        #region ISheetMetalReliefGeometry members
        /// <summary>
        /// Determine if the relief is a corner relief
        /// </summary>
        public bool IsCorner => false;

        /// <summary>
        /// Indicates the location of the relief.
        /// </summary>
        public ReliefLocation Location => location;

        /// <summary>
        /// Get the width of the relief
        /// </summary>
        public double Width => this.width;

        /// <summary>
        /// Get the depth of the relief
        /// </summary>
        public double ReliefDepth => this.reliefDepth;

        /// <summary>
        /// The depth of the slot
        /// </summary>
        public double SlotDepth => this.slotDepth;

        /// <summary>
        /// Get the radius
        /// </summary>
        public double? Radius => this.radius;

        /// <summary>
        /// The frame of bend relief
        /// </summary>
        public Frame Frame => this.frame;

        /// <summary>
        /// The converted add faces. 
        /// It might be the original add faces or the created relief faces.
        /// </summary>
        public ICollection<INominalFace> WidthFaces
        {
            // Returns the internal set itself rather than a copy, so it reflects faces later added
            // or removed by PunchUsingProfile, Modify and the Update methods.
            get { return this.widthFaces; }
        }

        /// <summary>
        /// The depth walls are planar faces whose normals run along Frame.DirX, the two sides of
        /// the slot. Like WidthFaces, this returns the live internal set.
        /// </summary>
        public ICollection<INominalFace> DepthFaces
        {
            get { return this.depthFaces; }
        }

        /// <summary>
        /// Supplied at construction; Find takes it from the measured relief's Type.
        /// </summary>
        public SheetMetalBendReliefType ReliefType
        {
            get { return this.reliefType; }
        }

        public virtual ICollection<INominalFace> GetReliefFaces()
        {
            // Builds a fresh collection of both width and depth faces, so a caller may change it
            // without touching this object's own sets.
            var reliefFaces = new Set<INominalFace>();
            reliefFaces.AddRange(this.widthFaces);
            reliefFaces.AddRange(this.DepthFaces);
            return reliefFaces;
        }

        #endregion

        #region Public

        /// <summary>
        /// Create the bend relief data from the faces of the given relief
        /// </summary>
        /// <param name="from">The bend relief</param>
        /// <returns>The information</returns>
        public static SheetMetalBendReliefGeometry Find(ISheetMetalBendRelief from)
        {
            // A null relief yields null instead of throwing, as does any failure to measure it
            // below.
            if (from is null)
                return null;
            var widthFaces = from.GetFaces(SheetMetalBendReliefFaceType.Width);
            var depthFaces = from.GetFaces(SheetMetalBendReliefFaceType.Depth);
            // Measuring needs exactly one width face and two live depth walls; any other
            // combination makes Find return null.
            if (!ComputeBendReliefParameters(from, widthFaces, depthFaces, out var newWidth, out double depth, out var slotDepth, out var frame))
                return null;

            // Radius stays null and the location Unknown, since neither is measured from the
            // faces.
            return new SheetMetalBendReliefGeometry(frame, widthFaces, depthFaces, newWidth, depth, slotDepth, null, from.Type, ReliefLocation.Unknown);
        }

        #endregion

        #region Private
        /// <summary>
        /// The face across the end of the slot: a plane facing along Frame.DirY for a straight end,
        /// or a cylinder with its axis along Frame.DirZ for a rounded one.
        /// </summary>
        readonly Set<INominalFace> widthFaces = new();
        /// <summary>
        /// The slot's side walls, planar with normals along Frame.DirX.
        /// </summary>
        readonly Set<INominalFace> depthFaces = new();
        /// <summary>
        /// Closed outline rebuilt by CreatePunchProfile. It holds four curves (slot side, width
        /// curve, opposite slot side, closing base) when the slot depth is non-zero, otherwise two
        /// (width curve, closing base). IsWidthFace, IsDepthFace, PunchUsingProfile and Modify all
        /// index it by this layout.
        /// </summary>
        protected List<ITrimmedCurve> profile = new List<ITrimmedCurve>();
        private SheetMetalBendReliefType reliefType;
        /// <summary>
        /// Measured along Frame.DirX; Modify accepts a negative value, which places the relief on
        /// the -X side of the origin.
        /// </summary>
        private double width;
        private double reliefDepth;
        private double slotDepth;
        /// <summary>
        /// Set only through the constructors; Find always passes null.
        /// </summary>
        private double? radius;
        /// <summary>
        /// The origin lies on one depth wall at the base of the slot; DirX points across the slot
        /// toward the other wall, and DirY runs along the slot.
        /// </summary>
        readonly Frame frame;
        readonly ReliefLocation location;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="frame">The frame</param>
        /// <param name="width">The width</param>
        /// <param name="depth">The relief depth</param>
        /// <param name="slotDepth">The slot depth</param>
        /// <param name="radius">The radius</param>
        /// <param name="location">The relief location</param>
        internal SheetMetalBendReliefGeometry(Frame frame, ICollection<INominalFace> widthFaces, ICollection<INominalFace> depthFaces
            , double width, double depth, double slotDepth, double? radius, SheetMetalBendReliefType reliefType, ReliefLocation location)
        {
            // Unlike the public constructor, this one copies the incoming faces into the object's
            // own sets, so later edits to the caller's collections do not affect it.
            this.reliefType = reliefType;
            this.widthFaces.AddRange(widthFaces);
            this.depthFaces.AddRange(depthFaces);
            this.location = location;
            this.frame = frame;
            this.width = width;
            this.reliefDepth = depth;
            this.slotDepth = slotDepth;
            this.radius = radius;
        }

        /// <summary>
        /// The width and depth sets start empty here; they fill only through PunchUsingProfile or
        /// the Update methods.
        /// </summary>
        public SheetMetalBendReliefGeometry(Frame frame, double width, double depth, double slotDepth, double? radius, SheetMetalBendReliefType reliefType, ReliefLocation location)
        {
            this.reliefType = reliefType;
            this.location = location;
            this.frame = frame;
            this.width = width;
            this.reliefDepth = depth;
            this.slotDepth = slotDepth;
            this.radius = radius;
        }

        /// <summary>
        /// Determined if the face is width face.
        /// </summary>
        /// <param name="face">The face</param>
        /// <returns>Whether it is width face</returns>
        private bool IsWidthFace(IFace face)
        {
            // A straight notch end is a plane facing along DirY, and a rounded notch end is a
            // cylinder whose axis lies along DirZ; any other surface is rejected.
            var plane = face.GetSurface<IPlane>();
            if (plane != null)
            {
                if (!plane.DirZ.IsParallelTo(this.Frame.DirY))
                    return false;
            }
            else
            {
                var cyl = face.GetSurface<ICylinder>();
                if (cyl == null)
                    return false;

                if (!cyl.DirZ.IsParallelTo(this.frame.DirZ))
                    return false;
            }

            // With no profile built yet, there is no width curve to compare edges against.
            if (this.profile.Count == 0)
                return false;

            foreach (var e in face.Edges)
            {
                // The width curve is profile[1] in the four-curve layout and profile[0] in the
                // two-curve layout. A face qualifies only if one of its edges coincides with that
                // curve.
                if (GeometryComparisonHelper.CoincidentForms(e, this.profile[this.profile.Count > 2 ? 1 : 0].Curve))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Determined if the face is depth face.
        /// </summary>
        /// <param name="face">The face</param>
        /// <returns>Whether it is depth face</returns>
        private bool IsDepthFace(IFace face)
        {
            var plane = face.GetSurface<IPlane>();
            if (plane == null)
                return false;

            // Depth walls face across the slot, so their normals must lie along DirX.
            if (!plane.DirZ.IsParallelTo(this.Frame.DirX))
                return false;

            // Without slot segments in the profile there is no slot side to match against.
            if (this.profile.Count < 4)
                return false;

            foreach (var e in face.Edges)
            {
                // profile[0] and profile[2] are the two slot sides, p1 to p2 and p3 to p4;
                // matching either one marks the face as a depth wall.
                if (GeometryComparisonHelper.CoincidentForms(e, this.profile[0].Curve))
                    return true;

                if (GeometryComparisonHelper.CoincidentForms(e, this.profile[2].Curve))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Create trim profile for punch
        /// </summary>
        public virtual bool CreatePunchProfile(SheetMetalBendReliefType reliefType)
        {
            // Rebuilds from scratch, because every reader indexes the list by position and stale
            // curves would shift those indices.
            this.profile.Clear();
            var origin = this.Frame.Origin;
            var dirWidth = this.Frame.DirX;
            var dirDepth = this.Frame.DirY;
            var slotDepth = this.slotDepth;
            // Once depth faces exist, both slot sides take the relief depth instead of the stored
            // slot depth, so a new depth set by Modify drives the outline.
            if (this.depthFaces.Count > 0)
                slotDepth = this.reliefDepth;

            //the first line profile on slot
            var p1 = origin;
            // Example with origin (0,0,0), DirX (1,0,0), DirY (0,1,0), slot depth 2 and width 3:
            // p2 is (0,2,0), p3 (3,2,0) and p4 (3,0,0), which gives segments p1-p2, p2-p3, p3-p4
            // and p4-p1.
            var p2 = p1 + dirDepth * slotDepth;
            // A zero slot depth makes p2 equal p1 and p4 equal p3, so both side segments are
            // skipped and only the width curve and the closing segment remain.
            if (!slotDepth.LengthIsZero())
                this.profile.Add(new LineSegment(p1, p2));

            //the second line profile on width
            var p3 = p2 + dirWidth * this.width;
            var line23 = new LineSegment(p2, p3);

            //the third line profile on relief depth
            if (reliefType == SheetMetalBendReliefType.RoundedNotch)
            {
                // The arc's plane normal is DirY crossed with the width direction. If that product
                // vanishes, the method fails instead of building a degenerate arc.
                var normal = Vector.Cross(dirDepth, line23.Direction).Direction;
                if (normal.IsZero)
                    return false;

                // A half circle centred on the midpoint of p2-p3, with radius half the width,
                // takes the place of the straight width edge for a rounded notch.
                this.profile.Add(new Arc(line23.MidPoint, p2, p3, normal));
            }
            else
                this.profile.Add(line23);

            var p4 = p3 - dirDepth * slotDepth;
            if (!slotDepth.LengthIsZero())
                this.profile.Add(new LineSegment(p3, p4));

            // The closing segment lies on the frame's X axis, running from p4 back to the origin.
            this.profile.Add(new LineSegment(p4, p1));

            return true;
        }

        /// <summary>
        /// Punch
        /// </summary>
        /// <param name="reliefPoint">The reliefPoint for punch</param>
        public virtual bool Punch(SheetMetalBendReliefPoint reliefPoint)
        {
            // An invalid relief point is rejected before any model work starts.
            if (!reliefPoint.IsValid())
                return false;

            //find the thick
            var targetNomFace = reliefPoint.SheetFace;
            // The cut depth is the sheet thickness, the magnitude of the nearest thickness offset
            // of the target face. Without such a relationship the punch cannot go ahead.
            var thicknessRelationship = OffsetRelationshipHelper.FindNearestThicknessRelationship(targetNomFace, null, null, null);
            if (thicknessRelationship is null)
                return false;

            var thick = Math.Abs(thicknessRelationship.Offset);

            if (!this.CreatePunchProfile(reliefPoint.BendReliefType))
                return false;

            // Passing null for the side faces skips collecting the cut's side faces.
            return PunchUsingProfile(reliefPoint, targetNomFace, thick, null);
        }

        /// <summary>
        /// Sweeps the current profile into a tool body and cuts it from the target face's body,
        /// then sorts the faces the cut created or changed into depth or width faces. Any failure,
        /// including a cut that splits the body, returns false without committing. When
        /// sideNomFaces is given, the nominal faces of the parent body that correspond to the
        /// tool's faces are added to it.
        /// </summary>
        protected bool PunchUsingProfile(SheetMetalBendReliefPoint reliefPoint, INominalFace targetNomFace, double thickness, Set<INominalFace> sideNomFaces)
        {
            //since we do not want to create any intermediate bodies, we disable the history creation.
            var model = DefaultModeler.Modeler.CreateModel();

            // The sweep path starts on the target face's normal line through the end of the first
            // profile curve, and the line's direction gives the face normal there.
            var normalLine = ((IDesignFace)targetNomFace).ModelerFace.NormalLine(this.profile[0].EndPoint);
            if (normalLine is null)
                return false;
            ITrimmedCurve line;
            if (reliefPoint.IsConvexCorner)
            {
                // At a convex corner, the path runs the relief point's cut depth against the face
                // normal.
                var end = normalLine.Origin - reliefPoint.CutDepth * normalLine.Direction;
                if (reliefPoint.BendFace != null)
                {
                    var c = ((IDesignFace)reliefPoint.BendFace).ModelerFace.GetSurface<ICylinder>();

                    var cylAxis = c.Direction;
                    // When the bend cylinder's axis is not parallel to the normal, the path
                    // follows the axis instead, signed to point against the normal. Its length
                    // stays the cut depth.
                    if (!cylAxis.IsParallelTo(normalLine.Direction))
                    {
                        if (Vector.Dot(normalLine.Direction, c.Direction) > 0)
                            end = normalLine.Origin - reliefPoint.CutDepth * c.Direction;
                        else
                            end = normalLine.Origin + reliefPoint.CutDepth * c.Direction;
                    }
                }

                line = new LineSegment(normalLine.Origin, end);
            }
            else
            {
                // Otherwise the path spans one sheet thickness below the face.
                line = new LineSegment(normalLine.Origin, normalLine.Origin - thickness * normalLine.Direction);
                var targetFace = ((IDesignFace)targetNomFace).ModelerFace;
                // On a planar sheet face, the first boundary edge that crosses the width curve
                // profile[1] identifies a neighbouring face. If that neighbour is a bend, the path
                // is extended above the face so that the tool reaches the bend surface.
                if (targetFace.SurfaceType == SurfaceType.Plane)
                {
                    var profileLine = this.profile[1];
                    IEdge findEdge = null;
                    foreach (var edge in targetFace.Edges)
                    {
                        if (EdgeHelper.IntersectCurves(edge, profileLine, Accuracy.LengthAccuracy).Count > 0)
                        {
                            findEdge = edge;
                            break;
                        }
                    }
                    if (findEdge != null)
                    {
                        var face = EdgeHelper.GetNeighborFace(findEdge, targetFace);
                        if (targetNomFace.Parent.Form.GetDesignFace(face).IsBendFace())
                        {
                            var surfaceEvl = face.ProjectPoint(profileLine.EndPoint);
                            var dot = Math.Abs(Vector.Dot(surfaceEvl.Normal, normalLine.Direction));
                            var distance = Point3D.GetDistanceOfTwoPoints(profileLine.EndPoint, surfaceEvl.Point);
                            // The gap from the width curve's end to the bend is measured along the
                            // bend normal, so it is divided by the cosine between the two normals
                            // to get a distance along the face normal. For example, a gap of 0.5
                            // at a cosine of 0.5 gives 1.0. A zero cosine keeps the raw gap,
                            // avoiding a division by zero.
                            distance = dot.LengthIsZero() ? distance : distance / dot;
                            line = new LineSegment(normalLine.Origin + distance * normalLine.Direction, normalLine.Origin - thickness * normalLine.Direction);
                        }
                    }
                }
            }

            var profiles = new Set<ITrimmedCurve>() { line };
            var isPlanar = false;
            // IsPlanarSet supplies a fallback plane, used only when the profile cannot be trimmed
            // onto the target face's own surface.
            TrimmedCurve.IsPlanarSet(this.profile, out var plane);

            using (var profileBody = model.CreateTrimmedSheet(((IDesignFace)targetNomFace).ModelerFace.Surface, this.profile, Accuracy.LengthAccuracy) ??
                                      model.CreateTrimmedSheet(plane, this.profile, Accuracy.LengthAccuracy))
            {
                if (profileBody is null)
                    return false;
                using (Transaction trans = new Transaction())
                {
                    // Maps faces of the trimmed sheet to the faces they become in the extrusion;
                    // the sheet's first face must have a successor, or the punch fails.
                    var tracker = new CopyTracker(TrackerOptions.PreserveFace);
                    var face = profileBody.Faces.GetFirstMember();

                    var resultBody = model.ExtrudeSketch(profiles, profileBody,
                        tracker, isPlanar, 1e-08, true, null);
                    if (resultBody is null)
                        return false;
                    // If the extrusion returned a new body, the original sheet is disposed at
                    // once.
                    if (!ReferenceEquals(profileBody, resultBody))
                    {
                        //dispose the body that had been replaced
                        ((IDisposable)profileBody).Dispose();
                    }

                    //Record result body information for tracking
                    if (tracker.GetNewFace(face) is null)
                        return false;

                    // The tool's faces are captured before the cut, which may delete or replace
                    // them, because they are needed afterwards to find side faces.
                    var resultBodyFaces = new Set<IFace>(resultBody.Faces);
                    var parentBodyNom = targetNomFace.Parent;
                    // A nominal body for the tool is created under the same parent as the target
                    // body, and it is deleted again if the cut fails.
                    var newBodyNom = NominalBody.Create(parentBodyNom.Parent, resultBody);

                    //for boolean operation tracking
                    CopyTracker toolBodyTracker = new CopyTracker(TrackerOptions.PreserveFace);
                    BodyTracker parentBodyTracker = new BodyTracker(parentBodyNom, newBodyNom);
                    // The compound tracker records face changes on both the tool and the target
                    // body during the cut.
                    CompoundTracker tracker1 = new CompoundTracker(toolBodyTracker, parentBodyTracker);

                    var parentBody = parentBodyNom.Form.Body;
                    var operation = BooleanOperation.Cut;
                    parentBodyTracker.IgnoreToolFaceColor = true;  //ignore inherit the tool face color and will use the original face color

                    var options = new SheetMetalBooleanOptions(operation);
                    // Subtracts the tool from the parent body with sheet-metal boolean options. A
                    // result that leaves separate bodies counts as failure, and the transaction
                    // stays uncommitted.
                    if (parentBody.Boolean(resultBody, operation, 
                        //do not allow the target body is split
                        options, tracker1, null))
                    {
                        //Bool body resulted in multi bodies
                        if (parentBodyTracker.SeparateBodies().Count > 0)
                            return false;

                        // Each created or changed face that has a nominal counterpart is tested
                        // against the current profile, depth test first, and added to the matching
                        // set. Faces that match neither test are ignored.
                        var parentAffectedFaces = new Set<IFace>(parentBodyTracker.CreatedFaces);
                        parentAffectedFaces.AddRange(parentBodyTracker.ChangedFaces);
                        foreach (var face1 in parentAffectedFaces)
                        {
                            var nomFace = parentBodyNom.Form.GetDesignFace(face1);
                            if (nomFace != null)
                            {
                                if (this.IsDepthFace(face1))
                                    this.depthFaces.Add(nomFace);

                                else if (this.IsWidthFace(face1))
                                    this.widthFaces.Add(nomFace);
                            }
                        }
                        if (sideNomFaces != null)
                        {
                            var oldSideFace = new Set<IFace>();
                            // Each original tool face is replaced by the newest face it became on
                            // the parent. A face the tracker does not map is kept only if it has
                            // not been deleted.
                            foreach (var origialSideNomFace in resultBodyFaces)
                            {
                                if (toolBodyTracker.TryGetNewestFace(origialSideNomFace, out var newSideFace))
                                {
                                    oldSideFace.Add(newSideFace);
                                }
                                else
                                {
                                    if (!origialSideNomFace.IsDeleted)
                                        oldSideFace.Add(origialSideNomFace);
                                }
                            }
                            sideNomFaces.AddRange(NominalHelper.GetNominalFaces(parentBodyNom, oldSideFace));
                        }

                        // The transaction is committed only after all face bookkeeping has run.
                        trans.Commit();
                        return true;
                    }
                    else
                    {
                        //reach this line of code if Boolean failed.
                        if (!newBodyNom.IsDeleted)
                            newBodyNom.Delete();

                        //if code go here, it is failed. Don't need to commit transaction.
                    }
                }
            }

            // Every path that reaches this point leaves the transaction uncommitted.
            return false;
        }

        /// <summary>
        /// Get the bad relief result and it might be fixed
        /// </summary>
        public void CheckRoundNotchResult(SheetMetalBendReliefType newReliefType)
        {
            // Only rounded notches are checked; any other type returns at once.
            if (newReliefType != SheetMetalBendReliefType.RoundedNotch)
                return;

            var needFix = false;
            // Only the first width face is examined, and a missing or deleted one ends the check.
            var gotFace = this.widthFaces.TryGetFirstMember(out var widthNomFace);
            if (!gotFace)
                return;

            if (widthNomFace.IsDeleted)
                return;

            var widthModelFace = ((IDesignFace)widthNomFace).ModelerFace;
            var nomBody = widthNomFace.Parent;
            ICollection<IEdgeGeometry> edgeGeometries = new List<IEdgeGeometry>();
            // A sharp edge between the width face and a depth wall means the rounded end does not
            // blend into that wall and needs repair. Edges shared with sheet faces are gathered as
            // edge geometries built from each edge's Reverse curve for the replacement.
            foreach (var edge in widthModelFace.Edges)
            {
                var neigFace = edge.GetNeighborFace(widthModelFace);
                if (neigFace != null)
                {
                    if (this.depthFaces.Contains(nomBody.Form.GetDesignFace(neigFace)) && !edge.IsSmooth)
                        needFix = true;
                    else if (nomBody.Form.GetDesignFace(neigFace).IsSheetFace())
                        edgeGeometries.Add(new EdgeGeometry(edge, edge.Curve.Reverse, edge.IsReversed));
                }
            }

            // A repair needs both a sharp edge to a depth wall and at least one sheet edge to
            // rebuild.
            if (!needFix || edgeGeometries.Count == 0)
            {
                return;
            }
            using (Transaction trans = new Transaction())
            {
                // The width face keeps its own surface and orientation; only the gathered sheet
                // edges receive new geometry.
                var faceGeo = new FaceGeometry(widthModelFace, widthModelFace.Surface, widthModelFace.IsReversed);
                var modelStatus = new ModelerStatus(false);
                var tracker = new BodyTracker(nomBody);
                if (nomBody.Form.Body.ReplaceFaceGeometry(CollectionHelper.Create(new IFaceGeometry[] { faceGeo }), edgeGeometries, null, null, null, tracker, modelStatus))
                {
                    // The modelling change may delete or replace faces, so both sets are
                    // refreshed. The change is committed only if each set still holds a face.
                    this.UpdateWidthFaces();
                    this.UpdateDepthFaces();

                    if (this.widthFaces.Count > 0 && this.depthFaces.Count > 0)
                        trans.Commit();
                }
            }

        }

        /// <summary>
        /// Modify the bend-relief according to the input.
        /// </summary>
        ///<param name="reliefType">
        /// The bend-relief type.
        ///</param>
        /// <param name="newWidth">New width</param>
        /// <param name="newDepth">New depth</param>
        /// <returns>True if succeed. False otherwise</returns>
        public bool Modify(SheetMetalBendReliefType reliefType, double newWidth, double newDepth)
        {
            var dirDepth = this.Frame.DirY;
            // An edit needs exactly one width face and at least one depth wall.
            if (this.widthFaces.Count != 1 || this.depthFaces.Count == 0)
                return false;
            var gotFace = this.widthFaces.TryGetFirstMember(out var widthNomFace);
            if (!gotFace)
                return false;
            if (widthNomFace.IsDeleted)
                return false;

            var nomBody = widthNomFace.Parent;
            // The old sizes are saved so that every failure path can restore them before
            // returning.
            var oldWidth = this.width;
            var oldDepth = this.reliefDepth;
            this.width = newWidth;
            this.reliefDepth = newDepth;
            if (!this.CreatePunchProfile(reliefType))
            {
                this.width = oldWidth;
                this.reliefDepth = oldDepth;
                return false;
            }

            // Because depth faces exist, the profile uses reliefDepth for its slot sides. Zero
            // gives the two-curve layout with the width curve at index 0; otherwise there are four
            // curves with it at index 1.
            var index = reliefDepth.LengthIsZero() ? 0 : 1;
            // A straight chord is built even for a rounded notch, because the cylinder's centre
            // and axis come from it.
            var widthLine = new LineSegment(this.profile[index].StartPoint, this.profile[index].EndPoint);
            var changedFaceGeos = new Set<NominalFaceGeometry>();
            if (reliefType == SheetMetalBendReliefType.RoundedNotch)
            {
                var normal = Vector.Cross(dirDepth, widthLine.Direction).Direction;
                if (normal.IsZero)
                {
                    this.width = oldWidth;
                    this.reliefDepth = oldDepth;
                    return false;
                }
                  
                // The rounded end is a cylinder centred on the chord midpoint with radius half the
                // absolute width; a width of 3 gives a radius of 1.5.
                var cylinder = new Cylinder(widthLine.MidPoint, normal, 0.5 * Math.Abs(this.width));
                var modelFace = ((IDesignFace)widthNomFace).ModelerFace;
                if (!GeometryComparisonHelper.CoincidentForms(cylinder, modelFace))
                {
                    // To pick the new orientation, a probe point is moved from the face midpoint
                    // against its normal by the body's longest bounding-box edge and projected
                    // onto the cylinder. The face is reversed when the cylinder normal there
                    // opposes the old face normal.
                    var box = modelFace.Body.GetBoundingBox(Matrix.Identity);
                    var p1 = modelFace.MidPoint();
                    var n = modelFace.Normal(p1);
                    var p2 = p1 - box.MaxEdgeLength * n;
                    var surfaceEvl = cylinder.ProjectPoint(p2);
                    var newReversed = Vector.Dot(n, surfaceEvl.Normal) < 0;
                    changedFaceGeos.Add(new NominalFaceGeometry(widthNomFace, cylinder, newReversed));
                }
            }
            else
            {
                // A straight notch end becomes a plane through the chord midpoint facing along
                // DirY, and it is replaced only if the current face differs from it.
                var plane = new Plane(widthLine.MidPoint, dirDepth);
                var modelFace = ((IDesignFace)widthNomFace).ModelerFace;
                if (!GeometryComparisonHelper.CoincidentForms(plane, modelFace))
                    changedFaceGeos.Add(new NominalFaceGeometry(widthNomFace, plane, true));
            }

            // The moved wall passes through the far end of the width curve: p3 in the two-curve
            // layout, or the middle of p3-p4 otherwise. Its normal lies along DirX, flipped when
            // the width is negative.
            var anotherPlane = new Plane(this.reliefDepth.LengthIsZero() ? this.profile[1].StartPoint : this.profile[2].MidPoint, this.width < 0 ? -this.Frame.DirX : this.Frame.DirX);
            foreach (var depthNomFace in this.depthFaces)
            {
                if (depthNomFace.IsDeleted)
                    continue;

                var depthPlane = ((IDesignFace)depthNomFace).ModelerFace.GetSurface<IPlane>();

                // The wall containing the frame origin is the fixed side and stays in place. Any
                // other live wall is moved onto the new plane unless it already lies on it.
                if (!depthPlane.ContainsPoint(this.Frame.Origin)
                    && !Plane.Coincident(depthPlane, anotherPlane))
                    changedFaceGeos.Add(new NominalFaceGeometry(depthNomFace, anotherPlane, true));
            }

            if (changedFaceGeos.Count == 0)
            {
                //reset the data to original one
                this.width = oldWidth;
                // When nothing differs from the current geometry, the edit counts as a success and
                // the stored sizes stay unchanged.
                this.reliefDepth = oldDepth;
                return true;
            }

            using Transaction trans = new Transaction();
            var options = new ModificationOptions(false, true, true, true);

            // A failed result or any extra bodies produced by the replacement abandon the edit,
            // leaving it uncommitted, and the old sizes are restored.
            var result = FaceRelationship.ReplaceFaceGeometry(nomBody, options, out var bodies, changedFaceGeos.ToArray());
            if (result.Success && bodies.Count == 0)
            {
                this.UpdateWidthFaces();
                this.UpdateDepthFaces();
                // CheckRoundNotchResult runs inside this transaction and may repair sharp edges
                // before the final check that both face sets are non-empty.
                this.CheckRoundNotchResult(reliefType);

                if (this.widthFaces.Count > 0 && this.depthFaces.Count > 0)
                {
                    trans.Commit();
                    return true;
                }
            }

            //reset the data to original one
            this.width = oldWidth;
            this.reliefDepth = oldDepth;
            return false;
        }

        /// <summary>
        /// Update the depth faces that user input or from previously automatic detecting.
        /// 
        /// Try to make the depth faces valid
        /// </summary>
        public void UpdateDepthFaces()
        {
            // Deleted faces are gathered into a separate list and removed after the loop, so the
            // set is not changed while it is being enumerated.
            var deletedNomFaces = new List<INominalFace>();
            foreach (var nomFace in this.depthFaces)
            {
                if (nomFace.IsDeleted)
                    deletedNomFaces.Add(nomFace);
            }

            this.depthFaces.RemoveRange(deletedNomFaces);

            //find if  there is any subsititued face in the survivors and add it into the list
            foreach (var deletedFace in deletedNomFaces)
            {
                // For each deleted face, only the first survivor that passes the depth test
                // against the current profile takes its place.
                foreach (INominalFace newFace in deletedFace.Survivors)
                {
                    if (this.IsDepthFace(((IDesignFace)newFace).ModelerFace))
                    {
                        this.depthFaces.Add(newFace);
                        break;
                    }
                }
            }

            //find if there is any adjacent faces of width face is adjacent to the depth face. it is therefor an inferred depth face
            foreach (var widthNomFace in this.widthFaces)
            {
                if (widthNomFace.IsDeleted)
                    continue;

                foreach (var adjNomFace in widthNomFace.AdjacentFaces)
                {
                    if (adjNomFace is null || adjNomFace.IsDeleted)
                        continue;

                    if (this.depthFaces.Contains(adjNomFace))
                        continue;

                    // Sheet faces are excluded and only planar faces facing along DirX qualify.
                    // Unlike IsDepthFace, this inference needs no edge to match the profile.
                    if (adjNomFace.IsSheetFace())
                        continue;

                    var plane = ((IDesignFace)adjNomFace).ModelerFace.GetSurface<IPlane>();
                    if (plane is null)
                        continue;

                    if (plane.DirZ.IsParallelTo(this.Frame.DirX))
                        this.depthFaces.Add(adjNomFace);
                }
            }
        }

        /// <summary>
        /// Update the depth faces that user input or from previously automatic detecting.
        /// 
        /// Try to make the depth faces valid
        /// </summary>
        /// <param name="newDepthFaces">User input faces</param>
        public void UpdateDepthFaces(ICollection<INominalFace> newDepthFaces)
        {
            var deletedNomFaces = new List<INominalFace>();
            foreach (var nomFace in this.depthFaces)
            {
                if (nomFace.IsDeleted)
                    deletedNomFaces.Add(nomFace);
            }

            this.depthFaces.RemoveRange(deletedNomFaces);

            //find if  there is any subsititued face in the survivors and add it into the list
            foreach (var deletedFace in deletedNomFaces)
            {
                foreach (INominalFace newFace in deletedFace.Survivors)
                {
                    if (this.IsDepthFace(((IDesignFace)newFace).ModelerFace))
                    {
                        this.depthFaces.Add(newFace);
                        break;
                    }
                }
            }

            //find the face that contains the relief frame origin as the real one. it is the correct depth face
            foreach (var depNomFace in newDepthFaces)
            {
                // Among the supplied faces, only the first whose surface contains the frame origin
                // is added, and the method then stops. If none contains it, nothing is added.
                if (((IDesignFace)depNomFace).ModelerFace.Surface.ContainsPoint(this.Frame.Origin))
                {
                    this.depthFaces.Add(depNomFace);
                    return;
                }
            }
        }

        /// <summary>
        /// Update the width faces that user input or from previously automatic detecting.
        /// 
        /// Try to make the width faces valid
        /// </summary>
        public void UpdateWidthFaces()
        {
            var deletedNomFaces = new List<INominalFace>();
            foreach (var nomFace in this.widthFaces)
            {
                if (nomFace.IsDeleted)
                    deletedNomFaces.Add(nomFace);
            }

            this.widthFaces.RemoveRange(deletedNomFaces);

            //find if  there is any subsititued face in the survivors and add it into the list
            foreach (var deletedFace in deletedNomFaces)
            {
                foreach (INominalFace newFace in deletedFace.Survivors)
                {
                    // Only the first survivor of each deleted face that passes the width test
                    // replaces it.
                    if (this.IsWidthFace(((IDesignFace)newFace).ModelerFace))
                    {
                        this.widthFaces.Add(newFace);
                        break;
                    }
                }
            }

            foreach (var nomFace in this.depthFaces)
            {
                if (nomFace.IsDeleted)
                    continue;

                foreach (var adjNomFace in nomFace.AdjacentFaces)
                {
                    if (adjNomFace is null || adjNomFace.IsDeleted)
                        continue;

                    if (this.widthFaces.Contains(adjNomFace))
                        continue;

                    // For each live depth wall, only the first adjacent face that passes the width
                    // test is added.
                    if (this.IsWidthFace(((IDesignFace)adjNomFace).ModelerFace))
                    {
                        this.widthFaces.Add(adjNomFace);
                        break;
                    }
                }
            }
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Compute the parameters for bend relief.
        /// </summary>
        /// <param name="bendRelief">The relief used to find anchor region</param>
        /// <param name="widthFaces">The width faces of the relief</param>
        /// <param name="depthFaces">The depth faces of the relief</param>
        /// <param name="width">The output of width</param>
        /// <param name="reliefDepth">The output of relief depth</param>
        /// <param name="slotDepth">The output of slot depth</param>
        /// <param name="frame">The output of relief frame</param>
        /// <returns>true if success. false otherwise</returns>
        public static bool ComputeBendReliefParameters(ISheetMetalBendRelief bendRelief, ICollection<INominalFace> widthFaces, ICollection<INominalFace> depthFaces,
            out double width, out double reliefDepth, out double slotDepth, out Frame frame)
        {
            // Failed calls leave every size at -1 and the frame null.
            width = reliefDepth = slotDepth = -1;
            frame = null;
            // Exactly one width face and two depth walls are required.
            if (widthFaces.Count != 1 || depthFaces.Count != 2)
                return false;

            //get the two depth faces
            INominalFace depthNomFace1 = null;
            INominalFace depthNomFace2 = null;
            foreach (var nomFace in depthFaces)
            {
                // Null or deleted entries are skipped; if fewer than two usable walls remain, the
                // method fails.
                if (nomFace is null || nomFace.IsDeleted)
                    continue;

                if (depthNomFace1 is null)
                    depthNomFace1 = nomFace;
                else
                    depthNomFace2 = nomFace;
            }

            if (depthNomFace1 is null || depthNomFace2 is null)
                return false;

            var depthFace1 = ((IDesignFace)depthNomFace1).ModelerFace;
            var depthFace2 = ((IDesignFace)depthNomFace2).ModelerFace;

            //because the two depth faces MUST be planar, we can get normal line directly
            var depthNormalLine = depthFace1.NormalLine();
            var otherNormalLine = depthFace2.NormalLine();
            if (depthNormalLine is null || otherNormalLine is null)
                return false;

            //two walls must be parallel
            if (!depthNormalLine.Direction.IsParallelTo(otherNormalLine.Direction))
                return false;

            //get the plane, line and distance
            var vec = depthFace1.ProjectPointToSurface(otherNormalLine.Origin).Point - otherNormalLine.Origin;
            // The wall separation, found by projecting the second wall's normal-line origin onto
            // the first wall, becomes the width. Walls closer than the squared length tolerance
            // are rejected.
            var distance = vec.Magnitude;
            if (distance < Accuracy.LengthAccuracySquared)
                return false;

            // The rounding digit count follows the length accuracy, so an accuracy of 0.001 rounds
            // the width to 3 decimals.
            var roundingDigits = (int)Math.Log10(1 / Accuracy.LengthAccuracy);
            width = Math.Round(distance, roundingDigits);

            //get the width face
            var widthNomFace = widthFaces.GetFirstMember();
            if (widthNomFace == null || widthNomFace.IsDeleted)
                return false;

            IFace anotherFace = null;
            IPlane anotherFacePlane = null;
            // The first live face next to the width face that is not a depth wall is taken as the
            // sheet face. Its plane is then used to find the wall edges that lie on the sheet
            // surface.
            foreach (var adj in widthNomFace.AdjacentFaces)
            {
                if (!adj.IsDeleted && !depthFaces.Contains(adj))
                {
                    anotherFace = ((IDesignFace)adj).ModelerFace;
                    var anotherFaceNormal = anotherFace.NormalLine();
                    anotherFacePlane = new Plane(anotherFaceNormal.Origin, anotherFaceNormal.Direction);
                    break;
                }
            }

            if (anotherFacePlane is null)
                return false;

            // How the walls touch the sheet face can show that the relief depth is zero; in that
            // case the zero-depth frame is built instead.
            if (IsDepthZero(anotherFace, anotherFacePlane, widthNomFace, depthFace1, depthFace2, out var depthFaceBend, out var depthFaceAnother,
                out var vertexOrigin, out var vertexAnother, out var slotEdge))
            {
                return ComputeZeroDepth(anotherFace, depthFaceBend, depthFaceAnother, vertexOrigin, slotEdge, out reliefDepth, out slotDepth, out frame);
            }

            //determine the anchor edge 
            var result = ComputeReliefDepth(bendRelief, widthNomFace, depthFace1, anotherFacePlane, out var depth1, out var isAnchor1, out var nearVertex1, out var farVertex1);
            if (!result)
                return false;
            // Each wall's edge on the sheet plane gives its depth, and a wall is an anchor when a
            // bend of this relief meets its far end.
            result = ComputeReliefDepth(bendRelief, widthNomFace, depthFace2, anotherFacePlane, out var depth2, out var isAnchor2, out var nearVertex2, out var farVertex2);
            if (!result)
                return false;

            // If both walls or neither wall is an anchor, the shallower one becomes the anchor.
            // Depths 2 and 5 make the first wall the anchor; equal depths make the second wall the
            // anchor.
            if (isAnchor1 == isAnchor2)
            {
                isAnchor1 = depth1 < depth2;
                isAnchor2 = !isAnchor1;
            }

            if (isAnchor1)
            {
                // The anchor wall's depth is the relief depth and the other wall's depth is the
                // slot depth.
                reliefDepth = Math.Round(depth1, roundingDigits);
                slotDepth = Math.Round(depth2, roundingDigits);
                // The origin is the anchor's far vertex projected onto its wall, and X points
                // across to the other wall. The two cross products turn the far-to-near edge
                // direction into a Y axis perpendicular to X, running from the far vertex toward
                // the near one.
                var pos = depthFace1.ProjectPointToSurface(farVertex1.Position).Point;
                vec = depthFace2.ProjectPointToSurface(pos).Point - pos;
                var dirX = vec.Direction;
                var normal = Vector.Cross(dirX, (nearVertex1.Position - farVertex1.Position).Direction).Direction;
                var dir2 = Vector.Cross(normal, dirX).Direction;
                frame = new Frame(pos, dirX, dir2);
            }
            else
            {
                // Same construction with the roles of the two walls swapped.
                reliefDepth = Math.Round(depth2, roundingDigits);
                slotDepth = Math.Round(depth1, roundingDigits);
                var pos = depthFace2.ProjectPointToSurface(farVertex2.Position).Point;
                vec = depthFace1.ProjectPointToSurface(pos).Point - pos;
                var dirX = vec.Direction;
                var normal = Vector.Cross(dirX, (nearVertex2.Position - farVertex2.Position).Direction).Direction;
                var dir2 = Vector.Cross(normal, dirX).Direction;
                frame = new Frame(pos, dirX, dir2);
            }

            return true;
        }

        private static IVertex GetCommonVertex(IEdge e1, IEdge e2)
        {
            // Returns the vertex the two edges share, checking e1's start before its end, or null
            // when they share none.
            if (e1.Start == e2.Start
                || e1.Start == e2.End)
                return e1.Start;

            if (e1.End == e2.Start
                || e1.End == e2.End)
                return e1.End;

            return null;
        }

        private static bool IsDepthZero(IFace sheetFace, IPlane sheetPlane, INominalFace widthNomFace, IFace depthFace1, IFace depthFace2,
            out IFace depthFaceBend, out IFace depthFaceAnother,
            out IVertex vertexOrigin, out IVertex vertexAnother, out IEdge slotEdge)
        {
            depthFaceBend = null;
            depthFaceAnother = null;
            vertexOrigin = null;
            slotEdge = null;
            vertexAnother = null;
            // A dead width face or any missing input means no zero-depth case is reported.
            if (sheetFace is null || sheetPlane is null || !widthNomFace.IsAlive()
                    || depthFace1 is null || depthFace2 is null)
                return false;

            var depthEqualZero = false;
            // A wall not adjacent to the sheet face is the bend-side wall. If exactly one wall is
            // adjacent, the relief depth is zero but a slot remains; if neither is, both depths
            // are zero. If both are adjacent, the relief depth is non-zero and the method returns
            // false.
            if (sheetFace.IsAdjacent(depthFace1) && !sheetFace.IsAdjacent(depthFace2))
            {
                depthFaceBend = depthFace2;
                depthFaceAnother = depthFace1;
            }
            else if (sheetFace.IsAdjacent(depthFace2) && !sheetFace.IsAdjacent(depthFace1))
            {
                depthFaceBend = depthFace1;
                depthFaceAnother = depthFace2;
            }
            else if (!sheetFace.IsAdjacent(depthFace2) && !sheetFace.IsAdjacent(depthFace1))
            {
                depthFaceBend = depthFace1;
                depthFaceAnother = depthFace2;
                depthEqualZero = true;
            }
            else
                return false;

            // The origin vertex is the sheet-plane end of the first bend-side wall edge that
            // leaves the sheet plane.
            foreach (var edge in depthFaceBend.Edges)
            {
                if (!sheetPlane.ContainsCurve(edge))
                {
                    if (sheetPlane.ContainsPoint(edge.Start.Position))
                    {
                        vertexOrigin = edge.Start;
                        break;
                    }
                    else if (sheetPlane.ContainsPoint(edge.End.Position))
                    {
                        vertexOrigin = edge.End;
                        break;
                    }
                }
            }

            if (vertexOrigin is null)
                return false;

            if (!depthEqualZero)
            {
                // With one adjacent wall, that wall's edge lying in the sheet plane becomes the
                // slot edge, whose length is the slot depth.
                foreach (var edge in depthFaceAnother.Edges)
                {
                    if (sheetPlane.ContainsCurve(edge))
                    {
                        slotEdge = edge;
                        break;
                    }
                }
                return slotEdge != null;
            }
            else
            {
                // With neither wall adjacent, the other wall must also have such a vertex on the
                // sheet plane.
                foreach (var edge1 in depthFaceAnother.Edges)
                {
                    if (!sheetPlane.ContainsCurve(edge1))
                    {
                        if (sheetPlane.ContainsPoint(edge1.Start.Position))
                        {
                            vertexAnother = edge1.Start;
                            break;
                        }
                        else if (sheetPlane.ContainsPoint(edge1.End.Position))
                        {
                            vertexAnother = edge1.End;
                            break;
                        }
                    }
                }
                return vertexAnother != null;
            }
        }

        private static bool ComputeZeroDepth(IFace sheetFace, IFace depthFaceBend, IFace depthFaceAnother, IVertex vertexOrigin, IEdge slotEdge,
            out double reliefDepth, out double slotDepth, out Frame frame)
        {
            reliefDepth = slotDepth = -1;
            frame = null;

            if (sheetFace is null || depthFaceBend is null || depthFaceAnother is null || vertexOrigin is null)
                return false;

            var roundingDigits = (int)Math.Log10(1 / Accuracy.LengthAccuracy);
            reliefDepth = 0;
            // Without a slot edge, the slot depth is zero as well.
            slotDepth = Math.Round(slotEdge is null ? 0 : slotEdge.Length, roundingDigits);

            // The origin is the origin vertex projected onto the bend-side wall, and X points
            // toward the other wall.
            var pos = depthFaceBend.ProjectPointToSurface(vertexOrigin.Position).Point;
            var dirX = (depthFaceAnother.ProjectPointToSurface(pos).Point - pos).Direction;
            if (slotEdge != null && !slotEdge.IsDeleted)
            {
                var posMid = sheetFace.ProjectPointToSurface(slotEdge.MidPoint).Point;
                // With a live slot edge, Y points from the slot edge's midpoint, projected onto
                // the sheet face, toward the X axis line and perpendicular to it.
                var dirY = (Line.Create(pos, dirX).ProjectPoint(posMid).Point - posMid).Direction;
                frame = new Frame(pos, dirX, dirY);
            }
            else
            {
                // Otherwise Y is the sheet normal at the origin crossed with X, so it lies in the
                // sheet.
                var dirY = Vector.Cross(sheetFace.Normal(pos), dirX).Direction;
                frame = new Frame(pos, dirX, dirY);
            }
            return true;
        }

        private static bool ComputeReliefDepth(ISheetMetalBendRelief bendRelief, INominalFace widthNomFace, IFace depthFace, IPlane sheetPlane,
            out double d, out bool isAnchor, out IVertex nearVertex, out IVertex farVertex)
        {
            // Finds the wall's first edge lying in the sheet plane, whose length is the wall's
            // depth. Returns false when no edge lies in that plane, or when both neighbouring
            // edges belong to the width face.
            var widthFace = ((IDesignFace)widthNomFace).ModelerFace;
            d = 0;
            isAnchor = false;
            nearVertex = null;
            farVertex = null;
            foreach (var edge in depthFace.Edges)
            {
                if (sheetPlane.ContainsCurve(edge))
                {
                    d = edge.Length;
                    // The neighbouring edge that is not on the width face gives the far vertex it
                    // shares with the depth edge; the depth edge's other end is the near vertex.
                    var edgeNext = edge.GetNextEdge(depthFace);
                    if (widthFace.Edges.Contains(edgeNext))
                    {
                        edgeNext = edge.GetPreviousEdge(depthFace);
                        if (widthFace.Edges.Contains(edgeNext))
                        {
                            return false;
                        }
                    }
                    farVertex = GetCommonVertex(edge, edgeNext);
                    nearVertex = edge.Start == farVertex ? edge.End : edge.Start;

                    // The wall is an anchor when a face across that neighbouring edge has an axis,
                    // belongs to a junction that lists this relief, and has its axis parallel to
                    // the sheet plane within the angle tolerance. Otherwise the wall is measured
                    // but is not an anchor.
                    foreach (var face in edgeNext.Faces)
                    {
                        if (face != depthFace && face != widthFace)
                        {
                            IHasAxis cylinder = face.GetGeometry<IHasAxisGeometry>();
                            if (cylinder != null)
                            {
                                var nomFace = widthNomFace.Parent.GetNominalFace(face);
                                if (bendRelief != null &&
                                    SheetMetalHelper.TryGetJunction(nomFace, out var junction, true)
                                    && junction.BendReliefs.Contains(bendRelief))
                                {
                                    if (Math.Abs(Vector.Dot(sheetPlane.DirZ, cylinder.Direction)) < Accuracy.AngleAccuracy)
                                    {
                                        isAnchor = true;
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
