/*
 * Builds short readable text for script command results, geometry values, model objects and
 * smart-variable match state. Each private GetText overload is picked by the static type of its
 * argument, and many of them call other GetText overloads to format coordinates, numbers or nested
 * objects. Result overloads report Success plus a count of created items. Model-object overloads
 * check IsDeleted first. The replay summary adds a time budget and a cap on how many variables it
 * lists.
 */
using System;
using System.Linq;
using System.Text;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.Scripting;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Api.V23.Scripting.Internal
{
    public partial class FlyoutData : IFlyoutData
    {
        /// <summary>
        /// A null CreatedVolumes is reported as 0 instead of throwing, and the same pattern is used
        /// by every result overload below; for example, Success true with 3 volumes gives
        /// "VolumeExtractResult, success = True, volumes created = 3".
        /// </summary>
        private string GetText(VolumeExtractResult result)
        {
            return string.Format( "VolumeExtractResult, success = {0}, volumes created = {1}",
                result.Success, result.CreatedVolumes != null ? result.CreatedVolumes.Count : 0 );
        }

        private string GetText( MidsurfaceResult result )
        {
            return string.Format( "MidsurfaceResult, success = {0}, surfaces created = {1}",
                result.Success, result.CreatedMidsurfaces != null ? result.CreatedMidsurfaces.Count : 0 );
        }

        private string GetText( ExtractBeamResult result )
        {
            return string.Format( "ExtractBeamResult, success = {0}, beams created = {1}",
                result.Success, result.CreatedBeams != null ? result.CreatedBeams.Count : 0 );
        }

        private string GetText( LoftResult result )
        {
            return string.Format( "LoftResult, success = {0}, Bodies created = {1}",
                result.Success, result.CreatedBodies != null ? result.CreatedBodies.Count : 0 );
        }

        private string GetText( EnclosureResult result )
        {
            return string.Format( "EnclosureResult, success = {0}, bodies created = {1}",
                result.Success, result.CreatedBodies != null ? result.CreatedBodies.Count : 0 );
        }

        /// <summary>
        /// These result overloads differ only in the label and in which created collection they
        /// count, so adding a new result type means copying one of them with its own label.
        /// </summary>
        private string GetText( SharePrepResult result )
        {
            return string.Format( "SharePrepResult, success = {0}, bodies created = {1}",
                result.Success, result.CreatedBodies != null ? result.CreatedBodies.Count : 0 );
        }

        private string GetText( IcepakSimplifyResult result )
        {
            return string.Format( "IcepakSimplifyResult, success = {0}, bodies created = {1}",
                result.Success, result.CreatedBodies != null ? result.CreatedBodies.Count : 0 );
        }

        private string GetText (IcepakOpeningResult result)
        {
            return string.Format ("IcepakOpeningResult, success = {0}, bodies created = {1}",
                result.Success, result.CreatedBodies != null ? result.CreatedBodies.Count : 0);
        }

        private string GetText( IcepakFanResult result )
        {
            return string.Format( "IcepakFanResult, success = {0}, bodies created = {1}",
                result.Success, result.CreatedBodies != null ? result.CreatedBodies.Count : 0 );
        }

        private string GetText( IcepakEnclosureResult result )
        {
            return string.Format( "IcepakEnclosureResult, success = {0}, bodies created = {1}",
                result.Success, result.CreatedBodies != null ? result.CreatedBodies.Count : 0 );
        }

        private string GetText( IcepakGrilleResult result )
        {
            return string.Format( "IcepakGrilleResult, success = {0}, bodies created = {1}",
                result.Success, result.CreatedBodies != null ? result.CreatedBodies.Count : 0 );
        }

        private string GetText( WorkpieceResult result )
        {
            return string.Format( "WorkpieceResult, success = {0}, bodies created = {1}",
                result.Success, result.CreatedBodies != null ? result.CreatedBodies.Count : 0 );
        }

        private string GetText (ShellResult result)
        {
            return string.Format ("ShellResult, success = {0}, bodies created = {1}",
                result.Success, result.CreatedBodies != null ? result.CreatedBodies.Count : 0);
        }

        private string GetText (FullRoundResult result)
        {
            return string.Format ("FullRoundResult, success = {0}, faces created = {1}",
                result.Success, result.CreatedFaces != null ? result.CreatedFaces.Count : 0);
        }

        private string GetText (DraftFacesResult result)
        {
            return string.Format ("DraftFacesResult, success = {0}, faces created = {1}",
                result.Success, result.CreatedFaces != null ? result.CreatedFaces.Count : 0);
        }

        private string GetText (MergeBodiesResult result)
        {
            return string.Format ("MergeBodiesResult, success = {0}, bodies created = {1}",
                result.Success, result.CreatedBodies != null ? result.CreatedBodies.Count : 0);
        }

        /// <summary>
        /// Casting CreatedFaces to object makes the call bind to the object-typed GetText overload,
        /// so the created faces are described by that overload rather than counted like the other
        /// results.
        /// </summary>
        private string GetText( ReplaceFacesWithFaceResult result )
        {
            return string.Format( "ReplaceFacesWithFaceResult, success = {0}, face created = {1}",
                result.Success, GetText((object) result.CreatedFaces) );
        }

        private string GetText(OblaLio.Geometry.Point3D point)
        {
            // Doubled braces in the format string emit literal braces, so the output reads "Point,
            // xyz={x, y, z}", with each coordinate formatted through the Length text type.
            return string.Format("Point, xyz={{{0}, {1}, {2}}}",
                GetText(point.X, TextType.Length), GetText(point.Y, TextType.Length), GetText(point.Z, TextType.Length));
        }

        /// <summary>
        /// Each point gets its own line ending in a newline, and an empty array returns an empty
        /// string.
        /// </summary>
        private string GetText(OblaLio.Geometry.Point3D[] points)
        {
            string output = string.Empty;

            foreach ( OblaLio.Geometry.Point3D point in points )
            {
                output += string.Format("Point, xyz={{{0}, {1}, {2}}}\n",
                    GetText(point.X, TextType.Length), GetText(point.Y, TextType.Length), GetText(point.Z, TextType.Length));
            }
            
            return output;
        }

        /// <summary>
        /// The components are passed without the Length text type, unlike point coordinates.
        /// </summary>
        private string GetText(OblaLio.Geometry.Direction dir)
        {
            return string.Format("Direction, xyz={{{0}, {1}, {2}}}",
                GetText(dir.X), GetText(dir.Y), GetText(dir.Z));
        }

        /// <summary>
        /// Gives the same output as the other Direction overload, but for the V23 Direction type,
        /// which has to be matched by its own overload.
        /// </summary>
        private string GetText(V23.Geometry.Direction dir)
        {
            return string.Format("Direction, xyz={{{0}, {1}, {2}}}",
                GetText(dir.X), GetText(dir.Y), GetText(dir.Z));
        }

        /// <summary>
        /// A plane is described by its frame origin, with the frame's Z axis reported as the
        /// normal.
        /// </summary>
        private string GetText(OblaLio.Geometry.IPlane plane)
        {
            return string.Format("Plane, origin={{{0}}}, normal={{{1}}} ",
                GetText(plane.Frame.Origin), GetText(plane.Frame.DirZ));
        }

        private string GetText(OblaLio.Geometry.ILine line)
        {
            return string.Format("Line, origin={{{0}}}, direction={{{1}}} ",
                GetText(line.Origin), GetText(line.Direction));
        }

        /// <summary>
        /// A frame is written with its X and Y axes, from which the Z axis can be derived, and
        /// reuses the "Plane" label.
        /// </summary>
        private string GetText(OblaLio.Geometry.IFrame frame)
        {
            return string.Format("Plane, origin={{{0}}}, dirX={{{1}}}, dirY={{{2}}} ",
                GetText(frame.Origin), GetText(frame.DirX), GetText(frame.DirY));
        }

        /// <summary>
        /// The radius goes through the GetText overload without a text type, whereas point
        /// coordinates inside the origin are formatted as lengths.
        /// </summary>
        private string GetText(OblaLio.Geometry.ICircle circle)
        {
            return string.Format("Circle, origin={{{0}}}, radius = {{{1}}}, dirZ={{{2}}}",
                GetText(circle.Origin), GetText(circle.Radius), GetText(circle.DirZ));
        }

        /// <summary>
        /// Only the knot count is reported, so splines with the same knot count look alike.
        /// </summary>
        private string GetText(OblaLio.Geometry.ISpline spline)
        {
            return string.Format("Spline, knotCount={{{0}}}",
                GetText(spline.KnotCount));
        }

        /// <summary>
        /// Deleted objects return fixed text before any geometry property is read, and the other
        /// nominal and design overloads follow the same order.
        /// </summary>
        private string GetText(ISketchCurve curve)
        {
            if (curve.IsDeleted)
                return "Deleted Curve";
            // The shape is reported as the runtime class name of the trimmed curve's geometry, not
            // as a user-facing description.
            return string.Format("Sketch Curve, shape = {0}", curve.TrimmedCurve.Geometry.GetType().Name);
        }

        private string GetText(OblaLio.INominalFace face)
        {
            if (face.IsDeleted)
                return "Deleted Face";
            // Nominal faces report the modeler surface type and edge count, while design faces
            // below report only the geometry class name.
            return string.Format("Face, {0}, edges = {1}", face.ModelerFace.SurfaceType, face.Edges.Count);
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
            // The curve's runtime class name is paired with how many faces share this edge.
            return string.Format("Edge, {0}, faces = {1}", edge.ModelerEdge.Curve.GetType().Name, edge.Faces.Count);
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
            // The face count is formatted directly, while the edge count goes through the GetText
            // overload for numbers.
            return string.Format("Body, faces = {0}, edges = {1}", body.Faces.Count, GetText(body.Edges.Count));
        }

        private string GetText(IDesignBody body)
        {
            // No deleted check happens here; the body is identified only by its Name.
            return string.Format("Body = {0}", body.Name);
        }

        /// <summary>
        /// Builds a multi-line summary: an "Input:" block with the match status of up to ten smart
        /// variables, then a blank line and the script text.
        /// </summary>
        private String GetText(IReplayInfo info)
        {
            StringBuilder builder = new StringBuilder();

            // Start time for the time budget checked inside the loop.
            double start = SwissClock.SecondsTick;

            builder.AppendLine("Input: ");

            // Take(10) is applied before the null check, so null entries still count toward the
            // ten.
            foreach ( IScriptSmartVariable smartVariable in info.SmartVariables.Take(10) )
            {
                if ( smartVariable != null )
                {
                    string text = string.Empty;
                    // The status checks run in order: Deleted, then Bound, then no match, then
                    // full match (weights equal within length tolerance), else partial; for
                    // example, Weight 2 and FullWeight 3 give "Partial Match 66%", because the
                    // cast truncates 66.67.
                    if ( smartVariable.State == SmartVariableState.Deleted )
                        text = "Deleted";
                    else if ( smartVariable.State == SmartVariableState.Bound )
                        text = "Bound";
                    else if (smartVariable.TempMatch == null)
                        text = "No Match";
                    else if ( OblaLio.Geometry.Accuracy.EqualLengths( smartVariable.TempMatch.Weight, smartVariable.TempMatch.FullWeight ) )
                        text = "Full Match";
                    else
                        text = string.Format("Partial Match {0}%",
                            (int)(smartVariable.TempMatch.Weight / smartVariable.TempMatch.FullWeight * 100));

                    builder.AppendLine(string.Format("{0}: {1}", smartVariable.Name, text));

                    // The elapsed time is checked after the line is appended, so at least one
                    // variable is always listed, and listing stops once more than 0.1 SecondsTick
                    // has passed.
                    if (SwissClock.SecondsTick - start > 0.1)
                    {
                        builder.AppendLine("Smart variable resolution took longer than expected...");
                        break;
                    }
                }
            }

            // The ellipsis depends only on the total count, so it also appears when the time
            // budget ended the loop early.
            if (info.SmartVariables.Count > 10)
                builder.AppendLine("...");

            builder.AppendLine();
            builder.AppendLine("Script:");
            // The script is appended with Append rather than AppendLine, so the result has no
            // trailing newline after it.
            builder.Append(info.Script);

            return builder.ToString();
        }

        /// <summary>
        /// Unwraps the wrapper and formats the inner smart variable.
        /// </summary>
        private string GetText(OblaLio.Scripting.ISmartVariableWrapper wrapper)
        {
            return GetText(wrapper.SmartVariable);
        }

        /// <summary>
        /// Formats a smart variable's match state, followed by a description of what it resolved
        /// to.
        /// </summary>
        private String GetText (OblaLio.IScriptSmartVariable smartVariable)
        {
            if (smartVariable.State == SmartVariableState.Deleted)
                return "Deleted object";
            // Unlike the replay summary, a missing match is checked before Bound, so a bound
            // variable with no TempMatch reads "No Match".
            ISmartVariableMatch match = smartVariable.TempMatch;
            if (match == null)
                return "No Match";

            // A match that produces no evaluations is also reported as "No Match".
            var evaluations = OblaLio.Commands.ScriptObject.SmartVariableMatchHelper.GetEvaluations(match);
            if (evaluations.Count == 0)
                return "No Match";
            double fullWeight = match.FullWeight;
            // With one evaluation, Bound takes precedence over full and partial match, and the
            // resolved object is shown on an indented second line.
            if ( evaluations.Count == 1 )
            {
                if ( smartVariable.State == SmartVariableState.Bound )
                    return "Bound To:\n    " + GetText(RemoveWrapper((object) evaluations.First()));

                if ( OblaLio.Geometry.Accuracy.EqualLengths(match.Weight, fullWeight) )
                    return "Full Match:\n    " + GetText(RemoveWrapper((object) evaluations.First()));

                return string.Format("Partial Match {0}%:\n    ", (int)(match.Weight / fullWeight * 100)) + GetText(RemoveWrapper((object) evaluations.First()));
            }
            else if ( evaluations.Count > 1 )
            {
                // With several evaluations, only the first is described and is followed by "...",
                // while the variable's TypeName is written above it to indicate the kind of
                // object.
                string text = GetText(RemoveWrapper((object) evaluations.First())) + "...";

                if ( smartVariable.State == SmartVariableState.Bound )
                    return string.Format( "Bound To:\n    {0}:\n    ", smartVariable.TypeName ) + text;

                if ( OblaLio.Geometry.Accuracy.EqualLengths( match.Weight, fullWeight ) )
                    return string.Format( "Full Match:\n    {0}:\n    ", smartVariable.TypeName ) + text;

                // The same truncation applies as before: Weight 1 and FullWeight 4 give "Partial
                // Match 25%".
                return string.Format("Partial Match {0}%:\n    {1}:\n    ",
                    (int)(match.Weight / fullWeight * 100), smartVariable.TypeName ) + text;
            }

            return string.Empty;
        }
    }
}
