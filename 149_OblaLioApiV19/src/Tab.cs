/*
 * Wraps an application dock item as a public Tab, converting between wrapper and item. It exposes
 * the tab's command, activation, closing and deleted state. Activate and Delete are sent to the
 * main thread under PermittedWrite access, while Command and IsDeleted are read under a read lock
 * on any thread. Wrapping goes through Base.CreateWrapper, and the nested Creator, marked as an
 * extension for the dock item type, builds a Tab from an item.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Api.V19.Extensibility;
using System.Linq;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// Represents a tab in the application.
  /// </summary>
  public class Tab : Base, IDeletable
  {
    internal Tab(OblaLio.ICustomDockItem subject) : base(subject)
    {
    }

    /// <summary>
    /// Reads the base subject directly, skipping the deleted check that Subject applies through
    /// Unwrap.
    /// </summary>
    private new OblaLio.ICustomDockItem RawSubject
    {
      get
      {
        return (OblaLio.ICustomDockItem)base.RawSubject;
      }
    }

    private OblaLio.ICustomDockItem Subject
    {
      get { return Unwrap("this", this); }
    }

    #region Internals

    internal static new Tab Wrap(OblaLio.ICustomDockItem subject)
    {
      return (Tab)Base.CreateWrapper(subject);
    }

    internal static new ICollection<Tab> Wrap(ICollection<OblaLio.ICustomDockItem> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.ICustomDockItem, Tab>(subjects, Wrap);
    }

    internal static new IList<Tab> Wrap(IList<OblaLio.ICustomDockItem> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.ICustomDockItem, Tab>(subjects, Wrap);
    }

    internal static new OblaLio.ICustomDockItem Unwrap(string argName, Tab wrapper)
    {
      // A null wrapper unwraps to null and a deleted one throws, so Subject fails once the tab has
      // been deleted.
      if (wrapper == null)
        return null;
      if (wrapper.IsDeleted)
        throw Argument.ObjectIsNotDeletedViolation(argName);
      return wrapper.RawSubject;
    }

    internal static new ICollection<OblaLio.ICustomDockItem> Unwrap(string argName, ICollection<Tab> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<Tab, OblaLio.ICustomDockItem>(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    internal static new IList<OblaLio.ICustomDockItem> Unwrap(string argName, IList<Tab> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<Tab, OblaLio.ICustomDockItem>(wrappers, wrapper => Unwrap(argName, wrapper));
    }
    #endregion


    /// <summary>
    /// Gets the command associated with this tab.
    /// </summary>
    public Command Command
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Command.Wrap(OblaLio.UICommands.UICommandManager.Instance.GetUICommand(Subject)));
      }
    }

    /// <summary>
    /// Activates the tab, displaying it and giving it focus.
    /// </summary>
    public void Activate()
    {
      RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () => Subject.Activate());
    }

    /// <summary>
    /// Closes this tab.
    /// </summary>
    public void Close()
    {
      // Close performs the same operation as Delete.
      Delete();
    }

    /// <summary>
    /// Closes this tab.
    /// </summary>
    public void Delete()
    {
      RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () => Subject.Delete());
    }

    /// <summary>
    /// Gets a value indicating whether this tab has been deleted.
    /// </summary>
    public bool IsDeleted
    {
      get
      {
        // Uses RawSubject rather than Subject. Subject calls Unwrap, which reads IsDeleted, so
        // using it here would recurse without end.
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => RawSubject.IsDeleted);
      }
    }

    #region Internal types

    [Extension(typeof(OblaLio.ICustomDockItem))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        // The cast throws if the subject is not a dock item.
        return new Tab((OblaLio.ICustomDockItem)subject);
      }
    }

    #endregion
  }
}
