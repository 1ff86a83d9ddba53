using System.Collections.Generic;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Wraps a master sheet-metal form made as a custom form. It is its own Master and has no
    /// Original, so occurrence lookups start from this object.
    /// </summary>
    public class CustomForm : SheetMetalForm, ICustomForm
    {
        /// <summary>
        /// Construction goes through Wrap or the Creator below, never directly from API callers.
        /// </summary>
        internal CustomForm(OblaLio.SheetMetal.ISheetMetalForm subject) : base(subject) { }
        /// <summary>
        /// Unwrap goes through the base class, so each access to Subject is routed through the
        /// shared argument check under the name "this".
        /// </summary>
        private OblaLio.SheetMetal.ISheetMetalForm Subject { get { return Unwrap("this", this); } }
        /// <summary>
        /// The argName is passed on so that a failure names the caller's parameter, not this
        /// helper.
        /// </summary>
        internal static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, CustomForm wrapper) { return SheetMetalForm.Unwrap(argName, wrapper); }
        /// <summary>Gets a moniker that can be used to identify this object.</summary>
        public Moniker<CustomForm> Moniker { get { return Moniker<CustomForm>.GetMoniker(Subject); } }
        /// <inheritdoc/>
        Moniker<ICustomForm> ICustomForm.Moniker { get { return Moniker<ICustomForm>.GetMoniker(Subject); } }
        /// <inheritdoc/>
        CustomForm ICustomForm.Master { get { return this; } }
        /// <inheritdoc/>
        ICustomForm ICustomForm.Original { get { return null; } }
        /// <summary>Gets the occurrence of this object from the given path of occurrences and instances, if it exists.</summary>
        /// <param name="instancePath">A path of occurrences and instances that fully defines an occurrence of this object.
        ///  The path begins at the root component and traces a path to this object, even if the object is not a member of
        /// the root component.  The path does not include this object.
        ///  The objects in the path alternate between occurrences and instances, beginning with the occurrence of the root
        /// component.</param>
        /// <returns>The occurrence of this object from the given path, or null if there is none.</returns>
        public new ICustomForm GetOccurrence(IList<Instance> instancePath) { return (ICustomForm)base.GetOccurrence(instancePath); }
        /// <summary>Gets the occurrence of this docobject from the given instance.</summary>
        /// <param name="instance">An occurrence or instance that fully defines an occurrence of this docobject.
        ///  The object is either an instance that defines an occurrence of this docobject from the
        /// root component, or an occurrence that is an occurrence of this docobject.
        ///  If the object is an instance, it may come from any document.
        /// </param>
        /// <returns>The occurrence of this object from the given instance, or null if there is none.</returns>
        public new ICustomForm GetOccurrence(Instance instance) { return (ICustomForm)base.GetOccurrence(instance); }
        /// <summary>Gets the occurrence of this object that shares the same root component as the given occurrence.</summary>
        /// <param name="companionOcc">An occurrence that shares the same root component as the result if there is a result.</param>
        /// <returns>The occurrence of this object that shares the same root component as the given occurrence, or null if
        /// there is none.</returns>
        public new ICustomForm GetOccurrence(IDocObject companionOcc) { return (ICustomForm)base.GetOccurrence(companionOcc); }

        #region remote static
        #endregion
        #region statics
        #endregion
        #region nested class
        /// <summary>
        /// Registers this Creator for master ISheetMetalForm subjects. Wrap builds CustomForm
        /// wrappers through it.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// The subject is cast without a check. Any IEvaluation that is not an ISheetMetalForm
            /// throws InvalidCastException here.
            /// </summary>
            public override IDocObject CreateWrapper(IEvaluation subject) { return new CustomForm((OblaLio.SheetMetal.ISheetMetalForm)subject); }
        }
        #endregion
    } // (end type)

}// namespace OblaLio.Api.V23
