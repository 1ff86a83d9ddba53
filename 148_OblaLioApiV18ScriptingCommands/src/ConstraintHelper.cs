/*
 * Answers status questions about the sketch on the active window's datum used for sketching. Every
 * method except ConstraintSatisfied starts the same way: it reads InteractionWindow.ActiveWindow,
 * takes its ActiveDatumForSketching, and throws ArgumentException if either is missing.
 * Satisfaction checks use the Satisfied flag of the datum's ISketchConstraintProxy children.
 * Definition checks go from each curve container to its sketch curves, then to each curve's proxy,
 * and read the DCM status of every geometry node. GetConstraints takes the constraints of one
 * selected curve, wraps them as document objects and returns them as a new Selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Core;
using OblaLio.Sketch;
using OblaLio.DCMSketch;
using OblaLio.Scripting;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Scripting.Commands
{
    // Class with some methods that help identify the status of the constraint
    // that's active on the model. The major function here is checking whether
    // the model has met it's constraint satisfactions
    public class ConstraintHelper
    {
        /// <summary>
        /// Private so the class cannot be instantiated; every member is static.
        /// </summary>
        private ConstraintHelper()
        {
        }

        /// <summary>
        /// Checks all the constraints to see if they're all satisfied 
        /// </summary>
        /// <returns>True if all the constraints are satisfied</returns>
        public static bool ModelSatisfied()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            // The null-conditional read makes a missing window and a missing datum end in the same
            // exception below.
            IDatum activeDatum = activeWindow?.ActiveDatumForSketching;

            if (activeDatum == null)
            {
                throw new ArgumentException("No active sketch datum to determine status");
            }

            // Stops at the first unsatisfied constraint; a datum with no constraint children
            // returns true.
            foreach (ISketchConstraintProxy child in activeDatum.GetChildren<ISketchConstraintProxy>())
            {
                if (!child.Satisfied)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the model for status for IDCMGeometry that's overdefined
        /// </summary>
        /// <returns>True if there is at least one item that's overdefined</returns>
        public static bool ModelOverDefined()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            IDatum activeDatum = activeWindow?.ActiveDatumForSketching;

            if (activeDatum == null)
            {
                throw new ArgumentException("No active sketch datum to determine status");
            }

            foreach (IDCMSketchCurveContainer dcmSketch in activeDatum.GetChildren<IDCMSketchCurveContainer>())
            {
                foreach (ISketchCurve curve in dcmSketch.SketchCurves)
                {
                    // The proxy is resolved against the active datum; a curve whose proxy is not
                    // an ISketchCurveProxy adds no geometry to the check.
                    ISketchCurveProxy sketchCurveProxy = curve.CurveProxy(activeDatum) as ISketchCurveProxy;

                    if (sketchCurveProxy != null)
                    {
                        foreach (IDCMGeometry geometry in sketchCurveProxy.DCMHelper.GetAllIDCMGeometry())
                        {
                            DCMNodeStatus status = geometry.GetStatus();
                            // Exact, Fractional and Dependent are the accepted statuses; any other
                            // status counts as over-defined and returns true at once. If no
                            // geometry is found, the method returns false.
                            if (status != DCMNodeStatus.Exact && status != DCMNodeStatus.Fractional &&
                                status != DCMNodeStatus.Dependent)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the model for status for IDCMGeometry that's well defined
        /// </summary>
        /// <returns>True if every item is well defined</returns>
        public static bool ModelWellDefined()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            IDatum activeDatum = activeWindow?.ActiveDatumForSketching;

            if (activeDatum == null)
            {
                throw new ArgumentException("No active sketch datum to determine status");
            }

            foreach (IDCMSketchCurveContainer dcmSketch in activeDatum.GetChildren<IDCMSketchCurveContainer>())
            {
                foreach (ISketchCurve curve in dcmSketch.SketchCurves)
                {
                    ISketchCurveProxy sketchCurveProxy = curve.CurveProxy(activeDatum) as ISketchCurveProxy;

                    if (sketchCurveProxy != null)
                    {
                        foreach (IDCMGeometry geometry in sketchCurveProxy.DCMHelper.GetAllIDCMGeometry())
                        {
                            DCMNodeStatus status = geometry.GetStatus();
                            // Only Fractional and Dependent pass here. A node reporting Exact,
                            // which ModelOverDefined accepts, makes this method return false. With
                            // no geometry at all the result is true.
                            if (status != DCMNodeStatus.Fractional && status != DCMNodeStatus.Dependent)
                            {
                                return false;
                            }
                        }
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// Checks the (currently supported) driving dimension and returns whether or not the driven value is satisfied
        /// </summary>
        public static bool ConstraintSatisfied(ISelection selection)
        {
            // Requires exactly one evaluation; a null selection or a count of 0 or 2 throws. The
            // active window is not consulted here.
            if (selection == null || selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("Selection must contain a single constraint or dimension.");
            }

            // Both casts are taken from the same first evaluation. Because the dimension is tested
            // first, an object that is both a dimension presentation and a constraint proxy is
            // treated as a dimension.
            IDimensionPresentation dim = selection.GetEvaluations().First() as IDimensionPresentation;

            //If it's not a dimension, let's try and see if it's a constraint
            ISketchConstraintProxy constraint = selection.GetEvaluations().First() as ISketchConstraintProxy;

            if (dim != null)
            {
                // A null Dimension or a missing SuperSketchDimensionProxy is treated as a
                // non-driving dimension and rejected.
                if (dim.Dimension?.SuperSketchDimensionProxy == null)
                {
                    throw new ArgumentException("Provided dimension was not a driving dimension.");
                }

                return dim.Dimension.SuperSketchDimensionProxy.Satisfied;
            }
            else if (constraint != null)
            {
                return constraint.Satisfied;
            }
            else
            {
                throw new ArgumentException("Selection must contain a single constraint or dimension.");
            }
        }

        /// <summary>
        /// Constraints Stats helpers
        /// </summary>
        public static int GetConstraintCount()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            IDatum activeDatum = activeWindow?.ActiveDatumForSketching;

            if (activeDatum == null)
            {
                throw new ArgumentException("No active sketch datum to determine constraint count");
            }

            // Counts only the direct ISketchConstraintProxy children of the datum.
            return activeDatum.GetChildren<ISketchConstraintProxy>().Count;
        }

        public static int GetCurveCount()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            IDatum activeDatum = activeWindow?.ActiveDatumForSketching;

            if (activeDatum == null)
            {
                throw new ArgumentException("No active sketch datum to determine constraint count");
            }

            // Flattens the SketchCurves of every curve container, so two containers holding 3 and
            // 4 curves give 7. Unlike the status checks, this count includes curves whose proxy is
            // not an ISketchCurveProxy.
            int count = activeDatum.GetChildren<IDCMSketchCurveContainer>()
                .SelectMany(p => p.SketchCurves).Count();

            return count;
        }

        /// <summary>
        /// Get attached constraints from a dimension
        /// </summary>
        public static ISelection GetConstraints(ISelection selection)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            IDatum activeDatum = activeWindow?.ActiveDatumForSketching;

            if (activeDatum == null)
            {
                throw new ArgumentException("No active sketch datum for constraint sketching");
            }

            if (selection == null || selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("Selection must contain a single dimension.");
            }

            // The single evaluation must implement IHasCurveProxy and yield an ISketchCurveProxy
            // for the active datum; otherwise the result is null and the next check throws.
            ISketchCurveProxy sketchCurveProxy = (selection.GetEvaluations().First() as IHasCurveProxy)?.CurveProxy(activeDatum) as ISketchCurveProxy;

            if (sketchCurveProxy == null)
            {
                throw new ArgumentException("Could not find valid constraint information for selection");
            }

            List<IDocObject> constraintList = new List<IDocObject>();
            // Dimension proxies are represented by their parent dimension presentation, and those
            // without a presentation are left out; every other constraint is wrapped directly.
            foreach (ISketchConstraintProxy constraint in sketchCurveProxy.ConstraintProxies)
            {
                //Unclear if we care about driving and non driving dimensions here
                ISketchDimensionProxy sketchDimension = constraint as ISketchDimensionProxy;
                //Constraint is a part of a dimension if there's a dimension presentation available
                if (sketchDimension != null)
                {
                    if (sketchDimension.ParentDimensionPresentation != null)
                    {
                        IDocObject newWrapper = DocObjectHelper.CreateWrapper(sketchDimension.ParentDimensionPresentation);
                        constraintList.Add(newWrapper);
                    }
                }
                else
                {
                    IDocObject newWrapper = DocObjectHelper.CreateWrapper(constraint);
                    constraintList.Add(newWrapper);
                }
            }

            // The returned selection can be empty when the curve has no constraints, or has only
            // dimension proxies that lack a presentation.
            return new Selection.Selection(constraintList);
        }
    }
}
