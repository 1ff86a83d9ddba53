using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Occurrence-side wrapper for a custom object, also exposing visibility through
    /// IHasVisibility.
    /// </summary>
    internal class CustomObjectGeneral : DocObjectGeneral, ICustomObject, IHasVisibility
    {
        #region ICustomObject Members

        internal CustomObjectGeneral(ICustomObjectOcc subject) : base(subject)
        {
        }

        private ICustomObjectOcc Subject
        {
            // Goes through Unwrap on each access, so use of the subject passes the same validation
            // applied to external arguments.
            get => (ICustomObjectOcc) Unwrap("this", (ICustomObject) this);
        }

        #region Type mapping methods

        internal static ICustomObject Wrap(OblaLio.ICustomObject subject)
        {
            // Casts to IEvaluation to reach the base lookup; the result must implement
            // ICustomObject or the cast throws.
            return (ICustomObject) DocObjectGeneral.Wrap((IEvaluation) subject);
        }

        internal static IList<ICustomObject> Wrap(IList<OblaLio.ICustomObject> subjects)
        {
            return Collections.CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.ICustomObject Unwrap(string argName, ICustomObject wrapper)
        {
            return (OblaLio.ICustomObject) DocObjectGeneral.Unwrap(argName, (IDocObject) wrapper);
        }

        #endregion

        public new Moniker<ICustomObject> Moniker
        {
            // Built from the occurrence subject, so the moniker names this occurrence, not the
            // master.
            get => Moniker<ICustomObject>.GetMoniker(Subject);
        }

        public new ICustomObject Original
        {
            get => (ICustomObject) base.Original;
        }

        public new CustomObject Master
        {
            get => (CustomObject) base.Master;
        }

        public new ICustomObject GetOccurrence(IList<Instance> instancePath)
        {
            return (ICustomObject) base.GetOccurrence(instancePath);
        }

        public new ICustomObject GetOccurrence(Instance instance)
        {
            return (ICustomObject) base.GetOccurrence(instance);
        }

        public new ICustomObject GetOccurrence(IDocObject companionOcc)
        {
            return (ICustomObject) base.GetOccurrence(companionOcc);
        }

        public new ICustomObjectParent Parent
        {
            // The cast assumes the base parent of a custom object implements ICustomObjectParent.
            get => (ICustomObjectParent) base.Parent;
        }

        public string Type
        {
            // Read under Read access from any thread, like the other queries in this class.
            get => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => ((OblaLio.ICustomObject) Subject).Type);
        }

        IHasLayer IHasVisibility.Master
        {
            // Layer data for visibility comes from the master object.
            get => Master;
        }

        /// <summary>
        /// Returns null when visibility is not set explicitly for the context, as opposed to
        /// IsVisible, which always returns a definite result.
        /// </summary>
        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => VisibilityHelper.GetVisible(Subject, context));
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            // The only member here that uses Write access, because it changes the document;
            // passing null for visible is forwarded to the helper unchanged.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
                () => { VisibilityHelper.SetVisible(Subject, context, visible); });
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => VisibilityHelper.IsVisible(Subject, context));
        }

        #endregion

        #region Creator

        /// <summary>
        /// Registers this creator for ICustomObjectOcc subjects so wrapping an occurrence yields
        /// this class.
        /// </summary>
        [Extension(typeof(ICustomObjectOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new CustomObjectGeneral((ICustomObjectOcc) subject);
            }
        }

        #endregion for Creator
    }
}
