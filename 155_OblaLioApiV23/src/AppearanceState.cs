using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V20.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23;

/// <summary>
/// Public wrapper for a saved view of a part, which stores a projection, a shortcut key and
/// captured visibility.
/// </summary>
public class AppearanceState : DocObject, IAppearanceState
{
    internal AppearanceState(OblaLio.INamedView subject)
        : base(subject)
    {
    }

    new OblaLio.INamedView Subject
    {
        get => Unwrap("this", this);
    }

    internal new static AppearanceState Wrap(OblaLio.INamedView subject)
    {
        return (AppearanceState)DocObject.Wrap(subject);
    }

    internal new static ICollection<AppearanceState> Wrap(ICollection<OblaLio.INamedView> subjects)
    {
        return subjects.ToArray<OblaLio.INamedView, AppearanceState>(Wrap);
    }

    internal new static OblaLio.INamedView Unwrap(string argName, AppearanceState wrapper)
    {
        return (OblaLio.INamedView)DocObject.Unwrap(argName, wrapper);
    }

    public new Moniker<AppearanceState> Moniker
    {
        get => OblaLio.Api.V23.Moniker<AppearanceState>.GetMoniker(Subject);
    }

    Moniker<IAppearanceState> IAppearanceState.Moniker
    {
        get => OblaLio.Api.V23.Moniker<IAppearanceState>.GetMoniker(Subject);
    }

    /// <summary>
    /// An appearance state is its own master and has no original, unlike occurrence wrappers.
    /// </summary>
    AppearanceState IAppearanceState.Master
    {
        get => this;
    }

    IAppearanceState? IAppearanceState.Original
    {
        get => null;
    }

    public new IAppearanceState GetOccurrence(IList<Instance> instancePath)
    {
        return (IAppearanceState)base.GetOccurrence(instancePath);
    }

    public new IAppearanceState GetOccurrence(Instance instance)
    {
        return (IAppearanceState)base.GetOccurrence(instance);
    }

    public new IAppearanceState GetOccurrence(IDocObject companionOcc)
    {
        return (IAppearanceState)base.GetOccurrence(companionOcc);
    }

    public new Part? Parent
    {
        get => (Part?)base.Parent;
    }

    IPart? IAppearanceState.Parent
    {
        get => Parent;
    }

    /// <summary>
    /// Internally a negative shortcut means none; the public side shows that as null.
    /// </summary>
    public int? Shortcut
    {
        get
        {
            return Result<int?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() =>
            {
                var shortcut = Subject.Shortcut;
                if (shortcut < 0)
                    return null;
                return shortcut;
            }));
        }
        set
        {
            // Only keys 0 to 9 are allowed; null clears the shortcut.
            if (value is not null)
                Argument.ValueIsInRange(nameof(value), value.Value, 0, 9);
            Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (() =>
            {
                if (value is not null)
                {
                    var subject = Subject;
                    var newValue = value.Value;
                    // A shortcut key is unique within the part: any other view holding the same
                    // key loses it (set to -1) before this one takes it.
                    foreach (var view in NamedViewHelper.GetOrCreateViews(subject.Parent, false))
                    {
                        if (view.Shortcut == newValue)
                            view.Shortcut = -1;
                    }

                    subject.Shortcut = newValue;
                }
                else
                    Subject.Shortcut = -1;
            }));
        }
    }

    public Matrix? Projection
    {
        get
        {
            return Result<Matrix?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() =>
            {
                var m = Subject.Matrix;
                if (m is null)
                    return null;
                return Matrix.Wrap(m);
            }));
        }
        set
        {
            Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (() =>
            {
                // A null value clears the stored matrix, leaving the state without a projection.
                Subject.Matrix = value is not null ? Matrix.Unwrap("value", value.Value) : null;
            }));
        }
    }

    public DefaultVisibility DefaultVisibility
    {
        get
        {
            // A missing restore behavior reads as Unchanged.
            return Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() =>
                DefaultVisibilityHelper.ToExternal(Subject.RestoreBehavior ?? RestoreVisibilityBehavior.DoNotRestore)
            ));
        }
        set
        {
            Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (() =>
                Subject.RestoreBehavior = DefaultVisibilityHelper.ToInternal(value)
            ));
        }
    }

    public bool HasVisibility
    {
        get
        {
            return Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => Subject.HasEntityVisibility));
        }
    }

    /// <summary>
    /// Clears the stored visibility first, then captures the current one, so entries from an
    /// earlier capture do not remain.
    /// </summary>
    public void CaptureVisibility()
    {
        Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (() =>
        {
            var subject = Subject;
            SetVisibility(subject, false);
            SetVisibility(subject, true);
        }));
    }

    public void RestoreVisibility(DefaultVisibility defaultVisibility)
    {
        Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (() => OblaLio.UserInterface.NamedProjectionView.RestoreNamedView(Subject, DefaultVisibilityHelper.ToInternal(defaultVisibility))));
    }

    public void DeleteVisibility()
    {
        Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (() => SetVisibility(Subject, false)));
    }

    /// <summary>
    /// Rewrites the view with its current matrix, name, shortcut and restore behavior, changing
    /// only whether visibility objects are stored; with capture false the visibility list is null,
    /// which deletes it.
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

    public string Name
    {
        get => Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (() => Subject.Name));
        set
        {
            // Empty names, and names with leading or trailing spaces, are rejected before going to
            // the modeling thread.
            Argument.StringIsNotEmpty(nameof(value), value);
            Argument.StringIsNotTrimmable(nameof(value), value);
            Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, (() =>
            {
                var subject = Subject;
                // Assigning the current name is a no-op, so it is not reported as a clash with
                // itself.
                if (value == subject.Name)
                    return;
                ValidateName(nameof(value), value, subject.Parent, subject);
                if (NamedViewHelper.GetOrCreateViews(subject.Parent, false).Any(view => !ReferenceEquals(view, subject) && view.Name == value))
                    throw new ArgumentException("Another appearance state already has the given name.", nameof(value));
                Subject.Name = value;
            }));
        }
    }

    /// <summary>
    /// Names must be unique among the part's views; subject is excluded so renaming a view never
    /// clashes with itself, and null checks against every view.
    /// </summary>
    internal static void ValidateName(string argName, string value, IEvaluation parent, OblaLio.INamedView? subject)
    {
        if (NamedViewHelper.GetOrCreateViews(parent, false).Any(view => !ReferenceEquals(view, subject) && view.Name == value))
            throw new ArgumentException("Another appearance state already has the given name.", argName);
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

/// <summary>
/// Any unlisted value in either direction maps to Unchanged / DoNotRestore.
/// </summary>
internal static class DefaultVisibilityHelper
{
    public static DefaultVisibility ToExternal(this RestoreVisibilityBehavior behavior)
    {
        switch (behavior)
        {
            default:
            case RestoreVisibilityBehavior.DoNotRestore:
            {
                return DefaultVisibility.Unchanged;
            }
            case RestoreVisibilityBehavior.Hide:
            {
                return DefaultVisibility.Hidden;
            }
            case RestoreVisibilityBehavior.Show:
            {
                return DefaultVisibility.Visible;
            }
        }
    }

    public static RestoreVisibilityBehavior ToInternal(this DefaultVisibility vis)
    {
        switch (vis)
        {
            default:
            case DefaultVisibility.Unchanged:
            {
                return RestoreVisibilityBehavior.DoNotRestore;
            }
            case DefaultVisibility.Hidden:
            {
                return RestoreVisibilityBehavior.Hide;
            }
            case DefaultVisibility.Visible:
            {
                return RestoreVisibilityBehavior.Show;
            }
        }
    }
}
