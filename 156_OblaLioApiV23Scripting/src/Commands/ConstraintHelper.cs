using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.DCMSketch;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Linq;

namespace OblaLio.Api.V23.Scripting.Commands
{
  /// <summary>
  /// Maps axis and constraint enums between the public scripting API and the internal sketch types.
  /// A member added on either side needs a case in both directions, or the mapping throws
  /// ArgumentOutOfRangeException.
  /// </summary>
  internal static class ConstraintEnumHelper
  {
    public static AxisType GetExternal(OblaLio.AxisType type)
    {
      switch (type)
      {
        case OblaLio.AxisType.AxisX:
          return AxisType.AxisX;
        case OblaLio.AxisType.AxisY:
          return AxisType.AxisY;
        case OblaLio.AxisType.AxisZ:
          return AxisType.AxisZ;
        default:
          throw new ArgumentOutOfRangeException("type", type, null);
      }
    }

    public static OblaLio.AxisType GetInternal(AxisType type)
    {
      switch (type)
      {
        case AxisType.AxisX:
          return OblaLio.AxisType.AxisX;
        case AxisType.AxisY:
          return OblaLio.AxisType.AxisY;
        case AxisType.AxisZ:
          return OblaLio.AxisType.AxisZ;
        default:
          throw new ArgumentOutOfRangeException("type", type, null);
      }
    }

    public static ConstraintType GetExternal(OblaLio.Sketch.ConstraintType type)
    {
      switch (type)
      {
        case OblaLio.Sketch.ConstraintType.Length:
          return ConstraintType.Length;
        case OblaLio.Sketch.ConstraintType.Horizontal:
          return ConstraintType.Horizontal;
        case OblaLio.Sketch.ConstraintType.Vertical:
          return ConstraintType.Vertical;
        case OblaLio.Sketch.ConstraintType.Fixed:
          return ConstraintType.Fixed;
        case OblaLio.Sketch.ConstraintType.Distance:
          return ConstraintType.Distance;
        case OblaLio.Sketch.ConstraintType.Angle:
          return ConstraintType.Angle;
        case OblaLio.Sketch.ConstraintType.Concentric:
          return ConstraintType.Concentric;
        case OblaLio.Sketch.ConstraintType.Radius:
          return ConstraintType.Radius;
        case OblaLio.Sketch.ConstraintType.Parallel:
          return ConstraintType.Parallel;
        case OblaLio.Sketch.ConstraintType.Coincident:
          return ConstraintType.Coincident;
        case OblaLio.Sketch.ConstraintType.EqualRadius:
          return ConstraintType.EqualRadius;
        case OblaLio.Sketch.ConstraintType.EqualDistance:
          return ConstraintType.EqualDistance;
        case OblaLio.Sketch.ConstraintType.MidPoint:
          return ConstraintType.MidPoint;
        case OblaLio.Sketch.ConstraintType.ArcLengh:
          return ConstraintType.ArcLengh;
        case OblaLio.Sketch.ConstraintType.Pattern1D:
          return ConstraintType.Pattern1D;
        case OblaLio.Sketch.ConstraintType.Pattern2D:
          return ConstraintType.Pattern2D;
      }
      // Reached by any internal constraint type without a public counterpart.
      throw new ArgumentOutOfRangeException("type", type, null);
    }


    public static OblaLio.Sketch.ConstraintType GetInternal(ConstraintType type)
    {
      switch (type)
      {
        case ConstraintType.Angle:
          return OblaLio.Sketch.ConstraintType.Angle;
        case ConstraintType.ArcLengh:
          return OblaLio.Sketch.ConstraintType.ArcLengh;
        case ConstraintType.Coincident:
          return OblaLio.Sketch.ConstraintType.Coincident;
        case ConstraintType.Concentric:
          return OblaLio.Sketch.ConstraintType.Concentric;
        case ConstraintType.Distance:
          return OblaLio.Sketch.ConstraintType.Distance;
        case ConstraintType.EqualDistance:
          return OblaLio.Sketch.ConstraintType.EqualDistance;
        case ConstraintType.EqualRadius:
          return OblaLio.Sketch.ConstraintType.EqualRadius;
        case ConstraintType.Fixed:
          return OblaLio.Sketch.ConstraintType.Fixed;
        case ConstraintType.Horizontal:
          return OblaLio.Sketch.ConstraintType.Horizontal;
        case ConstraintType.Length:
          return OblaLio.Sketch.ConstraintType.Length;
        case ConstraintType.MidPoint:
          return OblaLio.Sketch.ConstraintType.MidPoint;
        case ConstraintType.Parallel:
          return OblaLio.Sketch.ConstraintType.Parallel;
        case ConstraintType.Pattern1D:
          return OblaLio.Sketch.ConstraintType.Pattern1D;
        case ConstraintType.Pattern2D:
          return OblaLio.Sketch.ConstraintType.Pattern2D;
        case ConstraintType.Radius:
          return OblaLio.Sketch.ConstraintType.Radius;
        case ConstraintType.Vertical:
          return OblaLio.Sketch.ConstraintType.Vertical;
      }
      // Reached by any public value without an internal counterpart, including undefined casts.
      throw new ArgumentOutOfRangeException("type", type, null);
    }
  }

  /// <summary>
  /// Helper methods for sketching
  /// </summary>
  public class ConstraintHelper
  {
    private ConstraintHelper()
    {
    }

    /// <summary>
    /// Determines whether all sketch curves and dimensions of the current datum are satisfied
    /// within a specified angle tolerance and a zero distance tolerance.
    /// </summary>
    /// <returns>True if satisfied, False otherwise</returns>
    public static bool ModelSatisfied()
    {
      // Every status query below needs a window with an active sketch datum. Without one it throws
      // instead of returning false.
      var activeWindow = InteractionWindow.ActiveWindow;
      var sketchDatum = activeWindow?.ActiveDatumForSketching;

      if (sketchDatum == null)
      {
        throw new ArgumentException("No active sketch datum to determine status");
      }

      // A datum with no constraint proxies counts as satisfied.
      foreach (var proxy in sketchDatum.GetChildren<ISketchConstraintProxy>())
      {
        if (!proxy.Satisfied)
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Determines whether any sketch curves are over defined within a specified
    /// angle tolerance and a zero distance tolerance.
    /// </summary>
    /// <returns>True if over defined, False otherwise</returns>
    public static bool ModelOverDefined()
    {
      var activeWindow = InteractionWindow.ActiveWindow;
      var sketchDatum = activeWindow?.ActiveDatumForSketching;

      if (sketchDatum == null)
      {
        throw new ArgumentException("No active sketch datum to determine status");
      }

      foreach (var container in sketchDatum.GetChildren<IDCMSketchCurveContainer>())
      {
        foreach (var sketchCurve in container.SketchCurves)
        {
          if (sketchCurve.CurveProxy(sketchDatum) is ISketchCurveProxy proxy)
          {
            foreach (var geometry in proxy.DCMHelper.GetAllIDCMGeometry())
            {
              // Any status other than UnderDefined, Fixed or WellDefined counts as over defined.
              // The first such geometry ends the search.
              if (geometry.GetStatus() != DCMNodeStatus.dcmNodeStatusUnderDefined && geometry.GetStatus() != DCMNodeStatus.dcmNodeStatusFixed && geometry.GetStatus() != DCMNodeStatus.dcmNodeStatusWellDefined)
                return true;
            }
          }
        }
      }
      // Curves that have no ISketchCurveProxy are skipped, so they never make the sketch over
      // defined.
      return false;
    }

    /// <summary>
    /// Determines whether all sketch curves and dimensions of the current datum are well
    /// defined within a specified angle tolerance and a zero distance tolerance.
    /// </summary>
    /// <returns>True if well defined, False otherwise</returns>
    public static bool ModelWellDefined()
    {
      var activeWindow = InteractionWindow.ActiveWindow;
      var sketchDatum = activeWindow?.ActiveDatumForSketching;

      if (sketchDatum == null)
      {
        throw new ArgumentException("No active sketch datum to determine status");
      }

      foreach (var container in sketchDatum.GetChildren<IDCMSketchCurveContainer>())
      {
        foreach (var sketchCurve in container.SketchCurves)
        {
          if (sketchCurve.CurveProxy(sketchDatum) is ISketchCurveProxy proxy)
          {
            foreach (var geometry in proxy.DCMHelper.GetAllIDCMGeometry())
            {
              // A single under-defined geometry makes the whole sketch not well defined. A sketch
              // with no curves returns true.
              if (geometry.GetStatus() != DCMNodeStatus.dcmNodeStatusFixed && geometry.GetStatus() != DCMNodeStatus.dcmNodeStatusWellDefined)
                return false;
            }
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Determines whether the current datum has sketch constraints within a specified
    /// angle tolerance and a zero distance tolerance.  If other variables are added,
    /// need to provide tolerances.
    /// </summary>
    /// <returns>Number of constraints</returns>
    public static int GetConstraintCount()
    {
      var activeWindow = InteractionWindow.ActiveWindow;
      var sketchDatum = activeWindow?.ActiveDatumForSketching;

      if (sketchDatum == null)
      {
        throw new ArgumentException("No active sketch datum to determine constraint count");
      }

      // Only constraint proxies are counted, not curves.
      return sketchDatum.GetChildren<ISketchConstraintProxy>().Count;
    }

    /// <summary>
    /// Determines how many sketch curves are in the current datum.  
    /// </summary>
    /// <returns>Number of curves</returns>
    public static int GetCurveCount()
    {
      var activeWindow = InteractionWindow.ActiveWindow;
      var sketchDatum = activeWindow?.ActiveDatumForSketching;

      if (sketchDatum == null)
      {
        throw new ArgumentException("No active sketch datum to determine constraint count");
      }

      // Curves from every curve container under the datum are counted together.
      return sketchDatum.GetChildren<IDCMSketchCurveContainer>().SelectMany(p => p.SketchCurves).Count();
    }

    /// <summary>
    /// This method takes a selection of either a dimension or a constraint.  The method
    /// will only focus on a single dimension or constraint and when selected who is satisfied.
    /// </summary>
    /// <param name="selection">The selection holding a single dimension or constraint</param>
    /// <returns>Returns true if the dimension or constraint is satisfied</returns>
    public static bool ConstraintSatisfied(ISelection selection)
    {
      // Exactly one evaluation is required. An empty selection or a multi-item selection is
      // rejected.
      if (selection == null || selection.GetEvaluations().Count != 1)
      {
        throw new ArgumentException("Selection must contain a single constraint or dimension.");
      }

      // The item is tried as a dimension first and then as a constraint.
      var presentation = selection.GetEvaluations().First() as IDimensionPresentation;
      var proxy = selection.GetEvaluations().First() as ISketchConstraintProxy;

      if (presentation != null)
      {
        // Only a dimension with a SuperSketchDimensionProxy has a satisfied state to report.
        if (presentation.Dimension?.SuperSketchDimensionProxy == null)
          throw new ArgumentException("Provided dimension was not a driving dimension.");
        else
          return presentation.Dimension.SuperSketchDimensionProxy.Satisfied;
      }
      else if (proxy != null)
      {
        return proxy.Satisfied;
      }
      else throw new ArgumentException("Selection must contain a single constraint or dimension.");
    }

    /// <summary>
    /// This method returns a selection of associated dimensions for the selection.
    /// </summary>
    /// <param name="selection">This should be a curve with existing dimensions.</param>
    /// <returns>Returns a selection from the available dimensions.</returns>
    public static ISelection GetConstraints(ISelection selection)
    {
      if (selection == null || selection.GetEvaluations().Count != 1)
      {
        throw new ArgumentException("Selection must contain a single dimension.");
      }

      // The datum is taken from the selected object's own parent, so no active window is needed
      // here.
      var sketchDatum = selection.GetEvaluations().First().GetParent<OblaLio.IDatum>();

      if (sketchDatum == null)
      {
        throw new ArgumentException("Unable to find sketch datum.");
      }

      // The curve proxy must be looked up relative to that datum. A selection that is not an
      // IHasCurveProxy ends up null here.
      var curveProxy = (selection.GetEvaluations().First() as IHasCurveProxy)?.CurveProxy(sketchDatum) as ISketchCurveProxy;

      if (curveProxy == null)
      {
        throw new ArgumentException("Could not find valid constraint information for selection");
      }

      var scriptObjectList = new System.Collections.Generic.List<IDocObject>();
      // Dimensions are returned as their presentation objects and other constraints as themselves.
      // A dimension proxy without a presentation is left out.
      foreach (OblaLio.Sketch.ISketchConstraintProxy proxy in curveProxy.ConstraintProxies)
      {
        if (proxy is OblaLio.Sketch.ISketchDimensionProxy dimProxy)
        {
          if (dimProxy.ParentDimensionPresentation != null)
          {
            var wrappedDimension = DocObjectHelper.CreateWrapper(dimProxy.ParentDimensionPresentation);
            scriptObjectList.Add(wrappedDimension);
          }
        }
        else
        {
          var wrappedObject = DocObjectHelper.CreateWrapper(proxy);
          scriptObjectList.Add(wrappedObject);
        }
      }
      // A curve with no constraints yields an empty selection, not an error.
      return new Selection.Selection(scriptObjectList);
    }

    /// <summary>
    /// This method returns a new selection of associated dimensions for the selection but with respect
    /// to the selected datum.
    /// </summary>
    /// <param name="datum">This should be a datum</param>
    /// <param name="selection">This should be a curve with existing dimensions.</param>
    /// <returns>Returns a selection from the available dimensions.</returns>
    public static ISelection GetConstraints(ISelection datum, ISelection selection)
    {
      // With an explicit datum, the curve's constraints are read with respect to that datum rather
      // than the curve's parent.
      if (datum == null || datum.GetEvaluations().Count != 1 || !(datum.GetEvaluations().First() is OblaLio.IDatum))
      {
        throw new ArgumentException("Datum must must contain a single datum.");
      }
      if (selection == null || selection.GetEvaluations().Count != 1)
      {
        throw new ArgumentException("Selection must contain a single dimension.");
      }

      var datumProxy = datum.GetEvaluations().First() as OblaLio.IDatum;
      var curveProxy = selection.GetEvaluations().First() as IHasCurveProxy;

      // Covers both a selection that is not an IHasCurveProxy and one that has no sketch curve
      // proxy for this datum.
      if (curveProxy?.CurveProxy(datumProxy) is ISketchCurveProxy sketchCurveProxy)
      {
        var scriptObjectList = new System.Collections.Generic.List<IDocObject>();
        foreach (OblaLio.Sketch.ISketchConstraintProxy proxy in sketchCurveProxy.ConstraintProxies)
        {
          if (proxy is OblaLio.Sketch.ISketchDimensionProxy dimProxy)
          {
            if (dimProxy.ParentDimensionPresentation != null)
            {
              var wrappedDimension = DocObjectHelper.CreateWrapper(dimProxy.ParentDimensionPresentation);
              scriptObjectList.Add(wrappedDimension);
            }
          }
          else
          {
            var wrappedObject = DocObjectHelper.CreateWrapper(proxy);
            scriptObjectList.Add(wrappedObject);
          }
        }
        return new Selection.Selection(scriptObjectList);
      }
      else
        throw new ArgumentException("Could not find valid constraint information for selection");
    }

    /// <summary>
    /// This method returns the selected global axis datum line folder's requested axis.
    /// </summary>
    /// <param name="selection">This should be the GlobalAxisFolder parameter in the KeyPointHelper</param>
    /// <param name="axis">This should be the AxisType.XAxis, AxisType.YAxis, or AxisType.Zaxis</param>
    /// <returns>Returns the resulting sketch datum line </returns>
    public static IDatumLine GetAxisOfCurveFolder(ISelection selection, AxisType axis)
    {
      // selection must not be null. The first curve container found decides the result.
      foreach (var eval in selection.GetEvaluations())
      {
        if (eval is OblaLio.Sketch.IDCMSketchCurveContainer container)
        {
          var datumLine = container.GetChildren<OblaLio.IDatumLine>();

          // If no datum line has the requested axis, null is passed to the DatumLine wrapper.
          return new DatumLine(datumLine.FirstOrDefault(p => p.Definition.AxisType == ConstraintEnumHelper.GetInternal(axis)));
        }
      }
      // Thrown only when no evaluation is a curve container.
      throw new ArgumentException("Selection does not contain axis parameter");
    }

    /// <summary>
    /// This method returns the origin of the selected global axis datum line folder.
    /// </summary>
    /// <param name="selection">This should be the GlobalAxisFolder parameter in the KeyPointHelper</param>
    /// <returns>Returns the resulting sketch datum point </returns>
    public static DatumPoint GetOriginOfFolder(ISelection selection)
    {
      foreach (var eval in selection.GetEvaluations())
      {
        if (eval is OblaLio.Sketch.IDCMSketchCurveContainer container)
        {
          var sketchPoint = container.GetChildren<OblaLio.IDatumPoint>();
          // The first datum point in the container is taken as the origin. With none, null is
          // passed to DatumPoint.Wrap.
          return DatumPoint.Wrap(sketchPoint.FirstOrDefault());
        }
      }
      throw new ArgumentException("Selection does not contain origin");
    }
  }
}
