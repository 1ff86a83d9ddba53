/*
 * Records trimming away pieces of sketch curves, picked either at one point on a curve or by a box
 * over several curves. GeneratePreScript stores the selection lines, either a single curveSelPoint
 * or a curveSelPointList. GenerateScript, run after it, adds an optional TrimSketchCurveOptions
 * block and a TrimSketchCurve.Execute call that uses the variable for the same mode.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using System;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class TrimAwayScriptGenerator
        : ScriptGenerator<OblaLio.Commands.TrimAwayCommandInitializer>
  {
    /// <summary>
    /// Selection lines that GeneratePreScript sets in both modes and that GenerateScript places at
    /// the start of the script.
    /// </summary>
    private string _selectionString;
    public override void GeneratePreScript(TrimAwayCommandInitializer initializer)
    {
      if (initializer.BoxSelection == false)
      {
        double param = initializer.SketchCurve.TrimmedCurve.Curve.ProjectPoint(initializer.PointOnSketchCurve).Param;
        _selectionString = string.Format("curveSelPoint = {0}\n",
              ScriptingHelper.GenerateSelectionPoint(initializer.SketchCurve, param));
      }
      else
      {
        // Each entry pairs a curve with one parameter; a null parameter selects the curve without
        // a point on it.
        var tupleList = new List<Tuple<IEvaluation, double?[]>>();
        foreach (var splinePoints in initializer.SketchCurvesPoints)
        {
          var sketchCrv = splinePoints.Key;
          // Null and deleted curves are skipped, so none of their points are recorded.
          if (sketchCrv != null && !sketchCrv.IsDeleted)
          {
            var spPoints = splinePoints.Value;
            if (spPoints is null || spPoints.Count == 0)
            {
              // curve selected with no points -> just select the curve
              tupleList.Add(new Tuple<IEvaluation, double?[]>(sketchCrv, new double?[] { null }));
            }
            else
            {
              // One entry is made per vertex, so a curve with three box points gives three entries
              // for the same curve, each at that point's projected parameter.
              foreach (var vtx in spPoints)
              {
                double param = sketchCrv.TrimmedCurve.Curve.ProjectPoint(vtx).Param;
                tupleList.Add(new Tuple<IEvaluation, double?[]>(sketchCrv, new double?[] { param }));
              }
            }
          }
        }
        // If every curve was skipped, an empty list is written, so no earlier selection remains.
        _selectionString = string.Format("curveSelPointList = {0}\n",
              ScriptingHelper.GenerateSelectionPoint(tupleList));
      }
    }
    public override string GenerateScript(TrimAwayCommandInitializer initializer)
    {
      var sb = new StringBuilder();
      sb.Append(_selectionString);

      // optionsSpecified is true when verbose recording is on or either option is set. The two
      // tests below write only the option lines that apply, and the final call adds ", options"
      // only when the options object exists.
      bool optionsSpecified = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.InverseTrim || initializer.NormalBoxSelection;
      if (optionsSpecified == true)
      {
        sb.AppendLine("options = TrimSketchCurveOptions()");
      }
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.InverseTrim)
      {
        sb.AppendLine(string.Format("options.InverseTrim = {0}",
                  ScriptingHelper.GenerateCodeForParameter(initializer.InverseTrim)));
      }
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.NormalBoxSelection)
      {
        sb.AppendLine(string.Format("options.NormalBoxSelection = {0}",
                  ScriptingHelper.GenerateCodeForParameter(initializer.NormalBoxSelection)));
      }

      // BoxSelection picks the same variable name that GeneratePreScript wrote for its mode.
      if (initializer.BoxSelection == false)
      {
        sb.AppendLine(string.Format("result = TrimSketchCurve.Execute(curveSelPoint{0})",
                  optionsSpecified ? ", options" : string.Empty));
      }
      else
      {
        sb.AppendLine(string.Format("result = TrimSketchCurve.Execute(curveSelPointList{0})",
                optionsSpecified ? ", options" : string.Empty));
      }

      return sb.ToString();
    }
  }
}
