using System.Collections.Generic;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19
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
        /// The cast works only when the registered Creator built a CustomForm for this subject. A
        /// form of another type would throw InvalidCastException here.
        /// </summary>
        internal static CustomForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject) { return (CustomForm)SheetMetalForm.Wrap(subject); }
        /// <summary>
        /// Converts each element with the single-subject Wrap, so an empty collection gives an
        /// empty array.
        /// </summary>
        internal static ICollection<CustomForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects) { return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap); }
        internal static IList<CustomForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects) { return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap); }
        /// <summary>
        /// The argName is passed on so that a failure names the caller's parameter, not this
        /// helper.
        /// </summary>
        internal static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, CustomForm wrapper) { return SheetMetalForm.Unwrap(argName, wrapper); }
        /// <summary>
        /// Each wrapper is unwrapped under the same argName, so a failure does not tell which
        /// element was bad.
        /// </summary>
        internal static ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, ICollection<CustomForm> wrappers) { return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }
        internal static IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, IList<CustomForm> wrappers) { return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }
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
        /// <summary>
        /// Created lazily on first use. There is no lock, so concurrent first calls may each create
        /// a proxy, and the last one written is kept.
        /// </summary>
        private static CustomFormStatic factory;
        private static CustomFormStatic Static
		{
			get
			{
                // SingleCall hands back a remoting proxy, so Create runs on the side that owns the
                // document.
                return factory ?? (factory = global::OblaLio.Api.V19.SingleCall.Create<CustomFormStatic>());
			}
		}
        #endregion
        #region statics
        /// <summary>
        /// Creates a new <see cref="CustomForm"/> with the given substrate, profile, vents, height, and options.
        /// </summary>
        /// <param name="substrate">The base face of the form.</param>
        /// <param name="profile">The profile that defines the shape of the boss.</param>
        /// <param name="vents">Contains the indexes of profile curves that indicate vents to be cut into the new form.</param>
        /// <param name="height">The height of the form.</param>
        /// <param name="options">The options for this custom form.</param>
        /// <returns>A custom form with the given parameters.</returns>
        /// <exception cref="OperationFailedException"/>
        /// <exception cref="SubstrateNotRelevantException"/>
        /// <exception cref="ProfileNotRelevantException"/>
        public static CustomForm Create(DesignFace substrate, Profile profile, ICollection<int> vents, double height, CustomFormOptions options)
        {
            // Argument checks and the threading happen in CustomFormStatic. This method only
            // forwards the call.
            return Static.Create(substrate, profile, vents, height, options);
        }
        /// <inheritdoc cref="Create(DesignFace, Profile, ICollection{int}, double, CustomFormOptions)" />
        public static ICustomForm Create(IDesignFace substrate, Profile profile, ICollection<int> vents, double height, CustomFormOptions options)
        {
            // The interface overload accepts a face occurrence and returns the matching occurrence
            // of the new form.
            return Static.Create(substrate, profile, vents, height, options);
        }
        /// <inheritdoc />
        ICustomForm ICustomForm.Copy(IDesignFace substrate, Frame frame)
        {
            // The cast throws InvalidCastException if the caller passes a face occurrence that is
            // not a DesignFace.
            return Copy((DesignFace)substrate, frame);
        }
        /// <inheritdoc cref="SheetMetalForm.Copy(DesignFace, Frame)"/>
        public new CustomForm Copy(DesignFace substrate, Frame frame)
        {
            // DoCopy is overridden per form type, so the result is cast back to the concrete type.
            return (CustomForm)DoCopy(substrate, frame);
        }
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

}// namespace OblaLio.Api.V19
