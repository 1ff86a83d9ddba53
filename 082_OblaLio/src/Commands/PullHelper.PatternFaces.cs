/*
 * Widens a selection of faces with the faces repeated by patterns in the same part, and supplies
 * helpers used while pulling: the extent of a box along a line, copying a face's colour override,
 * copying a body into a part, and preparing fillet removal. AddPatternFaces and
 * GetOtherPatternFaces both group their input by parent part and fetch each part's face-to-member
 * table once. They then ask Pattern for every other patterned face of each input face. The first
 * returns the union with the input; the second maps each other face to a transform.
 * PrepareRemoveFillets does its preparation inside a Transaction that is committed only when
 * removal is to go ahead.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using SG = OblaLio.Geometry;
using SMD = OblaLio.Modeler;

namespace OblaLio.Commands
{
    public partial class PullHelper
    {
        /// <summary>
        /// An empty input is returned as the same instance. Otherwise the result is a Set seeded
        /// with every input face, so a face reached from several seeds, or one already selected,
        /// appears once.
        /// </summary>
        public static ICollection<INominalFace> AddPatternFaces(ICollection<INominalFace> nomFaces)
        {
            if (nomFaces.Count == 0)
                return nomFaces;

            // Grouping by parent part lets the pattern table be built once per part instead of
            // once per face.
            var partNomFaceTable = new MultiValueDictionary<IPart, INominalFace>();
            foreach (var nomFace in nomFaces)
            {
                partNomFaceTable.Add(nomFace.GetParent<IPart>(), nomFace);
            }

            var newNomFaces = new Set<INominalFace>(nomFaces);
            foreach (var item in partNomFaceTable)
            {
                var part = item.Key;
                var faces = item.Value;

                var patternFaceTable = Pattern.GetFaceToMemberTable(part);
                // A part with no pattern members adds nothing, so its faces pass through as they
                // were given.
                if (patternFaceTable.KeyCount != 0)
                {
                    foreach (var face in faces)
                    {
                        // Only the keys of the result are used here: the seed transform is
                        // Identity and no transform callback is given, so the values are ignored.
                        var patternFaces = Pattern.GetAllOtherPatternedFaces(patternFaceTable, face, Matrix.Identity, null, null);

                        foreach (var patternFace in patternFaces.Keys)
                            newNomFaces.Add((INominalFace)patternFace);
                    }
                }
            }

            return newNomFaces;
        }

        /// <summary>
        /// Unlike AddPatternFaces, the seed faces are not put in the result; only the other
        /// patterned faces appear, each with the transform taking it from its seed. Dictionary.Add
        /// throws on a repeated key, so each other face must be reached from just one seed.
        /// </summary>
        public static IDictionary<INominalFace, Matrix> GetOtherPatternFaces(ICollection<INominalFace> seedNomFaces)
        {
            IDictionary<INominalFace, Matrix> otherNomFaces = new Dictionary<INominalFace, Matrix>();
            if (seedNomFaces.Count == 0)
                return otherNomFaces;

            var partNomFaceTable = new MultiValueDictionary<IPart, INominalFace>();
            foreach (var nomFace in seedNomFaces)
            {
                partNomFaceTable.Add(nomFace.GetParent<IPart>(), nomFace);
            }

            foreach (var item in partNomFaceTable)
            {
                var part = item.Key;
                var faces = item.Value;

                var patternFaceTable = Pattern.GetFaceToMemberTable(part);
                if (patternFaceTable.KeyCount != 0)
                {
                    foreach (var face in faces)
                    {
                        var patternFaces = Pattern.GetAllOtherPatternedFaces(patternFaceTable, face, Matrix.Identity, null,
                            (member, otherMember, seedTrans) =>
                            {
                                // The transform is composed from the other member's transform and
                                // the inverse of the seed member's, giving the relative placement
                                // between the two members. The seed transform passed in is
                                // Identity, so it adds nothing here.
                                var trans = otherMember.Transform * member.Transform.Inverse * seedTrans;
                                return trans;
                            });
                        foreach (var otherFace in patternFaces.Keys)
                        {
                            otherNomFaces.Add((INominalFace)otherFace, patternFaces[otherFace]);        //  patterned faces with rigid transform.
                        }
                    }
                }
            }

            return otherNomFaces;
        }

        /// <summary>
        /// The extreme projection parameters of the box onto the line are returned. For example, a
        /// box from (0,0,0) to (1,2,3) on the X axis, taking the parameter as x, gives 0 and 1. The
        /// ±1e10 start values are what remain only if every corner projects outside that range.
        /// </summary>
        public static void FindBoxExtrema(Box targetBox, ILine targetLine, out double minParameter, out double maxParameter)
        {
            minParameter = 1.0e10;
            maxParameter = -1.0e10;

            // Three nested two-way loops pick Min or Max on each axis, visiting all 2×2×2 = 8
            // corners.
            for (int xi = 0; xi < 2; xi++)
            {
                double x = xi == 0 ? targetBox.Min.X : targetBox.Max.X;

                for (int yi = 0; yi < 2; yi++)
                {
                    double y = yi == 0 ? targetBox.Min.Y : targetBox.Max.Y;

                    for (int zi = 0; zi < 2; zi++)
                    {
                        double z = zi == 0 ? targetBox.Min.Z : targetBox.Max.Z;

                        // Projection onto a line is linear in the point, so its extremes over the
                        // box are reached at corners; checking the eight corners is therefore
                        // enough.
                        double parameter = targetLine.ProjectPoint(new Point3D(x, y, z)).Param;

                        if (minParameter > parameter)
                            minParameter = parameter;

                        if (maxParameter < parameter)
                            maxParameter = parameter;
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Both faces must be alive, and the work is done on their masters. A face colour on the
        /// source wins: the surface colour is looked at only when there is none. When the source
        /// has neither, nothing is copied.
        /// </summary>
        public static void CopyFaceColorOverrideInformation(INominalFace sourceNomFace, INominalFace targetNomFace)
        {
            if (!NominalHelper.IsAlive(sourceNomFace) || !NominalHelper.IsAlive(targetNomFace))
                return;

            sourceNomFace = Occurrence.GetMaster<INominalFace>(sourceNomFace);
            targetNomFace = Occurrence.GetMaster<INominalFace>(targetNomFace);

            IFaceColor faceColor;
            if (FaceColor.TryGetFaceColor(sourceNomFace, out faceColor))
            {
                targetNomFace.Parent.Parent.AddFaceColorOverride(targetNomFace, faceColor.Color);
                return;

            }
            ISurfaceColor surfaceColor;
            if (SurfaceColor.TryGetSurfaceColor(sourceNomFace, out surfaceColor))
            {
                targetNomFace.Parent.Parent.AddColorMaterial(targetNomFace, surfaceColor.ColorMaterial);
                return;
            }
        }

        /// <summary>
        /// The copy is made from the master body with lineage tracking and may be reversed. It is
        /// always created in the master of toPart.
        /// </summary>
        public static INominalBody CopyNominalBody(INominalBody nomBody, IPart toPart, bool reverse)
        {
            var nomBodyOcc = nomBody as INominalBodyOcc;
            if (nomBodyOcc != null)
            {
                var tracker = new CopyTracker(TrackerOptions.AddLineage);
                var body = (ISolidBody)nomBodyOcc.Master.Form.Body.Copy(tracker);
                if (reverse)
                    ((IBodyWithFacesInternal)body).Reverse(null);

                // The nominal body is created before the copy is moved. When the target part
                // differs from the source body's parent, the copy gets the occurrence's transform
                // from its master.
                var newNomBody = NominalBody.Create(Occurrence.GetMaster(toPart), body);
                if (toPart != nomBody.Parent)
                {
                    var xfrm = TransformOcc.GetTransformFromMaster(nomBody);
                    body.Transform(xfrm);
                }

                // The new master body is returned as the occurrence equivalent to the one passed
                // in.
                return Occurrence.GetEquivalentOccurrence(nomBody, newNomBody);
            }
            else
            {
                // A plain body is copied as it stands, with no transform, and the master-level
                // result is returned directly.
                var tracker = new CopyTracker(TrackerOptions.AddLineage);
                var body = (ISolidBody)nomBody.Form.Body.Copy(tracker);
                if (reverse)
                    ((IBodyWithFacesInternal)body).Reverse(null);

                return NominalBody.Create(Occurrence.GetMaster(toPart), body);
            }
        }

        /// <summary>
        /// Only faces on closed bodies take part. filletGroups comes back null when faces are
        /// copied, when preparation fails, or when removal is cancelled.
        /// </summary>
        public static void PrepareRemoveFillets(ICollection<INominalFace> nomFaces, ICollection<INominalEdge> splitEdges,
            bool copyFaces,
            out IDictionary<INominalBody, FilletGroup> filletGroups, ref OffsetFaceOption offsetOption)
        {
            filletGroups = null;

            var closedNomFaces = new Set<INominalFace>();
            foreach (var nomFace in nomFaces)
            {
                if (nomFace.Parent.Form.Body.IsClosedBody)
                    closedNomFaces.Add(nomFace);
            }

            using (var transaction = new Transaction())
            {
                if (!copyFaces)                 //  If we're making a copy of the face, do not prepare fillets.
                    filletGroups = FilletGroup.Prepare(closedNomFaces, splitEdges);

                //  The prepared fillet groups will be 'null' if the preparation failed.
                //  The fillet group info will also be 'null' if the blend face is not a valid 'seed' face
                //  and a rollback will roll the blend faces back to their proper place.
                //  We analyze these conditions next so that we can properly interact with the user.

                var removeFillet = true;                                                                                      //  Initially turned on, but will be turned off if required.

                // Removal can be cancelled only when exactly one closed face was given and
                // preparation returned groups. With several closed faces, or with null groups, the
                // flag stays true and the transaction is committed.
                if ((closedNomFaces.Count == 1) && (filletGroups != null))
                {
                    var closedNomFace = closedNomFaces.GetFirstMember();

                    //  If the face was deleted, that means that the preparation decided to roll the blend back.
                    //  Skip the fillet removal.

                    if (!closedNomFace.IsDeleted)
                    {
                        foreach (var pair in filletGroups)
                        {
                            var filletGroup = pair.Value;

                            foreach (var filletChain in filletGroup.RemoveOrder.Filter<NominalFilletChain>())
                            {
                                if (!filletChain.IsRemoved)
                                {
                                    removeFillet = false;
                                    // The break leaves only the inner loop. The outer loop goes
                                    // on, but it can only leave the flag false.
                                    break;
                                }
                            }
                        }
                    }
                    else
                        removeFillet = false;
                }

                if (removeFillet)
                {
                    transaction.Commit();
                }
                else
                {
                    // The groups are cleared because their changes are left uncommitted. Since
                    // offsetOption is passed by ref, the caller's option is told to ignore
                    // adjacent fillets.
                    filletGroups = null;

                    offsetOption.IgnoreAdjacentFillet();
                }
            }

            return;
        }
    }
}
