using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// The API counterpart of a graphics window, as V19's is written, with the members the V16
    /// scripting calls: the active window, its view projection and its interaction mode.
    /// </summary>
    public class Window : IEquatable<Window>
    {
        private readonly IInteractionWindow subject;

        private Window(IInteractionWindow subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// Null in gives null out, for example when no window is active.
        /// </summary>
        internal static Window Wrap(IInteractionWindow subject)
        {
            return subject == null ? null : new Window(subject);
        }

        internal static IInteractionWindow Unwrap(string argName, Window wrapper)
        {
            return wrapper == null ? null : wrapper.subject;
        }

        public static bool operator ==(Window a, Window b)
        {
            if (((object)a) == ((object)b))
                return true;
            if (((object)a) == null || ((object)b) == null)
                return false;
            return a.subject == b.subject;
        }

        public static bool operator !=(Window a, Window b) { return !(a == b); }

        public bool Equals(Window other) { return this == other; }

        public override bool Equals(object other) { return this == other as Window; }

        public override int GetHashCode() { return subject.GetHashCode(); }

        /// <summary>
        /// Runs get on the main thread and waits for its value, as V19's window members do.
        /// </summary>
        private static T OnMainThread<T>(Func<T> get)
        {
            return InvokeHelper.InvokeRequired ? (T)InvokeHelper.Invoke(get) : get();
        }

        private static void OnMainThread(Action action)
        {
            if (InvokeHelper.InvokeRequired)
                InvokeHelper.Invoke(action);
            else
                action();
        }

        /// <summary>
        /// The active window, or null when none is open.
        /// </summary>
        public static Window ActiveWindow
        {
            get { return Wrap(InteractionWindow.ActiveWindow); }
        }

        /// <summary>
        /// The projection of the selected view.
        /// </summary>
        public Matrix Projection
        {
            get { return OnMainThread(() => Matrix.Wrap(subject.SelectedView.Projection)); }
        }

        public void SetProjection(Matrix projection, bool zoomExtents, bool animate)
        {
            OnMainThread(() => subject.SelectedView.SetViewProjection(Matrix.Unwrap("projection", projection), zoomExtents, animate));
        }

        /// <summary>
        /// Looks along viewPlane with viewSize scene lengths across the view, as V19's.
        /// </summary>
        public void SetProjection(Frame viewPlane, double viewSize)
        {
            if (viewSize <= 0)
                throw new ArgumentOutOfRangeException("viewSize", "The length must be positive.");
            var viewFrame = OblaLio.Geometry.Matrix.CreateTransformToFrame(Frame.Unwrap("viewPlane", viewPlane));
            var scaledProjection = OblaLio.Geometry.Matrix.CreateScale(1.0 / viewSize) * viewFrame.Inverse;
            OnMainThread(() => subject.SelectedView.SetViewProjection(scaledProjection, false, false));
        }

        /// <summary>
        /// The document the window shows.
        /// </summary>
        public Document Document
        {
            get { return OnMainThread(() => Document.Wrap(subject.Document)); }
        }

        /// <summary>
        /// Zooms the view to the selected objects, as V19's ZoomSelection.
        /// </summary>
        public void ZoomSelection()
        {
            OnMainThread(() => OblaLio.Commands.ZoomExtents.Execute(subject, true, true, false));
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        public void Close()
        {
            OnMainThread(() => ApplicationManager.Application.CloseWindow(subject));
        }

        /// <summary>
        /// Gets the active interaction context.
        /// </summary>
        public InteractionContext ActiveContext
        {
            get { return new InteractionContext(subject); }
        }

        public InteractionMode InteractionMode
        {
            get { return OnMainThread(() => subject.SectionMode.GetExteralMode()); }
        }

        /// <summary>
        /// The named selections and named script parameters of the window's design (its stored
        /// selection table), as V19's; named fillet selections are left out.
        /// </summary>
        public ICollection<Group> Groups
        {
            get
            {
                return OnMainThread(() =>
                {
                    IStoredSelectionTable table = StoredSelectionHelper.GetStoredSelectionTable((IEvalSpace)subject.RootPart);
                    if (table == null)
                        return (ICollection<Group>)new Group[0];
                    var selections = new List<IStoredSelection>();
                    selections.AddRange(table.GetChildren<INamedSelection>().Where(selection => !(selection is INamedFilletSelection)));
                    selections.AddRange(table.GetChildren<INamedScriptParameter>());
                    return selections.Select(Group.Wrap).ToArray();
                });
            }
        }
    }
}
