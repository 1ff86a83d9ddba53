/*
 * Builds short readable descriptions of geometry, topology, replay and smart-variable objects for
 * the flyout data, through GetText overloads chosen by the argument's static type. Geometric
 * values are built from nested GetText calls on their parts. Topology objects report "Deleted ..."
 * once deleted, and otherwise a shape type name plus face or edge counts. The replay summary lists
 * at most ten smart variables with their match state, then the script text. The smart-variable
 * text uses "<br/>" breaks and describes the first evaluation of the match.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Geometry;
using OblaLio.Commands.ScriptObject;
#endregion

namespace OblaLio.Api.V16.Scripting.Internal
{
	public partial class FlyoutData : OblaLio.Api.Scripting.IFlyoutData
	{
        private string GetText(OblaLio.Geometry.IFrame frame)
        {
            // Doubled braces are format escapes, so each component prints wrapped in literal
            // braces, e.g. origin={...}.
            return string.Format("Plane, origin={{{0}}}, dirX={{{1}}}, dirY={{{2}}} ",
                GetText(frame.Origin),
                GetText(frame.DirX),
                GetText(frame.DirY));
        }

        private string GetText(OblaLio.Geometry.ICircle circle)
        {
            return string.Format("Circle, origin={{{0}}}, radius = {{{1}}}, dirZ={{{2}}}",
                GetText(circle.Origin),
                GetText(circle.Radius),
                GetText(circle.DirZ));
        }

        private string GetText(OblaLio.Geometry.ISpline spline)
        {
            // Only the knot count is described, not the knots or control points themselves.
            return string.Format("Spline, knotCount={{{0}}}", GetText(spline.KnotCount));
        }

        private string GetText(OblaLio.Sketch.ISketchCurve curve)
        {
            if (curve.IsDeleted)
                return "Deleted Curve";

            // Reports the runtime class name of the trimmed curve's geometry, not its parameters.
            return string.Format("Sketch Curve, shape = {0}", curve.TrimmedCurve.Geometry.GetType().Name);
        }

        private string GetText(OblaLio.INominalFace face)
        {
            if (face.IsDeleted)
                return "Deleted Face";

            // Nominal faces report the modeler surface type, while design faces below report the
            // class name of their shape geometry.
            return string.Format("Face, {0}, edges = {1}", face.ModelerFace.Geometry.Surface.SurfaceType, face.Edges.Count);
        }

        private string GetText(IDesignFace face)
        {
            if (face.IsDeleted)
                return "Deleted Face";

            return string.Format("Face, shape = {0}", face.Shape.Geometry.GetType().Name);
        }

        private string GetText(OblaLio.INominalEdge edge)
        {
            if (edge.IsDeleted)
                return "Deleted Edge";

            return string.Format("Edge, {0}, faces = {1}", edge.ModelerEdge.Geometry.Curve.Geometry.GetType().Name, edge.Faces.Count);
        }

        private string GetText(IDesignEdge edge)
        {
            if (edge.IsDeleted)
                return "Deleted Edge";

            return string.Format("Edge, shape = {0}", edge.Shape.Geometry.GetType().Name);
        }

        private string GetText(OblaLio.INominalBody body)
        {
            if (body.IsDeleted)
                return "Deleted Body";
            // The face count is formatted directly, while the edge count goes through another
            // GetText overload.
            return string.Format("Body, faces = {0}, edges = {1}", body.Faces.Count, GetText(body.Edges.Count));
        }

        private string GetText(IDesignBody body)
        {
            // Design bodies report only their name, with no deleted check.
            return string.Format("Body = {0}", body.Name);
        }

        private string GetText(OblaLio.IReplayInfo info)
        {
            StringBuilder text = new StringBuilder();
            // The start time is taken before the loop so that the check inside it can bound the
            // time spent reading matches to about 0.1 seconds.
            double start = OblaLio.SwissClock.SecondsTick;

            text.AppendLine("Input: ");
            // Take(10) caps the list, and null entries are skipped without writing a line.
            foreach (OblaLio.IScriptSmartVariable smartVariable in info.SmartVariables.Take(10))
            {
                if (smartVariable != null)
                {
                    string matchText = string.Empty;
                    // Deleted and Bound states are reported before TempMatch is read, so only the
                    // other states touch the temporary match.
                    if (smartVariable.State == OblaLio.SmartVariableState.Deleted)
                        matchText = "Deleted";
                    else if (smartVariable.State == OblaLio.SmartVariableState.Bound)
                        matchText = "Bound";
                    else
                    {
                        // The percentage truncates toward zero: weight 3 of 4 gives 75, and 2.99
                        // of 4 gives 74. Weights equal within Accuracy.EqualLengths count as a
                        // full match.
                        var match = smartVariable.TempMatch;
                        if (match == null)
                            matchText = "No Match";
                        else if (Accuracy.EqualLengths(match.Weight, match.FullWeight))
                            matchText = "Full Match";
                        else
                            matchText = string.Format("Partial Match {0}%", (int)(match.Weight / match.FullWeight * 100));
                    }
                    text.AppendLine(string.Format("{0}: {1}", smartVariable.Name, matchText));
                    // The elapsed time is checked after the line is appended, so the variable that
                    // crossed the limit is still listed before the notice and the break.
                    if (OblaLio.SwissClock.SecondsTick - start > .1)
                    {
                        text.AppendLine("Smart variable resolution took longer than expected...");
                        break;
                    }
                }
            }
            // The ellipsis depends only on the count, so it is added whenever there are more than
            // ten variables, even after an early break.
            if (info.SmartVariables.Count > 10) 
                text.AppendLine("...");

            text.AppendLine();
            text.AppendLine("Script:");
            text.Append(info.Script);
            return text.ToString();
        }

        private string GetText(OblaLio.IScriptSmartVariable smartVariable)
        {
            if (smartVariable.State == OblaLio.SmartVariableState.Deleted)
                return "Deleted object";

            var smartVariableMatch = smartVariable.TempMatch;
            if (smartVariableMatch == null)
                return "No Match";

            // An empty evaluation set is reported the same way as a missing match.
            ICollection<OblaLio.IEvaluation> evaluations = SmartVariableMatchHelper.GetEvaluations(smartVariableMatch);
            if (evaluations.Count == 0)
                return "No Match";

            double fullWeight = smartVariableMatch.FullWeight;

            // With one evaluation, the prefix is chosen in the order Bound, Full, Partial, and the
            // wrapper is removed before the evaluation is described.
            if (evaluations.Count == 1)
            {
                if (smartVariable.State == OblaLio.SmartVariableState.Bound)
                    return "Bound To:<br/>    " + this.GetText(RemoveWrapper(evaluations.First()));
                if (Accuracy.EqualLengths(smartVariableMatch.Weight, fullWeight))
                    return "Full Match:<br/>    " + this.GetText(RemoveWrapper(evaluations.First()));
                return string.Format("Partial Match {0}%:<br/>    ", (int)(smartVariableMatch.Weight / fullWeight * 100)) +
                    this.GetText(RemoveWrapper(evaluations.First()));
            }
            // With several evaluations, a type-name line comes first, then only the first
            // evaluation followed by "..." to mark the rest.
            if (evaluations.Count > 1)
            {
                string array = this.GetText(RemoveWrapper(evaluations.First())) + "...";
                if (smartVariable.State == OblaLio.SmartVariableState.Bound)
                    return "Bound To:<br/>    " + string.Format("{0}:<br/>    ", smartVariable.TypeName) + array;
                if (Accuracy.EqualLengths(smartVariableMatch.Weight, fullWeight))
                    return "Full Match:<br/>    " + string.Format("{0}:<br/>    ", smartVariable.TypeName) + array;
                return string.Format("Partial Match {0}%:<br/>    ", (int)(smartVariableMatch.Weight / fullWeight * 100)) +
                    string.Format("{0}:<br/>    ", smartVariable.TypeName) + array;
            }

            return string.Empty;
        }
    }
}
