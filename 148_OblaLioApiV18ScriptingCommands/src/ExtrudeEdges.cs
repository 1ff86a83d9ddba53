using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using CommandResults = OblaLio.Api.V18.Scripting.Commands.CommandResults;
using ICommandInfo = OblaLio.Commands.Script.ICommandInfo;
using OblaLio.Api.V18.Scripting.Internal;
using ExtrudeEdgesCommandResult = OblaLio.Api.V18.Scripting.Commands.CommandResults.ExtrudeEdgesResult;
using ExtrudeEdgesUpToBodyCommandResult = OblaLio.Api.V18.Scripting.Commands.CommandResults.ExtrudeEdgesResult;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
namespace OblaLio.Api.V18.Scripting.Commands
{
	using IDesignEdge = OblaLio.IDesignEdge;

	/// <summary>
	/// Container class for the ExtrudeEdges command
	/// </summary>
	public class ExtrudeEdges
	{
		/// <summary>
		/// This private constructor stops instances being created; the class is only a holder for
		/// the static Execute overloads.
		/// </summary>
		private ExtrudeEdges() { }

		/// <summary>
		/// Executes the script command directly.
		/// </summary>
		/// <param name="selectObject">the selection required to execute the command</param>
		/// <param name="location">the point where the selected objects should be extruded from</param>
		/// <param name="direction">the direction the selected objects should be extruded in</param>
		/// <param name="distance">the distance the selected objects should be extruded</param>
		/// <param name="options">the available command options</param>
		/// <param name="info">An object which holds the metadata about this command (Required only if properites are to be set)</param>
		/// <returns>ExtrudeEdgesResult</returns>
		/// <exception cref="ArgumentException">thrown when a passed in value is invalid</exception>
		[SelectionValidation("ExtrudeEdges", "selectObject", "Select Edges or Curves to extrude", OblaLio.Scripting.SelectionType.Edge, 0, OblaLio.Scripting.ValidationComparer.Greater, "The ExtrudeEdges command must include an Edge or Curve selection")]
		public static CommandResults.ExtrudeEdgesResult Execute(ISelection selectObject, OblaLio.Api.V18.Geometry.Point location, OblaLio.Api.V18.Geometry.Direction direction, double distance, ExtrudeEdgeOptions options, ICommandInfo info = null)
		{
			// The SelectionValidation attributes on this overload hold the rules for the
			// selection, such as requiring more than zero edges or curves. They are read back
			// through reflection so the validator can apply them.
			var attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
			// A zero distance (within Accuracy tolerance) gives a successful result with null info
			// and no validation. Invalid selections are therefore not reported in that case.
			if (Accuracy.EqualDoubles(distance, 0))
			{
				return new ExtrudeEdgesCommandResult(true, null);
			}
			// Targets that are neither edges nor curves are dropped without notice, so both lists
			// can end up empty.
			var selection = SelectionValidation.SelectionValid(attributes, selectObject, null);
			var edgeSelection = new List<SelectionPoint>();
			var curveSelection = new List<SelectionPoint>();
			foreach (var target in selection)
			{
				var edge = target as INominalEdge;
				if (edge != null)
				{
					edgeSelection.Add(new SelectionPoint(edge));
					continue;
				}

				var curve = target as ISketchCurve;
				if (curve != null)
				{
					curveSelection.Add(new SelectionPoint(curve));
					continue;
				}
			}
			// Without caller info, a temporary one is created so the result can still carry the
			// command metadata.
			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
			var initializer = new ExtrudeEdgesCommandInitializer(InteractionWindow.ActiveWindow.RootContext, OblaLio.Api.V18.Geometry.Point.Unwrap("point", location), OblaLio.Api.V18.Geometry.Direction.Unwrap("direction", direction), edgeSelection, curveSelection, distance, options.PullSymmetric, options.Copy, extrudeType, info);

			return new ExtrudeEdgesCommandResult(initializer.Execute(), info);
		}
		/// <summary>
		/// Executes the script command directly.
		/// </summary>
		/// <param name="selectObject">the selection required to execute the command</param>
		/// <param name="secondarySelection">a face, line or datum plane which defines the direction of extrusion</param>
		/// <param name="distance">the distance the selected objects should be extruded</param>
		/// <param name="options">the available command options</param>
		/// <param name="info">An object which holds the metadata about this command (Required only if properites are to be set)</param>
		/// <returns>ExtrudeEdgesResult</returns>
		/// <exception cref="ArgumentException">thrown when a passed in value is invalid</exception>
		[SelectionValidation("ExtrudeEdges", "selectObject", "Select Edges or Curves to extrude", OblaLio.Scripting.SelectionType.Edge, 0, OblaLio.Scripting.ValidationComparer.Greater, "The ExtrudeEdges command must include an Edge or Curve selection")]
		public static CommandResults.ExtrudeEdgesResult Execute(ISelection selectObject, ISelection secondarySelection, double distance, ExtrudeEdgeOptions options, ICommandInfo info = null)
		{
			var attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
			// The names passed here, "selectObject" and "secondarySelection", choose which
			// attribute rules apply. Only "selectObject" has an attribute on this overload.
			var selection = SelectionValidation.SelectionValid(attributes, selectObject, "selectObject");
			var secondarySelect = SelectionValidation.SelectionValid(attributes, secondarySelection, "secondarySelection");
			// Unlike the first overload, validation runs before the zero-distance check, so bad
			// selections are reported even when the distance is zero.
			if (Accuracy.EqualDoubles(distance, 0))
			{
				return new ExtrudeEdgesCommandResult(true, null);
			}
			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			var edgeSelection = new List<SelectionPoint>();
			var curveSelection = new List<SelectionPoint>();
			foreach (var target in selection)
			{
				var edge = target as INominalEdge;
				if (edge != null)
				{
					edgeSelection.Add(new SelectionPoint(edge));
					continue;
				}

				var curve = target as ISketchCurve;
				if (curve != null)
				{
					curveSelection.Add(new SelectionPoint(curve));
					continue;
				}
			}
			// Secondary targets are tried in order. A face that sets a direction stops the loop;
			// otherwise a later target overwrites the direction.
			var direction = Direction.Zero;
			foreach (var target in secondarySelect)
			{
				var face = target as INominalFace;
				if (face != null)
				{
					if (edgeSelection.Any())
					{
						var existingEdge = edgeSelection.FirstOrDefault().Target as INominalEdge;
						if (existingEdge != null && existingEdge.Faces.Any() && existingEdge.Faces.Contains(face))
						{
							// The face touches the first selected edge, so the direction is the
							// edge tangent crossed with the face's outward normal, both taken at
							// the edge midpoint (parameter 0.5). This extrudes the edge along the
							// face, perpendicular to the edge.
							var tangent = EdgeHelper.Tangent(((IDesignEdge)(existingEdge)).ModelerEdge, 0.5);
							var normalDirection = EdgeHelper.OutwardNormal(((IDesignFace)(face)).ModelerFace, ((IDesignEdge)(existingEdge)).ModelerEdge, 0.5);
							direction = Direction.Cross(tangent, normalDirection);
							break;
						}
					}
					else
					{
						// With no edges selected, the face normal at the centre of its parameter
						// range (0.5, 0.5) gives the direction.
						direction = ((IDesignFace)(face)).ModelerFace.EvalProportion(0.5, 0.5).Normal;
						break;
					}
				}
				// A face that is not adjacent to the first edge falls through to here and is
				// handled like a line or plane. Any secondary target that yields no direction
				// makes the whole command fail, even if an earlier target already set one.
				Point3D? origin;
				var derivedDirection = TransformHelper.GetDirectionFromObject(target, out origin);
				if (derivedDirection != null)
				{
					direction = derivedDirection.Value;
				}
				else
				{
					return new ExtrudeEdgesCommandResult(false, info);
				}
			}
			// Direction.Zero is the "not found" marker. A secondary selection that sets no
			// direction gives a failed result, not an exception.
			if (direction == Direction.Zero)
			{
				return new ExtrudeEdgesCommandResult(false, info);
			}
			Point3D point;
			// The command's anchor point is the midpoint of the first edge if any edges are
			// selected, otherwise the midpoint of the first curve.
			if (edgeSelection.Any())
			{
				point = EdgeHelper.Point(((IDesignEdge)(CollectionHelper.GetFirstMember(edgeSelection).Target as INominalEdge)).ModelerEdge, 0.5);
			}
			else if (curveSelection.Any())
			{
				point = (CollectionHelper.GetFirstMember(curveSelection).Target as ISketchCurve).TrimmedCurve.MidPoint;
			}
			else
			{
				return new ExtrudeEdgesCommandResult(false, info);
			}
			var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
			var initializer = new ExtrudeEdgesCommandInitializer(InteractionWindow.ActiveWindow.RootContext, point, direction, edgeSelection, curveSelection, distance, options.PullSymmetric, options.Copy, extrudeType, info);

			return new ExtrudeEdgesCommandResult(initializer.Execute(), info);

		}
		/// <summary>
		/// Executes the script command directly.
		/// </summary>
		/// <param name="selection">the selection required to execute the command</param>
		/// <param name="distance">the distance the selected objects should be extruded</param>
		/// <param name="options">the available command options</param>
		/// <param name="info">An object which holds the metadata about this command (Required only if properites are to be set)</param>
		/// <returns>ExtrudeEdgesResult</returns>
		/// <exception cref="ArgumentException">thrown when a passed in value is invalid</exception>
		[SelectionValidation("ExtrudeEdges", "selectObject", "Select Edges or Curves to extrude", OblaLio.Scripting.SelectionType.Edge, 0, OblaLio.Scripting.ValidationComparer.Greater, "The ExtrudeEdges command must include an Edge or Curve selection")]
		public static CommandResults.ExtrudeEdgesResult Execute(ISelection selection, double distance, ExtrudeEdgeOptions options, ICommandInfo info = null)
		{
			var attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
			var selection2 = SelectionValidation.SelectionValid(attributes, selection, null);
			if (Accuracy.EqualDoubles(distance, 0))
			{
				return new ExtrudeEdgesCommandResult(true, null);
			}
			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			var edgeSelection = new List<SelectionPoint>();
			var curveSelection = new List<SelectionPoint>();
			foreach (var target in selection2)
			{
				// There is no continue here, unlike the other overloads. An object that is both an
				// edge and a sketch curve is added to both lists.
				var edge = target as INominalEdge;
				if (edge != null)
				{
					edgeSelection.Add(new SelectionPoint(edge));
				}

				var curve = target as ISketchCurve;
				if (curve != null)
				{
					curveSelection.Add(new SelectionPoint(curve));
				}

			}
			IEvaluation target1;
			Point3D point;
			// SelectionPoint appears to be a value type here, since FirstOrDefault on an empty
			// list yields a default whose Target is null rather than throwing.
			if (edgeSelection.FirstOrDefault().Target != null)
			{
				target1 = edgeSelection.FirstOrDefault().Target;
				point = EdgeHelper.Point(((IDesignEdge)(target1 as INominalEdge)).ModelerEdge, 0.5);
			}
			else if (curveSelection.FirstOrDefault().Target != null)
			{
				target1 = curveSelection.FirstOrDefault().Target;
				point = (target1 as ISketchCurve).TrimmedCurve.MidPoint;
			}
			else
			{
				throw new ArgumentException("selection did not contain an IDesignEdge or SketchCurve");
			}
			// DirZ is only a placeholder. If no plane is found, the method throws below instead of
			// extruding along Z.
			var direction = Direction.DirZ;
			// foundDirection starts false, so the first block always runs. The later blocks run
			// only if the earlier ones found nothing.
			var foundDirection = false;
			if (!foundDirection)
			{
				// The order of preference is a plane through all the edges, then a plane through
				// all the curves, then a plane through the single first target alone. For example,
				// a non-planar set of edges can still get a direction from the first edge on its
				// own.
				var plane = PlaneFactory.CreatePlaneFromObjects(edgeSelection.Select<SelectionPoint, IEvaluation>(p => p.Target).ToList());
				if (plane != null)
				{
					direction = plane.Direction;
					foundDirection = true;
				}
			}
			if (!foundDirection)
			{
				var plane = PlaneFactory.CreatePlaneFromObjects(curveSelection.Select<SelectionPoint, IEvaluation>(p => p.Target).ToList());
				if (plane != null)
				{
					direction = plane.Direction;
					foundDirection = true;
				}
			}
			if (!foundDirection)
			{
				// This last fallback uses only the edge or curve that gave the anchor point.
				var plane = PlaneFactory.CreatePlaneFromObjects(target1.Collection());
				if (plane != null)
				{
					direction = plane.Direction;
					foundDirection = true;
				}
			}
			// Unlike the other overloads, failure here is reported as an ArgumentException rather
			// than a false result.
			if (!foundDirection)
			{
				throw new ArgumentException("selection did not yield a direction (must be a planar edge or planar sketch curve)");
			}
			var extrudeType = ExtrudeTypeHelper.GetInternal(options.ExtrudeType);
			var initializer = new ExtrudeEdgesCommandInitializer(InteractionWindow.ActiveWindow.RootContext, point, direction, edgeSelection, curveSelection, distance, options.PullSymmetric, options.Copy, extrudeType, info);

			return new ExtrudeEdgesCommandResult(initializer.Execute(), info);
		}

		/// <summary>
		/// Extrudes edges up to a selected body, surface, axis or point
		/// </summary>
		/// <param name="selectObject">the edges or sketch curves to extrude</param>
		/// <param name="direction">the direction the object should be extruded in</param>
		/// <param name="upToSelectionObject">a single body, surface, edge, curve or point to end the extrusion op at</param>
		/// <param name="extrudeType">whether the end operation should be a new body/surface, an add operation or a cut</param>
		/// <param name="info">An object which holds the metadata about this command(Required only if properites are to be set) </param>
		/// <returns>ExtrudeEdgesResult</returns>
		/// <exception cref="ArgumentException">thrown when a passed in value is invalid</exception>
		[SelectionValidation("ExtrudeEdges", "selectObject", "Select Edges or Curves to extrude", OblaLio.Scripting.SelectionType.Edge, 0, OblaLio.Scripting.ValidationComparer.Greater, "The ExtrudeEdges command must include an Edge or Curve selection")]
		[SelectionValidation("ExtrudeEdges", "upToSelection", "Select a single Datum, Face, Edge, Curve, or Point at which to terminate the extrusion", OblaLio.Scripting.SelectionType.All, 0, OblaLio.Scripting.ValidationComparer.Greater, "The ExtrudeEdges command must include a single Datum, Face, Edge, Curve or Point upToSelection")]
		public static CommandResults.ExtrudeEdgesResult Execute(ISelection selectObject, OblaLio.Api.V18.Geometry.Direction direction, ISelection upToSelectionObject, CommandOptions.ExtrudeType extrudeType, ICommandInfo info = null)
		{
			var attributes = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList();
			var selection = SelectionValidation.SelectionValid(attributes, selectObject, "selectObject");
			// The name "upToSelection" must match the second attribute's target name, or that
			// attribute's rules would not apply to this argument.
			var upToSelection = SelectionValidation.SelectionValid(attributes, upToSelectionObject, "upToSelection");
			var edgeSelection = new List<SelectionPoint>();
			var curveSelection = new List<SelectionPoint>();
			// Edge points in the main selection are not extruded. They go to the initializer with
			// the up-to data.
			var upToEdgesPlusDatum = new List<SelectionPoint>();
			foreach (var target in selection)
			{
				var edge = target as INominalEdge;
				if (edge != null)
				{
					edgeSelection.Add(new SelectionPoint(edge));
					continue;
				}

				var curve = target as ISketchCurve;
				if (curve != null)
				{
					curveSelection.Add(new SelectionPoint(curve));
					continue;
				}

				var point = target as IEdgePoint;
				if (point != null)
				{
					upToEdgesPlusDatum.Add(new SelectionPoint(point));
					continue;
				}
			}
			var extrudeT = ExtrudeTypeHelper.GetInternal(extrudeType);
			var upToSelectPointList = new List<SelectionPoint>();
			// Every up-to target is passed on unfiltered. Type checking of the terminating object
			// is left to the validation attribute and the initializer.
			foreach (var target in upToSelection)
			{
				upToSelectPointList.Add(new SelectionPoint(target));
			}
			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
			var initializer = new ExtrudeEdgesUpToBodyCommandInitializer(InteractionWindow.ActiveWindow.RootContext, OblaLio.Api.V18.Geometry.Direction.Unwrap("direction", direction), extrudeT, edgeSelection, curveSelection, upToEdgesPlusDatum, upToSelectPointList, info);
			return new ExtrudeEdgesUpToBodyCommandResult(initializer.Execute(), info);
		}
	}
}
