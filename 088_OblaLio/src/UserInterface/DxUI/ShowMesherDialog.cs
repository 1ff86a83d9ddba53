/*
 * Adds a mesher "play" image button to the scene overlay. The button is visible whenever the host
 * window reports a mesher state other than Off. Its size comes from the shared mesher play image,
 * and the scene decides its hit area. Releasing the left button over the Play zone queues the
 * "Ami.UpdateMeshTool" command through the scene's BeginInvoke. Any other zone does nothing beyond
 * the base handling. Neither Render method draws anything.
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
  internal class ShowMesherDialog : ToolWatchDialog
  {
    private GraphicsScene Scene { get { return Parent; } }

    public ShowMesherDialog(GraphicsScene view, string name)
      : base(view)
    {
      Name = name;

      // The button adds itself to this dialog's controls.
      PlayButton.AddButton(this);
    }

    public override void Render(double elapsedTime)
    {
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    public class PlayButton : AbstractToolButton
    {
      public static PlayButton AddButton(Dialog dialog)
      {
        var button = new PlayButton(dialog);
        dialog.AddControl(button);

        return button;
      }

      public PlayButton(Dialog parent)
        : base(parent)
      {
        controlType = ControlType.Image;
        var p1 = new Element();
        // The bounding box is taken from the image size once, at construction.
        boundingBox = new Rectangle(0, 0, Width, Height);
        var uiCommand = UICommandManager.Instance.GetUICommand("Ami.MesherButton");
        Command = uiCommand;
        // Binds "Ami.MesherButton" both as the button's Command and in the command manager.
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
          // Width and Height always follow the shared mesher play image.
          return GraphicsSceneContext.MesherPlayButtonImage.Width;
        }
      }

      public override int Height
      {
        get
        {
          return GraphicsSceneContext.MesherPlayButtonImage.Height;
        }
      }

      /// <summary>
      /// This assumes the parent is a ShowMesherDialog; any other parent makes the cast throw.
      /// </summary>
      private GraphicsScene Scene { get { return ((ShowMesherDialog)Parent).Parent; } }

      /// <summary>
      /// The button is shown whenever the host window reports any mesher state other than
      /// Off.
      /// </summary>
      public override bool Visible
      {
        get
        {
          var scene = Scene;
          return (scene.HostWindow.GetMesherState(scene)) != MesherState.Off;
        }
        // Assignments are discarded, so visibility cannot be forced from outside.
        set { }
      }

      public override void Render(Device device, double elapsedTime)
      {
      }

      public override bool ContainsPoint(Point pt)
      {
        GraphicsScene.MesherButtonDialogHitTest hitTestResult;

        // Hit testing is delegated to the scene, not to boundingBox.
        return Scene.HitTestMesherButton(pt, out hitTestResult);
      }

      public override bool OnLeftButtonDown(Point pt)
      {
        // Pressing does nothing extra; the action happens only on release.
        return base.OnLeftButtonDown(pt);
      }

      public override bool OnLeftButtonUp(Point pt)
      {
        var result = base.OnLeftButtonUp(pt);

        GraphicsScene.MesherButtonDialogHitTest hitTest;
        var scene = Scene;
        // The hit test is repeated at the release point after the base handler has run.
        scene.HitTestMesherButton(pt, out hitTest);
        // Only the Play zone triggers the command.
        if (hitTest == GraphicsScene.MesherButtonDialogHitTest.Play)
        {
          // Deferred through BeginInvoke, so the mesh update runs after the mouse handling
          // returns.
          scene.BeginInvoke(new MethodInvoker(() =>
          {
            UICommandManager.Instance.ExecuteUICommand("Ami.UpdateMeshTool");
          }));
        }

        return result;
      }
    }
  }
}
