/*
 * Provides a single cut-plane tool that drives the plane in ApolloGraphics. Setting Frame stores
 * the frame and places the plane there, or hides the plane when the frame is null. Visible reads
 * its state directly from the graphics layer rather than from a field. Showing or hiding the plane
 * goes through ShowCutPlane, which re-applies any stored frame after toggling.
 */
using OblaLio.VisualizationTool;
using OblaLio.Geometry;
using ApolloAdapter;


namespace OblaLio.SpecialResultsFoundation
{
  internal class SrCutPlaneTool : SrVisualizationToolBase, IHasVisPlane
  {
    private static SrCutPlaneTool instance = null;
    private IFrame frame;

    public static SrCutPlaneTool Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SrCutPlaneTool();
            }

            return instance;
        }
    }

    IApolloGraphics Graphics { get => ApolloGraphics.Instance; }
    public override IFrame Frame
    {
      get => frame;
      set
      {
        frame = value;
        // A null frame only hides the plane; the stored frame stays null until a new one is set.
        if (value == null) { ShowCutPlane(false); }
        else { SetFrame(frame); }
      }
    }

    public override bool Visible
    {
      get => Graphics.IsPlaneOn();
      set
      {
        if (value) ShowCutPlane(true);
        else ShowCutPlane(false);
      }
    }

    private void ShowCutPlane(bool on)
    {
      // Returns early when the graphics state already matches, so CreateCutPlane runs only on an
      // actual change.
      if (Visible == on) return;
      Graphics.CreateCutPlane(on, false);
      // Re-applies the stored frame after toggling the plane.
      if(Frame!= null)
        SetFrame(Frame);
    }

    private void SetFrame(IFrame frame)
    {
      SetFrame(frame.Origin.X, frame.Origin.Y, frame.Origin.Z,
        frame.DirX.X, frame.DirX.Y, frame.DirX.Z,
        frame.DirY.X, frame.DirY.Y, frame.DirY.Z,
        frame.DirZ.X, frame.DirZ.Y, frame.DirZ.Z);
    }

    private void SetFrame(double ox, double oy, double oz, double xnx, double xny, double xnz, double ynx, double yny, double ynz, double znx, double zny, double znz)
    {
      // Coordinates and axis directions are narrowed to float here, so any precision beyond float
      // is lost.
      Graphics.SetPlane((float)ox, (float)oy, (float)oz,
             (float)xnx, (float)xny, (float)xnz,
             (float)ynx, (float)yny, (float)ynz,
             (float)znx, (float)zny, (float)znz);
    }

    /// <summary>
    /// Holds nothing to release, so it does nothing and leaves the plane's visibility as it is.
    /// </summary>
    public override void Dispose()
    {
    }

    public override void ResetTool()
    {
    }
  }
}
