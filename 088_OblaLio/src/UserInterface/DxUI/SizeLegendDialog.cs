using System.Drawing;

using DxWrapper;

using OblaLio.UICommands;

#if WIN32
using pspoint = System.Drawing.Point;
using pssize  = System.Drawing.Size;
#elif WIN64
using pspoint = System.Drawing.Point;
using pssize  = System.Drawing.Size;
#endif

namespace OblaLio.UserInterface.DxUI
{
  internal class SizeLegendDialog : ToolWatchDialog
  {
    internal LegendButton buttonDown;
    internal Point downPt;
    private bool moving;
    private long time = -1;
    private int buttonUpCnt;
    private SizeLegendDlgHitTest hitTest;
    private SizeLegendDlgHitTest lastTest;

    private GraphicsScene Scene { get { return Parent; } }

    public SizeLegendDialog(GraphicsScene view, string name)
      : base(view)
    {
      Name = name;

      LegendButton.AddButton(this);
    }

    protected override void ActiveViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> e)
    {
      if (e.NewValue != null && e.NewValue.HostWindow != Scene.HostWindow)
      {
        return;
      }

      DialogResourceManager.Instance.RemoveDialog(this);
      if (e.NewValue != null)
      {
        Parent = e.NewValue;
        DialogResourceManager.Instance.AddDialog(e.NewValue, this);
        base.ActiveViewChanged(sender, e);
      }
    }

    public override void Invalidate()
    {
      if (lastTest != hitTest)
      {
        lastTest = hitTest;
        Scene.UpdateScene(UpdateSceneType.Overlay, false, false);
      }
    }

    protected override void OnMouseLeave()
    {
      base.OnMouseLeave();
      lastTest = SizeLegendDlgHitTest.Empty;
    }

    public override void Render(double elapsedTime)
    {
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    public class LegendButton : Button
    {
      public static LegendButton AddButton(Dialog dialog)
      {
        var button = new LegendButton(dialog);
        dialog.AddControl(button);
        return button;
      }

      public LegendButton(Dialog parent)
        : base(parent)
      {
        controlType = ControlType.Image;
      }

      protected override void Dispose(bool disposing)
      {
        try
        {
        }
        finally
        {
          base.Dispose(disposing);
        }
      }

      public int Width
      {
        get { return Size.Width; }
      }

      public int Height
      {
        get { return Size.Height; }
      }

      private SizeLegendDialog Dialog { get { return (SizeLegendDialog)Parent; } }
      private GraphicsScene Scene { get { return Dialog.Scene; } }

      public override bool Visible
      {
        get { return (GraphicsSceneContext.SpecialResultsActive) && UserSettings.Default.ShowApolloMinimumFeatureSize; }
        set { }
      }

      public override void Render(Device device, double elapsedTime)
      {
      }

      public override bool ContainsPoint(Point pt)
      {
        var dlg = Dialog;
        if (dlg.buttonDown != null)
          return (dlg.buttonDown == this);
        if (Scene.IsAnyMouseButtonDown)
          return false;
        Scene.HitTestSizeLegendDlg(pt, out dlg.hitTest);
        return (dlg.hitTest > SizeLegendDlgHitTest.Empty);
      }

      public override bool OnLeftButtonDown(Point pt)
      {
        var dlg = Dialog;
        var scene = Scene;
        Scene.HitTestSizeLegendDlg(pt, out dlg.hitTest);
        if (dlg.hitTest > SizeLegendDlgHitTest.Empty)
        {
          dlg.moving = false;
          dlg.buttonDown = this;
          dlg.downPt = pt;
          scene.StartMoveSizeLegendDlg();
        }
        return base.OnLeftButtonDown(pt);
      }

      public override void OnMouseMove(Point pt)
      {
        base.OnMouseMove(pt);

        var dlg = Dialog;
        if (dlg.buttonDown != null)
        {
          dlg.moving = true;
          Scene.MoveSizeLegendDlg(dlg.downPt, pt);
        }
      }

      public override bool OnLeftButtonUp(Point pt)
      {
        var result = base.OnLeftButtonUp(pt);
        var scene = Scene;
        var dlg = Dialog;
        if (dlg.buttonDown != null)
        {
          if (dlg.moving)
          {
            scene.EndMoveSizeLegendDlg(dlg.downPt, pt);
          }
          else if (dlg.time < 0 || GraphicsScene.Stopwatch.ElapsedMilliseconds - dlg.time > System.Windows.Forms.SystemInformation.DoubleClickTime)
          {
            dlg.time = GraphicsScene.Stopwatch.ElapsedMilliseconds;
            dlg.buttonUpCnt = 1;
          }
          else if (++dlg.buttonUpCnt == 2)
          {
            dlg.time = -1;
            dlg.buttonUpCnt = 0;
            scene.ResetSizeLegendLocation();
          }
          dlg.buttonDown = null;
        }
        return result;
      }
    }
  }
}
