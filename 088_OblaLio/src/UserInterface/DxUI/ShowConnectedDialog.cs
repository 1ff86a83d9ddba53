/*
 * Adds one image button to the scene overlay. The button takes its visibility from the host window
 * and its size from the shared connected-button image, and the scene decides its hit area. Both
 * Render methods draw nothing. Releasing the left button over the Disconnect zone of the scene's
 * hit test queues the "ConnectClose" UI command through the scene's BeginInvoke, so the command
 * runs after the current mouse handling returns.
 */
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
  internal class ShowConnectedDialog : ToolWatchDialog
  {
    private GraphicsScene Scene { get { return Parent; } }

    public ShowConnectedDialog(GraphicsScene view, string name)
      : base(view)
    {
      Name = name;

      // The button registers itself as a control of this dialog.
      DisconnectButton.AddButton(this);
    }

    public override void Render(double elapsedTime)
    {
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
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
        // The bounding box is taken from the image size at construction and does not change later.
        boundingBox = new Rectangle(0, 0, Width, Height);
        var uiCommand = UICommandManager.Instance.GetUICommand("Disconnect");
        Command = uiCommand;
        // Binds the "Disconnect" command both as the button's Command and in the command manager.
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
          // Width and Height always follow the shared connected-button image.
          return GraphicsSceneContext.ConnectedButtonImage.Width;
        }
      }

      public override int Height
      {
        get
        {
          return GraphicsSceneContext.ConnectedButtonImage.Height;
        }
      }

      /// <summary>
      /// This assumes the parent is a ShowConnectedDialog; any other parent makes the cast throw.
      /// </summary>
      private GraphicsScene Scene { get { return ((ShowConnectedDialog)Parent).Parent; } }

      public override bool Visible
      {
        get
        {
          var scene = Scene;
          // The host window is asked on every read, and the setter discards any assigned value.
          return (scene.HostWindow.ShowConnectedButton(scene));
        }
        set { }
      }

      public override void Render(Device device, double elapsedTime)
      {
      }

      public override bool ContainsPoint(Point pt)
      {
        GraphicsScene.ConnectedButtonDialogHitTest hitTestResult;

        // Whether a point hits the button is decided by the scene's hit test, not by boundingBox.
        return Scene.HitTestConnectedButton(pt, out hitTestResult);
      }

      public override bool OnLeftButtonDown(Point pt)
      {
        return base.OnLeftButtonDown(pt);
      }

      public override bool OnLeftButtonUp(Point pt)
      {
        var result = base.OnLeftButtonUp(pt);

        GraphicsScene.ConnectedButtonDialogHitTest hitTest;
        var scene = Scene;
        // The base handler runs first, then the hit test is repeated at the release point to find
        // which zone was hit.
        scene.HitTestConnectedButton(pt, out hitTest);
        if (hitTest == GraphicsScene.ConnectedButtonDialogHitTest.Disconnect)
        {
          // BeginInvoke defers the close command, so it does not run inside this button-up
          // handler.
          scene.BeginInvoke(new MethodInvoker(() =>
          {
            UICommandManager.Instance.ExecuteUICommand("ConnectClose");
          }));
        }

        return result;
      }
    }
  }
}
