using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands {
  /// <summary>
  /// Sets the projection of window.
  /// </summary>
  [Command(ModifiesDocument = false)]
  public sealed partial class SetViewProjectionCommand : ICommand {
    private GraphicsScene view;
    private Matrix projection;
    private bool autoscale;
    private bool animation;
    private Point3D? center;

    internal SetViewProjectionCommand(GraphicsScene view, Matrix projection, Point3D? center, bool autoscale, bool animation) {
      this.view = view;
      this.projection = projection;
      this.center = center;
      this.autoscale = autoscale;
      this.animation = animation;
    }

    public static bool Execute(GraphicsScene view, Matrix projection, bool autoscale) {
      // By default the change animates.
      return Execute(view, projection, autoscale, true);
    }

    public static bool Execute(GraphicsScene view, Matrix projection, bool autoscale, bool animation) {
      return Execute(view, projection, (Point3D?)null, autoscale, animation);
    }

    public static bool Execute(GraphicsScene view, Matrix projection, Point3D? center, bool autoscale, bool animation) {
      // The projection is pushed to history both before and after the command, so the old and the
      // new views are both recorded.
      view.UpdateProjectionHistory(view.Projection);
      bool result = Session.Current.ExecuteCommand(new SetViewProjectionCommand(view, projection, center, autoscale, animation)); 
      view.UpdateProjectionHistory(view.Projection);
      return result;
    }

    #region ICommand Members

    public string Name {
      get { return Properties.Resources.SetViewProjectionCommandName; }
    }

    public void Prepare() { }

    public void Apply() {
      this.view.SetViewProjection(projection, center, autoscale, animation);
    }

    public void Complete() { }

    public void Finally(bool succeeded) { }

    public bool IsAborted {
      get { return false; }
    }

    #endregion
  }
}
