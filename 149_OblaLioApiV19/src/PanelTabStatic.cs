/*
 * Creates dockable custom panels and finds the ones tied to a command, wrapping the application's
 * panel objects as PanelTab instances. Both Create overloads run on the main thread under
 * PermittedWrite access, and the lookup runs under a read lock on any thread.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Internal;
using Internal = OblaLio.Api.V19;

namespace OblaLio.Api.V19
{
  using System.Runtime.Remoting;
  using System.Runtime.Remoting.Proxies;
    using System.Linq;

  internal class PanelTabStatic : RemoteStatic
  {
    #region SingleCall access

    private static PanelTabStatic instance;

    public static PanelTabStatic Instance
    {
      get
      {
        // The instance is made by SingleCall.Create on first use and reused by later calls.
        return instance ?? (instance = SingleCall.Create<PanelTabStatic>());
      }
    }

    #endregion

    public PanelTab Create(Command command, ControlCaddy caddy, Panel companionPanel)
    {
      return Result(Access.PermittedWrite, UseThread.Main, () =>         
        PanelTab.Wrap(ApplicationManager.Application.CreateCustomPanel(Command.Unwrap("command", command), caddy.ToControl(), PanelHelper.ToInternal(companionPanel))));
    }

    public PanelTab Create(Command command, ControlCaddy caddy, OblaLio.Api.V19.DockLocation dockLocation, int size, bool isLocked)
    {
      // isLocked is inverted before it is passed on, so the application receives whether the panel
      // may be moved, closed or resized.
      return RemoteObject.Result(Access.PermittedWrite, UseThread.Main, () =>
        PanelTab.Wrap(ApplicationManager.Application.CreateCustomPanel(Command.Unwrap("command", command), caddy.ToControl(), dockLocation.ToInternal(), size, !isLocked)));
    }

    public ICollection<PanelTab> GetTabs(Command command)
    {
      return Result(Access.Read, UseThread.Any, () =>
      {
        var uiCommand = Command.Unwrap("command", command);
        // Keeps each custom panel whose UI command equals the unwrapped command, copied to an
        // array before wrapping.
        return PanelTab.Wrap(ApplicationManager.Application.CustomPanels
           .Where(item => OblaLio.UICommands.UICommandManager.Instance.GetUICommand(item) == uiCommand).ToArray());
      });
    }
  }
}
