/*
 * Script-facing entry points that chamfer selected edges: each call builds a
 * ChamferCommandInitializer for the active window, runs it, and wraps the outcome and command info
 * in a ChamferResult. The single-distance overloads forward to the two-distance overloads with
 * both distances equal. Each two-distance overload reads the SelectionValidation attributes
 * declared on itself, returns success at once when both distances are zero, and creates a
 * temporary command info when none is passed. The nested ChamferStop class resolves an edge, a
 * reference point, a parameter and a direction from its constructor arguments. The stop overload
 * turns these into modeler chamfer stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using Direction = OblaLio.Api.V18.Geometry.Direction;
using Point = OblaLio.Api.V18.Geometry.Point;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using System.Reflection;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V18.Scripting.Commands
{
	using Session = OblaLio.UserInterface.Session;
	[ScriptGeneratorType(typeof (ChamferCommandInitializer))]
	public class Chamfer
	{
		private Chamfer()
		{
		}

		[ScriptGeneratorMethodId(3)] 
		public static ChamferResult Execute( OblaLio.Api.V18.Scripting.Selection.ISelection selection,  double distance, ICollection chamferStops, ICommandInfo info = null)
		{
			// Symmetric chamfer: a distance of 2.0 is forwarded as (2.0, 2.0).
			return Execute(selection, distance, distance, chamferStops, info);
		}

		[SelectionValidation("Chamfer", "selection", "Select Edges to chamfer" , SelectionType.Edge, 0, ValidationComparer.OneOrMore, "The Chamfer command must include an Edge selection")]
		public static ChamferResult Execute(OblaLio.Api.V18.Scripting.Selection.ISelection selection, 
			double distance1, 
			double distance2, 
			ICollection chamferStops,
			ICommandInfo info = null)
		{
			// GetCurrentMethod returns this overload, so only the attributes declared on it are
			// read; SelectionValid later uses them to filter the selection.
			List<SelectionValidationAttribute> attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
			// When both distances are zero, nothing runs and the result carries a null info, even
			// if the caller passed one. This check comes before any selection check, so an empty
			// selection does not throw here.
			if (Accuracy.EqualDoubles(distance1, 0.0) && Accuracy.EqualDoubles(distance2, 0.0))
			{
				return new ChamferResult(true, null);
			}
			// The `as` cast yields null if the created object is not an ICommandInfo.
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			ICollection<OblaLio.IEvaluation> evals = SelectionMethods.GetEvaluations(selection);
			if (!evals.Any()) 
				throw new ArgumentException("Selection requires at least one face or edge.");
			// A selection holding only faces passes the emptiness check above but fails here.
			if (evals.FirstOrDefault(e => e is INominalEdge) == null)
				throw new ArgumentException("Selection requires at least one edge.");

			// OfType skips items that are not ChamferStop, and a null collection throws
			// ArgumentNullException.
			List<ChamferStopRecorder> stops = chamferStops.OfType<ChamferStop>().Select(s =>
				{
					// Each scripting stop's edge, point and direction are unwrapped into the
					// modeler's types, and the edge contributes its trimmed curve.
					OblaLio.Modeler.ChamferStop chamferStop = new OblaLio.Modeler.ChamferStop(s.IsStart, DesignEdgeGeneral.Unwrap("edge", s.Edge).TrimmedCurve, Point.Unwrap("p", s.RefPoint), Direction.Unwrap("d", s.RefDirection), s.ApexOffset, s.IsReversed);
					return new ChamferStopRecorder(WrapperHelper.RemoveWrapper(s.Edge) as INominalEdge, chamferStop);
				}).ToList();
			// The selection points come from the attribute-validated selection, not from the
			// evaluations checked above.
			List<SelectionPoint> selectedEvals = SelectionValidation.SelectionValid(attributes, selection).Select(eval => new SelectionPoint(eval)).ToList();
			// The object initializer sets ChamferStops before Execute is called, so the stops are
			// in place when the command runs.
			return new ChamferResult(
				new ChamferCommandInitializer(
				InteractionWindow.ActiveWindow, selectedEvals, distance1, distance2, false, info)
				{
					ChamferStops = stops
				}.Execute(), info);
		}

		[SelectionValidation("Chamfer", "selection", "Select Edges to chamfer", SelectionType.Edge, 0, ValidationComparer.OneOrMore, "The Chamfer command must include an Edge selection")]
		public static ChamferResult Execute(OblaLio.Api.V18.Scripting.Selection.ISelection selection, double distance1, double distance2, ICommandInfo info = null)
		{
			List<SelectionValidationAttribute> attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
			if (Accuracy.EqualDoubles(distance1, 0.0) && Accuracy.EqualDoubles(distance2, 0.0))
			{
				return new ChamferResult(true, null);
			}
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			ICollection<OblaLio.IEvaluation> evalsA = SelectionMethods.GetEvaluations(selection);
			// Unlike the stop overload, this overload does not check for an edge here. The edge
			// requirement is left to the attribute validation.
			if (!evalsA.Any())
				throw new ArgumentException("Selection requires at least one face or edge.");
			List<SelectionPoint> selectedEvalsA = SelectionValidation.SelectionValid(attributes, selection).Select(eval => new SelectionPoint(eval)).ToList();
			return new ChamferResult(
				new ChamferCommandInitializer(
				InteractionWindow.ActiveWindow, selectedEvalsA, distance1, distance2, false, info).Execute(), info);
		}

		[ScriptGeneratorMethodId(1)]
		public static ChamferResult Execute(
			OblaLio.Api.V18.Scripting.Selection.ISelection selection, 
			double distance, 
			ICommandInfo info = null)
		{
			return Execute(selection, distance, distance, info);
		}

		public class ChamferStop
		{
			/// <summary>
			/// When given a point, Initialize projects it onto the edge to fill Parameter and
			/// derives the direction with isReversed false.
			/// </summary>
			public ChamferStop(Selection.ISelection selection, bool isStart, Geometry.Point refPoint, double apexOffset = 0)
			{
				IsStart = isStart;
			    RefPoint = refPoint;
			    ApexOffset = apexOffset;
				Selection = selection;
                Initialize(false, refPoint);
			}

			/// <summary>
			/// When given a parameter, Initialize evaluates the edge at that parameter to fill
			/// RefPoint.
			/// </summary>
			public ChamferStop(Selection.ISelection selection, bool isStart, double parameter, double apexOffset = 0)
			{
				IsStart = isStart;
				Parameter = parameter;
				ApexOffset = apexOffset;
				Selection = selection;
				Initialize(false);
			}

			public ChamferStop(Selection.ISelection selection, bool isStart, Geometry.Point refPoint, bool isReversed, double apexOffset = 0)
			{
				IsStart = isStart;
				RefPoint = refPoint;
				ApexOffset = apexOffset;
				Selection = selection;
				Initialize(isReversed, refPoint);
			}

			public ChamferStop(Selection.ISelection selection, bool isStart, double parameter, bool isReversed, double apexOffset = 0)
			{
				IsStart = isStart;
				Parameter = parameter;
				ApexOffset = apexOffset;
				Selection = selection;
				Initialize(isReversed);
			}

			/// <summary>
			/// Passing null for isReversed puts Initialize in direction mode: IsReversed becomes
			/// false and refDirection is kept as given.
			/// </summary>
			public ChamferStop(Selection.ISelection selection, bool isStart, Geometry.Direction refDirection, double parameter, double apexOffset = 0)
			{
				IsStart = isStart;
				Parameter = parameter;
				RefDirection = refDirection;
				ApexOffset = apexOffset;
				Selection = selection;
				Initialize(null, null, refDirection);
			}

			public ChamferStop(Selection.ISelection selection, bool isStart, Geometry.Direction refDirection, Geometry.Point refPoint, double apexOffset = 0)
			{
				IsStart = isStart;
				RefPoint = refPoint;
				RefDirection = refDirection;
				ApexOffset = apexOffset;
				Selection = selection;
				Initialize(null, refPoint, refDirection);
			}
		/// <summary>
		/// Initialize reads the edge from Selection, so every constructor sets Selection, and
		/// Parameter where given, before calling it.
		/// </summary>
		private void Initialize(bool? isReversed, Geometry.Point? refPoint = null, Geometry.Direction? refDirection = null)
			{
				IsReversed = isReversed ?? false;
				// Only the first edge in the selection is used, and any other items are ignored.
				var edge = SelectionMethods.GetEvaluations(Selection).FirstOrDefault(e => e is OblaLio.INominalEdge) as INominalEdge;
				if (edge == null)
				{
					throw new ArgumentException("Expecting selection to contains an edge");
				}
				Edge = DesignEdgeGeneral.Wrap(edge);
				if (refPoint == null)
				{
					// This relies on Parameter having been set by the constructor. In the
					// parameter constructors it is never null here.
					RefPoint = Point.Wrap(((OblaLio.IDesignEdge) edge).ModelerEdge.Evaluate(Parameter).Point);
				}
				else
				{
					RefPoint = refPoint.Value;
					// The projected parameter overwrites Parameter, so RefPoint and Parameter
					// describe the same place on the edge.
					Parameter = ((OblaLio.IDesignEdge) edge).ModelerEdge.ProjectPoint(WrapperHelper.RemoveWrapper(refPoint.Value)).Param;
				}
				if (isReversed == null)
				{
					if (refDirection == null)
					{
						// Direction mode without a direction cannot place the stop, so it is
						// rejected.
						throw new ArgumentException("Must provide either a direction or ChamferStopType");
					}
					else
					{
                        RefDirection = refDirection.Value;
					}
				}
				else
				{
				    // RefPoint must already be set, because the axis direction is computed at it
				    // using the negated reversal flag.
				    var chamferDirection = TransformHelper.CalculateAxisDirection(edge, !isReversed.Value, WrapperHelper.RemoveWrapper(RefPoint));
				    RefDirection = Direction.Wrap(chamferDirection);
				}
			}
			public bool IsReversed { get; set; }

			public Boolean IsStart { get; set; }

			public IDesignEdge Edge { get; set; }

			public Selection.ISelection Selection { get; set; }

			public double Parameter { get; set; }

			public Point RefPoint { get; set; }

			public Direction RefDirection { get; set; }

			public double ApexOffset { get; set; }
		}
	}
}
