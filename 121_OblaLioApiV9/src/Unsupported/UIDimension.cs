/*
 * Gives callers a handle to a dimension shown in a window. Each member of the handle passes the
 * call on to an InnerUIDimension. For its properties and actions, the inner wrapper runs the work
 * on the main thread through RemoteObject, with PermittedWrite access, against the raw
 * user-interface dimension. New dimensions are made by UIDimensionStatic, which builds the raw
 * dimension under the window's root UI object, adds it there and wraps it. Value-change
 * subscriptions go through a static forwarder table shared by all inner wrappers; its forwarder
 * hooks SetValue and raises the event again with a newly wrapped sender and copied arguments.
 */
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9.Unsupported
{
  /// <summary>
  /// Public handle for a dimension shown in a window; each member goes to the inner wrapper, and
  /// two handles over the same inner wrapper are equal (after V19's UIDimension).
  /// </summary>
  public class UIDimension : System.IEquatable<UIDimension>, IKeepAliveWrapper, IKeepAliveObject
  {
    /// <summary>
    /// The only state of a handle: every member, equality and the hash code rely on this inner
    /// wrapper.
    /// </summary>
    private readonly InnerUIDimension innerWrapper;

    private UIDimension(InnerUIDimension innerWrapper)
    {
      this.innerWrapper = innerWrapper;
    }

    /// <summary>
    /// Each call builds a new outer handle, so two wraps of one dimension are different objects
    /// that compare equal through the == operator; if the inner wrap yields null, null is returned.
    /// </summary>
    internal static UIDimension Wrap(OblaLio.UserInterface.UIDimension subject)
    {
      InnerUIDimension inner = InnerUIDimension.Wrap(subject);
      return inner == null ? null : new UIDimension(inner);
    }

    /// <summary>
    /// The object casts stop these comparisons from calling this operator again. Same reference or
    /// both null gives true, exactly one null gives false, otherwise the inner wrappers are
    /// compared; for example two handles from separate Wrap calls on one dimension are equal when
    /// their inner wrappers compare equal.
    /// </summary>
    public static bool operator ==(UIDimension a, UIDimension b)
    {
      if ((object) a == (object) b)
        return true;
      if ((object) a == null || (object) b == null)
        return false;
      return a.innerWrapper == b.innerWrapper;
    }

    public static bool operator !=(UIDimension a, UIDimension b) { return !(a == b); }
    public bool Equals(UIDimension other) { return this == other; }
    public override bool Equals(object other) { return this == (other as UIDimension); }
    /// <summary>
    /// Hashes the same inner wrapper that equality compares.
    /// </summary>
    public override int GetHashCode() { return innerWrapper.GetHashCode(); }

    /// <summary>
    /// Created by SingleCall.Create the first time Static is read, then reused by both Add
    /// overloads.
    /// </summary>
    private static UIDimensionStatic factory;
    internal static UIDimensionStatic Static
    {
      get { return factory ?? (factory = SingleCall.Create<UIDimensionStatic>()); }
    }

    /// <summary>
    /// Both Add overloads only pass their arguments on; the null checks and the main-thread work
    /// happen in UIDimensionStatic.
    /// </summary>
    public static UIDimension Add(Window window, UIDimensionGeometry geometry)
    {
      return Static.Add(window, geometry);
    }

    public static UIDimension Add(Window window, UIDimensionGeometry geometry, ValueInfo specialValueInfo, bool isCalloutDimension)
    {
      return Static.Add(window, geometry, specialValueInfo, isCalloutDimension);
    }

    public Point TargetPoint
    {
      get { return innerWrapper.TargetPoint; }
      set { innerWrapper.TargetPoint = value; }
    }

    public bool IsInformational
    {
      get { return innerWrapper.IsInformational; }
      set { innerWrapper.IsInformational = value; }
    }

    public bool AllowKeyboardInput
    {
      get { return innerWrapper.AllowKeyboardInput; }
      set { innerWrapper.AllowKeyboardInput = value; }
    }

    /// <summary>
    /// Raised when the value of the dimension changes.
    /// </summary>
    public event System.EventHandler<ValueChangedEventArgs<double>> ValueChanged
    {
      // Add and remove each build a new shim around the caller's handler and hand it to the inner
      // wrapper's table.
      add { innerWrapper.Add_ValueChanged(new EventHandlerShim<ValueChangedEventArgs<double>>(value)); }
      remove { innerWrapper.Remove_ValueChanged(new EventHandlerShim<ValueChangedEventArgs<double>>(value)); }
    }

    public UIDimensionGeometry Geometry
    {
      get { return innerWrapper.Geometry; }
    }

    public void Remove() { innerWrapper.Remove(); }

    public void EnterTextEditing() { innerWrapper.EnterTextEditing(); }

    /// <summary>
    /// The keep-alive subject and the lifetime lease both come from the inner wrapper, so that
    /// wrapper governs the object's lifetime.
    /// </summary>
    IKeepAliveObject IKeepAliveWrapper.Subject
    {
      get { return innerWrapper; }
    }

    public System.Runtime.Remoting.Lifetime.ILease LifetimeLease
    {
      get { return innerWrapper.LifetimeLease; }
    }
  }

  internal class InnerUIDimension : Base
  {
    /// <summary>
    /// Static, so one table serves every InnerUIDimension; entries are told apart by the raw
    /// dimension passed on add and remove, and the table is built lazily by ValueChangedTable.
    /// </summary>
    private static EventForwarderTable<OblaLio.UserInterface.UIDimension, ValueChangedEventArgs<double>, ExecutedForwarder> valueChangedTable;

    public void Add_ValueChanged(EventHandlerShim<ValueChangedEventArgs<double>> handler)
    {
      // Subject runs the disposal check in Unwrap, so subscribing or unsubscribing on a disposed
      // dimension throws.
      ValueChangedTable.AddShim(Subject, handler);
    }

    public void Remove_ValueChanged(EventHandlerShim<ValueChangedEventArgs<double>> handler)
    {
      ValueChangedTable.RemoveShim(Subject, handler);
    }

    private static EventForwarderTable<OblaLio.UserInterface.UIDimension, ValueChangedEventArgs<double>, ExecutedForwarder> ValueChangedTable
    {
      get
      {
        return valueChangedTable
            ?? (valueChangedTable = new EventForwarderTable<OblaLio.UserInterface.UIDimension, ValueChangedEventArgs<double>, ExecutedForwarder>());
      }
    }

    /// <summary>
    /// Private: instances come only from Creator, reached through Base.CreateWrapper in Wrap.
    /// </summary>
    private InnerUIDimension(OblaLio.UserInterface.UIDimension subject)
      : base(subject)
    {
    }

    /// <summary>
    /// Casts with no disposal check; Remove and EnterTextEditing use this rather than Subject, so
    /// they skip the check that Subject applies.
    /// </summary>
    private OblaLio.UserInterface.UIDimension RawSubject
    {
      get { return (OblaLio.UserInterface.UIDimension) base.RawSubject; }
    }

    /// <summary>
    /// Goes through Unwrap with the name "this", so any member using it throws once the raw
    /// dimension is disposed.
    /// </summary>
    private OblaLio.UserInterface.UIDimension Subject
    {
      get { return Unwrap("this", this); }
    }

    public static InnerUIDimension Wrap(OblaLio.UserInterface.UIDimension subject)
    {
      return (InnerUIDimension) Base.CreateWrapper(subject);
    }

    public static ICollection<InnerUIDimension> Wrap(ICollection<OblaLio.UserInterface.UIDimension> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.UserInterface.UIDimension, InnerUIDimension>(subjects, subject => Wrap(subject));
    }

    public static IList<InnerUIDimension> Wrap(IList<OblaLio.UserInterface.UIDimension> subjects)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.UserInterface.UIDimension, InnerUIDimension>((ICollection<OblaLio.UserInterface.UIDimension>) subjects, subject => Wrap(subject));
    }

    /// <summary>
    /// A null wrapper gives null. A disposed raw subject throws the not-deleted violation, naming
    /// argName as the argument.
    /// </summary>
    public static OblaLio.UserInterface.UIDimension Unwrap(string argName, InnerUIDimension wrapper)
    {
      if ((Base) wrapper == null)
        return null;

      // The disposed state is read at call time, so a wrapper that unwrapped fine before can throw
      // later.
      var rawSubject = wrapper.RawSubject;
      if (rawSubject.IsDisposed)
        throw Argument.ObjectIsNotDeletedViolation(argName);

      return rawSubject;
    }

    /// <summary>
    /// Each element goes through the single-item Unwrap into an array; the IList overload casts the
    /// list to ICollection to reuse the same helper.
    /// </summary>
    public static ICollection<OblaLio.UserInterface.UIDimension> Unwrap(string argName, ICollection<InnerUIDimension> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<InnerUIDimension, OblaLio.UserInterface.UIDimension>(wrappers, wrapper => Unwrap(argName, wrapper));
    }

    public static IList<OblaLio.UserInterface.UIDimension> Unwrap(string argName, IList<InnerUIDimension> wrappers)
    {
      return OblaLio.Collections.CollectionHelper.ToArray<InnerUIDimension, OblaLio.UserInterface.UIDimension>((ICollection<InnerUIDimension>) wrappers, wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>
    /// Reads as well as writes run on the main thread with PermittedWrite access; Point values are
    /// wrapped or unwrapped inside the marshalled call.
    /// </summary>
    public Point TargetPoint
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.PermittedWrite,
                                   RemoteObject.UseThread.Main,
                                   () => Point.Wrap(Subject.TargetPoint));
      }
      set
      {
        RemoteObject.Execute(RemoteObject.Access.PermittedWrite,
                             RemoteObject.UseThread.Main,
                             () => { Subject.TargetPoint = Point.Unwrap("value", value); });
      }
    }

    /// <summary>
    /// Same main-thread pattern as TargetPoint, with the bool passed through unchanged.
    /// </summary>
    public bool IsInformational
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.PermittedWrite,
                                   RemoteObject.UseThread.Main,
                                   () => Subject.IsInformational);
      }
      set
      {
        RemoteObject.Execute(RemoteObject.Access.PermittedWrite,
                             RemoteObject.UseThread.Main,
                             () => { Subject.IsInformational = value; });
      }
    }

    public bool AllowKeyboardInput
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.PermittedWrite,
                                   RemoteObject.UseThread.Main,
                                   () => Subject.AllowKeyboardInput);
      }
      set
      {
        RemoteObject.Execute(RemoteObject.Access.PermittedWrite,
                             RemoteObject.UseThread.Main,
                             () => { Subject.AllowKeyboardInput = value; });
      }
    }

    /// <summary>
    /// The raw geometry is wrapped on the main thread; Base.CreateWrapper picks the wrapper type,
    /// such as the shortest-distance, directed-distance or angle geometry.
    /// </summary>
    public UIDimensionGeometry Geometry
    {
      get
      {
        return RemoteObject.Result(RemoteObject.Access.PermittedWrite,
                                   RemoteObject.UseThread.Main,
                                   () => UIDimensionGeometry.Wrap(Subject.Geometry));
      }
    }

    /// <summary>
    /// Removes the raw dimension from its Parent, the object it was added to in
    /// UIDimensionStatic.Add.
    /// </summary>
    public void Remove()
    {
      RemoteObject.Execute(RemoteObject.Access.PermittedWrite,
                           RemoteObject.UseThread.Main,
                           () => { RawSubject.Parent.Remove(RawSubject); });
    }

    /// <summary>
    /// Puts the dimension into text editing by starting a click, with a null line, on the first
    /// visible field of its text object.
    /// </summary>
    public void EnterTextEditing()
    {
      RemoteObject.Execute(RemoteObject.Access.PermittedWrite,
                           RemoteObject.UseThread.Main,
                           () =>
                           {
                             // These casts throw if the dimension text or its first visible field
                             // is of another type.
                             var textBox = (OblaLio.UserInterface.UITextBoxObject) RawSubject.DimensionText;
                             var field = (OblaLio.UserInterface.MoveableUIObject) textBox.VisibleFields[0];
                             field.StartClick((OblaLio.Geometry.ILine) null);
                           });
    }

    /// <summary>
    /// Connects the raw SetValue event to the static table: AddHandler and RemoveHandler attach and
    /// detach HandleEvent on the forwarder's Subject.
    /// </summary>
    private class ExecutedForwarder : EventForwarder<OblaLio.UserInterface.UIDimension, ValueChangedEventArgs<double>>
    {
      protected override void AddHandler()
      {
        Subject.SetValue += HandleEvent;
      }

      protected override void RemoveHandler()
      {
        Subject.SetValue -= HandleEvent;
      }

      /// <summary>
      /// The sender is wrapped into a new public handle, and the old and new values are copied into
      /// the API's own event arguments, so subscribers never see raw objects.
      /// </summary>
      private void HandleEvent(object sender, OblaLio.ValueChangedEventArgs<double> args)
      {
        ForwardEvent(UIDimension.Wrap((OblaLio.UserInterface.UIDimension) sender),
                     new ValueChangedEventArgs<double>(args.OldValue, args.NewValue));
      }
    }

    /// <summary>
    /// The Extension attribute ties this creator to the raw UIDimension type; CreateWrapper makes
    /// an InnerUIDimension for a subject of that type.
    /// </summary>
    [Extension(typeof(OblaLio.UserInterface.UIDimension))]
    public class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new InnerUIDimension((OblaLio.UserInterface.UIDimension) subject);
      }
    }
  }
}

namespace OblaLio.Api.V9.Unsupported
{
  /// <summary>
  /// Holds the creation logic behind UIDimension.Add; it is reached only through
  /// UIDimension.Static.
  /// </summary>
  internal class UIDimensionStatic : RemoteStatic
  {
    public UIDimension Add(Window window, UIDimensionGeometry geometry)
    {
      // The null checks run on the caller's thread before any work is marshalled, so a null window
      // or geometry throws at once.
      Argument.ObjectIsNotNull("window", window);
      Argument.ObjectIsNotNull("geometry", geometry);
      // Like the instance members, this always moves to the main
      // thread.
      return RemoteObject.Result(RemoteObject.Access.PermittedWrite,
                                 RemoteObject.UseThread.Main,
                                 () =>
                                 {
                                   var window_ = Window.Unwrap("window", window);
                                   // The raw dimension is built with the window's root UI object,
                                   // the unwrapped geometry and true, set to text selection mode,
                                   // and only then added to that same root.
                                   var dimension = new OblaLio.UserInterface.UIDimension(window_.RootUIObject,
                                                                                            UIDimensionGeometry.Unwrap("geometry", geometry),
                                                                                            true);
                                   dimension.SelectableMode = OblaLio.UserInterface.UIDimension.SelectableModes.Text;
                                   window_.RootUIObject.Add(dimension);
                                   return UIDimension.Wrap(dimension);
                                 });
    }

    /// <summary>
    /// Works like the first overload, but also passes the unwrapped specialValueInfo, which is not
    /// null-checked here, and sets the callout flag.
    /// </summary>
    public UIDimension Add(Window window, UIDimensionGeometry geometry, ValueInfo specialValueInfo, bool isCalloutDimension)
    {
      Argument.ObjectIsNotNull("window", window);
      Argument.ObjectIsNotNull("geometry", geometry);
      return RemoteObject.Result(RemoteObject.Access.PermittedWrite,
                                 RemoteObject.UseThread.Main,
                                 () =>
                                 {
                                   var window_ = Window.Unwrap("window", window);
                                   var dimension = new OblaLio.UserInterface.UIDimension(window_.RootUIObject,
                                                                                            UIDimensionGeometry.Unwrap("geometry", geometry),
                                                                                            ValueInfo.Unwrap("specialValueInfo", specialValueInfo),
                                                                                            true);
                                   // The callout flag and selection mode are both set before the
                                   // dimension is added to the root UI object.
                                   dimension.IsCalloutDimension = isCalloutDimension;
                                   dimension.SelectableMode = OblaLio.UserInterface.UIDimension.SelectableModes.Text;
                                   window_.RootUIObject.Add(dimension);
                                   return UIDimension.Wrap(dimension);
                                 });
    }
  }
}
