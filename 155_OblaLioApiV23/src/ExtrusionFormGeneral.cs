using OblaLio.SheetMetal;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using ISheetMetalFormOcc = OblaLio.SheetMetal.ISheetMetalFormOcc;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Occurrence wrapper for extrusion forms. Dimension values come from Master, so every
    /// occurrence reports the master's values.
    /// </summary>
    internal class ExtrusionFormGeneral : SheetMetalFormGeneral, IExtrusionForm
    {
        /// <summary>
        /// Hides the base property with the same type so that callers in this assembly can reach
        /// the raw occurrence.
        /// </summary>
        internal OblaLio.SheetMetal.ISheetMetalFormOcc RawSubject { get { return (OblaLio.SheetMetal.ISheetMetalFormOcc) base.RawSubject; } }
        internal ExtrusionFormGeneral(OblaLio.SheetMetal.ISheetMetalFormOcc subject) : base(subject) { }
        /// <summary>
        /// The cast relies on the Creator having been given an ISheetMetalFormOcc subject.
        /// </summary>
        private OblaLio.SheetMetal.ISheetMetalFormOcc Subject { get { return (OblaLio.SheetMetal.ISheetMetalFormOcc)Unwrap("this", this); } }
        /// <summary>
        /// The cast fails if the subject was registered as a different form kind.
        /// </summary>
        internal static IExtrusionForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject) { return (IExtrusionForm)SheetMetalFormGeneral.Wrap(subject); }
        internal static ICollection<IExtrusionForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects) { return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap); }
        internal static IList<IExtrusionForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects) { return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap); }
        /// <summary>
        /// Occurrence wrappers unwrap through the general base, which accepts any IExtrusionForm
        /// implementation.
        /// </summary>
        internal static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, IExtrusionForm wrapper) { return SheetMetalFormGeneral.Unwrap(argName, wrapper); }
        internal static ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, ICollection<IExtrusionForm> wrappers) { return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }
        internal static IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, IList<IExtrusionForm> wrappers) { return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }
        
        /// <summary>Gets a moniker that can be used to identify this object.</summary>
        public Moniker<IExtrusionForm> Moniker { get { return Moniker<IExtrusionForm>.GetMoniker(Subject); } }        
        /// <inheritdoc/>
        public new IExtrusionForm Original { get { return (IExtrusionForm)base.Original; } }
        /// <inheritdoc/>
        public new ExtrusionForm Master { get { return (ExtrusionForm)base.Master; } }
        /// <summary>Gets the occurrence of this object from the given path of occurrences and instances, if it exists.</summary>
        /// <param name="instancePath">A path of occurrences and instances that fully defines an occurrence of this object.
        ///  The path begins at the root component and traces a path to this object, even if the object is not a member of
        /// the root component.  The path does not include this object.
        ///  The objects in the path alternate between occurrences and instances, beginning with the occurrence of the root
        /// component.</param>
        /// <returns>The occurrence of this object from the given path, or null if there is none.</returns>
        public new IExtrusionForm GetOccurrence(IList<Instance> instancePath) { return (IExtrusionForm)base.GetOccurrence(instancePath); }
        /// <summary>Gets the occurrence of this docobject from the given instance.</summary>
        /// <param name="instance">An occurrence or instance that fully defines an occurrence of this docobject.
        ///  The object is either an instance that defines an occurrence of this docobject from the
        /// root component, or an occurrence that is an occurrence of this docobject.
        ///  If the object is an instance, it may come from any document.
        /// </param>
        /// <returns>The occurrence of this object from the given instance, or null if there is none.</returns>
        public new IExtrusionForm GetOccurrence(Instance instance) { return (IExtrusionForm)base.GetOccurrence(instance); }
        /// <summary>Gets the occurrence of this object that shares the same root component as the given occurrence.</summary>
        /// <param name="companionOcc">An occurrence that shares the same root component as the result if there is a result.</param>
        /// <returns>The occurrence of this object that shares the same root component as the given occurrence, or null if
        /// there is none.</returns>
        public new IExtrusionForm GetOccurrence(IDocObject companionOcc) { return (IExtrusionForm)base.GetOccurrence(companionOcc); }
        /// <inheritdoc cref="OblaLio.Api.V23.IExtrusionForm.Copy(IDesignFace, Frame)"/>
        public new IExtrusionForm Copy(IDesignFace substrate, Frame frame) { return (IExtrusionForm)base.Copy(substrate, frame); }
        /// <inheritdoc/>
        public double Height { get { return Master.Height; } }
        #region nested class
        /// <summary>
        /// Registers this Creator for occurrence subjects. Master subjects go to ExtrusionForm
        /// instead.
        /// </summary>
        [Extension(typeof(ISheetMetalFormOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// The subject is cast without a check. Any IEvaluation that is not an occurrence
            /// throws InvalidCastException.
            /// </summary>
            public override IDocObject CreateWrapper(IEvaluation subject) { return new ExtrusionFormGeneral((ISheetMetalFormOcc)subject); }
        }
        #endregion
    } // (end type)

}// namespace OblaLio.Api.V23
