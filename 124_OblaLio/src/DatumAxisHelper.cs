/*
 * Decides whether an evaluated object can act as a datum axis and, if it can, wraps it in an
 * implicit axis. CreateAxis tests the object as a face, then as a pattern, then as a datum
 * feature, and returns at the first match. GetPatternAxis supplies the pattern test. Deleted or
 * unmatched objects give null.
 */
using OblaLio;
using OblaLio.Modeler;
using OblaLio.Geometry;

namespace OblaLio
{
    public static class DatumAxisHelper
    {
        public static IDatumAxis CreateAxis(IEvaluation evaluation)
        {
            Argument.IsNotNull("evaluation", evaluation);

            if (evaluation.IsDeleted)
            {
                return null;
            }

            //Handle Face/Cylinder implicit first
            INominalFace face = evaluation as INominalFace;
            if (face != null)
            {
                // A face qualifies only if its geometry exposes an axis or it has a composite face
                // relationship.
                if (face.ModelerFace.GetGeometry<IHasAxisGeometry>() == null && CompositeRelationshipHelper.FindFaceRelationship(face) == null)
                {
                    return null; // Nothing there
                }
                var modelerFace = Occurrence.GetMaster(face).ModelerFace;
                FilletFace filletFace;
                // The fillet checks use the master occurrence's face. A fillet next to another
                // fillet gives no axis. Under the current legacy level, only faces across the
                // cross edges are checked; otherwise every adjacent face is checked.
                if (FilletFace.IsFilletFace(modelerFace) && FilletFace.GetFilletFace(modelerFace, out filletFace))
                {
                    if (LegacyBehavior.IsCurrent(1.266))
                    {
                        if (Fillet3DHelper.GetCrossEdges(filletFace, out var crossEdges))
                        {
                            foreach (var crossEdge in crossEdges)
                            {
                                if (FilletFace.IsFilletFace(modelerFace.GetAdjacentFace(crossEdge))) return null;
                            }
                        }
                    }
                    else
                    {
                        foreach (var adjacentFace in modelerFace.AdjacentFaces)
                        {
                            if (FilletFace.IsFilletFace(adjacentFace)) return null;
                        }
                    }
                }
                return ImplicitDatumAxis.Create(face);
            }

            //Handle Patterns
            IPatternBase pattern = evaluation as IPatternBase;
            // A pattern that is not circular falls through to the datum feature test.
            if (pattern != null)
            {
                if (GetPatternAxis(pattern) != null)
                {
                    return ImplicitDatumAxis.Create(pattern);
                }
            }


            //Handle Datum Features
            IDatumFeature datum = evaluation as IDatumFeature;
            if (datum != null)
            {
                // Only cylindrical, conical or pattern datum features carry an axis.
                if (datum is ICylindricalSurfaceDatumFeature || datum is IPatternDatumFeature || datum is IConicalSurfaceDatumFeature)
                {
                    return ImplicitDatumAxis.Create(datum);
                }
            }

            return null;


        }

        public static ILine GetPatternAxis(IPatternBase pattern)
        {
            // When the pattern has no circular generator, the result is null.
            CircularPatternGenerator generator = PatternBaseHelper.GetGenerator<CircularPatternGenerator>(pattern);
            if (generator != null)
            {
                return generator.Axis;
            }
            return null;
        }
    }
}
