using System.Collections;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using Accuracy = OblaLio.Geometry.Accuracy;

namespace OblaLio
{
    /// <summary>
    /// Provides a relationship between a pair of flat faces in opposite directions.
    /// </summary>
    /// <seealso cref="M:OblaLio.MirrorRelationship.Create(OblaLio.IPart,OblaLio.INominalFace,OblaLio.INominalFace,OblaLio.IDatum)"/>
    /// <seealso cref="T:OblaLio.IMirrorRelationship" />
    public class MirrorRelationship : FaceRelationship, IMirrorRelationship
    {
        /// <summary>
        /// Creates a new <see cref="T:OblaLio.MirrorRelationship" /> instance.
        /// </summary>
        /// <param name="parent">The parent part of the relationship.</param>
        /// <param name="firstFace">Specifies the first of the pair of mirrored faces.</param>
        /// <param name="secondFace">Specifies the second of the pair of mirrored faces.</param>
        /// <param name="datum">Specifies the planar datum between the faces.</param>
        public static IMirrorRelationship Create(IPart parent, INominalFace firstFace, INominalFace secondFace, IDatum datum)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("firstFace", firstFace);
            Argument.IsNotNull("secondFace", secondFace);
            Argument.IsNotNull("datum", datum);

            // The definition stores monikers, not the objects, and the evaluation resolves them in
            // the parent's context.
            MirrorRelationshipDef def = new MirrorRelationshipDef(parent.Definition, firstFace.Moniker, secondFace.Moniker, datum.Moniker);

            return def.GetEvaluation(parent.Context);
        }

        /// <summary>
        /// Creates a new <see cref="T:OblaLio.MirrorRelationship" /> instance.
        /// </summary>
        /// <param name="context">Specifies the eval context that should be used for moniker resolution.</param>
        /// <param name="def">Specifies the definition.</param>
        protected internal MirrorRelationship(IEvalContext context, IMirrorRelationshipDef def) : base(context, def)
        {
        }

        /// <summary>
        /// Get a <see cref="T:OblaLio.IMirrorRelationship" /> moniker that will resolve to the equivalent <see cref="T:OblaLio.IMirrorRelationship" /> for an alternate context.
        /// </summary>
        /// <param name="sourceContext">
        /// The context containing all raw inputs for this relationship's evaluation.
        /// </param>
        /// <remarks>
        /// A moniker returned from this method is valid as long as the relationship has not been modified.
        /// </remarks>
        /// <seealso cref="M:OblaLio.IMoniker`1.Resolve(OblaLio.IEvalContext)" />
        public new IMoniker<IMirrorRelationship> GetTargetMoniker(IEvalContext sourceContext) { return base.GetMoniker<IMirrorRelationship>(sourceContext); }

        /// <summary>
        ///  Gets a <see cref="T:OblaLio.IMirrorRelationship" /> moniker that references this instance's source eval context.
        /// </summary>
        /// <remarks>For this eval only and not its parents.</remarks>
        public new IMoniker<IMirrorRelationship> Moniker { get { return base.GetMoniker<IMirrorRelationship>(Context); } }

        /// <summary>
        /// Gets the definition of the entity.
        /// </summary>
        public new IMirrorRelationshipDef Definition { get { return (IMirrorRelationshipDef)base.Definition; } }

        /// <summary>
        /// Gets the datum between the faces.
        /// </summary>
        public IDatum Datum { get { return Definition.Datum.Resolve(Context); } }

        /// <summary>
        /// Gets planar surface that defines the plane of symmetry. This will be the same plane as the Datum is evaluated to.
        /// </summary>
        public IPlane Plane { get { return ((IPlanarEvaluation)Definition.Datum.Resolve(Context)).Plane; } }

        /// <inheritdoc/>
        public void Transform(Matrix trans)
        {
            // The relationship is pointed at a datum for the transformed plane in the same part.
            // Plane casts the resolved datum, so it must evaluate to a planar evaluation.
            IDatum datum = MirrorRelationshipHelper.DemandMirrorDatumByPartAndPlane(this.Parent, this.Plane.CreateTransformedCopy(trans));
            this.Definition.Datum = datum.Moniker;
        }
        #region IRelationship

        /// <inheritdoc/>
        public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            ICollection<INominalFace> newFaces;
            // Returns null when the related faces cannot be mapped to the copy, so the
            // relationship is not carried over.
            if (!NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, Collections.Walk.Over(this.FirstFace, this.SecondFace), out newFaces))
                return null;

            // This relies on newFaces keeping the order of the walk: first face, then second face.
            INominalFace newFirstFace = newFaces.First();
            INominalFace newSecondFace = newFaces.Last();

            // The plane is used untransformed, and the datum is looked up in the target part.
            IDatum newDatum = MirrorRelationshipHelper.DemandMirrorDatumByPartAndPlane(toPart, this.Plane);

            return Create(toPart, newFirstFace, newSecondFace, newDatum);
        }

        /// <inheritdoc/>
        public override Matrix GetFirstFaceTransform(Matrix secondFaceTransform) {
            // A mirror is its own inverse, so both directions apply the same reflection.
            return secondFaceTransform.Mirror(Plane);
        }

        /// <inheritdoc/>
        public override Matrix GetSecondFaceTransform(Matrix firstFaceTransform) {
            return firstFaceTransform.Mirror(Plane);
        }

        /// <inheritdoc/>
        public override FaceGeometry GetFirstFaceGeometry(FaceGeometry secondFaceGeometry) {
            // The reversal flag of the source geometry is passed to the mirror.
            return FaceGeometry.CreateMirrorGeometry(this.FirstFace.ModelerFace, secondFaceGeometry.Surface, secondFaceGeometry.IsReversed, Plane);
        }

        /// <inheritdoc/>
        public override FaceGeometry GetSecondFaceGeometry(FaceGeometry firstFaceGeometry) {
            return FaceGeometry.CreateMirrorGeometry(this.SecondFace.ModelerFace, firstFaceGeometry.Surface, firstFaceGeometry.IsReversed, Plane);
        }

        /// <inheritdoc/>
        public override NominalFaceGeometry GetFirstFaceGeometry(NominalFaceGeometry secondFaceGeometry) {
            // The nominal overloads pass only the surface, with no reversal flag.
            return NominalFaceGeometry.CreateMirrorGeometry(this.FirstFace, secondFaceGeometry.Surface, Plane);
        }

        /// <inheritdoc/>
        public override NominalFaceGeometry GetSecondFaceGeometry(NominalFaceGeometry firstFaceGeometry) {
            return NominalFaceGeometry.CreateMirrorGeometry(this.SecondFace, firstFaceGeometry.Surface, Plane);
        }

        /// <summary>
        /// Gets the Geometry for the first face from the geometry of the second face.
        /// </summary>
        public NominalFaceGeometry GetFirstFaceGeometry(INominalFace secondNominalFace) {
            IFaceGeometry secondModelerFace = secondNominalFace.ModelerFace.Geometry;
            return NominalFaceGeometry.CreateMirrorGeometry(FirstFace, secondModelerFace.Surface, Plane);
        }

        /// <summary>
        /// Gets the Geometry for the second face from the geometry of the first face.
        /// </summary>
        public NominalFaceGeometry GetSecondFaceGeometry(INominalFace firstNominalFace) {
            IFaceGeometry firstModelerFace = firstNominalFace.ModelerFace.Geometry;
            return NominalFaceGeometry.CreateMirrorGeometry(SecondFace, firstModelerFace.Surface, Plane);
        }

        /// <summary>
        /// Gets the geometry for the other face from the geometry of the given face.
        /// </summary>
        public NominalFaceGeometry GetOtherFaceGeometry(INominalFace nominalFace) {
            IFaceGeometry modelerFace = nominalFace.ModelerFace.Geometry;
            // GetOtherFace expects nominalFace to be one of the two related faces.
            return NominalFaceGeometry.CreateMirrorGeometry(GetOtherFace(nominalFace), modelerFace.Surface, Plane);
        }

        /// <summary>
        /// Determines whether two faces linked by an MirrorRelationship have the same area.
        /// </summary>
        /// <param name="relation">The relation.</param>
        public static bool IsFacesAreaSame(IMirrorRelationship relation)
        {
            // Areas are compared within the modeller's area tolerance, not for exact equality.
            return Accuracy.EqualAreas(relation.FirstFace.ModelerFace.Area, relation.SecondFace.ModelerFace.Area);
        }

        /// <summary>
        /// Given a nominal face, mirror all its dependent nominal faces.
        /// </summary>
        /// <param name="relationships">Relationships in parent part.</param>
        /// <param name="nomFace">Independent nominal face.</param>
        /// <param name="nomFaceGeom">Independent nominal face's geometry.</param>
        /// <param name="keepMirror">Specify whether keep mirror relationship.</param>
        /// <param name="updatedFaces">Updated face dictionary.</param>
        /// <param name="nomBodyToFaceGeometries">Updated face grouped by body.</param>
        /// <param name="skipOffset">Specify whether skips offset relationship when CheckUpdates with higher precedence.</param>
        /// <returns>True if any updated.</returns>
        public static bool CheckDependentMirrorUpdates(ICollection<IFaceRelationship> relationships, INominalFace nomFace, NominalFaceGeometry nomFaceGeom, bool keepMirror, bool skipOffset,
            Dictionary<INominalFace, NominalFaceGeometry> updatedFaces, MultiValueDictionary<INominalBody, NominalFaceGeometry> nomBodyToFaceGeometries)
        {
            bool updated = false;
            ISurface newMirrorSurface = nomFaceGeom.Surface;
            // Iterate over a copy because stale relationships are removed from the caller's
            // collection inside the loop, and removing from a collection while enumerating it
            // throws.
            foreach (IFaceRelationship relationship in CollectionHelper.Copy(relationships))
            {
                // Relationships that are deleted or have a missing or deleted face are pruned from
                // the caller's collection as a side effect.
                if (relationship.IsDeleted || relationship.FirstFace == null || relationship.FirstFace.IsDeleted || relationship.SecondFace == null || relationship.SecondFace.IsDeleted)
                {
                    relationships.Remove(relationship);
                    continue;
                }

                if (relationship.FirstFace != nomFace && relationship.SecondFace != nomFace)
                {
                    continue;
                }

                INominalFace nomOtherFace = relationship.GetOtherFace(nomFace);
                // updatedFaces doubles as a visited set, so recursion stops instead of bouncing
                // back and forth across a mirror or offset pair.
                if (updatedFaces.ContainsKey(nomOtherFace))   // already updated.
                {
                    continue;
                }

                MirrorRelationship mirror = relationship as MirrorRelationship;
                OffsetRelationship offset = relationship as OffsetRelationship;
                // When keepMirror is false, mirror relationships are skipped entirely, because the
                // offset cast below is null for them.
                if ((mirror != null) && keepMirror)
                {
                    // Record the source face before recursing so the other face's pass sees it as
                    // already updated.
                    if (!updatedFaces.ContainsKey(nomFace))
                    {
                        updatedFaces.Add(nomFace, nomFaceGeom);
                    };


                    // Sphere source faces are not propagated through a mirror.
                    if (nomFace.ModelerFace.SurfaceType != SurfaceType.Sphere)
                    {
                        NominalFaceGeometry nomGeomByMirror = null;

                        // A null new surface takes this branch: the other face only keeps its own
                        // reversal flag and gets no surface. This branch does not set updated.
                        if (newMirrorSurface == null)
                        {
                            // A mirrored sphere, so just need reverse face and do not need adjust with surface coordinates.
                            nomGeomByMirror = new NominalFaceGeometry(nomOtherFace, null, nomOtherFace.IsReversed);
                            updatedFaces.Add(nomOtherFace, nomGeomByMirror);

                            // Geometry is grouped by the face's parent body.
                            var key = nomGeomByMirror.Face.Parent;
                            nomBodyToFaceGeometries.Add(key, nomGeomByMirror);
                        }
                        else if (GeometryComparisonHelper.CoincidentForms(newMirrorSurface.Mirror(mirror.Plane), nomOtherFace.ModelerFace.Surface))
                        {
                            IFaceGeometry geom = nomOtherFace.ModelerFace.Geometry;
                            nomGeomByMirror = new NominalFaceGeometry(nomOtherFace, geom.Surface, geom.IsReversed);
                            updatedFaces.Add(nomOtherFace, nomGeomByMirror);
                            updated = true;
                        }
                        else
                        {
                            ILine normalToMirror = FaceGeometry.NormalLine(nomOtherFace.ModelerFace);

                            //Whether the new surface's normal is as same direction as normalToMirror line.
                            ISurface mirroredSurface = newMirrorSurface.Mirror(mirror.Plane);
                            // Compare the existing face normal with the mirrored surface normal at
                            // the same point. For example, (0,0,1) against (0,0,-1) gives a dot
                            // product of -1, so the new geometry is reversed.
                            Direction normalOfMirror = mirroredSurface.ProjectPoint(normalToMirror.Origin).Normal;
                            bool directionIsReversed = Vector.Dot(normalToMirror.Direction, normalOfMirror) < 0;

                            nomGeomByMirror = new NominalFaceGeometry(nomOtherFace, mirroredSurface, directionIsReversed);

                            var key = nomGeomByMirror.Face.Parent;
                            nomBodyToFaceGeometries.Add(key, nomGeomByMirror);

                            updatedFaces.Add(nomOtherFace, nomGeomByMirror);

                            updated = true;
                        }

                        // Recurse with skipOffset false so offsets reached through a mirror are
                        // queued per body.
                        CheckDependentMirrorUpdates(relationships, nomOtherFace, nomGeomByMirror, keepMirror, false, updatedFaces, nomBodyToFaceGeometries);
                    }
                }
                else if (offset != null)
                {
                    // If the offset related face moved by mirror relationship, should update offset distance between these faces firstly.
                    if (!updatedFaces.ContainsKey(nomFace))
                    {
                        updatedFaces.Add(nomFace, nomFaceGeom);
                    };

                    bool firstFaceUpdated = updatedFaces.ContainsKey(offset.FirstFace);
                    bool secondFaceUpdated = updatedFaces.ContainsKey(offset.SecondFace);
                    // The offset distance is recomputed from the faces only when both faces share
                    // a body and one of them has already moved.
                    if (offset.FirstFace.Parent == offset.SecondFace.Parent && (firstFaceUpdated || secondFaceUpdated))
                    {
                        OffsetRelationshipHelper.UpdateOffsetFromFaces(offset);
                    }

                    // The dependent face's geometry.
                    NominalFaceGeometry nomGeomByOffset = null;
                    if (nomOtherFace == offset.FirstFace)
                    {
                        nomGeomByOffset = offset.GetFirstFaceGeometry(offset.FirstFace, nomFaceGeom);
                    }
                    else if (nomOtherFace == offset.SecondFace)
                    {
                        nomGeomByOffset = offset.GetSecondFaceGeometry(nomFaceGeom, offset.SecondFace);
                    }
                    // With skipOffset set, the offset result is still recorded in updatedFaces but
                    // is not queued for its body.
                    if (!skipOffset)
                    {
                        // Only queue geometry whose surface is null or no longer coincides with
                        // the current face.
                        if (nomGeomByOffset.Surface == null ||
                            !GeometryComparisonHelper.CoincidentForms(nomGeomByOffset.Surface, nomOtherFace.ModelerFace))
                        {
                            var key = nomGeomByOffset.Face.Parent;
                            nomBodyToFaceGeometries.Add(key, nomGeomByOffset);
                        }
                    }

                    updated = true;
                    // Add throws on a duplicate key. The updatedFaces check above keeps
                    // nomOtherFace out of the dictionary at this point.
                    updatedFaces.Add(nomOtherFace, nomGeomByOffset);

                    // Recurse with skipOffset true, so faces chained from an offset are not queued
                    // per body.
                    CheckDependentMirrorUpdates(relationships, nomOtherFace, nomGeomByOffset, keepMirror, true, updatedFaces, nomBodyToFaceGeometries);
                }
            }

            // Reflects changes found at this level only; the results of the recursive calls are
            // not combined into it.
            return updated;
        }
        #endregion
    }
}
