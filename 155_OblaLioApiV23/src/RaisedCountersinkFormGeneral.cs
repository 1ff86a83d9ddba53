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
    /// Wrapper for a raised countersink seen through a component occurrence. Its Height comes from
    /// the master form.
    /// </summary>
    internal class RaisedCountersinkFormGeneral : SheetMetalFormGeneral, IRaisedCountersinkForm, ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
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
        internal RaisedCountersinkFormGeneral(OblaLio.SheetMetal.ISheetMetalFormOcc subject) : base(subject)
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
        internal new static IRaisedCountersinkForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
        {
            // Throws InvalidCastException if the wrapper made for the subject is not a raised
            // countersink.
            return (IRaisedCountersinkForm)SheetMetalFormGeneral.Wrap(subject);
        }

        internal new static ICollection<IRaisedCountersinkForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal new static IList<IRaisedCountersinkForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal new static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, IRaisedCountersinkForm wrapper)
        {
            return SheetMetalFormGeneral.Unwrap(argName, wrapper);
        }

        internal static new ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, ICollection<IRaisedCountersinkForm> wrappers)
        {
            return wrappers.ToArray((IRaisedCountersinkForm wrapper) => Unwrap(argName, wrapper));
        }

        internal static new IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, IList<IRaisedCountersinkForm> wrappers)
        {
            return wrappers.ToArray((IRaisedCountersinkForm wrapper) => Unwrap(argName, wrapper));
        }
        #endregion

        public new Moniker<IRaisedCountersinkForm> Moniker
        {
            get
            {
                return Moniker<IRaisedCountersinkForm>.GetMoniker(Subject);
            }
        }

        public new IRaisedCountersinkForm Original
        {
            get
            {
                // Gives the form this occurrence comes from, typed as a raised countersink.
                return (IRaisedCountersinkForm)base.Original;
            }
        }

        public new RaisedCountersinkForm Master
        {
            get
            {
                // The cast assumes the master of this occurrence is always wrapped as a
                // RaisedCountersinkForm.
                return (RaisedCountersinkForm)base.Master;
            }
        }

        public new IRaisedCountersinkForm GetOccurrence(IList<Instance> instancePath)
        {
            return (IRaisedCountersinkForm)base.GetOccurrence(instancePath);
        }

        public new IRaisedCountersinkForm GetOccurrence(Instance instance)
        {
            return (IRaisedCountersinkForm)base.GetOccurrence(instance);
        }

        public new IRaisedCountersinkForm GetOccurrence(IDocObject companionOcc)
        {
            return (IRaisedCountersinkForm)base.GetOccurrence(companionOcc);
        }

        #region Copy
        /// <summary>Create a copy of this Raised Countersink form.</summary>
        /// <param name="substrate">Face on which the Raised Countersink is copied.
        /// The substrate must lie in the same layer plane as the Raised Countersink.</param>
        /// <param name="frame">Frame of the copied Raised Countersink.</param>
        public new IRaisedCountersinkForm Copy(IDesignFace substrate, Frame frame)
        {
            // The copy is made through the base class, which ends up in the master form's copy.
            return (IRaisedCountersinkForm)base.Copy(substrate, frame);
        }
        #endregion

        public double Height
        {
            get
            {
                // The value is the master's Height. It is not scaled or transformed for this
                // occurrence.
                return Master.Height;
            }
        }

        #region Methods

        /// <summary>
        /// Registered for ISheetMetalFormOcc, so raised countersink occurrences get this wrapper.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalFormOcc))]
        new internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new RaisedCountersinkFormGeneral((OblaLio.SheetMetal.ISheetMetalFormOcc)subject);
            }
        }
        #endregion
    }
}
