/*
 * Finds the relations that hold between two faces, each belonging to a nominal body, with the
 * second face's geometry brought into the first face's space by transFromOther. Two planes can
 * only yield SamePlane. Two cylinders can yield coaxial and equal-radius relations, and there is a
 * separate fillet path when the LegacyBehavior check holds. Each relation is added only when
 * relationCategory.Applies accepts its category pair. Any other combination of geometry returns an
 * empty collection.
 */
using System.Collections;
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Drawing;
using OblaLio.Inference;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Inference
{
    #region Face Factory

    public class FaceFactory
    {
        #region RelationsFactory Methods



        /// <summary>
        /// All four arguments are checked for null first. Mixed geometry, such as a plane against a
        /// cylinder, falls through to the empty collection at the end.
        /// </summary>
        public static ICollection<IInferredRelation> CreateRelations(INominalBody nomBody1, IFace face1, INominalBody nomBody2, IFace face2, Matrix transFromOther, RelationCategoryWrapper relationCategory)
        {
            Argument.IsNotNull("nomBody", nomBody1);
            Argument.IsNotNull("face", face1);
            Argument.IsNotNull("otherNomBody", nomBody2);
            Argument.IsNotNull("other", face2);

            IPlaneOrCylinderSurface thisCylinder = face1.GetGeometry<IPlaneOrCylinderSurface>();
            IPlaneOrCylinderSurface otherCylinder = face2.GetGeometry<IPlaneOrCylinderSurface>();

            // True only when both faces come from the same nominal body instance; the cylinder
            // paths then skip the transform.
            bool inSameBody = (nomBody1 == nomBody2);
            if (thisCylinder is IPlane)
            {
                IPlane showThisPlane = thisCylinder as IPlane;
                if (showThisPlane != null)
                {
                    IPlane plane1 = otherCylinder as IPlane;
                    if (plane1 != null)
                    {
                        LazyList<IInferredRelation> relations = new LazyList<IInferredRelation>();
                        if (relationCategory.Applies(RelationCategory.OffsetFaces, LegacyRelationCategory.SamePlane))
                        {
                            // The plane path transforms the other plane whenever the matrix is not
                            // the identity, whether or not the two faces share a body.
                            if (!transFromOther.IsIdentity)
                                plane1 = Plane.CreateTransformedCopy(plane1, transFromOther);

                            // Direction comparison ignores the sense of the normal, so planes
                            // facing opposite ways can still be reported as the same plane.
                            int compare = FaceMath.CompareDirections(showThisPlane.DirZ, plane1.DirZ);
                            if (compare != 0)
                                return relations.List;

                            // Both origins are projected onto this plane's normal. With normal
                            // (0,0,1) and origins at z=4 and z=4 the values match and SamePlane is
                            // added; z=4 and z=6 do not match.
                            double uu = showThisPlane.Origin.GetProjection(showThisPlane.DirZ);
                            double vv = plane1.Origin.GetProjection(showThisPlane.DirZ);

                            if (Accuracy.EqualLengths(uu, vv))
                                relations.Add(FaceInferredRelation.CreateRelation(nomBody1, FaceInferredRelation.RelationType.SamePlane, face1, nomBody2, face2, 1));
                        }
                        return relations.List;
                    }
                }
            }
            else
            {
                ICylinder thisCyl = thisCylinder as ICylinder;

                if (thisCyl != null)
                {
                    ICylinder otherCyl = otherCylinder as ICylinder;
                    if (otherCyl != null)
                    {
                        LazyList<IInferredRelation> relations = new LazyList<IInferredRelation>();
                        // Computed once with the tolerance-aware comparison and reused by the
                        // fillet, equal-radius and unequal-radius paths below.
                        bool radiusWithinTolerance = RelationSearch.EqualLengthsWithinTolerance(thisCyl.Radius, otherCyl.Radius);

                        // On this path, pairing a fillet with a non-fillet yields nothing. Two
                        // fillets yield at most EqualRadiusFillet and never reach the coaxial or
                        // equal-radius checks.
                        if (LegacyBehavior.IsLegacy(1.201))
                        {
                            bool filletFace1 = Modeler.FilletFace.IsFilletFace(face1);
                            bool filletFace2 = Modeler.FilletFace.IsFilletFace(face2);
                            if (filletFace1 != filletFace2)
                                return EmptyCollection<IInferredRelation>.Default;

                            if (filletFace1 && filletFace2)
                            {
                                // legacy fillet faces will also be reported as equal radius cylinders.
                                if (radiusWithinTolerance && relationCategory.Applies(RelationCategory.Fillets, LegacyRelationCategory.EqualRadiusFillet))
                                    relations.Add(FaceInferredRelation.CreateRelation(nomBody1, FaceInferredRelation.RelationType.EqualRadiusFillet, face1, nomBody2, face2, 3));
                                return relations.List;
                            }
                        }


                        if (radiusWithinTolerance)
                        {
                            // The other cylinder's axis is moved into face1's space only across
                            // different nominal bodies and only for a non-identity transform.
                            Direction axis_ = otherCyl.DirZ;
                            IFrame axisPosition_ = otherCyl.Frame;
                            if (!inSameBody && !transFromOther.IsIdentity)
                            {
                                axis_ = transFromOther * axis_;
                                axisPosition_ = axisPosition_.CreateTransformedCopy(transFromOther);
                            }
                            // Coaxial means the same direction, ignoring sense, and the same axis
                            // position. Without this check the hole, protrusion and
                            // coaxial-cylinder relations below are not considered.
                            if (FaceMath.CompareDirections(thisCyl.DirZ, axis_) == 0 && FaceMath.CompareAxisPositions(thisCyl.Frame, axisPosition_) == 0)
                            {
                                // Matching orientation gives a hole when both faces are reversed
                                // and a protrusion when neither is; mixed orientation gives
                                // CoaxialCylinder. All three use priority 1.
                                if (face1.IsReversed == face2.IsReversed)
                                {
                                    if (face1.IsReversed)
                                    {
                                        if (relationCategory.Applies(RelationCategory.CoaxialFaces, LegacyRelationCategory.CoaxialHole))
                                            relations.Add(FaceInferredRelation.CreateRelation(nomBody1, FaceInferredRelation.RelationType.CoaxialHole, face1, nomBody2, face2, 1));
                                    }
                                    else
                                    {
                                        if (relationCategory.Applies(RelationCategory.CoaxialFaces, LegacyRelationCategory.CoaxialProtrusion))
                                            relations.Add(FaceInferredRelation.CreateRelation(nomBody1, FaceInferredRelation.RelationType.CoaxialProtrusion, face1, nomBody2, face2, 1));
                                    }
                                }
                                else
                                {
                                    if (relationCategory.Applies(RelationCategory.CoaxialFaces, LegacyRelationCategory.CoaxialCylinder))
                                        relations.Add(FaceInferredRelation.CreateRelation(nomBody1, FaceInferredRelation.RelationType.CoaxialCylinder, face1, nomBody2, face2, 1));
                                }
                            }
                            // The flag makes EqualRadiusProtrusion and EqualRadiusCylinder
                            // mutually exclusive, so the general equal-radius relation is added
                            // only when the protrusion one was not.
                            bool sameBodyStuff = false;
                            // This compares the faces' Body values rather than the nominal bodies,
                            // and also requires that neither face is reversed.
                            if (face1.Body == face2.Body && !face1.IsReversed && !face2.IsReversed)
                            {
                                if (relationCategory.Applies(RelationCategory.SameSize, LegacyRelationCategory.EqualRadiusProtrusion))
                                {
                                    relations.Add(FaceInferredRelation.CreateRelation(nomBody1, FaceInferredRelation.RelationType.EqualRadiusProtrusion, face1, nomBody2, face2, 2));
                                    sameBodyStuff = true;
                                }
                            }
                            if (!sameBodyStuff)
                            {
                                if (relationCategory.Applies(RelationCategory.SameSize, LegacyRelationCategory.EqualRadiusCylinder))
                                    relations.Add(FaceInferredRelation.CreateRelation(nomBody1, FaceInferredRelation.RelationType.EqualRadiusCylinder, face1, nomBody2, face2, 2));
                            }
                        }
                        else
                        {
                            // With unequal radii, coaxiality is tested in face1's space, so
                            // the other frame is transformed across bodies.
                            Direction axis_ = otherCyl.DirZ;
                            IFrame axisPosition_ = otherCyl.Frame;
                            if (!inSameBody && !transFromOther.IsIdentity)
                            {
                                axis_ = transFromOther * axis_;
                                axisPosition_ = axisPosition_.CreateTransformedCopy(transFromOther);
                            }
                            // With unequal radii only CoaxialCylinder can result, and here it
                            // carries priority 2 rather than the priority 1 used on the
                            // equal-radius path.
                            if (relationCategory.Applies(RelationCategory.CoaxialFaces, LegacyRelationCategory.CoaxialCylinder))
                            {
                                if (FaceMath.CompareDirections(thisCyl.DirZ, axis_) == 0 && FaceMath.CompareAxisPositions(thisCyl.Frame, axisPosition_) == 0)
                                {
                                    FaceInferredRelation relation = FaceInferredRelation.CreateRelation(nomBody1, FaceInferredRelation.RelationType.CoaxialCylinder, face1, nomBody2, face2, 2);
                                    relations.Add(relation);
                                }
                            }
                        }
                        // A cylinder pair can return several relations at once, for example
                        // CoaxialProtrusion together with EqualRadiusProtrusion.
                        return relations.List;
                    }
                }
            }
            // Reached when either face lacks the geometry its branch needs, for instance a plane
            // paired with a cylinder.
            return EmptyCollection<IInferredRelation>.Default;
        }
        #endregion

    }
    #endregion
}
