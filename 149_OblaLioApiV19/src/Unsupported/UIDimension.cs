/*
 * Exposes on-screen dimension widgets through two layers of wrappers. The public UIDimension holds
 * an InnerUIDimension, which wraps the user-interface object and runs every property accessor and
 * action on the main thread under permitted-write access. New dimensions come from
 * UIDimensionStatic, which is created lazily through SingleCall; it attaches each dimension to a
 * window's root UI object and returns the public wrapper. Value-change subscriptions pass as shims
 * into a static forwarder table, whose forwarder hooks the underlying SetValue event and rewraps
 * the sender and the arguments. Dimension geometries have their own wrapper types, built by
 * Base.CreateWrapper through the Creator classes marked with Extension.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using System.Runtime.Remoting.Lifetime;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19.Unsupported
{
    /// <summary>
    /// Each call to Wrap makes a new public wrapper, so identity cannot be relied on. Equality and
    /// hashing are defined by the inner wrapper instead.
    /// </summary>
    public class UIDimension : IEquatable<UIDimension>, IKeepAliveWrapper, IKeepAliveObject
    {
        readonly InnerUIDimension innerWrapper;
        private UIDimension(InnerUIDimension innerWrapper)
        {
            this.innerWrapper = innerWrapper;
        }
        private InnerUIDimension InnerWrapper
        {
            get { return innerWrapper; }
        }
        /// <summary>
        /// When the inner wrap gives null, null is returned instead of an empty wrapper.
        /// </summary>
        internal static UIDimension Wrap(OblaLio.UserInterface.UIDimension subject)
        {
            InnerUIDimension temp = InnerUIDimension.Wrap(subject);
            return temp == null ? null : new UIDimension(temp);
        }
        internal static ICollection<UIDimension> Wrap(ICollection<OblaLio.UserInterface.UIDimension> subjects)
        {
            return CollectionHelper.ToArray(subjects, UIDimension.Wrap);
        }
        internal static IList<UIDimension> Wrap(IList<OblaLio.UserInterface.UIDimension> subjects)
        {
            return CollectionHelper.ToArray(subjects, UIDimension.Wrap);
        }
        /// <summary>
        /// Passes the call to the inner Unwrap, which rejects a disposed dimension and names
        /// argName in the violation.
        /// </summary>
        internal static OblaLio.UserInterface.UIDimension Unwrap(string argName, UIDimension wrapper)
        {
            return InnerUIDimension.Unwrap(argName, wrapper.InnerWrapper);
        }
        internal static ICollection<OblaLio.UserInterface.UIDimension> Unwrap(string argName, ICollection<UIDimension> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (UIDimension wrapper) => UIDimension.Unwrap(argName, wrapper));
        }
        internal static IList<OblaLio.UserInterface.UIDimension> Unwrap(string argName, IList<UIDimension> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (UIDimension wrapper) => UIDimension.Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Two references to the same object, or two nulls, are equal. Exactly one null is unequal.
        /// Any other pair is compared by its inner wrappers.
        /// </summary>
        public static bool operator ==(UIDimension a, UIDimension b)
        {
            if ((object)a == (object)b)
                return true;
            if (((object)a == null) || ((object)b == null))
                return false;
            return a.InnerWrapper == b.InnerWrapper;
        }
        public static bool operator !=(UIDimension a, UIDimension b)
        {
            return !(a == b);
        }
        public bool Equals(UIDimension other) { return this == other; }
        public override bool Equals(object other) { return this == (other as UIDimension); }
        /// <summary>
        /// The hash comes from the inner wrapper so that it agrees with the equality operator.
        /// </summary>
        public override int GetHashCode() { return this.InnerWrapper.GetHashCode(); }
        static UIDimensionStatic factory;
        internal static UIDimensionStatic Static
        {
            // The static helper is created on first access through SingleCall.Create and cached in
            // the field for later calls.
            get { return factory ?? (factory = SingleCall.Create<UIDimensionStatic>()); }
        }

        /// <summary>
        /// Both Add overloads pass straight to UIDimensionStatic, which does the argument checks
        /// and the work on the main thread.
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
            get { return InnerWrapper.TargetPoint; }
            set { InnerWrapper.TargetPoint = value; }
        }

        public bool IsInformational
        {
            get { return InnerWrapper.IsInformational; }
            set { InnerWrapper.IsInformational = value; }
        }

        public bool AllowKeyboardInput
        {
            get { return InnerWrapper.AllowKeyboardInput; }
            set { InnerWrapper.AllowKeyboardInput = value; }
        }

        /// <summary>
        /// Event raised when the value of the dimension changes.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<double>> ValueChanged
        {
            // Add and remove each wrap the caller's handler in a new EventHandlerShim and give it
            // to the inner wrapper's static forwarder table.
            add { InnerWrapper.Add_ValueChanged(new EventHandlerShim<ValueChangedEventArgs<double>>(value)); }
            remove { InnerWrapper.Remove_ValueChanged(new EventHandlerShim<ValueChangedEventArgs<double>>(value)); }
        }

        public UIDimensionGeometry Geometry
        {
            get { return InnerWrapper.Geometry; }
        }

        public void Remove()
        {
            InnerWrapper.Remove();
        }

        public void EnterTextEditing()
        {
            InnerWrapper.EnterTextEditing();
        }

        /// <summary>
        /// The keep-alive subject and the lifetime lease both belong to the inner wrapper, not to
        /// this public object.
        /// </summary>
        IKeepAliveObject IKeepAliveWrapper.Subject
        {
            get { return this.InnerWrapper; }
        }

        public ILease LifetimeLease
        {
            get { return this.InnerWrapper.LifetimeLease; }
        }
    }
    /// <summary>
    /// The constructor is private, so instances come only from Base.CreateWrapper through the
    /// nested Creator. Most members go through Subject, which checks for disposal. Remove and
    /// EnterTextEditing read RawSubject directly and skip that check.
    /// </summary>
    class InnerUIDimension : Base
    {
        /// <summary>
        /// A single table is shared by all dimensions and keyed by the underlying UI dimension. It
        /// is created lazily by the ValueChangedTable property.
        /// </summary>
        static EventForwarderTable<OblaLio.UserInterface.UIDimension, EventHandlerArgs<ValueChangedEventArgs<double>>, ExecutedForwarder> valueChangedTable;
        public void Add_ValueChanged(EventHandlerShim<ValueChangedEventArgs<double>> handler)
        {
            ValueChangedTable.AddShim(this.Subject, handler);
        }
        public void Remove_ValueChanged(EventHandlerShim<ValueChangedEventArgs<double>> handler)
        {
            ValueChangedTable.RemoveShim(this.Subject, handler);
        }
        static EventForwarderTable<OblaLio.UserInterface.UIDimension, EventHandlerArgs<ValueChangedEventArgs<double>>, ExecutedForwarder> ValueChangedTable
        {
            get { return valueChangedTable ?? (valueChangedTable = new EventForwarderTable<OblaLio.UserInterface.UIDimension, EventHandlerArgs<ValueChangedEventArgs<double>>, ExecutedForwarder>()); }
        }

        private InnerUIDimension(OblaLio.UserInterface.UIDimension subject)
            : base(subject)
        {
        }

        private OblaLio.UserInterface.UIDimension RawSubject { get { return (OblaLio.UserInterface.UIDimension)base.RawSubject; } }
        /// <summary>
        /// Each access through Subject checks that the dimension is not disposed, while RawSubject
        /// returns it unchecked.
        /// </summary>
        private OblaLio.UserInterface.UIDimension Subject { get { return Unwrap("this", this); } }
        public static InnerUIDimension Wrap(OblaLio.UserInterface.UIDimension subject)
        {
            return (InnerUIDimension)Base.CreateWrapper(subject);
        }
        public static ICollection<InnerUIDimension> Wrap(ICollection<OblaLio.UserInterface.UIDimension> subjects)
        {
            return CollectionHelper.ToArray(subjects, InnerUIDimension.Wrap);
        }
        public static IList<InnerUIDimension> Wrap(IList<OblaLio.UserInterface.UIDimension> subjects)
        {
            return CollectionHelper.ToArray(subjects, InnerUIDimension.Wrap);
        }
        /// <summary>
        /// A null wrapper gives null. A disposed subject throws the not-deleted argument violation
        /// for argName.
        /// </summary>
        public static OblaLio.UserInterface.UIDimension Unwrap(string argName, InnerUIDimension wrapper)
        {
            if (wrapper == null)
                return null;
            var temp = wrapper.RawSubject;
            if (temp.IsDisposed)
                throw Argument.ObjectIsNotDeletedViolation(argName);
            return temp;
        }
        public static ICollection<OblaLio.UserInterface.UIDimension> Unwrap(string argName, ICollection<InnerUIDimension> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (InnerUIDimension wrapper) => InnerUIDimension.Unwrap(argName, wrapper));
        }
        public static IList<OblaLio.UserInterface.UIDimension> Unwrap(string argName, IList<InnerUIDimension> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (InnerUIDimension wrapper) => InnerUIDimension.Unwrap(argName, wrapper));
        }
        public Point TargetPoint
        {
            // Reads also use PermittedWrite on the main thread. The point is converted with
            // Point.Wrap on read and Point.Unwrap on write.
            get { return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate { return Point.Wrap(Subject.TargetPoint); }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () => Subject.TargetPoint = Point.Unwrap("value", value)); }
        }
        public bool IsInformational
        {
            get { return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate { return Subject.IsInformational; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () => Subject.IsInformational = value); }
        }
        public bool AllowKeyboardInput
        {
            get { return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate { return Subject.AllowKeyboardInput; }); }
            set { RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () => Subject.AllowKeyboardInput = value); }
        }
        public UIDimensionGeometry Geometry
        {
            // The geometry is rewrapped on each read through UIDimensionGeometry.Wrap.
            get { return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, delegate { return UIDimensionGeometry.Wrap(Subject.Geometry); }); }
        }

        /// <summary>
        /// Removes the dimension from its own parent. It uses RawSubject, so it does no disposal
        /// check first.
        /// </summary>
        public void Remove()
        {
            RemoteObject.Execute(
                RemoteObject.Access.PermittedWrite,
                RemoteObject.UseThread.Main,
                delegate
                {
                    var dim = this.RawSubject;
                    dim.Parent.Remove(dim);
                }
                );
        }

        /// <summary>
        /// Starts text editing by calling StartClick on the first visible field of the dimension's
        /// text. The casts throw if the text is not a UITextBoxObject or if that field is not a
        /// MoveableUIObject.
        /// </summary>
        public void EnterTextEditing()
        {
            RemoteObject.Execute(
                RemoteObject.Access.PermittedWrite,
                RemoteObject.UseThread.Main,
                delegate
                {
                    var dim = this.RawSubject;
                    var dimText = (UITextBoxObject)dim.DimensionText;
                    var dimTextBox = (MoveableUIObject)dimText.VisibleFields[0];
                    dimTextBox.StartClick(null);
                }
                );
        }

        /// <summary>
        /// The forwarder subscribes to the underlying SetValue event when the table asks it to add
        /// its handler and unsubscribes when asked to remove it.
        /// </summary>
        private class ExecutedForwarder : EventForwarder<OblaLio.UserInterface.UIDimension, EventHandlerArgs<ValueChangedEventArgs<double>>>
        {
            protected override void AddHandler()
            {
                this.Subject.SetValue += new EventHandler<OblaLio.UserInterface.UIDimension.DimensionChangedEventArgs>(HandleEvent);
            }

            protected override void RemoveHandler()
            {
                this.Subject.SetValue -= new EventHandler<OblaLio.UserInterface.UIDimension.DimensionChangedEventArgs>(HandleEvent);
            }

            private void HandleEvent(object sender, OblaLio.ValueChangedEventArgs<double> args)
            {
                // The sender is rewrapped as a public UIDimension. The arguments are rebuilt from
                // the old and new values, so subscribers never see the user-interface objects.
                ForwardEvent(new EventHandlerArgs<ValueChangedEventArgs<double>>(UIDimension.Wrap((OblaLio.UserInterface.UIDimension)sender), new ValueChangedEventArgs<double>(args.OldValue, args.NewValue)));
            }
        }
        /// <summary>
        /// The Extension attribute ties this creator to the UI dimension type, and this is the only
        /// place the private constructor is called.
        /// </summary>
        [Extension(typeof(OblaLio.UserInterface.UIDimension))]
        public class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new InnerUIDimension((OblaLio.UserInterface.UIDimension)subject);
            }
        }
    }
    class UIDimensionStatic : RemoteStatic
    {
        /// <summary>
        /// Rejects a null window or geometry, then builds the dimension on the main thread with
        /// hover-only selection. It is parented to the window's root UI object and also added to
        /// that object before being wrapped.
        /// </summary>
        public UIDimension Add(Window window, UIDimensionGeometry geometry)
        {
            Argument.ObjectIsNotNull("window", window);
            Argument.ObjectIsNotNull("geometry", geometry);
            return RemoteObject.Result(
                RemoteObject.Access.PermittedWrite,
                RemoteObject.UseThread.Main,
                delegate
                {
                    IInteractionWindow win = Window.Unwrap("window", window);
                    var dim = new OblaLio.UserInterface.UIDimension(
                        win.RootUIObject, 
                        UIDimensionGeometry.Unwrap("geometry", geometry),
                        true
                        )
                    {
                        SelectableMode = OblaLio.UserInterface.UIDimension.SelectableModes.Hoverable
                    };
                    // The new dimension is added to the root UI object before the wrapper is
                    // returned.
                    win.RootUIObject.Add(dim);
                    return UIDimension.Wrap(dim);
                }
                );
        }

        /// <summary>
        /// Same steps as the other overload. In addition, it unwraps the special value info and
        /// sets IsCalloutDimension from the argument.
        /// </summary>
        public UIDimension Add(Window window, UIDimensionGeometry geometry, ValueInfo specialValueInfo, bool isCalloutDimension)
        {
            Argument.ObjectIsNotNull("window", window);
            Argument.ObjectIsNotNull("geometry", geometry);
            return RemoteObject.Result(
                RemoteObject.Access.PermittedWrite,
                RemoteObject.UseThread.Main,
                delegate
                {
                    IInteractionWindow win = Window.Unwrap("window", window);
                    var dim = new OblaLio.UserInterface.UIDimension(
                        win.RootUIObject, 
                        UIDimensionGeometry.Unwrap("geometry", geometry), 
                        ValueInfo.Unwrap("specialValueInfo", specialValueInfo),
                        true
                        )
                    {
                        IsCalloutDimension = isCalloutDimension,
                        SelectableMode = OblaLio.UserInterface.UIDimension.SelectableModes.Hoverable
                    };
                    win.RootUIObject.Add(dim);
                    return UIDimension.Wrap(dim);
                }
                );
        }
    }

    /// <summary>
    /// Wraps any dimension geometry. Unlike InnerUIDimension, Unwrap here checks nothing beyond
    /// null and ignores argName.
    /// </summary>
    public class UIDimensionGeometry : Base
    {
        internal UIDimensionGeometry(OblaLio.UserInterface.IUIDimensionGeometry subject)
            : base(subject)
        {
        }

        private OblaLio.UserInterface.IUIDimensionGeometry RawSubject { get { return (OblaLio.UserInterface.IUIDimensionGeometry)base.RawSubject; } }
        private OblaLio.UserInterface.IUIDimensionGeometry Subject { get { return Unwrap("this", this); } }
        internal static UIDimensionGeometry Wrap(OblaLio.UserInterface.IUIDimensionGeometry subject)
        {
            return (UIDimensionGeometry)Base.CreateWrapper(subject);
        }
        internal static ICollection<UIDimensionGeometry> Wrap(ICollection<OblaLio.UserInterface.IUIDimensionGeometry> subjects)
        {
            return CollectionHelper.ToArray(subjects, UIDimensionGeometry.Wrap);
        }
        internal static IList<UIDimensionGeometry> Wrap(IList<OblaLio.UserInterface.IUIDimensionGeometry> subjects)
        {
            return CollectionHelper.ToArray(subjects, UIDimensionGeometry.Wrap);
        }
        internal static OblaLio.UserInterface.IUIDimensionGeometry Unwrap(string argName, UIDimensionGeometry wrapper)
        {
            if (wrapper == null)
                return null;
            return wrapper.RawSubject;
        }
        internal static ICollection<OblaLio.UserInterface.IUIDimensionGeometry> Unwrap(string argName, ICollection<UIDimensionGeometry> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (UIDimensionGeometry wrapper) => UIDimensionGeometry.Unwrap(argName, wrapper));
        }
        internal static IList<OblaLio.UserInterface.IUIDimensionGeometry> Unwrap(string argName, IList<UIDimensionGeometry> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (UIDimensionGeometry wrapper) => UIDimensionGeometry.Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Compares the two unwrapped geometries through the underlying CoincidentWith.
        /// </summary>
        public bool CoincidentWith(UIDimensionGeometry other)
        {
            return this.Subject.CoincidentWith(other.Subject);
        }

        /// <summary>
        /// Evaluates the geometry for the given target point and returns the start point of the
        /// result, wrapped again as an API point.
        /// </summary>
        public Point GetStartPoint(Point targetPoint)
        {
            return Point.Wrap(Subject.Evaluate(Point.Unwrap("targetPoint", targetPoint)).StartPoint);
        }

        internal static UIDimensionGeometryStatic Static { get { return UIDimensionGeometryStatic.Instance; } }
        [Extension(typeof(OblaLio.UserInterface.IUIDimensionGeometry))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new UIDimensionGeometry((OblaLio.UserInterface.IUIDimensionGeometry)subject);
            }
        }
    }
    /// <summary>
    /// Reuses the base Wrap and Unwrap and casts to the shortest-distance types. The cast in Wrap
    /// depends on Base.CreateWrapper having built this subclass, which the nested Creator provides.
    /// </summary>
    public class ShortestDistanceUIDimensionGeometry : UIDimensionGeometry
    {
        internal ShortestDistanceUIDimensionGeometry(OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry subject)
            : base(subject)
        {
        }

        private OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry Subject { get { return Unwrap("this", this); } }
        internal static ShortestDistanceUIDimensionGeometry Wrap(OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry subject)
        {
            return (ShortestDistanceUIDimensionGeometry)UIDimensionGeometry.Wrap(subject);
        }
        internal static ICollection<ShortestDistanceUIDimensionGeometry> Wrap(ICollection<OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry> subjects)
        {
            return CollectionHelper.ToArray(subjects, ShortestDistanceUIDimensionGeometry.Wrap);
        }
        internal static IList<ShortestDistanceUIDimensionGeometry> Wrap(IList<OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry> subjects)
        {
            return CollectionHelper.ToArray(subjects, ShortestDistanceUIDimensionGeometry.Wrap);
        }
        internal static OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry Unwrap(string argName, ShortestDistanceUIDimensionGeometry wrapper)
        {
            return (OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry)UIDimensionGeometry.Unwrap(argName, wrapper);
        }
        internal static ICollection<OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry> Unwrap(string argName, ICollection<ShortestDistanceUIDimensionGeometry> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (ShortestDistanceUIDimensionGeometry wrapper) => ShortestDistanceUIDimensionGeometry.Unwrap(argName, wrapper));
        }
        internal static IList<OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry> Unwrap(string argName, IList<ShortestDistanceUIDimensionGeometry> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (ShortestDistanceUIDimensionGeometry wrapper) => ShortestDistanceUIDimensionGeometry.Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Goes through the Static property inherited from UIDimensionGeometry to
        /// CreateShortestDistance.
        /// </summary>
        public static ShortestDistanceUIDimensionGeometry Create(Curve curve, bool doubleDistance)
        {
            return Static.CreateShortestDistance(curve, doubleDistance);
        }
        /// <summary>
        /// The `new` modifier hides the base Creator. This lets the derived subject type have its
        /// own creator, which builds the subclass wrapper.
        /// </summary>
        [Extension(typeof(OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry))]
        internal new class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new ShortestDistanceUIDimensionGeometry((OblaLio.UserInterface.ShortestDistanceUIDimensionGeometry)subject);
            }
        }
    }
}
