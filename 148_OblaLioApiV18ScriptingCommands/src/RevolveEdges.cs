/*
 * Exposes the RevolveEdges scripting command as three static entry points that turn a selection
 * and an axis into a revolve. Each entry point first validates its selection against the
 * SelectionValidation attributes on itself. It then supplies a temporary command info if none was
 * passed, splits the validated objects into nominal edges and sketch curves, and unwraps the API
 * axis line to its internal form. Finally it builds a command initializer, runs Execute and wraps
 * the outcome together with the info in a RevolveEdgesResult. The overloads differ in how the
 * revolution ends: by a given angle, at an up-to entity, or along a helix.
 */
namespace OblaLio.Api.V18.Scripting.Commands
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Reflection;
    using global::OblaLio.Api.V18;
    using global::OblaLio.Api.V18.Scripting;
    using global::OblaLio.Api.V18.Scripting.Selection;
    using global::OblaLio.Api.V18.Scripting.Internal;
    using global::OblaLio.Api.V18.Scripting.Commands.CommandOptions;
    using global::OblaLio.Api.V18.Scripting.Commands.CommandResults;
    using global::OblaLio.Api.V18.Geometry;
    using Point3D = global::OblaLio.Geometry.Point3D;
    using Line = global::OblaLio.Api.V18.Geometry.Line;
    using SelectionValidationAttribute = global::OblaLio.Scripting.SelectionValidationAttribute;

    /// <summary>
    /// Class of command RevolveEdges
    /// </summary>
    public class RevolveEdges
    {
            /// <summary>
            /// The constructor is private and every member is static, so the class is never
            /// instantiated.
            /// </summary>
            private RevolveEdges()
            {
            }

        /// <summary>
        /// executes the command RevolveEdges
        /// </summary>
        [OblaLio.Scripting.SelectionValidation("RevolveEdges", "selectObject", "Select Edges or Curves to revolve", OblaLio.Scripting.SelectionType.CurveOrFace, 0, OblaLio.Scripting.ValidationComparer.MoreThan, "The RevolveEdges command must include a Curve or Edge selection")]
        public static RevolveEdgesResult Execute(ISelection selectObject, Line revolveAxis, double angle, bool symmetric, OblaLio.Api.V18.Scripting.Commands.CommandOptions.ExtrudeType extrudeType, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // The attributes are read by reflection from the method that is running, so the rule
            // applied is the attribute declared on this overload; editing that attribute changes
            // validation here.
            var selectObjects = SelectionValidation.SelectionValid(                MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).
                    Cast<SelectionValidationAttribute>().ToList(), selectObject, null);
            // When the caller passes no info, a temporary one is made through the current
            // session's script object manager; the as-cast yields null if that call returns some
            // other type.
            info = info ?? (global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo);
            // Edges and sketch curves are picked out by type and recast to IEvaluation; selected
            // objects that are neither are dropped without error.
            var edges = selectObjects.OfType<global::OblaLio.INominalEdge>().Cast<global::OblaLio.IEvaluation>().ToList();
            var curves = selectObjects.OfType<global::OblaLio.Sketch.ISketchCurve>().Cast<global::OblaLio.IEvaluation>().ToList();
            
			// Both lists are empty when the validated selection held nothing of either type, for
			// example only faces, which the CurveOrFace rule admits; that case throws here.
			if(!curves.Any() && !edges.Any()) { throw new ArgumentException("No target selected");}
    // Maps the public ExtrudeType option onto the internal command enum before it is handed to the
    // initializer.
    global::OblaLio.Commands.ExtrudeType _extrudeType = global::OblaLio.Api.V18.Scripting.Commands.CommandOptions.ExtrudeTypeHelper.GetInternal(extrudeType);
    global::OblaLio.Geometry.ILine _line = Line.Unwrap("line", revolveAxis);
			var retVal = new RevolveEdgesResult(new global::OblaLio.Commands.RevolveEdgesAndSketchCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, global::OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, edges, curves, _line, angle, symmetric, 
            new global::OblaLio.Commands.PullResults(), 
            ScriptingHelper.ConvertEnum<global::OblaLio.Commands.ExtrudeType, global::OblaLio.Commands.ExtrudeType>(_extrudeType), 
            info).Execute(), info);
            return retVal;
        }

        /// <summary>
        /// executes the command RevolveEdges
        /// </summary>
        [OblaLio.Scripting.SelectionValidation("RevolveEdges", "selectObject", "Select Edges or Curves to revolve", OblaLio.Scripting.SelectionType.CurveOrFace, 0, OblaLio.Scripting.ValidationComparer.MoreThan, "The RevolveEdges command must include a Curve or Edge selection")]
        [OblaLio.Scripting.SelectionValidation("RevolveEdges", "upToEntity", "Select a single Datum, Face, Edge, Curve or Point at which to terminate the revolution", OblaLio.Scripting.SelectionType.All, 0, OblaLio.Scripting.ValidationComparer.MoreThan, "The RevolveEdges command must include a single Datum, Face, Edge, Curve or Point upToEntity selection")]
        public static RevolveEdgesResult Execute(ISelection selectObject, Line revolveAxis, ISelection upToEntity, OblaLio.Api.V18.Scripting.Commands.CommandOptions.ExtrudeType extrudeType, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            var attributes = MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).
                    Cast<SelectionValidationAttribute>().ToList();
            // Each selection is checked only against the attribute whose parameter name matches,
            // so selectObject and upToEntity are validated separately.
            var selectObjects = SelectionValidation.SelectionValid(attributes, selectObject, "selectObject");
            var selectOptionalObjects = SelectionValidation.SelectionValid(attributes, upToEntity, "upToEntity");
            info = info ?? (global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo);
            var edges = selectObjects.OfType<global::OblaLio.INominalEdge>().Cast<global::OblaLio.IEvaluation>().ToList();
            var curves = selectObjects.OfType<global::OblaLio.Sketch.ISketchCurve>().Cast<global::OblaLio.IEvaluation>().ToList();
            
			if(!curves.Any() && !edges.Any()) { throw new ArgumentException("No target edge selected");}
			// Only the IEvaluation items from the up-to selection are kept, and only the first of
			// them is used below.
			var optionalObjects = global::OblaLio.Collections.Walk.Filter<global::OblaLio.IEvaluation>(selectOptionalObjects).ToList();
			if(!optionalObjects.Any()) { throw new ArgumentException("No up to entity selected");}
			// The point that marks where the revolution stops is resolved in this order: the point
			// carried by a SelectionPoint, then the origin of a datum plane, then the origin of a
			// datum line.
			Point3D point;
			  var selectionPoint = upToEntity as SelectionPoint;
			  // This branch runs when upToEntity is not a SelectionPoint, or is one without a
			  // point, so the point has to come from the selected object itself.
			  if(selectionPoint == null || !selectionPoint.HasPoint)
			  {
				  var datum = optionalObjects.First() as global::OblaLio.IDatum;
				  if(datum != null)
				  {
					  point = datum.Plane.Origin;
				  }
				  else
				  {
					  var gLine = optionalObjects.First() as global::OblaLio.IDatumLine;
					  if(gLine != null)
					  {
						  point = gLine.Line.Origin;
					  }
					  else
					  {
						  // A face, edge or curve chosen as up-to entity without a picked point
						  // ends here, even though its attribute accepts all selection types.
						  throw new ArgumentException("No valid up to entity selected");
					  }
				  }
			  }
			  else
				  point = new Point3D(selectionPoint.Point.X, selectionPoint.Point.Y, selectionPoint.Point.Z);
    global::OblaLio.Commands.ExtrudeType _extrudeType = global::OblaLio.Api.V18.Scripting.Commands.CommandOptions.ExtrudeTypeHelper.GetInternal(extrudeType);
    global::OblaLio.Geometry.ILine _line = Line.Unwrap("line", revolveAxis);
			// The first up-to object and the resolved point are paired into a UserInterface
			// SelectionPoint that tells the initializer where to stop.
			var retVal = new RevolveEdgesResult(new global::OblaLio.Commands.RotateEdgesUpToCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, global::OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, edges, curves, new global::OblaLio.UserInterface.SelectionPoint(optionalObjects.First(), point, null), _line, 
            new global::OblaLio.Commands.PullResults(), 
            _extrudeType, 
            info).Execute(), info);
            return retVal;
        }
        /// <summary>
        /// executes the command RevolveEdges
        /// </summary>
        [OblaLio.Scripting.SelectionValidation("RevolveEdges", "selTargets", "Select Edges or Curves to revolve", OblaLio.Scripting.SelectionType.CurveOrFace, 0, OblaLio.Scripting.ValidationComparer.MoreThan, "The RevolveEdges command must include a Curve or Edge selection")]
               public static RevolveEdgesResult ByHelix(ISelection selTargets, Line revolveAxis, double height, double pitch, double taperAngle, bool rightHanded, bool bothSides, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            var objects = SelectionValidation.SelectionValid(                MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).
                    Cast<SelectionValidationAttribute>().ToList(), selTargets, null);
            // retVal starts as false, so a swallowed failure below yields a result reporting
            // false.
            bool retVal = false;
            info = info ?? (global::OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo);
			try
			{
					var edges = objects.OfType<global::OblaLio.INominalEdge>().Cast<global::OblaLio.IEvaluation>().ToList();
					var curves = objects.OfType<global::OblaLio.Sketch.ISketchCurve>().Cast<global::OblaLio.IEvaluation>().ToList();
					
					if(!curves.Any() && !edges.Any()) { throw new ArgumentException("No target selected");}
    global::OblaLio.Geometry.ILine _line = Line.Unwrap("line", revolveAxis);
				// The helix initializer is always given an angle of Math.PI, symmetric false and
				// ExtrudeType.Add, because this overload takes no angle or extrude-type argument.
				retVal = new global::OblaLio.Commands.RevolveHelixEdgesAndSketchCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, global::OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, edges, curves, _line, Math.PI, false, height, pitch, taperAngle, rightHanded, bothSides, new global::OblaLio.Commands.PullResults(), global::OblaLio.Commands.ExtrudeType.Add, 
				info).Execute();
				
				return new RevolveEdgesResult(retVal, info);
			}
			catch(ArgumentException) { throw; }
			catch(Exception ex)
			{
				// ArgumentExceptions are passed on to the caller: direct ones by the catch above,
				// and wrapped ones here by throwing the inner exception. Any other exception is
				// swallowed.
				var argumentException = ex.InnerException as System.ArgumentException;
				if(argumentException != null) { throw ex.InnerException; }
			}
			// Reached only when a non-argument exception was swallowed, so this returns the false
			// result together with the info.
			return new RevolveEdgesResult(retVal, info);
        }
    }
}
