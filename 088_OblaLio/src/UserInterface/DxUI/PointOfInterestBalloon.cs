/*
 * Shows a balloon anchored to a 3D point, whose screen placement comes from the PointStalkerDialog
 * base. It carries three small buttons: anchor, collapse and remove. The anchor is centred on the
 * balloon location, and the other two sit side by side at Offset. Clicks do not change the balloon
 * directly; each broadcasts a request, keyed by the balloon's id, through the shared websocket
 * client. Setting Expanded shows or hides only the collapse and remove buttons.
 */
using System;

using OblaLio.Api.V20;
using OblaLio.Connect;
using OblaLio.Geometry;
using OblaLio.UICommands;

using Point = System.Drawing.Point;

namespace OblaLio.UserInterface.DxUI
{
  public class PointOfInterestBalloon : PointStalkerDialog, IPointOfInterest
  {
    private Point _Offset;
    private bool _Expanded;

    private readonly ToolOptionButton removeButton;
    private readonly ToolOptionButton collapseButton;
    private readonly ToolOptionButton anchorButton;
    /// <summary>
    /// Identifies this point of interest in the expand and remove broadcasts.
    /// </summary>
    private readonly Guid id;

    public Point Offset
    {
      get { return _Offset; }
      set
      {
        // The layout is recomputed only when the offset actually changes.
        if (_Offset != value)
        {
          _Offset = value;
          this.CalcPositions();
        }
      }
    }

    public string Text { get; set; }
    public string User { get; set; }
    
    public bool Expanded
    {
      get { return _Expanded; }
      set
      {
        if (_Expanded != value)
        {
          _Expanded = value;
          // The anchor button is not touched, so it stays available while the balloon is
          // collapsed.
          this.collapseButton.Visible = value;
          this.removeButton.Visible = value;
        }
      }
    }

    public Point3D Point
    {
      get { return this.point; }
    }

    public PointOfInterestBalloon(IInteractionWindow window, Guid id, Point3D point)
      : base(window, window.ActiveView, point)
    {
      this.id = id;

      // The i++ calls give the three buttons indexes 0, 1 and 2 in creation order.
      var i = 0;
      this.anchorButton = ToolOptionButton.AddButton(this, UICommandManager.Instance.GetUICommand("TogglePointOfInterest"), i++, 0, 0, ToolOptionButtonSize.Small, true);
      this.collapseButton = ToolOptionButton.AddButton(this, UICommandManager.Instance.GetUICommand("CollapsePointOfInterest"), i++, 0, 0, ToolOptionButtonSize.Small, true);
      this.removeButton = ToolOptionButton.AddButton(this, UICommandManager.Instance.GetUICommand("RemovePointOfInterest"), i++, 0, 0, ToolOptionButtonSize.Small, true);

      this.anchorButton.Click += this.anchorButton_Click;
      this.collapseButton.Click += this.collapseButton_Click;
      this.removeButton.Click += this.removeButton_Click;

      // The initial layout uses the default Offset of (0,0).
      this.CalcPositions();
    }

    private void CalcPositions()
    {
      // Centres the anchor on the location; for example, a 16x16 button is placed at (-8,-8).
      this.anchorButton.Location = new Point(-(this.anchorButton.Width/2), -(this.anchorButton.Height/2));
      this.collapseButton.Location = this.Offset;
      // The remove button sits just right of the collapse button: with Offset (10,5) and a
      // collapse width of 16, it lands at (26,5).
      this.removeButton.Location = new Point(this.Offset.X + this.collapseButton.Width, this.Offset.Y);
    }

    private void anchorButton_Click(object sender, EventArgs e)
    {
      var connector = OblaLioWebSocketClient.GetInstance();
      // The request carries the inverse of the current Expanded value; the local property is not
      // changed here.
      connector.BroadcastExpandPOI(this.id, !this.Expanded);
    }

    private void collapseButton_Click(object sender, EventArgs e)
    {
      var connector = OblaLioWebSocketClient.GetInstance();
      // This always asks for collapse, whatever the current state.
      connector.BroadcastExpandPOI(this.id, false);
    }

    private void removeButton_Click(object sender, EventArgs e)
    {
      var connector = OblaLioWebSocketClient.GetInstance();
      connector.BroadcastRemovePOI(this.id);
    }
  }
}
