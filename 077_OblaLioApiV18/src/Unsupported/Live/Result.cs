/*
 * Gives static access to result display settings. Each property getter and setter and each Set
 * method forwards straight to a ResultStatic created once through SingleCall, so every read or
 * write is a separate call on that helper and nothing is stored here.
 */
using OblaLio.SpecialResultsFoundation.Commands;
using SR = OblaLio.SpecialResultsFoundation.Commands;

namespace OblaLio.Api.V18.Unsupported.Live
{
  /// <summary>
  /// Provides methods to forward actions to the OblaLio API.
  /// </summary>
  public static class Result
  {
    #region Factory

    // The methods here forward to the static helper, so that they run on the server with
    // automatic marshalling of arguments and results.

    private static ResultStatic factory;

    /// <summary>
    /// Created on first access and reused afterwards.
    /// </summary>
    private static ResultStatic Static
    {
      get { return factory ?? (factory = SingleCall.Create<ResultStatic>()); }
    }

    public static bool Show
    {
      get { return Static.ShowResult; }
      set { Static.ShowResult = value; }
    }

    public static bool ShowMinMax
    {
      get { return Static.ShowMinMax; }
      set { Static.ShowMinMax = value; }
    }

    public static bool ShowCutPlane
    {
      get { return Static.ShowCutPlane; }
      set { Static.ShowCutPlane = value; }
    }

    public static bool ShowStreamlines
    {
      get { return Static.ShowStreamlines; }
      set { Static.ShowStreamlines = value; }
    }

    public static bool ShowParticles
    {
      get { return Static.ShowParticles; }
      set { Static.ShowParticles = value; }
    }

    public static bool ShowDeformation
    {
      get { return Static.ShowDeformation; }
      set { Static.ShowDeformation = value; }
    }

    /// <summary>
    /// The composite and iso-surface values are not checked here; any double is forwarded as given.
    /// </summary>
    public static double CompositeBandwidth
    {
      get => Static.CompositeBandwidth;
      set => Static.CompositeBandwidth = value;
    }

    public static double CompositeCenter
    {
      get => Static.CompositeCenter;
      set => Static.CompositeCenter = value;
    }

    public static double IsoSurfaceValue
    {
      get => Static.IsoSurfaceValue;
      set => Static.IsoSurfaceValue = value;
    }
    #endregion
    #region Methods

    /// <summary>
    /// SetCurrent, SetRenderingMethod and SetComponent pass their argument unchanged to
    /// ResultStatic methods with different names; SetRenderingMethod, for example, calls
    /// SetDisplayMode.
    /// </summary>
    public static void SetCurrent(ResultType resultType)
    {
      Static.SetCurrentResult(resultType);
    }

    public static void SetRenderingMethod(DisplayMode displayMode)
    {
      Static.SetDisplayMode(displayMode);
    }

    public static void SetComponent(ComponentType resultComponent)
    {
      Static.SetComponent(resultComponent);
    }

    #endregion
  }
}
