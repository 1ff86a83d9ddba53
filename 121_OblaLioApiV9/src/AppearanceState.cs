using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// An appearance state of a part: a named view that keeps a projection, a shortcut key and
    /// the visibility of the part's objects.
    /// </summary>
    public class AppearanceState : DocObject, IAppearanceState
    {
        internal AppearanceState(OblaLio.INamedView subject) : base(subject) { }

        OblaLio.INamedView Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static AppearanceState Wrap(OblaLio.INamedView subject)
        {
            return (AppearanceState)DocObject.Wrap(subject);
        }

        internal static OblaLio.INamedView Unwrap(string argName, AppearanceState wrapper)
        {
            return (OblaLio.INamedView)DocObject.Unwrap(argName, wrapper);
        }

        #endregion

        #region IAppearanceState Members

        public new Moniker<AppearanceState> Moniker { get { return Moniker<AppearanceState>.GetMoniker(Subject); } }

        Moniker<IAppearanceState> IAppearanceState.Moniker { get { return Moniker<IAppearanceState>.GetMoniker(Subject); } }

        AppearanceState IAppearanceState.Master { get { return this; } }

        IAppearanceState IAppearanceState.Original { get { return null; } }

        public new IAppearanceState GetOccurrence(IList<Instance> instancePath) { return (IAppearanceState)base.GetOccurrence(instancePath); }

        public new IAppearanceState GetOccurrence(Instance instance) { return (IAppearanceState)base.GetOccurrence(instance); }

        public new IAppearanceState GetOccurrence(IDocObject companionOcc) { return (IAppearanceState)base.GetOccurrence(companionOcc); }

        public new Part Parent { get { return (Part)base.Parent; } }

        IPart IAppearanceState.Parent { get { return Parent; } }

        /// <summary>
        /// The number key (0 to 9) that restores the state; null when it has none.
        /// </summary>
        public int? Shortcut
        {
            get
            {
                return RemoteObject.Result<int?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    int shortcut = Subject.Shortcut;
                    if (shortcut < 0)
                        return null;
                    return shortcut;
                });
            }
            set
            {
                if (value != null)
                    Argument.ValueIsInRange("value", value.Value, 0, 9);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    OblaLio.INamedView subject = Subject;
                    if (value != null)
                    {
                        // A key belongs to one state of the part: another state holding it loses it.
                        foreach (OblaLio.INamedView view in NamedViewHelper.GetOrCreateViews(subject.Parent, false))
                        {
                            if (view.Shortcut == value.Value)
                                view.Shortcut = -1;
                        }
                        subject.Shortcut = value.Value;
                    }
                    else
                        subject.Shortcut = -1;
                });
            }
        }

        /// <summary>
        /// The view projection the state restores; null when it keeps none.
        /// </summary>
        public Matrix? Projection
        {
            get
            {
                return RemoteObject.Result<Matrix?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    var m = Subject.Matrix;
                    if (m == null)
                        return null;
                    return Matrix.Wrap(m);
                });
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    Subject.Matrix = value != null ? Matrix.Unwrap("value", value.Value) : null;
                });
            }
        }

        /// <summary>
        /// What becomes of the objects the state does not list when it is restored.
        /// </summary>
        public DefaultVisibility DefaultVisibility
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DefaultVisibilityHelper.ToExternal(Subject.RestoreBehavior ?? RestoreVisibilityBehavior.DoNotRestore); }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.RestoreBehavior = DefaultVisibilityHelper.ToInternal(value); }); }
        }

        public bool HasVisibility
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.HasEntityVisibility; }); }
        }

        /// <summary>
        /// Takes the current visibility of the part's objects into the state, in place of what it
        /// held.
        /// </summary>
        public void CaptureVisibility()
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.INamedView subject = Subject;
                SetVisibility(subject, false);
                SetVisibility(subject, true);
            });
        }

        public void RestoreVisibility(DefaultVisibility defaultVisibility)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { OblaLio.UserInterface.NamedProjectionView.RestoreNamedView(Subject, DefaultVisibilityHelper.ToInternal(defaultVisibility)); });
        }

        public void DeleteVisibility()
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { SetVisibility(Subject, false); });
        }

        #endregion

        /// <summary>
        /// Captures the visibility of the part's objects into the view, or clears what it holds.
        /// </summary>
        static void SetVisibility(OblaLio.INamedView subject, bool capture)
        {
            var parent = (OblaLio.IPart)subject.Parent;
            var views = NamedViewHelper.GetOrCreateViews(parent, false);
            var presentation = OblaLio.Presentation.GetPresentation(parent);
            if (capture)
            {
                var visibilityObjects = OblaLio.UserInterface.NamedProjectionView.GetVisibilityObjects(parent);
                CreateOrModifyNamedViewCommand.TryChangeViewStateProperties(presentation, subject, views, subject.Matrix, subject.Name, subject.Shortcut, subject.RestoreBehavior ?? RestoreVisibilityBehavior.DoNotRestore, true, false, true, false, subject.HasMatrix, visibilityObjects);
            }
            else
            {
                CreateOrModifyNamedViewCommand.TryChangeViewStateProperties(presentation, subject, views, subject.Matrix, subject.Name, subject.Shortcut, subject.RestoreBehavior ?? RestoreVisibilityBehavior.DoNotRestore, false, false, false, false, subject.HasMatrix, null);
            }
        }

        [Extension(typeof(OblaLio.INamedView))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new AppearanceState((OblaLio.INamedView)subject);
            }
        }
    }
}
