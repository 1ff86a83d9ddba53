/*
 * Models a sheet metal joggle feature in a part and provides the measurements derived from it.
 * Create turns the parent and faces into their masters, builds a definition from face monikers and
 * an optional bend allowance override, and evaluates it in the parent's context. Most static
 * helpers take a joggle occurrence, resolve its master, and compute bend geometries from the
 * master's faces and the part's sheet thickness. Height, radius, angles and neutral faces are
 * derived from those geometries, and face or junction results are mapped back into the caller's
 * occurrence context.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio.SheetMetal
{
    public class SheetMetalJoggle : SheetMetalObject, ISheetMetalJoggle
    {
        /// <summary>
        /// The parent must not be null; nomFaces is not checked here. Faces are stored as master
        /// monikers, so the definition does not depend on the occurrence they were picked in.
        /// </summary>
        public static ISheetMetalJoggle Create(IPart parent, ICollection<INominalFace> nomFaces, double? bendAllowanceOverride)
        {
            Argument.IsNotNull("parent", parent);
            var masterPart = parent.GetMaster<IPart>();
            var masterFaces = nomFaces.GetMasters<INominalFace>();
            var def = new SheetMetalJoggleDef(masterPart.Definition, masterFaces.GetMonikers<INominalFace>(), bendAllowanceOverride);
            return def.GetEvaluation(parent.Context);
        }

        /// <summary>
        /// Serves GetChildren, so child lookups such as BendReliefs go through this per-joggle
        /// cache rather than the base lookup.
        /// </summary>
        private readonly CachedChildren cachedChildren = new CachedChildren(true);

        protected internal SheetMetalJoggle(IEvalContext context, ISheetMetalJoggleDef def) : base(context, def)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance; any other instance type makes the cast
            // throw InvalidCastException.
            return new SheetMetalJoggleOcc((ITransformInstance)instance, this);
        }

        public IMoniker<ISheetMetalJoggle> GetTargetMoniker(IEvalContext sourceContext)
        {
            // Unlike Moniker, which is built in the joggle's own context, this builds the moniker
            // relative to the given source context.
            return GetMoniker<ISheetMetalJoggle>(sourceContext);
        }

        public new IMoniker<ISheetMetalJoggle> Moniker { get { return GetMoniker<ISheetMetalJoggle>(Context); } }

        /// <summary>
        /// The cast holds for joggles built through Create, which always evaluates a
        /// SheetMetalJoggleDef.
        /// </summary>
        public new ISheetMetalJoggleDef Definition { get { return (ISheetMetalJoggleDef)base.Definition; } }

        public new IPart Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>Gets the bend allowance.</summary>
        public double BendAllowance
        {
            get
            {
                double ba, bd;
                // Returns -1 instead of throwing when the bend allowance can't be computed, so
                // callers must treat -1 as "unavailable".
                return SheetMetalBendGeometry.TryComputeBendAllowance(this, out ba, out bd) ? ba : -1;
            }
        }

        /// <summary>Gets or sets the bend allowance override value.</summary>
        public double? BendAllowanceOverride
        {
            get
            {
                // The override lives on the definition, so setting it changes the definition and
                // not only this evaluation.
                return Definition.BendAllowanceOverride;
            }
            set
            {
                Definition.BendAllowanceOverride = value;
            }
        }

        /// <summary>Gets the bend deduction.</summary>
        public double BendDeduction
        {
            get
            {
                double ba, bd;
                // Shares the same computation as BendAllowance and takes its deduction output; -1
                // also means "unavailable" here.
                return SheetMetalBendGeometry.TryComputeBendAllowance(this, out ba, out bd) ? bd : -1;
            }
        }

        /// <summary>Gets or sets the bend deduction override value.</summary>
        public double? BendDeductionOverride
        {
            get
            {
                // No deduction override is stored: it is derived from the stored allowance
                // override, so null here means the allowance has no override.
                if (Definition.BendAllowanceOverride == null)
                    return null;

                double setback;
                // A missing setback gives -1, unlike the null returned when there is no override.
                if (!SheetMetalBendGeometry.TryComputeSetback(this, out setback))
                    return -1;

                return SheetMetalGeometry.GetBendDeduction(setback, Definition.BendAllowanceOverride.Value);
            }

            set
            {
                // Setting null clears the allowance override, so bend allowance and bend deduction
                // lose their overrides together.
                if (value == null)
                {
                    Definition.BendAllowanceOverride = null;
                }
                else
                {
                    double setback;
                    // The deduction is converted to an allowance through the current setback; when
                    // the setback can't be computed the stored override stays unchanged.
                    if (SheetMetalBendGeometry.TryComputeSetback(this, out setback))
                        Definition.BendAllowanceOverride = SheetMetalGeometry.GetBendAllowanceOverride(setback, value.Value);
                }
            }
        }


        /// <summary>
        /// Both members only forward to the base implementation.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        public new void Update()
        {
            base.Update();
        }

        public override IList<TChild> GetChildren<TChild>()
        {
            return cachedChildren.GetChildren<TChild>(this);
        }

        /// <summary>Gets the bend reliefs.</summary>
        public ICollection<ISheetMetalBendRelief> BendReliefs
        {
            get
            {
                return GetChildren<ISheetMetalBendRelief>();
            }
        }

        /// <summary>
        /// Replaces the joggle with one junction per bend geometry found in its faces. Null
        /// junctions are skipped. The result is mapped into joggleOcc's context.
        /// </summary>
        public static ICollection<ISheetMetalJunction> DissolveJoggle(ISheetMetalJoggle joggleOcc, bool deleteJoggle)
        {
            var joggle = joggleOcc.GetMaster<ISheetMetalJoggle>();
            var juncs = new List<ISheetMetalJunction>();

            // Faces and parent are read from the master up front, before any deletion, so the
            // later steps don't depend on the joggle still existing.
            ICollection<INominalFace> faces = joggle.Faces;
            IPart part = joggle.Parent;

            var behavior = SheetMetalBehavior.GetBehavior(part);

            foreach (var geom in SheetMetalBendGeometry.GetBendGeometries(faces, behavior.Thickness))
            {
                var junc = SheetMetalJunction.Create(part, geom);
                if (junc != null)
                    juncs.Add(junc);
            }

            // The mapping to occurrences happens before the optional delete, while the joggle
            // occurrence can still be used for the lookup.
            var result = joggleOcc.GetEquivalentOccurrences<ISheetMetalJunction>(juncs);

            if (deleteJoggle)
                joggle.Delete();

            return result;
        }

        /// <summary>Gets the bend geometries of the given joggle.</summary>
        public static ICollection<SheetMetalBendGeometry> GetJoggleBendGeoms(ISheetMetalJoggle joggleOcc)
        {
            // A null occurrence yields an empty collection instead of throwing.
            if (joggleOcc == null)
                return EmptyCollection<SheetMetalBendGeometry>.Default;

            var joggle = joggleOcc.GetMaster<ISheetMetalJoggle>();
            var faces = new Set<INominalFace>(joggle.Faces);
            var behavior = SheetMetalBehavior.GetBehavior(joggle.Parent);
            var geoms = SheetMetalBendGeometry.GetBendGeometries(faces, behavior.Thickness);
            // A single bend is reported as no bends, so every helper that counts on this
            // collection fails for a one-bend joggle.
            if (geoms.Count <= 1)
                return EmptyCollection<SheetMetalBendGeometry>.Default;

            return geoms;
        }

        public static ICollection<INominalFace> FindNeutralFaces(ISheetMetalJoggle joggleOcc)
        {
            var joggle = joggleOcc.GetMaster<ISheetMetalJoggle>();
            var faces = new Set<INominalFace>(joggle.Faces);
            // The master is passed, so the geometries come from the same master faces as the set
            // above.
            var geoms = GetJoggleBendGeoms(joggle);

            var neutralFaces = FindNeutralFaces(faces, geoms);
            return joggleOcc.GetEquivalentOccurrences<INominalFace>(neutralFaces);
        }

        /// <summary>
        /// Returns the joggle faces that lie on no face walked from a bend's inner face to its
        /// outer face. Example: faces A to E, where the bends walk {A,B} and {D,E}, leave C. With
        /// no bends the result is empty, not all faces.
        /// </summary>
        public static ICollection<INominalFace> FindNeutralFaces(ICollection<INominalFace> joggleFaceMasters, ICollection<SheetMetalBendGeometry> bendGeoms)
        {
            if (bendGeoms.Count == 0)
                return EmptyCollection<INominalFace>.Default;

            var set = new Set<INominalFace>(joggleFaceMasters);
            foreach (var bendGeom in bendGeoms)
            {
                foreach (var face in Walk.Over<INominalFace>(bendGeom.GetInnerFace(), bendGeom.GetOuterFace()))
                {
                    if (set.Contains(face))
                        set.Remove(face);
                }
            }

            return new List<INominalFace>(set);
        }

        /// <summary>Finds two appropriate bend geoms among the given ones.</summary>
        public static bool FindTwoAppropriateBendGeoms(ISheetMetalJoggle joggleOcc, ICollection<SheetMetalBendGeometry> bendGeoms,
                                                               out SheetMetalBendGeometry bendGeom1, out SheetMetalBendGeometry bendGeom2)
        {
            // With exactly two bends they are returned as they come. With more, the first bend is
            // kept and a second is searched through a step band next to its inner face. The search
            // uses a larger-radius tangent face on that band and takes the bend that owns that
            // face.
            bendGeom1 = null;
            bendGeom2 = null;
            if (bendGeoms.Count < 2)
                return false;

            // If there are only two bends, we don't bother sorting - just select them.
            if (bendGeoms.Count == 2)
                return bendGeoms.TryGetMembers(out bendGeom1, out bendGeom2);

            // First, find a bend that leads to an unfoldable step band.
            var joggle = joggleOcc.GetMaster<ISheetMetalJoggle>();
            // Which bend is "first" depends on the collection's enumeration order, and the whole
            // search starts from it.
            bendGeom1 = bendGeoms.GetFirstMember<SheetMetalBendGeometry>();

            double radius;
            if (!bendGeom1.TryGetInnerRadius(out radius))
                return false;

            var bendTangentFace = bendGeom1.GetInnerFace();

            // The step band should be adjacent.
            INominalFace stepBand = null;
            foreach (var face in bendTangentFace.AdjacentFaces)
            {
                // The step band is the first adjacent face that belongs to the joggle; any later
                // candidates are ignored.
                if (joggle.Faces.Contains(face))
                {
                    stepBand = face;
                    break;
                }
            }

            if (stepBand == null)
                return false;

            // Find the other bend tangent face adjacent to step band.
            INominalFace otherBendTangentFace = null;
            foreach (var face in stepBand.AdjacentFaces)
            {
                if (joggle.Faces.Contains(face) && face != bendTangentFace)
                {
                    var cylinder = ((IDesignFace)face).ModelerFace.GetGeometry<IHasRadiusGeometry>();
                    // The first joggle neighbour without radius geometry ends the whole search
                    // with false, even if a later neighbour would qualify.
                    if (cylinder == null)
                        return false;

                    // Only a strictly larger radius qualifies. For example, with an inner radius
                    // of 2, a face of radius 3 is taken, but one of radius 2 is not (within
                    // FitTolerance).
                    if (cylinder.Radius - radius > Accuracy.FitTolerance)
                    {
                        otherBendTangentFace = face;
                        break;
                    }
                }
            }

            if (otherBendTangentFace == null || !SheetMetalGeometry.IsUnfoldableSurface(((IDesignFace)otherBendTangentFace).ModelerFace))
                return false;

            // Finally, find the bend of that step band.
            foreach(var geom in bendGeoms)
            {
                // The first bend is excluded, so its own faces can't be picked as the second bend.
                if (geom == bendGeom1)
                    continue;

                if (geom.GetBendFaces().Contains(otherBendTangentFace))
                {
                    bendGeom2 = geom;
                    break;
                }
            }

            // bendGeom1 is never null at this point, so this test in effect checks that a second
            // bend was found.
            if (bendGeom1 == null || bendGeom2 == null)
                return false;

            return true;
        }

        /// <summary>Gets the joggle's height.</summary>
        private static bool ComputeJoggleHeight(ISheetMetalJoggle joggleOcc, SheetMetalBendGeometry bendGeom1, SheetMetalBendGeometry bendGeom2, out double height)
        {
            // Fails unless every bend shares one arc angle (TryGetJoggleAngle). The height is the
            // signed distance between the two bend axes, measured along the direction across the
            // first bend's tangent edge, plus that bend's inner and outer radii.
            height = -1;

            double angle;
            if (!TryGetJoggleAngle(joggleOcc, out angle))
                return false;

            var axis1 = bendGeom1.GetAxis();
            var axis2 = bendGeom2.GetAxis();
            if (axis1 == null || axis2 == null)
                return false;

            var line1 = axis1.Axis;
            var line2 = axis2.Axis;
            if (line1 == null || line2 == null)
                return false;

            var joggle = joggleOcc.GetMaster<ISheetMetalJoggle>();
            INominalEdge tangentEdge = null;

            // The tangent edge is the first nominal edge of the first support of the first bend
            // that touches a face outside the joggle.
            foreach (var edge in bendGeom1.Supports)
            {
                foreach (var face in edge.Faces)
                {
                    if (!joggle.Faces.Contains(face))
                    {
                        // This break leaves only the inner loop; the check below leaves the outer
                        // one.
                        tangentEdge = edge.NominalEdges.GetFirstMember();
                        break;
                    }
                }

                if (tangentEdge != null)
                    break;
            }

            if (tangentEdge == null || !((IDesignEdge)tangentEdge).ModelerEdge.IsSmooth)
                return false;

            // Project the second axis' origin onto the first axis.
            Point3D point1 = line2.Origin;
            Point3D point2 = line1.ProjectPoint(point1).Point;

            // Project the second axis' origin onto the line tangent to
            // the first bend geom.
            Point3D midPoint = ((IDesignEdge)tangentEdge).ModelerEdge.MidPoint;
            // The direction runs from the tangent edge's midpoint toward the first axis, so it is
            // perpendicular to that axis.
            Direction tangentDist = (line1.ProjectPoint(midPoint).Point - midPoint).Direction;

            Line tanLine = new Line(point2, tangentDist);
            // Projecting the second axis origin onto the line through point2 keeps only the part
            // of the axis offset along tangentDist.
            Point3D finalPoint = tanLine.ProjectPoint(point1).Point;

            double bendRadius1, bendRadius2;
            if (!bendGeom1.TryGetInnerRadius(out bendRadius1))
                return false;

            // Both radii come from the first bend; the second bend adds only its axis.
            if (!bendGeom1.TryGetOuterRadius(out bendRadius2))
                return false;

            var dist = finalPoint - point2;
            var tempHeight = dist.Magnitude;

            // Set sign of height
            if (tempHeight > Accuracy.LengthAccuracy && Vector.Dot(dist.Direction, tangentDist) < 0)
                tempHeight = -tempHeight;

            // Example: an offset of 5 with radii 1 and 2 gives 8. The same offset in the opposite
            // direction gives -5 + 3 = -2.
            height = tempHeight + bendRadius1 + bendRadius2;
            return true;
        }

        /// <summary>Gets the joggle height.</summary>
        public static bool TryGetJoggleHeight(ISheetMetalJoggle joggle, out double height)
        {
            // The three steps run in order: bend geometries, bend pair, height. Any failure leaves
            // height at -1.
            height = -1;

            // Find the two appropriate bends (one leading to step band, another to other side of joggle).
            var bends = GetJoggleBendGeoms(joggle);

            if (bends.Count <= 1)
                return false;

            SheetMetalBendGeometry bendGeom1, bendGeom2;
            if (!FindTwoAppropriateBendGeoms(joggle, bends, out bendGeom1, out bendGeom2))
                return false;

            if (!ComputeJoggleHeight(joggle, bendGeom1, bendGeom2, out height))
                return false;

            return true;
        }

        /// <summary>Gets the joggle radius.</summary>
        public static bool TryGetJoggleRadius(ISheetMetalJoggle joggle, out double radius)
        {
            radius = -1;

            // The result is the inner radius of the first bend only; the other bends are not
            // compared.
            var bendGeoms = GetJoggleBendGeoms(joggle);
            if (bendGeoms.Count == 0)
                return false;

            var bendGeom = bendGeoms.GetFirstMember();
            if (!bendGeom.TryGetInnerRadius(out radius))
                return false;

            return true;
        }

        public static bool TryGetJoggleAngles(ISheetMetalJoggle joggle, out ILine axisA, out double angleA, out ILine axisB, out double angleB)
        {
            // Needs exactly two bends. A and B follow the collection's order, and every failure
            // path goes through TryGetHelper.Failed.
            var geoms = GetJoggleBendGeoms(joggle).ToArray();
            if (geoms.Length != 2)
                return TryGetHelper.Failed(out axisA, out angleA, out axisB, out angleB);

            var bendAxisA = geoms[0].GetAxis();
            if (bendAxisA == null)
                return TryGetHelper.Failed(out axisA, out angleA, out axisB, out angleB);

            axisA = bendAxisA.Axis;
            if (!geoms[0].ComputeBendArcAngle(out angleA))
                return TryGetHelper.Failed(out axisA, out angleA, out axisB, out angleB);

            var bendAxisB = geoms[1].GetAxis();
            if (bendAxisB == null)
                return TryGetHelper.Failed(out axisA, out angleA, out axisB, out angleB);

            axisB = bendAxisB.Axis;
            if (!geoms[1].ComputeBendArcAngle(out angleB))
                return TryGetHelper.Failed(out axisA, out angleA, out axisB, out angleB);

            return true;
        }

        /// <summary>Gets the joggle angle.</summary>
        public static bool TryGetJoggleAngle(ISheetMetalJoggle joggle, out double angle)
        {
            // -1 marks "no angle yet". The first bend sets the angle, and every later bend must
            // match it within angle accuracy. For example, 30 and 30 give 30, while 30 and 45 give
            // false.
            angle = -1;

            var bendGeoms = GetJoggleBendGeoms(joggle);
            if (bendGeoms.Count == 0)
                return false;

            foreach (var bendGeom in bendGeoms)
            {
                double bendAngle;
                if (!bendGeom.ComputeBendArcAngle(out bendAngle))
                    return false;

                if (Accuracy.EqualAngles(angle, -1))
                    angle = bendAngle;
                else if (!Accuracy.EqualAngles(angle, bendAngle))
                    return false;
            }

            return true;
        }

        public static ISheetMetalJoggle GetJoggle(INominalFace nomFace)
        {
            // Null or deleted faces yield null instead of throwing.
            if (nomFace == null || nomFace.IsDeleted)
                return null;

            var masterFace = nomFace.GetMaster<INominalFace>();

            var part = masterFace.GetParent<IPart>();
            // Searches the joggles of the face's master part one by one and returns the first
            // joggle that contains the master face, mapped into nomFace's context.
            var allJoggles = part.GetChildren<ISheetMetalJoggle>();

            foreach (var joggle in allJoggles)
            {
                if (joggle.Faces.Contains(masterFace))
                    return nomFace.GetEquivalentOccurrence<ISheetMetalJoggle>(joggle);
            }

            return null;
        }

        public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            // Copies only into parts of type SheetMetalFolded; other targets get no joggle.
            if (toPart.Type != PartType.SheetMetalFolded)
                return null;

            ICollection<INominalFace> copiedFaces;
            // If the joggle's faces can't be mapped from the original body to the copy, no copy is
            // made.
            if (!NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, Faces, out copiedFaces))
                return null;

            // The copy keeps the same bend allowance override. Create resolves toPart to its
            // master.
            return Create(toPart, copiedFaces, BendAllowanceOverride);
        }
    }
}
