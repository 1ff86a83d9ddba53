/*
 * Fills render lists for a highlighted constraint: its own selections go to the primary lists,
 * with each point selection drawn as a point and its carrying curve added to the dash list. It
 * then asks the solver for all constraints similar to this one, reached through the first geometry
 * of its DCM helper as a dimension or as a plain constraint. Selections of those constraints that
 * the highlighted one lacks go to the alternate color lists, point selections again split into a
 * point and a dashed carrying curve. The colors and empty lists are always set, so callers can
 * read them even when nothing is highlighted.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.DCMSketch;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    public class DCMConstraintDisplayHelper
    {
        public static void CreateConstraintDisplay(ISketchConstraintProxy constraintToDisplay, out  IList<ITrimmedCurve> curvesToRender, out IList<ITrimmedCurve> curvesToDash, out IList<ITrimmedCurve> curvesToAltColor, out IList<ITrimmedCurve> curvesToAltColorDash, out Color colorToRender, out Color altColorToRender)
        {
            colorToRender = Color.Red;
            altColorToRender = Color.Yellow;

            curvesToRender = new List<ITrimmedCurve>();
            curvesToDash = new List<ITrimmedCurve>();
            curvesToAltColor = new List<ITrimmedCurve>();
            curvesToAltColorDash = new List<ITrimmedCurve>();
            if (constraintToDisplay == null || !constraintToDisplay.IsHighlighted)
            {
                return;
            }

            // Points are wrapped in point-geometry curves so they render through the same curve
            // lists as lines.
            foreach (SketchSelection selection in constraintToDisplay.DimensionSelections)
            {
                if (selection.CurvePoint != null)
                {
                    ITrimmedCurve pointCurve = TrimmedCurve.Create(new PointGeometryCurve(selection.CurvePoint.Point));
                    curvesToRender.Add(pointCurve);
                    curvesToDash.Add(selection.TrimmedCurve);
                }
                else
                {
                    curvesToRender.Add(selection.TrimmedCurve);
                }
            }

            IList<IDCMConstraint> allConstraintsWithSelections;
            IDCMDimensionProxy dim = constraintToDisplay.DCMHelper as IDCMDimensionProxy;
            if (dim != null)
            {
                // Searches the first geometry selection for the dimension owned by this proxy;
                // LINQ First throws when none matches.
                IDCMGeometry geometry = dim.DCMGeomSelections[0];
                IDCMDimension dimension = geometry.GetDimensions().First(p => p.Owner == dim);

                allConstraintsWithSelections = DCMConstraintHelper.GetAllSimilarConstraints(dimension, ((IGetDCMProvider)geometry.Owner).GetProvider);
            }
            else
            {
                // Non-dimension constraints take the same route through the geometry's constraints
                // instead of its dimensions.
                IDCMConstraintProxy proxy = constraintToDisplay.DCMHelper;
                IDCMGeometry geometry = proxy.DCMGeomSelections[0];
                IDCMConstraint constraint = geometry.GetConstraints().First(p => p.Owner == proxy);
                allConstraintsWithSelections = DCMConstraintHelper.GetAllSimilarConstraints(constraint, ((IGetDCMProvider)geometry.Owner).GetProvider);
            }

            foreach (IDCMConstraint constraint in allConstraintsWithSelections)
            {
                ISketchConstraintProxy constraintOwner = (ISketchConstraintProxy)constraint.Owner.GetConstraintProxy;

                IOccurrence proxyAsOccurrence = constraintToDisplay as IOccurrence;
                if (proxyAsOccurrence != null)
                {
                    // For an occurrence, each similar constraint is mapped into the same
                    // occurrence so its selections compare with those of the displayed proxy.
                    constraintOwner = proxyAsOccurrence.GetEquivalentOccurrence(constraintOwner);
                }

                // The list is materialised with ToList before the loop, and selections already
                // drawn in the primary color are excluded.
                foreach (SketchSelection selection in constraintOwner.DimensionSelections.Where(p =>
                    !constraintToDisplay.DimensionSelections.Contains(p)).ToList())
                {
                    if (selection.CurvePoint != null)
                    {
                        ITrimmedCurve pointCurve = TrimmedCurve.Create(new PointGeometryCurve(selection.CurvePoint.Point));
                        curvesToAltColor.Add(pointCurve);
                        // Curves are checked before adding because one curve can carry several
                        // points or belong to several similar constraints.
                        if (!curvesToAltColorDash.Contains(selection.TrimmedCurve))
                        {
                            curvesToAltColorDash.Add(selection.TrimmedCurve);
                        }
                    }
                    else if (!curvesToAltColor.Contains(selection.TrimmedCurve))
                    {
                        curvesToAltColor.Add(selection.TrimmedCurve);
                    }
                }
            }
        }
    }
}
