using System.Collections.Generic;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Master extrusion form. It is its own Master and has no Original.
    /// </summary>
    public class ExtrusionForm : SheetMetalForm, IExtrusionForm
    {
        internal ExtrusionForm(OblaLio.SheetMetal.ISheetMetalForm subject) : base(subject) { }
        /// <summary>
        /// Every use goes through the base Unwrap argument check under the name "this".
        /// </summary>
        private OblaLio.SheetMetal.ISheetMetalForm Subject { get { return Unwrap("this", this); } }
        internal static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, ExtrusionForm wrapper) { return SheetMetalForm.Unwrap(argName, wrapper); }
        /// <summary>Gets a moniker that can be used to identify this object.</summary>
        public Moniker<ExtrusionForm> Moniker { get { return Moniker<ExtrusionForm>.GetMoniker(Subject); } }
        /// <inheritdoc/>
        Moniker<IExtrusionForm> IExtrusionForm.Moniker { get { return Moniker<IExtrusionForm>.GetMoniker(Subject); } }
        /// <inheritdoc/>
        ExtrusionForm IExtrusionForm.Master { get { return this; } }
        /// <inheritdoc/>
        IExtrusionForm IExtrusionForm.Original { get { return null; } }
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
        #region remote static
        /// <summary>
        /// Created lazily on first use with no lock. A race may create more than one proxy, and the
        /// last one written is kept.
        /// </summary>
        private static ExtrusionFormStatic factory;
        private static ExtrusionFormStatic Static
        {
            get
            {
                // Remoting proxy. Creation runs where the document lives.
                return factory ?? (factory = global::OblaLio.Api.V23.SingleCall.Create<ExtrusionFormStatic>());
            }
        }
        #endregion
        #region statics
        /// <summary>
        /// Creates a new <see cref="ExtrusionForm"/>.
        /// </summary>
        /// <param name="substrate">The base face of the form.</param>
        /// <param name="profile">The profile that defines the shape of the boss.</param>
        /// <param name="height">The height of the form.</param>
        /// <returns>An <see cref="ExtrusionForm"/> with the given parameters.</returns>
        /// <exception cref="OperationFailedException"/>
        /// <exception cref="SubstrateNotRelevantException"/>
        /// <exception cref="ProfileNotRelevantException"/>
        public static ExtrusionForm Create(DesignFace substrate, Profile profile, double height)
        {
            // Checks and threading happen in ExtrusionFormStatic.
            return Static.Create(substrate, profile, height);
        }
        /// <inheritdoc cref="SheetMetalForm.Copy(DesignFace, Frame)"/>
        public new ExtrusionForm Copy(DesignFace substrate, Frame frame)
        {
            // A copy rebuilds the form from this form's profile, moved to the target frame, at the
            // current height. It adds a new form rather than cloning.
            return Create(substrate, GetTransToFrame(frame) * Profile, Height);
        }
        /// <inheritdoc/>
        protected override SheetMetalForm DoCopy(DesignFace substrate, Frame frame)
        {
            // Lets the base Copy reach the type-specific rebuild above.
            return Copy(substrate, frame);
        }
        #endregion
        #region properties
        /// <inheritdoc/>
        public double Height { get { return Result<double>(Access.Read, UseThread.Any, delegate { return FormHelper.GetLengthParameter(SheetMetalFormParameterType.Height, Subject); }); } }
        #endregion
        #region nested class
        /// <summary>
        /// Registers this Creator for master subjects. Wrap relies on it for the cast to
        /// ExtrusionForm.
        /// </summary>
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject) { return new ExtrusionForm((OblaLio.SheetMetal.ISheetMetalForm)subject); }
        }
        #endregion
    } // (end type)

}// namespace OblaLio.Api.V23
