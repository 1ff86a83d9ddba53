using OblaLio.Api.V19.Extensibility;
using OblaLio.Api.V19.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Server = OblaLio.Api.V19;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// Represents a tab in the application containing a panel with user content.
  /// </summary>
  public class PanelTab : Tab
  {
    /// <summary>
    /// A dock item whose content is a hosted user control.
    /// </summary>
    internal PanelTab(OblaLio.ICustomPanel subject)
      : base(subject)
    {
    }

    private OblaLio.ICustomPanel Subject
    {
      get { return Unwrap("this", this); }
    }

    #region Internals

    /// <summary>
    /// This relies on the registered Creator below to produce a PanelTab for custom panels. Without
    /// it, the cast throws.
    /// </summary>
    internal static new PanelTab Wrap(OblaLio.ICustomPanel subject)
    {
      return (PanelTab)Tab.Wrap(subject);
    }

    internal static new ICollection<PanelTab> Wrap(ICollection<OblaLio.ICustomPanel> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.ICustomPanel, PanelTab>(subjects, Wrap);
    }

    internal static new IList<PanelTab> Wrap(IList<OblaLio.ICustomPanel> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.ICustomPanel, PanelTab>(subjects, Wrap);
    }

    internal static new OblaLio.ICustomPanel Unwrap(string argName, PanelTab wrapper)
    {
      return (OblaLio.ICustomPanel)Tab.Unwrap(argName, wrapper);
    }

    internal static new ICollection<OblaLio.ICustomPanel> Unwrap(string argName, ICollection<PanelTab> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<PanelTab, OblaLio.ICustomPanel>(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    internal static new IList<OblaLio.ICustomPanel> Unwrap(string argName, IList<PanelTab> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<PanelTab, OblaLio.ICustomPanel>(wrappers, wrapper => Unwrap(argName, wrapper));
    }
    #endregion


    #region PanelTab Statics

    private static PanelTabStatic Static
    {
      get { return PanelTabStatic.Instance; }
    }

    /// <summary>
    /// Registers the factory that wraps internal custom panels as PanelTab.
    /// </summary>
    [Extension(typeof(OblaLio.ICustomPanel))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new PanelTab((OblaLio.ICustomPanel)subject);
      }
    }

    /// <summary>
    /// Creates a dockable panel to host a user control.
    /// </summary>
    /// <param name="command">The command to add the tab to.</param>
    /// <param name="content">The control to display inside the panel.</param>
    /// <param name="companionPanel">
    /// An existing panel to dock this panel to and share a tab space with. 
    /// If this panel is part of a group share a tab space with, pass any member of that group.
    /// </param>
    public static PanelTab Create(Command command, System.Windows.Forms.Control content, Panel companionPanel)
    {
      Argument.ObjectIsNotNull("command", command);
      Argument.ObjectIsNotNull("content", content);
      // The control is wrapped in a caddy so it can be passed across to the main thread, where the
      // panel is created.
      return Static.Create(command, ControlCaddy.FromControl(content), companionPanel);
    }


    /// <summary>
    /// Creates a dockable panel to host a user control.
    /// </summary>
    /// <param name="command">The command to add the tab to.</param>
    /// <param name="content">The control to display inside the panel.</param>
    /// <param name="dockLocation">The position of this panel within the frame.</param>
    /// <param name="size">The initial size of the control within the panel.</param>
    /// <param name="isLocked">Restricts moving, closing or resizing of the panel.</param>
    public static PanelTab Create(Command command, System.Windows.Forms.Control content, DockLocation dockLocation, int size, bool isLocked)
    {
      Argument.ObjectIsNotNull("command", command);
      Argument.ObjectIsNotNull("content", content);
      // Document docking is rejected, but any other location is passed through without a check.
      if (dockLocation == DockLocation.Document)
        throw new ArgumentException("Only DockLocation.Right, DockLocation.Bottom, and DockLocation.Top are supported");
      return Static.Create(command, ControlCaddy.FromControl(content), dockLocation, size, isLocked);
    }

    /// <summary>
    /// Gets the PanelTabs associated with the command. There can be only one tab per command.
    /// </summary>
    public static ICollection<PanelTab> GetTabs(Command command)
    {
      // Filtering is by the UI command behind each panel, so the result holds all matching panels.
      return Static.GetTabs(command);
    }

    #endregion

  }
}
