using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using DxWrapper;
using OblaLio.Api.V20;
using OblaLio.Geometry;
using Point = System.Drawing.Point;
using Matrix = OblaLio.Geometry.Matrix;
#if WIN32
using pspoint = System.Drawing.Point;
using pssize  = System.Drawing.Size;
#elif WIN64
using pspoint = System.Drawing.Point;
using pssize  = System.Drawing.Size;
#endif

namespace OblaLio.UserInterface.DxUI
{
  public class PointStalkerDialog : ToolWatchDialog
  {
    private readonly int windowId;
    protected Point3D point;
    private GraphicsScene view;

    private GraphicsScene View { get { return this.view; } }

    public PointStalkerDialog(IInteractionWindow window, GraphicsScene view, Point3D point)
      : base(view)
    {
      this.windowId = window.Id;

      this.view = view;
      this.point = point;
      view.ProjectionChanged += this.view_ProjectionChanged;
      this.CalcLocation();
    }

    protected override void ActiveViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> e)
    {
      if (e.NewValue != null)
      {
        var window = e.NewValue.HostWindow as IInteractionWindow;
        if (window != null && window.Id != this.windowId)
        {
          return;
        }
      }

      base.ActiveViewChanged(sender, e);
      if (this.view != null)
      {
        this.view.ProjectionChanged -= this.view_ProjectionChanged;
      }

      this.view = e.NewValue;

      if (this.view != null)
      {
        this.Parent = this.view;
        this.view.ProjectionChanged += this.view_ProjectionChanged;
        this.CalcLocation();
      }
    }

    protected virtual void view_ProjectionChanged(object sender, ValueChangedEventArgs<Matrix> e)
    {
      this.CalcLocation();
    }

    protected void CalcLocation()
    {
      var screen = this.view.GetScreenPoint(this.point);
      base.Location = new Point((int) screen.X, (int) screen.Y);
    }

    protected override void Dispose(bool disposing)
    {
      if (this.view != null)
      {
        this.view.ProjectionChanged -= this.view_ProjectionChanged;
      }
      base.Dispose(disposing);
    }
  }
}
