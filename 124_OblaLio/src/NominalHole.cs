using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// NominalHole evaluation
    /// </summary>
    public class NominalHole : Evaluation, INominalHole, ICompositeFaceObject, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasAxis, IHasOrigin, IHasDirection, IHasMoniker<INominalHole>, IHasIndirectParentBody
    {
        /// <summary>
        /// Construct a NominalHole from a definition.
        /// </summary>
        /// <param name="context">Evaluation context</param>
        /// <param name="def">Underlying definition</param>
        protected internal NominalHole(IEvalContext context, INominalHoleDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// Create an instance of this Evaluation
        /// </summary>
        ///<param name="instance">Instance of this evaluation</param>
        ///<returns> new Occurrence </returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // instance must be an ITransformInstance, otherwise the cast throws
            // InvalidCastException.
            return new NominalHoleOcc((ITransformInstance)instance, this);
        }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // The reference face and every member face add their state, so a change to any of them
            // is recorded against this hole.
            INominalFace referenceFace = ReferenceFace;
            if (referenceFace != null)
            {
                state.AddState(referenceFace.UpdateState);
            }
            foreach (INominalFace nomFace in Faces)
            {
                state.AddState(nomFace.UpdateState);
            }
        }

        #region INominalHole Members

        #region IHasMoniker<INominalHole> Members

        public IMoniker<INominalHole> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<INominalHole>(sourceContext);
        }

        #endregion

        #region IHasMoniker<INominalHole> Members

        public new IMoniker<INominalHole> Moniker
        {
            get { return GetMoniker<INominalHole>(Context); }
        }

        #endregion

        #region IEvaluation Members

        public new INominalHoleDef Definition
        {
            get { return (INominalHoleDef)base.Definition; }
        }

        /// <summary>
        /// Parent Part for this NominalHole. Reparents this NominalHole when set.
        /// </summary>
        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        #endregion

        /// <summary>
        /// Create a NominalHole
        /// </summary>
        /// <param name="parent">Part to contain the NominalHole</param>
        /// <param name="referenceFace">Face to use to calculate the reference frame</param>
        /// <param name="uv">Point on the referenceFace that the hole will run through</param>
        /// <param name="faces">The NominalFace(s) that make up the hole</param>
        /// <param name="creationInfo">Additional data required to create the NominalHole</param>
        /// <returns>The created NominalHole</returns>
        public static INominalHole Create(
            IPart parent,
            INominalFace referenceFace,
            ParamUV uv,
            ICollection<INominalFace> faces,
            NominalHoleCreationInfo creationInfo)
        {
            // A null frame means the reference frame is derived from referenceFace.
            return Create(parent, null, referenceFace, uv, faces, creationInfo);
        }

        /// <summary>
        /// Create a NominalHole
        /// </summary>
        /// <param name="parent">Part to contain the NominalHole</param>
        /// <param name="alternateReferenceFrame">Frame to use instead of calculating the frame from <paramref name="referenceFace"/></param>
        /// <param name="referenceFace">Face to use to evaluate the <see cref="Point"/></param>
        /// <param name="uv">Point on the referenceFace that the hole will run through</param>
        /// <param name="faces">The NominalFace(s) that make up the hole</param>
        /// <param name="creationInfo">Additional data required to create the NominalHole</param>
        /// <returns>The created NominalHole</returns>
        public static INominalHole Create(
            IPart parent,
            IFrame alternateReferenceFrame,
            INominalFace referenceFace,
            ParamUV uv,
            ICollection<INominalFace> faces,
            NominalHoleCreationInfo creationInfo)
        {
            Argument.IsNotNull("parent", parent);
            // The definition is always built on masters. The result is then mapped back to the
            // occurrence that matches parent.
            IPart part = Occurrence.GetMaster<IPart>(parent);
            INominalFace fMaster = Occurrence.GetMaster<INominalFace>(referenceFace);
            ICollection<INominalFace> fMasters = Occurrence.GetMasters<INominalFace>(faces);
            // A uv outside the face evaluates to null. Create then returns null before any
            // definition exists, so nothing is created.
            ISurfaceEvaluation eval = ((IHasSurface)fMaster.ModelerFace).Evaluate(uv);
            if (eval == null)
            {
                return null;
            }
            // The evaluated point is stored with uv so that Point can fall back to it later.
            INominalHoleDef def = new NominalHoleDef(
                part.Definition,
                alternateReferenceFrame,
                fMaster.Moniker,
                uv,
                eval.Point,
                Evaluation.GetMonikers(fMasters),
                creationInfo);
            var masterNomHole = def.GetEvaluation(part.Context);
            return Occurrence.GetEquivalentOccurrence<INominalHole>(parent, masterNomHole);
        }

        /// <summary>
        /// Get NominalHole that the <see cref="INominalFace"/> is a member of.
        /// </summary>
        /// <param name="nomFace">NominalFace whose parent NominalHole is returned.</param>
        /// <returns><see cref="INominalHole"/> that <paramref name="nomFace"/> is a member of or null.</returns>
        public static INominalHole GetNominalHole(INominalFace nomFace)
        {
            // Returns null for a null or deleted face.
            if (nomFace == null || nomFace.IsDeleted)
            {
                return null;
            }
            INominalFace nomFaceMaster = Occurrence.GetMaster(nomFace);
            IPart nomFacePartMaster = nomFaceMaster.GetParent<IPart>();
            // Scans every hole of the face's master part, and the first hole holding the face
            // wins.
            foreach (INominalHole nomHoleMaster in nomFacePartMaster.GetChildren<INominalHole>())
            {
                if (nomHoleMaster.Faces.Contains(nomFaceMaster))
                {
                    return Occurrence.GetEquivalentOccurrence(nomFace, nomHoleMaster);
                }
            }
            return null;
        }

        /// <summary>
        /// Get NominalHole that the group of <see cref="INominalFace"/> is a member of.
        /// </summary>
        /// <param name="nomFaces">A collection of nominal faces whose parent NominalHole is returned.</param>
        /// <returns><see cref="INominalHole"/> that <paramref name="nomFaces"/> is a member of or null.</returns>
        public static INominalHole GetNominalHole(ICollection<INominalFace> nomFaces)
        {
            // An empty collection gives null, while a null collection throws.
            if (nomFaces.Count == 0)
            {
                return null;
            }
            ICollection<INominalFace> nomFaceMasters = Occurrence.GetMasters<INominalFace>(nomFaces);
            // All faces are assumed to lie in the part of the first face.
            IPart nomBodyPartMaster = nomFaceMasters.GetFirstMember().GetParent<IPart>();
            foreach (INominalHole nomHoleMaster in nomBodyPartMaster.GetChildren<INominalHole>())
            {
                // Every given face must be in the hole, but the hole may hold extra faces. The
                // result is the occurrence equivalent to the first face's context.
                if (nomHoleMaster.Faces.ContainsAll(nomFaceMasters))
                {
                    return Occurrence.GetEquivalentOccurrence(nomFaces.GetFirstMember(), nomHoleMaster);
                }
            }
            return null;
        }

        /// <summary>
        /// Get NominalHoles that are parented by the <see cref="INominalBody"/>.
        /// </summary>
        /// <param name="nomBody">NominalBody whose child NominalHoles are requested.</param>
        /// <returns>Collection of NominalHoles parented by <paramref name="nomBody"/>, null if NominalBody is deleted.</returns>
        public static ICollection<INominalHole> GetNominalHoles(INominalBody nomBody)
        {
            if (nomBody == null || nomBody.IsDeleted)
            {
                return null;
            }
            LazyList<INominalHole> lsitOut = new LazyList<INominalHole>();
            INominalBody nomBodyMaster = Occurrence.GetMaster(nomBody);
            IPart nomBodyPartMaster = nomBodyMaster.GetParent<IPart>();
            foreach (INominalHole nomHoleMaster in nomBodyPartMaster.GetChildren<INominalHole>())
            {
                // A hole belongs to the body when its first face's parent is the body master.
                // Holes with no faces are skipped.
                if (nomHoleMaster.Faces.Count == 0 || nomHoleMaster.Faces.GetFirstMember().Parent != nomBodyMaster)
                {
                    continue;
                }
                lsitOut.Add(Occurrence.GetEquivalentOccurrence(nomBody, nomHoleMaster));
            }
            return lsitOut.List;
        }

        /// <summary>
        /// Checks if <paramref name="nomHoleA"/> has the same property values as <paramref name="nomHoleB"/>
        /// </summary>
        /// <param name="nomHoleA">First <see cref="INominalHole"/> to compare</param>
        /// <param name="nomHoleB">Second <see cref="INominalHole"/> to compare</param>
        /// <returns>True if both <see cref="INominalHole"/> have the same properties, otherwise false</returns>
        public static bool EqualParameters(INominalHole nomHoleA, INominalHole nomHoleB)
        {
            // Lengths and angles are compared within tolerance. Names, fit, depth measurement and
            // the thread flag must match exactly. DrillSize, faces, UV and location are not
            // compared.
            if (nomHoleA.SeriesName != nomHoleB.SeriesName ||
                nomHoleA.FastenerName != nomHoleB.FastenerName ||
                nomHoleA.HoleFit != nomHoleB.HoleFit ||
                !Accuracy.EqualLengths(nomHoleA.HoleDiameter, nomHoleB.HoleDiameter) ||
                !ComparisonHelper.EqualNullableLengths(nomHoleA.HoleDepth, nomHoleB.HoleDepth) ||
                !ComparisonHelper.EqualNullableLengths(nomHoleA.CounterboreDepth, nomHoleB.CounterboreDepth) ||
                !ComparisonHelper.EqualNullableLengths(nomHoleA.CounterboreDiameter, nomHoleB.CounterboreDiameter) ||
                !ComparisonHelper.EqualNullableAngles(nomHoleA.CountersinkAngle, nomHoleB.CountersinkAngle) ||
                !ComparisonHelper.EqualNullableLengths(nomHoleA.CountersinkDiameter, nomHoleB.CountersinkDiameter) ||
                !ComparisonHelper.EqualNullableAngles(nomHoleA.DrillPointAngle, nomHoleB.DrillPointAngle) ||
                nomHoleA.DepthMeasurement != nomHoleB.DepthMeasurement ||
                !ComparisonHelper.EqualNullableLengths(nomHoleA.TapDepth, nomHoleB.TapDepth) ||
                nomHoleA.CosmeticThread != nomHoleB.CosmeticThread)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Check if this NominalHole has inner thread
        /// </summary>
        /// <param name="nomHoleOcc">NominalHole whose hole's inner thread is being checked</param>
        /// <returns>True if this NominalHole has thread, otherwise false</returns>
        public static bool HasInnerThread(INominalHole nomHoleOcc)
        {
            INominalHole nomHoleMaster = Occurrence.GetMaster(nomHoleOcc);
            // When the CosmeticThread flag is false the hole is treated as unthreaded, whatever
            // thread objects exist.
            if (!nomHoleMaster.CosmeticThread)
            {
                return false;
            }
            foreach (INominalThread nomThread in nomHoleMaster.Parent.GetChildren<INominalThread>())
            {
                // Searches every thread in the part. Only the candidate keys are used; the bool?
                // value of each candidate is not consulted.
                foreach (KeyValuePair<IGeometric, bool?> threadGeomsCandidate in nomThread.ThreadGeometryCandidates)
                {
                    // Candidates that are not nominal faces become null here.
                    INominalFace threadGeomCandFace = threadGeomsCandidate.Key as INominalFace;
                    if (NominalHelper.IsAlive(threadGeomCandFace) && nomHoleMaster.Faces.Contains(threadGeomCandFace))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The frame to use to reference the <see cref="UV"/>; setting this property will reset the <see cref="UV"/> property.
        /// </summary>
        /// <remarks>
        /// If the AlternateReferenceFrame is set, then the ReferenceFace is ignored.
        /// 
        /// Lines created from the <see cref="UV"/> coordinates will be relative to this frame.
        /// </remarks>
        public IFrame AlternateReferenceFrame
        {
            get { return ((INominalHoleDef)Definition).AlternateReferenceFrame; }
            set
            {
                ((INominalHoleDef)Definition).AlternateReferenceFrame = value;
            }
        }

        /// <summary>
        /// <see cref="INominalFace"/> used to reference the UV point.
        /// </summary>
        public INominalFace ReferenceFace
        {
            get { return ((INominalHoleDef)Definition).ReferenceFace.Resolve(Context); }
            // value must be non-null, because its moniker is read.
            set { ((INominalHoleDef)Definition).ReferenceFace = value.Moniker; }
        }

        /// <summary>
        /// The <see cref="Point3D"/>under the origin (<see cref="UV"/> coordinates) of the frame.
        /// </summary>
        public Point3D Point
        {
            get
            {
                // Resolves the face once so the checks and the evaluation below use the same face.
                INominalFace referenceFace = ReferenceFace;
                //Return the stored point if the face was deleted.
                if (referenceFace == null || referenceFace.IsDeleted)
                {
                    return Definition.Point;
                }
                ISurfaceEvaluation eval = ((IHasSurface)referenceFace.ModelerFace).Evaluate(UV);
                if (eval != null)
                {
                    return eval.Point;
                }
                return Definition.Point; //UV may be out of face's range.
            }
        }

        /// <summary>
        /// UV coordinates on the <see cref="ReferenceFace"/>.
        /// </summary>
        public ParamUV UV
        {
            get { return ((INominalHoleDef)(Definition)).UV; }
            set
            {
                // The UV is evaluated before anything is written, so an invalid UV throws and
                // leaves the definition untouched.
                ISurfaceEvaluation evaluation = ((IHasSurface)ReferenceFace.ModelerFace).Evaluate(value);
                if (evaluation == null)
                {
                    throw Error.UnexpectedCaseException("Cannot evaluate UV point");
                }
                ((INominalHoleDef)(Definition)).UV = value;
                ((INominalHoleDef)(Definition)).Point = evaluation.Point;
            }
        }

        /// <summary>
        /// Collection of <see cref="INominalFace"/> that are related to this <see cref="INominalHole"/>.
        /// </summary>
        public ICollection<INominalFace> Faces
        {
            // Resolves the definition's face monikers in this Context.
            get { return EvalContext.GetEvaluations<INominalFace>(Context, ((INominalHoleDef)Definition).Faces).CreateNonNull(); }
        }

        /// <summary>
        /// Name of the series to which the hole belongs.
        /// </summary>
        public string SeriesName
        {
            get { return ((INominalHoleDef)Definition).SeriesName; }
        }

        /// <summary>
        /// Name of the fastener that the hole represents.
        /// </summary>
        public string FastenerName
        {
            get { return ((INominalHoleDef)Definition).FastenerName; }
        }

        /// <summary>
        /// Supplied fit type of the hole.
        /// </summary>
        public HoleFit? HoleFit
        {
            get { return ((INominalHoleDef)Definition).HoleFit; }
        }

        /// <summary>
        /// Supplied hole diameter.
        /// </summary>
        public double HoleDiameter
        {
            get { return ((INominalHoleDef)Definition).HoleDiameter; }
        }

        /// <summary>
        /// Supplied drill size name.
        /// </summary>
        public string DrillSize
        {
            get { return ((INominalHoleDef)Definition).DrillSize; }
        }

        /// <summary>
        /// Supplied total required hole depth (bolt length.)
        /// </summary>
        public double? HoleDepth
        {
            get { return ((INominalHoleDef)Definition).HoleDepth; }
        }

        /// <summary>
        /// Supplied counterbore depth.
        /// </summary>
        public double? CounterboreDepth
        {
            get { return ((INominalHoleDef)Definition).CounterboreDepth; }
        }

        /// <summary>
        /// Supplied counterbore diameter.
        /// </summary>
        public double? CounterboreDiameter
        {
            get { return ((INominalHoleDef)Definition).CounterboreDiameter; }
        }

        /// <summary>
        /// Supplied countersink angle.
        /// </summary>
        public double? CountersinkAngle
        {
            get { return ((INominalHoleDef)Definition).CountersinkAngle; }
        }

        /// <summary>
        /// Supplied countersink diameter.
        /// </summary>
        public double? CountersinkDiameter
        {
            get { return ((INominalHoleDef)Definition).CountersinkDiameter; }
        }

        /// <summary>
        /// Supplied drill point angle.
        /// </summary>
        public double? DrillPointAngle
        {
            get { return ((INominalHoleDef)Definition).DrillPointAngle; }
        }

        /// <summary>
        /// Supplied hole depth measurement type.
        /// </summary>
        public HoleDepthMeasurementType? DepthMeasurement
        {
            get { return ((INominalHoleDef)Definition).DepthMeasurement; }
        }

        /// <summary>
        /// Supplied tap depth.
        /// </summary>
        public double? TapDepth
        {
            get { return ((INominalHoleDef)Definition).TapDepth; }
        }

        /// <summary>
        /// Get or set if there were cosmetic threads to be added/removed while processing this <see cref="INominalHole"/>.
        /// </summary>
        public bool CosmeticThread
        {
            get { return ((INominalHoleDef)Definition).CosmeticThread; }
            set { ((INominalHoleDef)Definition).CosmeticThread = value; }
        }

        /// <summary>
        /// Attempts to get the <see cref="INominalBody"/> that contains this <see cref="NominalHole.Faces"/>.
        /// </summary>
        public INominalBody ParentBody
        {
            get
            {
                INominalBody body;
                // Only live faces count. Returns null when they don't share a single body.
                if (!NominalHelper.TryGetCommonNominalBody(NominalHelper.GetAliveNomFaces(Faces), out body))
                {
                    return null;
                }
                return body;
            }
        }

        /// <summary>
        /// Check if <paramref name="body"/> is the <see cref="INominalBody"/> that contains this <see cref="NominalHole.Faces"/>.
        /// </summary>
        /// <param name="body"><see cref="INominalBody"/> to check.</param>
        /// <returns>True if <paramref name="body"/> is the <see cref="INominalBody"/> or null.</returns>
        public bool IsParentBody(INominalBody body)
        {
            // With no live faces, All returns true, so any body is reported as the parent.
            return NominalHelper.GetAliveNomFaces(Faces).All(body.IsImmediateParentOf);
        }


        public IHasIndirectParentBody CopyForCopiedBody(
            IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            // Definitions that can't update give no copy.
            var updateDef = Definition as IDefinitionWithUpdate;
            if (updateDef == null)
            {
                return null;
            }

            // A failed update deletes this hole, and null is returned. Nothing on this instance
            // should be used after that.
            if (!updateDef.Update())
            {
                Delete();
                return null;
            }

            ICollection<INominalFace> copyFaces;
            // Both the member faces and the reference face must map into the copied body,
            // otherwise no copy is made.
            if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, Faces, out copyFaces)
                && NominalBody.TryGetNewFaces(
                    originalBody, copyBody, copyTracker, Walk.Over(ReferenceFace), out ICollection<INominalFace> copyReferenceFaces))
            {
                NominalHoleCreationInfo creationInfo = new NominalHoleCreationInfo(this);
                // The copy's frame is always computed from the copied reference face, because
                // AlternateReferenceFrame is not passed on.
                return NominalHole.Create(
                    toPart,
                    copyReferenceFaces.SingleMemberOrDefault(),
                    UV,
                    copyFaces,
                    creationInfo);
            }
            return null;
        }

        #endregion

        #region IHasAxis Members

        /// <summary>
        /// Get the axis of the hole.
        /// </summary>
        /// <remarks>
        /// The orientation of the axis is based off of <see cref="ReferenceFace"/> with its direction
        /// pointing out of the shape when the nominal hole runs through. Otherwise the normal of the nominal face at
        /// <see cref="UV"/> will be used to determine the orientation.
        /// </remarks>
        public ILine Axis
        {
            get
            {
                // The first face whose surface has an axis decides the result, and later faces are
                // ignored. Returns null when no face has such a surface, or when ReferenceFace is
                // null.
                foreach (var nominalFace in Faces)
                {
                    var surfaceAxis = ((IHasSurface)nominalFace.ModelerFace).Surface as IHasAxis;
                    if (surfaceAxis != null && ReferenceFace != null)
                    {
                        // The axis is made to agree with the reversed reference-face normal. For
                        // example, a normal of (0,0,1) reverses to (0,0,-1), so a surface axis of
                        // (0,0,1) gives a dot of -1 and is flipped to (0,0,-1).
                        var faceNormal = FaceGeometry.NormalLine(ReferenceFace.ModelerFace).Reverse;
                        var surfaceDir = surfaceAxis.Axis;
                        // A dot of exactly 0, with the axis lying in the reference plane, keeps
                        // the surface's own direction.
                        if (Vector.Dot(faceNormal.Direction, surfaceDir.Direction) < 0)
                        {
                            surfaceDir = surfaceDir.Reverse;
                        }
                        return surfaceDir;
                    }
                }

                return null;
            }
        }

        #endregion

        #region IHasOrigin Members

        /// <summary>
        /// Get the origin of the hole, IE: the surface origin of the cylindrical face.
        /// </summary>
        public Point3D Origin
        {
            get
            {
                var axis = Axis;
                if (axis == null)
                {
                    // Without an axis this is a default Point3D, which callers can't tell apart
                    // from a real origin at that value.
                    return new Point3D();
                }
                return axis.Origin;
            }
        }

        #endregion

        #region IHasDirection Members

        /// <summary>
        /// Get the direction of the hole, IE: the surface frame Z axis of the cylindrical face.
        /// </summary>
        public Direction Direction
        {
            get
            {
                var axis = Axis;
                if (axis == null)
                {
                    // Without an axis this is a default Direction rather than null.
                    return new Direction();
                }
                return axis.Direction;
            }
        }

        #endregion
    }
}
