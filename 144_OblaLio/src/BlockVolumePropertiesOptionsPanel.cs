/*
 * Hosts a BlockingPropertiesOptionsGroup for one window. It builds the shape and order rows and
 * registers their command handlers on construction, and it unregisters and disposes them on
 * Dispose.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio
{
  internal class BlockVolumePropertiesOptionsPanel : IDisposable, IHasIsActive
  {
    private readonly IInteractionWindow window;
    private readonly BlockingPropertiesOptionsGroup blockingPropetiesOptionsGroup;
    

    public BlockVolumePropertiesOptionsPanel(IDynamicToolOptionsPanel panel, IInteractionWindow window)
    {
      this.window = window;
      // The group gets this object as its IHasIsActive.
      blockingPropetiesOptionsGroup = new BlockingPropertiesOptionsGroup(panel, window, this);
      blockingPropetiesOptionsGroup.InitializeElementShapeType();
      blockingPropetiesOptionsGroup.InitializeElementOrderType();
      // Handlers are registered only after both rows exist; Dispose undoes this with the matching
      // false call.
      blockingPropetiesOptionsGroup.SetupCommandHandlers(true);
    }


    #region Implements IHasIsActive

    public bool IsActive
    {
      // The null check keeps a panel whose window is null from counting as active when no window
      // is active.
      get { return InteractionWindow.ActiveWindow != null && InteractionWindow.ActiveWindow == window; }
    }

    #endregion

    #region Implements IDisposable
    public void Dispose()
    {
      if (blockingPropetiesOptionsGroup != null)
      {
        // Handlers are removed before the group is disposed, so no command can reach a disposed
        // group.
        blockingPropetiesOptionsGroup.SetupCommandHandlers(false);
        blockingPropetiesOptionsGroup.Dispose();
      }
    }

    #endregion

  }
}
