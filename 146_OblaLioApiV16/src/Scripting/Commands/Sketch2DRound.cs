/*
 * Builds a fillet, or a chamfer when asked, between one or two sketch curves and records that
 * operation as script text. Both Create overloads pass their input to GetFilletTable and hand the
 * resulting ModifiedCurveTable to SketchCurveModificationCommandInitializer. In that table the
 * null key holds the new corner curve, and each original curve maps to its trimmed pieces, or to
 * null when it is removed. GenerateScript2DRound reads a recorded change set of that same shape.
 * It rebuilds the fillet from the recorded radius and emits the radius form of Create only when
 * the rebuilt curves match the recorded ones; otherwise it emits the point form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AutoCodeDeleteTags;
using OblaLio.Api.V16.Extensibility;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Api.V16.ScriptGeneration;
using Point3D = OblaLio.Geometry.Point3D;
using ParamPoint = OblaLio.Geometry.ParamPoint;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;
using LineSegment = OblaLio.Geometry.LineSegment;
using Circle = OblaLio.Api.V16.Geometry.Circle;
using FilletHelper = OblaLio.Geometry.FilletHelper;
using GeometryComparison = OblaLio.Geometry.GeometryComparison;
using ISketchCurve = OblaLio.Sketch.ISketchCurve;
using ModifiedCurveTable = OblaLio.Sketch.ModifiedCurveTable;
using InteractionWindow = OblaLio.UserInterface.InteractionWindow;
using IInteractionContext = OblaLio.UserInterface.IInteractionContext;
using Session = OblaLio.UserInterface.Session;
using SketchCurveModificationCommandInitializer = OblaLio.Commands.SketchCurveModificationCommandInitializer;
using SketchCommandType = OblaLio.Commands.SketchCommandType;

namespace OblaLio.Api.V16.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	/// <summary>
	/// Used to create a sketch 2D round on existing curves 
	/// </summary>
	public class Sketch2DRound
	{
		[AutoAnnotationGenerateScript]
		[AutoAnnotationName("OblaLio.SketchInterface.Sketch2DRound")]
		internal static string GenerateScript2DRound(IGenerateCurveScript generator)
		{
			StringBuilder sb = new StringBuilder();
			var options = generator.Options as OblaLio.Commands.Sketch2DRoundOptions;

			if (options == null)
			{
				return null;
			}

			OblaLio.Api.V16.Geometry.ITrimmedCurve filletCurve = null;
			IList<IWireCurve> wireCurveResult = new List<IWireCurve>();
			// Entries with a null key are the new corner curve. Any other key is an original curve
			// mapped to the pieces that replace it.
			foreach (KeyValuePair<IWireCurve, ICollection<OblaLio.Api.V16.Geometry.ITrimmedCurve>> keyValuePair in generator.Changes)
			{
				if (keyValuePair.Key == null) // fillet curve
				{
					// A second null-key entry means the change set is not a single round, so no
					// script is produced.
					if (filletCurve != null)
					{
						return null;
					}

					filletCurve = keyValuePair.Value.FirstOrDefault();
				}
				else // original curve
				{
					// A null piece means an original curve was removed outright, and that change
					// aborts script generation.
					if (keyValuePair.Value.Any(v => v == null))
					{
						return null;
					}

					wireCurveResult.Add(keyValuePair.Key);
				}
			}

			if (filletCurve == null)
			{
				return null;
			}

			var arc = filletCurve.Geometry as Circle;

			var returnsMidPoint = true;
			if (arc != null)
			{
				try
				{
					// The fillet is recomputed with setView false so recording never moves the
					// view. Because no point is passed, the position falls back to the midpoint of
					// the last selected curve.
					var filletResult = GetFilletTable(Selection.Selection.Create(wireCurveResult), options.Chamfer, options.Trim, false, null, arc.Radius).Values;

					var newCurves = generator.Changes.Values;
					// The radius form is chosen only when the recomputation yields the same number
					// of curves and every one has the same geometry as a recorded curve. Otherwise
					// the end point of the recorded corner curve is scripted.
					returnsMidPoint = !filletResult.Count.Equals(newCurves.Count) ||
					                  !filletResult.All(nC => newCurves.Any(tC => TrimmedCurve.Unwrap("curve", tC).CompareGeometry(nC) == GeometryComparison.Same));
				}
				catch
				{
					// Any exception during the recomputation falls back to the point form.
					returnsMidPoint = true;
				}
			}

			// With trimming off, the table holds only the corner curve, so the selection is
			// rebuilt from the first two curves stored in the options.
			if (OblaLio.Collections.CollectionHelper.IsEmpty(wireCurveResult))
			{
				wireCurveResult = WireCurveGeneral.Wrap(
					new List<ISketchCurve>
					{
						options.Curves[0].First as ISketchCurve, options.Curves[1].First as ISketchCurve
					});
			}

			var initialized = false;
			sb.AppendLine(generator.RecordSelection(wireCurveResult, out ICollection<RecordInfo> _, "selection"));
			// The options object is written only when a value differs from the defaults the script
			// relies on: Chamfer false and Trim true. Verbose recording writes every value.
			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.Chamfer || !options.Trim)
			{
				sb.AppendLine("options = Sketch2DRoundOptions()");
				initialized = true;
			}
			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || options.Chamfer)
			{
				sb.AppendLine(string.Format("options.Chamfer = {0}", ScriptingHelper.GenerateCodeForParameter(options.Chamfer)));
			}
			if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !options.Trim)
			{
				sb.AppendLine(string.Format("options.Trim = {0}", ScriptingHelper.GenerateCodeForParameter(options.Trim)));
			}
			// If arc is null, returnsMidPoint is still true, so arc.Radius is never read. For
			// example, a matched recomputation with trimming off emits "result =
			// Sketch2DRound.Create(selection, <radius length>, options)".
			sb.AppendLine(string.Format("result = Sketch2DRound.Create(selection, {0}{1})", returnsMidPoint ? ScriptingHelper.GenerateCodeForParameter(Point.Unwrap("point", filletCurve.EndPoint)) : ScriptingHelper.GenerateCodeForLength(arc.Radius), initialized ? ", options" : string.Empty));

			return sb.ToString();
		}

		/// <summary>
		/// Create a fillet or chamfer from the end point of the shape curve.
		/// </summary>
		/// <param name="selection">Two sketch curves for the radius to be generated</param>
		/// <param name="point">The point on the curve to be trimmed.</param>
		/// <param name="options">The Sketch2DRoundOptions options to be used.</param>
		/// <returns>A SketchCurveResult object that contains the result of this command.</returns>
		[AutoAnnotationMethod(ApiMethodType.Create)]
		[AutoAnnotationGenerateScript("GenerateScript2DRound")]
		[AutoAnnotationName("OblaLio.SketchInterface.Sketch2DRound")]
		public static SketchCurveResult Create(ISelection selection, Point point, Sketch2DRoundOptions options = null)
		{
			if (options == null)
			{
				options = new Sketch2DRoundOptions();
			}

			// Radius keeps its default of 0 here, which makes GetFilletTable use the point-driven
			// fillet overload.
			var table = GetFilletTable(selection, options.Chamfer, options.Trim, point: point);

			var initializer = new SketchCurveModificationCommandInitializer(
				InteractionWindow.ActiveWindow.RootContext,
				SketchCommandType.Sketch2DRound,
				false,
				table
				);
			var result = initializer.Execute();
			return new SketchCurveResult(result, initializer.CreatedOrModifiedCurves);
		}

		/// <summary>
		/// Create a fillet with defined radius or chamfer from selection.
		/// </summary>
		/// <param name="selection">Two sketch curves for the radius to be generated</param>
		/// <param name="radius">The radius to create.</param>
		/// <param name="options">The Sketch2DRoundOptions options to be used.</param>
		/// <returns>A SketchCurveResult object that contains the result of this command.</returns>
		[AutoAnnotationMethod(ApiMethodType.Create)]
		[AutoAnnotationGenerateScript("GenerateScript2DRound")]
		[AutoAnnotationName("OblaLio.SketchInterface.Sketch2DRound")]
		public static SketchCurveResult Create(ISelection selection, double radius, Sketch2DRoundOptions options = null)
		{
			if (options == null)
			{
				options = new Sketch2DRoundOptions();
			}
			var table = GetFilletTable(selection, options.Chamfer, options.Trim, radius: radius);

			var initializer = new SketchCurveModificationCommandInitializer(
				InteractionWindow.ActiveWindow.RootContext,
				SketchCommandType.Sketch2DRound,
				false,
				table
				);
			var result = initializer.Execute();
			return new SketchCurveResult(result, initializer.CreatedOrModifiedCurves);
		}

		/// <summary>
		/// Gets the fillet table.
		/// </summary>
		/// <param name="selection">Two ISketchCurve objects that are to be casted into ISketchCurve objects</param>
		/// <param name="chamfer">if a chamfer should be performed or not</param>
		/// <param name="trim">if the curves should be trimmed or not</param>
		/// <param name="setView">When false, does not set the view.</param>
		/// <param name="point">point used to find the curves for the fillet</param>
		/// <param name="radius">The radius.</param>
		/// <returns>The modified curve table, or null when no fillet can be created.</returns>
		internal static ModifiedCurveTable GetFilletTable(ISelection selection, bool chamfer, bool trim, bool setView = true, Point? point = default(Point?), double radius = 0.0)
		{
			// This accepts exactly one or two evaluations. Anything that is not a sketch curve is
			// rejected below.
			if (selection == null || selection.GetEvaluations().Count < 1 || selection.GetEvaluations().Count > 2)
			{
				throw new ArgumentException(@"Parameter ""selection"" must contain one or two curves.");
			}

			var curve1 = selection.GetEvaluations().First() as ISketchCurve;
			if (curve1 == null)
			{
				throw new ArgumentException(@"Parameter ""selection"" must contain at least one curve.");
			}

			// With a single evaluation, First and Last are the same curve, so the fillet is built
			// on one curve against itself.
			var curve2 = selection.GetEvaluations().Last() as ISketchCurve;
			if (curve2 == null)
			{
				throw new ArgumentException(@"Parameter ""selection"" must contain at least one curve.");
			}

			// The position defaults to the midpoint of the last selected curve.
			Point3D position = !point.HasValue ? curve2.TrimmedCurve.MidPoint : Point.Unwrap("point", point.Value);

			var newCurves = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>().CurvesInActiveSketches.Select(curve => curve.TrimmedCurve);
			// The curve containing the position becomes curve2Trimmed; for example, if curve1
			// contains the point, the roles swap. The other curve is then sampled at its own
			// midpoint for param1.
			var curve1Trimmed = curve1.TrimmedCurve.ContainsPoint(position) ? curve2 : curve1;
			var curve2Trimmed = curve1Trimmed == curve1 ? curve2 : curve1;

			var plane = ScriptSketchHelper.SketchPlaneFromCurves(TrimmedCurve.Wrap(new[] { curve1Trimmed.TrimmedCurve, curve2Trimmed.TrimmedCurve }), setView);

			ParamPoint param1 = FilletHelper.GetCurveParamPoint(curve1Trimmed.TrimmedCurve, curve1Trimmed.TrimmedCurve.MidPoint);
			ParamPoint param2 = FilletHelper.GetCurveParamPoint(curve2Trimmed.TrimmedCurve, position);

			ITrimmedCurve trimmed;
			// The radius is compared with 0 exactly. Zero selects the FilletHelper overload
			// without a radius argument, and any other value, including a negative one, goes to
			// the radius overload.
			if (radius == 0)
			{
				if (!FilletHelper.Fillet(Plane.Unwrap("plane", plane),
				param1,
				param2,
				out trimmed))
				{
					// On failure the table is null, and Create passes that null on to the
					// initializer.
					return null;
				}
			}
			else
			{
				if (!FilletHelper.Fillet(Plane.Unwrap("plane", plane),
				param1,
				param2,
				radius,
				out trimmed))
				{
					return null;
				}
			}

			// If the fillet starts on curve2Trimmed, the roles are swapped so that curve1Trimmed
			// is the curve touching the fillet's start.
			if (curve2Trimmed.ContainsPoint(trimmed.StartPoint))
			{
				curve1Trimmed = curve2Trimmed;
				curve2Trimmed = curve1Trimmed == curve1 ? curve2 : curve1;
			}

			var table = new ModifiedCurveTable();

			IList<ITrimmedCurve> curve1Split;
			IList<ITrimmedCurve> curve2Split;

			// Trimming is computed against every curve in the active sketches and happens before
			// the chamfer conversion. The chamfer therefore cuts at the same points as the arc
			// would.
			FilletHelper.TrimCurvesForFillet(trimmed, param1, param2, newCurves.ToList(), out curve1Split, out curve2Split);

			if (chamfer)
			{
				// The chamfer keeps the arc's end points and replaces only the shape between them.
				trimmed = new LineSegment(trimmed.StartPoint, trimmed.EndPoint);
			}

			// The null key marks the new curve; GenerateScript2DRound depends on this convention.
			table.Add(null, trimmed);
			if (trim)
			{
				// Only curves that are neither generated nor split into sub-curves are modified.
				// An empty split maps the curve to null, which removes it.
				if (!curve1Trimmed.IsGeneratedCurve && curve1Trimmed.TrimmedCurve.SubCurves.Count == 0)
				{
					if (curve1Split.Count > 0)
					{
						table.AddRange(curve1Trimmed, curve1Split);
					}
					else
					{
						table.Add(curve1Trimmed, null);
					}
				}

				// The Equals check keeps the single-curve case from adding the same curve twice.
				if (!curve2Trimmed.Equals(curve1Trimmed) && !curve2Trimmed.IsGeneratedCurve && curve2Trimmed.TrimmedCurve.SubCurves.Count == 0)
				{
					if (curve2Split.Count > 0)
					{
						table.AddRange(curve2Trimmed, curve2Split);
					}
					else
					{
						table.Add(curve2Trimmed, null);
					}
				}
			}

			return table;
		}
	}
}
