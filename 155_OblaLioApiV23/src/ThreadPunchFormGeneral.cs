namespace OblaLio.Api.V23 {
    using System.Collections.Generic;
    using System.Linq;
    using Debug = System.Diagnostics.Debug;
    using OblaLio.Api.V23.Extensibility;
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Api.V23.Modeler;
    using OblaLio.Collections;
    using OblaLio.Api.V23;
    using OblaLio.Api.V20.Scripting;

    /// <summary>
    /// Wrapper for a thread punch seen through a component occurrence. Its data is read from the
    /// master form.
    /// </summary>
    internal class ThreadPunchFormGeneral : SheetMetalFormGeneral, IThreadPunchForm, ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {

        #region Internal
        internal new OblaLio.SheetMetal.ISheetMetalFormOcc RawSubject
        {
            get
            {
                return (OblaLio.SheetMetal.ISheetMetalFormOcc) base.RawSubject;
            }
        }
        #endregion

        #region Wrapper
        internal ThreadPunchFormGeneral(OblaLio.SheetMetal.ISheetMetalFormOcc subject) : base(subject)
        {
        }

        private new OblaLio.SheetMetal.ISheetMetalFormOcc Subject
        {
            get
            {
                // The cast depends on the constructor only accepting ISheetMetalFormOcc subjects.
                return (OblaLio.SheetMetal.ISheetMetalFormOcc)Unwrap("this", this);
            }
        }
        #endregion

        #region Wrap/Unwrap overloads
        internal new static IThreadPunchForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
        {
            // Throws InvalidCastException if the wrapper made for the subject is not a thread
            // punch.
            return (IThreadPunchForm)SheetMetalFormGeneral.Wrap(subject);
        }

        internal new static ICollection<IThreadPunchForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal new static IList<IThreadPunchForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal new static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, IThreadPunchForm wrapper)
        {
            return SheetMetalFormGeneral.Unwrap(argName, wrapper);
        }

        internal static new ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, ICollection<IThreadPunchForm> wrappers)
        {
            return wrappers.ToArray((IThreadPunchForm wrapper) => Unwrap(argName, wrapper));
        }

        internal static new IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, IList<IThreadPunchForm> wrappers)
        {
            return wrappers.ToArray((IThreadPunchForm wrapper) => Unwrap(argName, wrapper));
        }
        #endregion

        public new Moniker<IThreadPunchForm> Moniker
        {
            get
            {
                return Moniker<IThreadPunchForm>.GetMoniker(Subject);
            }
        }

        public new IThreadPunchForm Original
        {
            get
            {
                // Gives the form this occurrence comes from, typed as a thread punch.
                return (IThreadPunchForm)base.Original;
            }
        }

        public new ThreadPunchForm Master
        {
            get
            {
                // The cast assumes the master of a thread punch occurrence is always wrapped as a
                // ThreadPunchForm.
                return (ThreadPunchForm)base.Master;
            }
        }

        public new IThreadPunchForm GetOccurrence(IList<Instance> instancePath)
        {
            return (IThreadPunchForm)base.GetOccurrence(instancePath);
        }

        public new IThreadPunchForm GetOccurrence(Instance instance)
        {
            return (IThreadPunchForm)base.GetOccurrence(instance);
        }

        public new IThreadPunchForm GetOccurrence(IDocObject companionOcc)
        {
            return (IThreadPunchForm)base.GetOccurrence(companionOcc);
        }

        #region Copy
        /// <summary>Create a copy of this thread punch form.</summary>
        /// <param name="substrate">Face on which the thread punch is copied.
        /// The substrate must lie in the same layer plane as the thread punch.</param>
        /// <param name="frame">Frame of the copied thread punch.</param>
        public new IThreadPunchForm Copy(IDesignFace substrate, Frame frame)
        {
            // The copy is made through the base class, which ends up in the master's DoCopy.
            return (IThreadPunchForm)base.Copy(substrate, frame);
        }
        #endregion

        public string ThreadSize
        {
            get
            {
                // The thread size is not stored per occurrence. Every occurrence reports its
                // master's value.
                return Master.ThreadSize;
            }
        }

        #region Methods

        /// <summary>
        /// Registered for ISheetMetalFormOcc, so occurrences get this wrapper while master forms
        /// get ThreadPunchForm.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalFormOcc))]
        new internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new ThreadPunchFormGeneral((OblaLio.SheetMetal.ISheetMetalFormOcc)subject);
            }
        }
        #endregion
    }
}
