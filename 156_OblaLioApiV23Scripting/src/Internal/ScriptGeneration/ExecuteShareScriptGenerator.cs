/*
 * Records the fix-specific share topology command as script. GeneratePreScript stores the
 * selection for the initializer's evaluations. For each location point it also stores a
 * specificPoints.Add line that places the point on the first selected topology containing it.
 * GenerateScript, called afterwards, writes the selection, an empty specificPoints list, those Add
 * lines, the options block and the ShareTopology.FixSpecific call. Points are written as edge
 * points, or as proportions along curves and across faces, rather than as raw coordinates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;

using Text = System.Text;

using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.Script;

using OblaLio.Geometry;
using OblaLio.UserInterface;

using ScriptGenerator = OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.FixSpecificShareCommandInitializer>;
using IEdgePoint = OblaLio.IEdgePoint;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  using IBeam = OblaLio.IBeam;
  public class ExecuteShareScriptGenerator : ScriptGenerator
  {
    private string _selectionString;
    private string _pointsString;

    public override void GeneratePreScript(FixSpecificShareCommandInitializer initializer)
    {
      _selectionString = ScriptingHelper.GenerateSelection(initializer.Evals);

      // Reset on every call so points from an earlier recording are not carried into this script.
      _pointsString = string.Empty;
      foreach (Point3D point in initializer.LocationPoints)
      {
        string pointScript = GetTopologySpecificParametricPoints(initializer.Evals, point);

        // A location point that lies on none of the selected evaluations yields an empty string
        // and is left out of the script.
        if (!string.IsNullOrEmpty(pointScript))
        {
          _pointsString += string.Format(@"specificPoints.Add(" + pointScript + ")\n");
        }
      }
    }

    public override string GenerateScript(FixSpecificShareCommandInitializer initializer)
    {
      StringBuilder script = new StringBuilder();

      ICommandInfo commandInfo = initializer.CommandInfo;
      string text = commandInfo == null ? string.Empty : commandInfo.Name;
      string s = commandInfo == null ? string.Empty : ", " + text;
      script.AppendLine("selection = " + _selectionString);
      script.AppendLine("specificPoints = List[Point]()");
      // Each stored entry already ends with a newline, so AppendLine adds one blank line after the
      // last Add call.
      script.AppendLine(_pointsString ?? "");
      string options = GetOptions(initializer.Tolerance, initializer.PreserveInstances);
      if (!string.IsNullOrEmpty(options))
      {
        script.AppendLine(options.Trim());
      }
      // When options are written, the command name, if any, follows them as the last argument; the
      // shorter form carries neither options nor a name.
      script.AppendLine(string.IsNullOrEmpty(options) ? @"result = ShareTopology.FixSpecific(selection, specificPoints)" : @"result = ShareTopology.FixSpecific(selection, specificPoints, options" + s + @")");

      return script.ToString();
    }

    /// <summary>
    /// Walks the selection in order and returns the script for the first evaluation containing the
    /// point, testing edge point, beam, nominal edge and nominal face in that order; returns an
    /// empty string when none contains it.
    /// </summary>
    private string GetTopologySpecificParametricPoints(ICollection<IEvaluation> selEvals, Point3D point)
    {
      string pointScript = string.Empty;
      foreach (var eval in selEvals)
      {
        IEdgePoint edgePt = eval as IEdgePoint;

        if (edgePt != null && edgePt.ContainsPoint(point))
        {
          pointScript = string.Format("{0}.Point", ScriptingHelper.GenerateSelection(new Collection<IEvaluation> { edgePt }));
          break;
        }

        var beam = eval as IBeam;
        if (beam != null && beam.ContainsPoint(point))
        {
          ITrimmedCurve curve;
          // A beam that contains the point but has no trimmed curve does not end the search: the
          // same evaluation still goes through the edge and face tests, and later evaluations are
          // tried.
          if (beam.TryGetTrimmedCurve(out curve))
          {
            // The projected parameter becomes a proportion of the curve interval: for an interval
            // from 2 to 6 and a projection at 3, (3 - 2) / 4 gives 0.25.
            double param = curve.ProjectPoint(point).Param - curve.Interval.Start;
            param = param / curve.Interval.Span;
            // The proportion is formatted with the invariant culture, so the emitted number always
            // uses a period as the decimal separator.
            pointScript = string.Format(CultureInfo.InvariantCulture, "{0}.Items[0].EvalProportion({1}).Point", ScriptingHelper.GenerateSelection(new Collection<IEvaluation> { beam }), param);
            break;
          }
        }

        var edge = eval as INominalEdge;
        if (edge != null && edge.ContainsPoint(point))
        {
          double param = edge.ModelerEdge.ProjectPoint(point).Param - edge.ModelerEdge.Interval.Start;
          param = param / edge.ModelerEdge.Interval.Span;

          pointScript = string.Format(CultureInfo.InvariantCulture, "{0}.Items[0].EvalProportion({1}).Point", ScriptingHelper.GenerateSelection(new Collection<IEvaluation> { edge }), param);
          break;
        }

        var face = eval as INominalFace;
        if (face != null && face.ContainsPoint(point))
        {
          // U and V are normalised separately against the face's BoxUV intervals, so a point
          // halfway along both gives 0.5, 0.5.
          double paramU = face.ModelerFace.ProjectPoint(point).Param.U - face.ModelerFace.BoxUV.IntervalU.Start;
          paramU = paramU / face.ModelerFace.BoxUV.IntervalU.Span;

          double paramV = face.ModelerFace.ProjectPoint(point).Param.V - face.ModelerFace.BoxUV.IntervalV.Start;
          paramV = paramV / face.ModelerFace.BoxUV.IntervalV.Span;

          pointScript = string.Format(CultureInfo.InvariantCulture, "{0}.Items[0].EvalProportion({1}, {2}).Point", ScriptingHelper.GenerateSelection(new Collection<IEvaluation> { face }), paramU, paramV);
          break;
        }
      }
      
      return pointScript;
    }

    /// <summary>
    /// Always starts with the ShareTopologyOptions constructor line, so the result is never empty.
    /// The tolerance line is added when recording is verbose or the distance differs from
    /// ShareTopologyOptions.DefaultTolerance. The PreserveInstances line is added when recording is
    /// verbose or the flag is false.
    /// </summary>
    internal static string GetOptions(double distance, bool preserveInstances)
    {
      StringBuilder script = new StringBuilder();
      script.AppendLine(@"options = ShareTopologyOptions()");

      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
        !Accuracy.EqualDoubles(distance, ShareTopologyOptions.DefaultTolerance))
        script.AppendLine(@"options.Tolerance = " + ScriptingHelper.GenerateCodeForLength(
          distance));
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !preserveInstances)
        script.AppendLine(@"options.PreserveInstances = " + ScriptingHelper.GenerateCodeForParameter(
          preserveInstances, paramName: null));

      return script.ToString().Trim();
    }
  }
}
