/*
 * Pins one image button to the top-right corner of the scene, visible only when the application is
 * embedded. The dialog's position is set at construction and again whenever the view's location or
 * size changes. Releasing the left button over either the Connected or the Disconnect zone of the
 * scene's hit test queues the "ReturnToAim" UI command. Hit areas come from the scene, and neither
 * Render method draws anything.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;
using DxWrapper;
using OblaLio.Api.V20;
using OblaLio.Geometry;
using OblaLio.UICommands;

namespace OblaLio.UserInterface.DxUI
{
  internal class ShowEditGeometryDialog : ToolWatchDialog
  {
    private GraphicsScene Scene { get { return Parent; } }

    public ShowEditGeometryDialog(GraphicsScene view, string name)
      : base(view)
    {
      Name = name;

      // The nested type named DisconnectButton is bound to the "ReturnToAimButton" command, not to
      // disconnecting.
      DisconnectButton.AddButton(this);
      
      // This needs Scene, which reads Parent, so the base constructor must already have run.
      SetLocation();
    }

    public override void Render(double elapsedTime)
    {
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    protected override void ViewLocationOrSizeChanged(object sender, EventArgs e)
    {
      // Keeps the button attached to the right edge after the view is moved or resized.
      SetLocation();
    }

    private void SetLocation()
    {
      // Example: a scene width of 1024 and an image width of 48 give (976,0), so the image's right
      // edge meets the scene's right edge.
      Location = new Point(Scene.Width - GraphicsSceneContext.EditGeometryButtonImage.Width, 0);
    }

    public class DisconnectButton : AbstractToolButton
    {
      public static DisconnectButton AddButton(Dialog dialog)
      {
        var button = new DisconnectButton(dialog);
        dialog.AddControl(button);

        return button;
      }

      public DisconnectButton(Dialog parent)
        : base(parent)
      {
        controlType = ControlType.Image;
        var p1 = new Element();
        // The bounding box is fixed to the image size read at construction.
        boundingBox = new Rectangle(0, 0, Width, Height);
        var uiCommand = UICommandManager.Instance.GetUICommand("ReturnToAimButton");
        Command = uiCommand;
        UICommandManager.Instance.SetUICommand(this, uiCommand);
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

      public override int Width
      {
        get
        {
          return GraphicsSceneContext.EditGeometryButtonImage.Width;
        }
      }

      public override int Height
      {
        get
        {
          return GraphicsSceneContext.EditGeometryButtonImage.Height;
        }
      }

      /// <summary>
      /// The dialog's Parent is the scene, so no cast to the dialog type is needed here.
      /// </summary>
      private GraphicsScene Scene { get { return Parent.Parent; } }

      public override bool Visible
      {
        // Visibility depends only on the embedded flag, and assignments are ignored.
        get { return ApplicationHelper.Instance.IsEmbedded; }
        set { }
      }

      public override void Render(Device device, double elapsedTime)
      {
      }

      public override bool ContainsPoint(Point pt)
      {
        GraphicsScene.EditGeometryButtonDialogHitTest hitTestResult;

        // The scene's hit test decides whether the point falls on the button.
        return Scene.HitTestEditGeometryButton(pt, out hitTestResult);
      }
      
      public override bool OnLeftButtonUp(Point pt)
      {
        var result = base.OnLeftButtonUp(pt);

        GraphicsScene.EditGeometryButtonDialogHitTest hitTest;
        var scene = Scene;
        scene.HitTestEditGeometryButton(pt, out hitTest);
        // Both zones trigger the same command.
        if (hitTest == GraphicsScene.EditGeometryButtonDialogHitTest.Connected || hitTest == GraphicsScene.EditGeometryButtonDialogHitTest.Disconnect)
        {
          // The command is queued on the scene rather than run inside the mouse handler.
          scene.BeginInvoke(new MethodInvoker(() =>
          {
            UICommandManager.Instance.ExecuteUICommand("ReturnToAim");
          }));
        }

        return result;
      }
    }
  }
}
