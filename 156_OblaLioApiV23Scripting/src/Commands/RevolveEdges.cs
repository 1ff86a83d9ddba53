/*
 * Exposes the scripting commands that build a solid by revolving model edges or sketch curves
 * about an axis, either through a fixed angle, up to a chosen entity, or along a helix. Each entry
 * point reads the SelectionValidationAttribute2 declarations on itself through reflection and
 * validates the script selection against them. It then splits the result into nominal edges and
 * sketch curves, and rejects the call when both are empty. It builds the matching command
 * initializer on the active window's root context, runs it, and wraps the success flag and the
 * info object in a RevolveEdgesResult.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Reflection;
  using OblaLio.Collections;
  using OblaLio.Scripting;
  using OblaLio.Api.V23.Scripting.Internal;
  using Point3D = OblaLio.Geometry.Point3D;
  using OblaLio.Api.V23.Scripting;

  /// <summary>
  /// Class containing CreateSolid RevolveEdges command
  /// </summary>
  public class RevolveEdges
  {
    /// <summary>
    /// The private constructor stops instances from being made, so the class serves only as a
    /// holder for its static commands.
    /// </summary>
    private RevolveEdges()
    {
    }

    // extrudeType overload
    /// <summary>
    /// Create a solid feature by revolving an edge
    /// </summary>
    /// <param name="selectObject">The edge to revolve</param>
    /// <param name="revolveAxis">The line to revolve the edge about</param>
    /// <param name="angle">The revolve angle</param>
    /// <param name="symmetric">Whether to extend in two directions or not</param>
    /// <param name="extrudeType">Whether to add or cut material</param>
    /// <param name="info">An info object to receive dialog options (mini toolbar)</param>
    /// <returns>Success of command</returns>
    [SelectionValidationAttribute2("RevolveEdges", "selectObject", SelectionType.Edges | SelectionType.Sketch, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptEdgeCurveSelectionError")]
    [ValueParameter("angle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptAngle", null)]
    [LocalizedParameter("symmetric", "ScriptSymmetric")]
    [LocalizedParameter("extrudeType", "ScriptExtrudeType")]
    [LocalizedParameter("revolveAxis", "ScriptRevolveAxis")]
    public static CommandResults.RevolveEdgesResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection selectObject, OblaLio.Api.V23.Geometry.Line revolveAxis, double angle, bool symmetric, CommandOptions.ExtrudeType extrudeType, OblaLio.Commands.Script.ICommandInfo info = null)
    {
      // The validation rules come from this method's own attributes, so changing the allowed
      // selection means editing the attribute above rather than this call.
      ICollection<OblaLio.IEvaluation> selEdges = SelectionValidation.SelectionValid((MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>()).ToList(), selectObject);
      // The as cast applies to the created object, not to the ?? expression, so a caller-supplied
      // info is kept as it is. Otherwise a temporary info is created so the initializer has
      // somewhere to report its options.
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
      // The validated items are split by type: for example, two selected edges and one sketch
      // curve give sel a count of 2 and sketchSel a count of 1, and items of neither type are
      // dropped.
      List<OblaLio.IEvaluation> sel = selEdges.Filter<OblaLio.INominalEdge>().Cast<OblaLio.IEvaluation>().ToList();
      List<OblaLio.IEvaluation> sketchSel = selEdges.Filter<OblaLio.Sketch.ISketchCurve>().Cast<OblaLio.IEvaluation>().ToList();
      // Either list on its own is enough; the call is rejected only when neither edges nor sketch
      // curves survived the filtering.
      if (!sketchSel.Any() && !sel.Any())
      {
        throw new ArgumentException("No target selected");
      }

      // The public ExtrudeType enum is mapped to the internal command enum before the initializer
      // is built.
      OblaLio.Commands.ExtrudeType extrudeTypeInt = OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeTypeHelper.GetInternal(extrudeType);

      // Execute on the initializer returns the success flag, which the result pairs with the same
      // info object so callers can read the options it received.
      return new CommandResults.RevolveEdgesResult(new OblaLio.Commands.RevolveEdgesAndSketchCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, sel, sketchSel, OblaLio.Api.V23.Geometry.Line.Unwrap("line", revolveAxis), angle, symmetric, new OblaLio.Commands.PullResults(), ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, OblaLio.Commands.ExtrudeType>(extrudeTypeInt), info).Execute(), info);
    }
    //Revolve edge onto "up to object" version
    /// <summary>
    /// Create a solid feature by revolving an edge up to a specific entity
    /// </summary>
    /// <param name="selectObject">The edges to pull</param>
    /// <param name="revolveAxis">The line to revolve the edge about</param>
    /// <param name="upToEntity">Entity to revolve to</param>
    /// <param name="extrudeType">Whether to add or cut material</param>
    /// <param name="info">An info object to receive dialog options (mini toolbar)</param>
    /// <returns>Success of command</returns>

    [SelectionValidationAttribute2("RevolveEdges", "selectObject", SelectionType.Edges | SelectionType.Sketch, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptEdgeCurveSelectionError")]
    [SelectionValidationAttribute2("RevolveEdges", "upToEntity", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSecondarySelection", null, "ScriptSelectionError")]
    [LocalizedParameter("extrudeType", "ScriptExtrudeType")]
    [LocalizedParameter("revolveAxis", "ScriptRevolveAxis")]
    public static OblaLio.Api.V23.Scripting.Commands.CommandResults.RevolveEdgesResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection selectObject, OblaLio.Api.V23.Geometry.Line revolveAxis, OblaLio.Api.V23.Scripting.Selection.ISelection upToEntity, OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeType extrudeType, OblaLio.Commands.Script.ICommandInfo info = null)
    {
      // Both attributes are read once and shared by the two validations below, which tell them
      // apart by parameter name.
      List<OblaLio.Scripting.SelectionValidationAttribute2> validations = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList();
      // Passing "selectObject" makes SelectionValid apply the rule declared for that parameter,
      // which only admits edges and sketch curves.
      ICollection<OblaLio.IEvaluation> selEdges = SelectionValidation.SelectionValid(validations, selectObject, "selectObject");
      // The up-to selection is checked against its own rule, which allows any selection type.
      ICollection<OblaLio.IEvaluation> selUpToEnititiy = SelectionValidation.SelectionValid(validations, upToEntity, "upToEntity");
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
      List<OblaLio.IEvaluation> sel = selEdges.Filter<OblaLio.INominalEdge>().Cast<OblaLio.IEvaluation>().ToList();
      List<OblaLio.IEvaluation> sketchSel = selEdges.Filter<OblaLio.Sketch.ISketchCurve>().Cast<OblaLio.IEvaluation>().ToList();
      if (!sketchSel.Any() && !sel.Any())
      {
        throw new ArgumentException("No target edge selected");
      }
      // Only the first item of this list is used later; any extra up-to entities are ignored.
      List<OblaLio.IEvaluation> upToEnity = System.Linq.Enumerable.ToList(selUpToEnititiy.Filter<OblaLio.IEvaluation>());

      if (!upToEnity.Any())
      {
        throw new ArgumentException("No up to entity selected");
      }

      OblaLio.Geometry.Point3D initialUpPoint;
      // When the caller passed a SelectionPoint that carries an explicit point, that point becomes
      // the starting location on the up-to entity.
      var selectionPoint = upToEntity as OblaLio.Api.V23.Scripting.Selection.SelectionPoint;
      if (selectionPoint == null || selectionPoint.HasPoint == false)
      {
        // Without an explicit point, a datum plane supplies its plane origin as the starting
        // location.
        var datum = upToEnity.First() as OblaLio.IDatum;
        if (datum != null)
        {
          initialUpPoint = datum.Plane.Origin;
        }
        else
        {
          // A datum line supplies its line origin instead.
          var datumLine = upToEnity.First() as OblaLio.IDatumLine;
          if (datumLine != null)
          {
            initialUpPoint = datumLine.Line.Origin;
          }
          else
          {
            // Any other entity that has no explicit point cannot provide a starting location, so
            // the call fails here.
            throw new ArgumentException("No valid up to entity selected");
          }
        }

      }
      else
      {
        // The API point's coordinates are copied into the internal geometry Point3D that the UI
        // SelectionPoint expects.
        initialUpPoint = new OblaLio.Geometry.Point3D(selectionPoint.Point.X, selectionPoint.Point.Y, selectionPoint.Point.Z);
      }

      OblaLio.Commands.ExtrudeType extrudeTypeInt = OblaLio.Api.V23.Scripting.Commands.CommandOptions.ExtrudeTypeHelper.GetInternal(extrudeType);

      // The first up-to entity and its starting point are combined into a UI SelectionPoint. Here
      // the internal extrude type is passed straight to the initializer.
      return new CommandResults.RevolveEdgesResult(new OblaLio.Commands.RotateEdgesUpToCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, sel, sketchSel, new OblaLio.UserInterface.SelectionPoint(upToEnity.First(), initialUpPoint, null), OblaLio.Api.V23.Geometry.Line.Unwrap("line", revolveAxis), new OblaLio.Commands.PullResults(), extrudeTypeInt, info).Execute(), info);
    }
    /// <summary>
    /// Create a solid feature by revolving an edge or a sketch
    /// </summary>
    /// <param name="selTargets">The edges or sketch to revolve</param>
    /// <param name="revolveAxis">The line to revolve the edge about</param>
    /// <param name="height">Height of the helix</param>
    /// <param name="pitch">Pitch of the helix</param>
    /// <param name="taperAngle">Taper Angle of the helix</param>
    /// <param name="rightHanded">Helix direction</param>
    /// <param name="bothSides">Helix direction</param>
    /// <param name="info">An info object to receive dialog options (mini toolbar)</param>
    /// <returns>Success of command</returns>
    [SelectionValidationAttribute2("RevolveEdges", "selTargets", SelectionType.Edges | SelectionType.Sketch, 0, ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptEdgeCurveSelectionError")]
    [ValueParameter("height", ScriptValueType.Distance, double.MinValue, double.MaxValue, true, "ScriptHeight", null)]
    [ValueParameter("pitch", ScriptValueType.Distance, double.MinValue, double.MaxValue, true, "ScriptPitch", null)]
    [ValueParameter("taperAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptTaperAngle", null)]
    [LocalizedParameter("rightHanded", "ScriptRightHanded")]
    [LocalizedParameter("bothSides", "ScriptBothSides")]
    [LocalizedParameter("revolveAxis", "ScriptRevolveAxis")]
    public static OblaLio.Api.V23.Scripting.Commands.CommandResults.RevolveEdgesResult ByHelix(OblaLio.Api.V23.Scripting.Selection.ISelection selTargets, OblaLio.Api.V23.Geometry.Line revolveAxis, double height, double pitch, double taperAngle, bool rightHanded, bool bothSides, OblaLio.Commands.Script.ICommandInfo info = null)
    {
      // Validation runs outside the try block below, so any exception it throws reaches the caller
      // unchanged.
      ICollection<OblaLio.IEvaluation> selEdges = SelectionValidation.SelectionValid((MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>()).ToList(), selTargets);
      // This stays false unless the helix initializer runs and reports success, so every other
      // path returns a failure result.
      bool retVal = false;
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
      
      try
      {
        List<OblaLio.IEvaluation> sel = selEdges.Filter<OblaLio.INominalEdge>().Cast<OblaLio.IEvaluation>().ToList();
        List<OblaLio.IEvaluation> sketchSel = selEdges.Filter<OblaLio.Sketch.ISketchCurve>().Cast<OblaLio.IEvaluation>().ToList();
        if (!sketchSel.Any() && !sel.Any())
        {
          throw new ArgumentException("No target selected");
        }

        // The values Math.PI and false sit between the axis and the helix values. They are fixed
        // here and not taken from the caller, and the extrude type is always ForceAdd.
        retVal = new OblaLio.Commands.RevolveHelixEdgesAndSketchCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, sel, sketchSel, OblaLio.Api.V23.Geometry.Line.Unwrap("line", revolveAxis), Math.PI, false, height, pitch, taperAngle, rightHanded, bothSides, new OblaLio.Commands.PullResults(), OblaLio.Commands.ExtrudeType.ForceAdd, info).Execute();
        return new CommandResults.RevolveEdgesResult(retVal, info);
      }
      catch (ArgumentException)
      {
        // ArgumentExceptions, including the no-target case above, are rethrown as they are.
        throw;
      }
      catch (Exception e)
      {
        // Other exceptions that wrap an ArgumentException are unwrapped, so the script sees the
        // argument error itself.
        if (e.InnerException is ArgumentException)
        {
          throw e.InnerException;
        }
      }
      // This is reached only when a non-argument exception is swallowed, and it returns a result
      // with retVal still false.
      return new CommandResults.RevolveEdgesResult(retVal, info);
    }

  }
}
