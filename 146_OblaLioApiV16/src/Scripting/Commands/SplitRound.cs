/*
 * Splits a round by adding a vent cap across a fillet at a given point, working from one selected
 * edge. The selection must hold exactly one item, that item must be an edge, and the edge must
 * have an adjacent fillet face; each failed check raises ArgumentException with its own message.
 * The edge, point, fillet face and cap width then go to the fillet vent command, whose return
 * value becomes the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    public class SplitRound
    {
        #region Constructor
        private SplitRound()
        {
        }
        #endregion

        #region Static Methods

        public static CommandResult Execute(Scripting.Selection.ISelection edges, Point point, double capWidth)
        {
            bool result = false;
            
            try
            {
                // Walk.Filter keeps only evaluations, so the count checks below apply to the
                // filtered list.
                List<OblaLio.IEvaluation> evals =
                    OblaLio.Collections.Walk.Filter<OblaLio.IEvaluation>(edges.GetEvaluations()).ToList();
                List<OblaLio.IEvaluation>filletFaces=new List<OblaLio.IEvaluation>();

                if (!evals.Any())
                {
                    throw new ArgumentException("No edge selected");
                }

                if (evals.Count != 1)
                {
                    throw new ArgumentException("Only one edge to be selected");
                }

                INominalEdge nominalEdge= evals.GetFirstMember() as INominalEdge;

                if (nominalEdge == null)
                {
                    throw new ArgumentException("No valid edge selected");
                }

                INominalFace nominalFace = null;
                // The face is collected only when the helper reports success and also yields a
                // non-null face.
                if (OblaLio.Commands.CommandHelper.GetAdjacentFilletFace(nominalEdge, out nominalFace))
                {
                    if (nominalFace != null)
                    {
                        filletFaces.Add(nominalFace);
                    }
                }

                if (!filletFaces.Any())
                {
                    throw new ArgumentException("No valid fillet face found");
                }
                
                // The API point is copied coordinate by coordinate into a platform 3D point.
                result=new OblaLio.Commands.CreateFilletVentCommandInitializer(InteractionWindow.ActiveWindow, evals, new Point3D(point.X, point.Y, point.Z), filletFaces, capWidth,false, null).Execute();
            }
            catch(ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Argument errors wrapped by the command are unwrapped and rethrown; any other
                // exception is swallowed, leaving result false.
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
            }
            
            // The result is true only when the command's Execute returned true.
            return new CommandResult(result);
        }
        #endregion
    }
}
