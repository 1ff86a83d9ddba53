using System;
using System.Collections.Generic;
using System.Linq;
using Point = OblaLio.Geometry.Point3D;
using DocObject = OblaLio.Api.V16.DocObjectGeneral;
using OblaLio.Api.V16.Geometry;

using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Selection;
using Commands= OblaLio.Api.V16.Scripting.Commands;

namespace OblaLio.Api.V16.Scripting.Commands
{
	/// <summary>
	/// The Split Face command used to divide the faces into pieces.
	/// </summary>
	/// <example>
	/// Splits fill&amp;pull faces along polyline
	/// <code>
	/// SelectionSet.Select(body1.GetDescendants(DataTag.Face));
	/// DesignCurve crv = designBody.Curves[0];
	/// List&lt;TrimmedCurve&gt; curvesToSplit = new List&lt;TrimmedCurve&gt;();
	/// curvesToSplit.Add(crv.Shape.Geometry as TrimmedCurve);
	/// SplitFace.Execute(Selection.Active, curvesToSplit);
	///</code>
	/// </example>
	public class SplitFace
	{
		/// <summary>
		/// The private constructor keeps this type from being instantiated, so all splitting goes
		/// through the static Execute overloads.
		/// </summary>
		private SplitFace() { }

		#region Fill&Pull Static Methods
		/// <summary>
		/// Splits the given faces into pieces using the given split points as the intersection points for the edges.
		/// </summary>
		/// <param name="faces">The faces which need to be split.</param>
		/// <param name="faceEdgeSplitter">The geometry information of the faces and points.</param>
		/// <param name="info">The command info object which can be used to add tracking events for command execution.</param>
		/// <returns>True, if it executed successfully otherwise, false.</returns>
		/// <seealso cref="Commands.CommandOptions.FaceEdgeSplitter"/>
		/// <seealso cref="Commands.CommandOptions.SplitFaceOptions"/>
		public static CommandResult Execute(ISelection faces, FaceEdgeSplitter faceEdgeSplitter, OblaLio.Commands.Script.ICommandInfo info = null)
		{
			return Execute(faces, faceEdgeSplitter, null, info);
		}

		/// <summary>
		/// Splits the given faces into pieces using the given split points as the intersection points for the edges.
		/// </summary>
		/// <param name="faces">The faces which need to be split.</param>
		/// <param name="faceEdgeSplitter">The geometry information of the faces and points.</param>
		/// <param name="opts">The options specific to this command.</param>
		/// <param name="info">The command info object which can be used to add tracking events for command execution.</param>
		/// <returns>True, if it executed successfully otherwise, false.</returns>
		/// <seealso cref="Commands.CommandOptions.FaceEdgeSplitter"/>
		/// <seealso cref="Commands.CommandOptions.SplitFaceOptions"/>
		public static CommandResult Execute(ISelection faces,
												FaceEdgeSplitter faceEdgeSplitter,
												SplitFaceOptions opts,
												OblaLio.Commands.Script.ICommandInfo info = null)
		{
            // OfType drops any selected evaluation that is not a nominal face, so non-face items
            // in the selection are ignored rather than rejected.
            var nomFaceCollection = Selection.SelectionMethods.GetEvaluations(faces).OfType<INominalFace>().ToList();
            // Each key is a face and each optional value a point on it. The projection is lazy:
            // enumerating it twice would build new FaceSplitter objects, which is why it is
            // materialised once into a list below.
            var faceSplitterList = faceEdgeSplitter.SplitPoints.Select(kP =>
            {
                // An entry with a point builds a splitter at that point on the face. An entry
                // without one builds a splitter from the face alone.
                if (kP.Value.HasValue)
                {
                    return new OblaLio.Commands.FaceSplitter(DocObject.Unwrap("key", kP.Key), 
                        Geometry.Point.Unwrap("value", kP.Value.Value));
                }
                return new OblaLio.Commands.FaceSplitter(DocObject.Unwrap("key", kP.Key));
            }
                );

		    // Default options are created so that TargetPart and SheetMetalRipMode can be read
		    // without null checks.
		    if (opts == null)
		    {
		        opts = new SplitFaceOptions();
		    }

            // The first splitter is passed on its own and the rest as a separate list. If
            // SplitPoints is empty, First throws InvalidOperationException before any geometry is
            // computed.
            IList<OblaLio.Commands.FaceSplitter> list = faceSplitterList as IList<OblaLio.Commands.FaceSplitter> ?? faceSplitterList.ToList();
		    // The preview curves computed from the splitters are the same curves that then perform
		    // the split, so the points are turned into a curve-based split.
		    var curves = OblaLio.Commands.SplitFaceCommandHelper.GetPreviewCurves(
		        Commands.CommandOptions.SplitterHelper.GetInternalInfillType(faceEdgeSplitter.Type),
		        list.First(),
                list.Skip(1).ToList(),
				opts.TargetPart == null ? null : Part.Unwrap("part", opts.TargetPart),
                nomFaceCollection,
                opts.SheetMetalRipMode
                );

			// The options object passed on here is the defaulted one, never null.
			return Execute(faces, TrimmedCurve.Wrap(curves), opts, info);
		}

		#endregion

		#region Plane To Plane with FaceCurves for splitting
		/// <summary>
		/// Splits the faces that intersect the split tool.
		/// </summary>
		/// <param name="selection">The faces which need to be split.</param>
		/// <param name="splitCurves">CurveSegments of the split tool.</param>
		/// <param name="info">The command info object which can be used to add tracking events for command execution.</param>
		/// <returns>True, if it executed successfully otherwise, false.</returns>
		/// <seealso cref="CurveSegment"/>
		/// <note type="caution">This method is retained to maintain backward compatibility.Please use the method with the <param name="splitCurves"/> collections to be of type ITrimmedCurve.</note>
		public static CommandResult Execute(ISelection selection, ICollection<CurveSegment> splitCurves, OblaLio.Commands.Script.ICommandInfo info = null)
		{
			return Execute(selection, splitCurves, null, info);
		}

		/// <summary>
		/// Splits the faces that intersect the split tool.
		/// </summary>
		/// <param name="selection">The faces which need to be split.</param>
		/// <param name="splitCurves">CurveSegments of the split tool.</param>
		/// <param name="opts">The options specific to this command.</param>
		/// <param name="info">The command info object which can be used to add tracking events for command execution.</param>
		/// <returns>True, if it executed successfully otherwise, false.</returns>
		/// <seealso cref="ITrimmedCurve"/>
		/// <seealso cref="SplitFaceOptions"/>
		/// <note type="caution">This method is retained to maintain backward compatibility.Please use the method with the <param name="splitCurves"/> collections to be of type ITrimmedCurve.</note>
		public static CommandResult Execute(ISelection selection,
											ICollection<CurveSegment> splitCurves,
											SplitFaceOptions opts = null,
											OblaLio.Commands.Script.ICommandInfo info = null)
		{
			// This stays false when the initializer fails with an exception that is swallowed
			// below, so a false result can mean either "nothing split" or "internal failure".
			bool anyCommandExecFlag = false;

            // Evaluations that are not nominal faces are filtered out before the emptiness check.
            // A selection holding only edges or bodies therefore fails with ArgumentException.
            var selectedNominalFaces = Selection.SelectionMethods.GetEvaluations(selection).Select(eval => eval as INominalFace).Where(nomFace => nomFace != null).ToList();
		    if (selectedNominalFaces.Count == 0)
		    {
                throw new ArgumentException("No face selected to split");
            }

			// Every curve is unwrapped up front. "splitCurves" is the parameter name reported if
			// one cannot be unwrapped.
			var curves = splitCurves.Select(tc => TrimmedCurve.Unwrap("splitCurves", tc)).ToList();
			var makeCurves = false;
			// Without options, MakeCurves defaults to false.
			if (opts != null)
			{
				makeCurves = opts.MakeCurves;
			}

            OblaLio.Commands.SplitCommandResults results = new OblaLio.Commands.SplitCommandResults();
            OblaLio.Commands.SplitFacesByEdgePointsCommandInitializer initializer = new OblaLio.Commands.SplitFacesByEdgePointsCommandInitializer(
                OblaLio.UserInterface.InteractionWindow.ActiveWindow, selectedNominalFaces, curves, makeCurves, results, info);

		    // The initializer runs against the active window, so a split only affects the window
		    // that is current when the script runs.
		    try
		    {
			    anyCommandExecFlag = initializer.Execute();
		    }
		    catch (ArgumentException)
		    {
			    // Argument errors propagate unchanged, so scripts see invalid-input failures
			    // directly.
			    throw;
		    }
		    catch (Exception exc)
		    {
			    // Only an ArgumentException wrapped as the inner exception is surfaced. Any other
			    // failure is swallowed and reported as an unsuccessful CommandResult.
			    var argumentException = exc.InnerException as ArgumentException;
			    if(argumentException != null)
			    {
				    throw exc.InnerException;
			    }
		    }

		    return new CommandResult(anyCommandExecFlag);
		}

        /// <summary>
        /// Splits the faces that intersect the split tool.
        /// </summary>
        /// <param name="selection">The faces which need to be split.</param>
        /// <param name="splitCurves">CurveSegments of the split tool.</param>
        /// <param name="info">The command info object which can be used to add tracking events for command execution.</param>
        /// <returns>True, if it executed successfully otherwise, false.</returns>
        /// <seealso cref="ITrimmedCurve"/>
        public static CommandResult Execute(ISelection selection, ICollection<ITrimmedCurve> splitCurves, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            return Execute(selection, splitCurves, null, info);
        }

        /// <summary>
        /// Splits the faces that intersect the split tool.
        /// </summary>
        /// <param name="selection">The faces which need to be split.</param>
        /// <param name="splitCurves">CurveSegments of the split tool.</param>
        /// <param name="opts">The options specific to this command.</param>
        /// <param name="info">The command info object which can be used to add tracking events for command execution.</param>
        /// <returns>True, if it executed successfully otherwise, false.</returns>
        /// <seealso cref="ITrimmedCurve"/>
        /// <seealso cref="SplitFaceOptions"/>
        public static CommandResult Execute(ISelection selection,
                                            ICollection<ITrimmedCurve> splitCurves,
                                            SplitFaceOptions opts,
                                            OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // This overload follows the same steps as the CurveSegment overload above, so keep the
            // two in step when changing either.
            bool anyCommandExecFlag = false;

            // Non-face evaluations are dropped. An empty result throws before any curve is
            // unwrapped.
            var selectedNominalFaces = Selection.SelectionMethods.GetEvaluations(selection).Select(eval => eval as INominalFace).Where(nomFace => nomFace != null).ToList();
            if (selectedNominalFaces.Count == 0)
            {
                throw new ArgumentException("No face selected to split");
            }

            // "splitCurves" is the parameter name reported if a curve cannot be unwrapped.
            var curves = splitCurves.Select(tc => TrimmedCurve.Unwrap("splitCurves", tc)).ToList();
			var makeCurves = false;
			if (opts != null)
			{
				makeCurves = opts.MakeCurves;
			}

            OblaLio.Commands.SplitCommandResults results = new OblaLio.Commands.SplitCommandResults();
            OblaLio.Commands.SplitFacesByEdgePointsCommandInitializer initializer = new OblaLio.Commands.SplitFacesByEdgePointsCommandInitializer(
                OblaLio.UserInterface.InteractionWindow.ActiveWindow, selectedNominalFaces, curves, makeCurves, results, info);

		    try
		    {
			    anyCommandExecFlag = initializer.Execute();
		    }
		    catch (ArgumentException)
		    {
			    throw;
		    }
		    catch (Exception exc)
		    {
			    // Only an inner ArgumentException is rethrown. Every other failure falls through
			    // and yields a false result.
			    var argumentException = exc.InnerException as ArgumentException;
			    if(argumentException != null)
			    {
				    throw exc.InnerException;
			    }
		    }

		    return new CommandResult(anyCommandExecFlag);
        }
        #endregion
	}
}
