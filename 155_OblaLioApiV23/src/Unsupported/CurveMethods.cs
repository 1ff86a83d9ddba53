using System;
using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Unsupported
{
  using Session = OblaLio.UserInterface.Session;
  /// <summary>
  /// EXPERIMENTAL - USAGE NOT SUPPORTED
  /// No runtime or source compatibility guaranteed
  /// </summary>
  public class CurveMethods
  {
    private static UnsupportedCurveMethodsStatic factory;
    private static UnsupportedCurveMethodsStatic Static
    {
      get { return factory ?? (factory = SingleCall.Create<UnsupportedCurveMethodsStatic>()); }
    }

    /// <summary>
    /// Lengths are absolute. StartParam is used for absolute values; iLengths is offset from StartParams
    /// </summary>
    /// <param name="iCurve">The curve to find params for</param>
    /// <param name="iStartParam">Fixed values for StartParam</param>
    /// <param name="iLengths">0 = StartParam; Walks forward (+) or backwards (-) along the curve from StartParam </param>
    /// <returns>For each length in iLengths, determines whether it's interior to the curve as well as the value.
    /// The param returned is where the arc length is positive, so it will always be positive</returns>
    public static ICollection<Pair<bool, double>> FindCurveParamsAtLengths(Curve iCurve, double iStartParam, ICollection<double> iLengths)
    {
      ICollection<Pair<bool, double>> retvals = new List<Pair<bool, double>>();
      Static.FindCurveParamsAtLengths(iCurve, iStartParam, iLengths, retvals);

      return retvals;
    }
  }

  internal class UnsupportedCurveMethodsStatic : RemoteStatic
  {
    internal void FindCurveParamsAtLengths(Curve iCurve, double iStartParam, ICollection<double> iLength, ICollection<Pair<bool, double>> oParams)
    {
      ICurve unwrappedICurve = Curve.Unwrap("curve", iCurve);
      ICollection<Pair<bool, double>> retvals = new List<Pair<bool, double>>();
      try
      {
        OblaLio.Modeler.DefaultModeler.Modeler.FindCurveParamsAtLengths(unwrappedICurve, iStartParam, iLength, out retvals);
      }
      catch
      {
        ScriptHelper.ExecuteAllOnMainThread
          (new OblaLio.Task(
            delegate
            {
              IScriptingContextImplementation context = Session.Current.ScriptingContext;
              if (context == null)
                return; // No exception dialog
              context.ActiveEnvironment.ErrorMessage("Exception in modeler.");
            }
            ));
        throw;
      }
      foreach (Pair<bool, double> p in retvals)
        oParams.Add(p);
    }
  }


}
