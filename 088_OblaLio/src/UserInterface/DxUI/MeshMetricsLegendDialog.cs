/*
 * Draws the mesh-quality legend over a graphics scene, but only while legend options are set and
 * the host window's mesh-quality display is on. Each render works out the legend's size and
 * position from the current scene height. It then passes the options' type, range and markers to
 * the scene's drawing call. When the active view changes within the same host window, the dialog
 * re-registers itself with the new scene.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using DxWrapper;
using OblaLio.Api.V20;
using OblaLio.Connect;
using OblaLio.Geometry;
using OblaLio.UICommands;

namespace OblaLio.UserInterface.DxUI
{
  public class MeshMetricsLegendDialog : ToolWatchDialog
  {
    internal float legendWidth = 20;
    internal float legendHeight = 400;
    internal Point downPt;

    private GraphicsScene Scene { get { return Parent; } }

    public IMeshMetricLegendOptions LegendOptions { get; set; }

    public MeshMetricsLegendDialog(GraphicsScene view, string name)
      : base(view)
    {
      Name = name;
    }

    protected override void ActiveViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> e)
    {
      // Views from another host window are ignored, so the legend stays with the window it was
      // created for.
      if (e.NewValue != null && e.NewValue.HostWindow != Scene.HostWindow)
      {
        return;
      }

      // Removal runs before the null check, so a null new view leaves the dialog unregistered from
      // every scene.
      DialogResourceManager.Instance.RemoveDialog(this);
      if (e.NewValue != null)
      {
        Parent = e.NewValue;
        DialogResourceManager.Instance.AddDialog(e.NewValue, this);
        base.ActiveViewChanged(sender, e);
      }
    }

    protected void ResetDropPoint()
    {
      // The legend height is half the scene height.
      legendHeight = Scene.Height / 2;

      var dropX = 15;
      // Example: a scene height of 800 gives a legendHeight of 400 and dropY = 400 - 200 = 200,
      // which centres the legend vertically; x is fixed at 15.
      var dropY = (int)((Scene.Height / 2) - (legendHeight / 2));
      downPt = new Point(dropX, dropY);
    }

    public override void Render(double elapsedTime)
    {
      if (LegendOptions != null && Scene.HostWindow.ShowAmiMeshQuality)
      {
        // Size and position are recomputed on every render, so the legend follows scene resizes
        // without needing a resize handler.
        this.ResetDropPoint();

        var legendOptions = this.LegendOptions;
        var minMetric = legendOptions.LegendMinMetric;
        var maxMetric = legendOptions.LegendMaxMetric;
        var markers = legendOptions.BuildLegendMarkers();

        Scene.DrawAmiMeshQualityLegend(
          downPt.X,
          downPt.Y,
          legendWidth,
          legendHeight,
          legendOptions.LegendType,
          minMetric,
          maxMetric,
          markers);
      }
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }
  }
}
