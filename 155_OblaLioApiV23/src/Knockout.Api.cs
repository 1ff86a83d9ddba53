using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V20.Scripting;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Frame = OblaLio.Api.V23.Geometry.Frame;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// This is the occurrence-side wrapper. Master and Original come from the base occurrence,
    /// unlike KnockoutForm, which is its own master.
    /// </summary>
    class KnockoutFormGeneral : SheetMetalFormGeneral, IKnockoutForm
    {
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Validated by the creator.")]
        internal KnockoutFormGeneral(OblaLio.SheetMetal.ISheetMetalFormOcc subject)
            : base(subject)
        { } //KnockoutFormGeneral
        /// <summary>
        /// The cast to the interface picks the IKnockoutForm overload of Unwrap; the result is cast
        /// back to the occurrence type.
        /// </summary>
        OblaLio.SheetMetal.ISheetMetalFormOcc Subject => (OblaLio.SheetMetal.ISheetMetalFormOcc)Unwrap("this", (IKnockoutForm)this);

        #region Wrapper Conversion

        internal new static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, IKnockoutForm wrapper) =>
           SheetMetalFormGeneral.Unwrap(argName, (ISheetMetalForm)wrapper);

        #endregion

        /// <inheritdoc/>
        public Moniker<IKnockoutForm> Moniker => Moniker<IKnockoutForm>.GetMoniker(Subject);

        /// <inheritdoc/>
        public new IKnockoutForm Original => (IKnockoutForm)base.Original;

        /// <inheritdoc/>
        public new KnockoutForm Master => (KnockoutForm)base.Master;

        /// <inheritdoc/>
        public new IKnockoutForm GetOccurrence(IList<Instance> instancePath) =>
            (IKnockoutForm)base.GetOccurrence(instancePath);

        /// <inheritdoc/>
        public new IKnockoutForm GetOccurrence(Instance instance) =>
           (IKnockoutForm)base.GetOccurrence(instance);

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Message is confusing.")]
        public new IKnockoutForm GetOccurrence(IDocObject companionOcc) =>
            (IKnockoutForm)base.GetOccurrence(companionOcc);

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Quite linked.")]
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalFormOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject) =>
                new KnockoutFormGeneral((OblaLio.SheetMetal.ISheetMetalFormOcc)subject);
        }
    } //KnockoutFormGeneral

    /// <summary>
    /// A wrapper object that provides an API to a knockout form.
    /// </summary>
    public class KnockoutForm : SheetMetalForm, IKnockoutForm
    {
        static KnockoutFormStatic factory;

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Validated by the creator.")]
        internal KnockoutForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        { } //KnockoutForm

        OblaLio.SheetMetal.ISheetMetalForm Subject => Unwrap("this", this);

        #region Wrapper Conversion

        internal static KnockoutForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject) =>
           (KnockoutForm)SheetMetalForm.Wrap(subject);

        internal static ICollection<KnockoutForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects) =>
            subjects.ToArray(Wrap);

        internal static IList<KnockoutForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects) =>
            subjects.ToArray(Wrap);

        internal new static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, KnockoutForm wrapper) =>
           SheetMetalForm.Unwrap(argName, (SheetMetalForm)wrapper);

        #endregion

        /// <inheritdoc/>
        public new Moniker<KnockoutForm> Moniker => Moniker<KnockoutForm>.GetMoniker(Subject);

        #region IKnockoutForm Members

        Moniker<IKnockoutForm> IKnockoutForm.Moniker => Moniker<IKnockoutForm>.GetMoniker(Subject);

        KnockoutForm IKnockoutForm.Master => this;

        IKnockoutForm IKnockoutForm.Original => null;

        #endregion

        /// <inheritdoc cref="Occurrence.GetOccurrence(IList{Instance})"/>
        public new IKnockoutForm GetOccurrence(IList<Instance> instancePath) =>
            (IKnockoutForm)base.GetOccurrence(instancePath);

        /// <inheritdoc cref="Occurrence.GetOccurrence(Instance)"/>
        public new IKnockoutForm GetOccurrence(Instance instance) =>
            (IKnockoutForm)base.GetOccurrence(instance);

        /// <inheritdoc cref="Occurrence.GetOccurrence(IDocObject)"/>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Message is confusing.")]
        public new IKnockoutForm GetOccurrence(IDocObject companionOcc) =>
            (IKnockoutForm)base.GetOccurrence(companionOcc);

        #region Static Creation Methods

        static KnockoutFormStatic Static => factory ?? (factory = SingleCall.Create<KnockoutFormStatic>());

        /// <summary>
        /// Creates an knockout form.
        /// </summary>
        /// <param name="substrate">The face to remove.</param>
        /// <param name="profile">The profile boundary of the knockout form.</param>
        /// <returns>The form.</returns>
        /// <exception cref="InvalidOperationException">If substrate is not owned by a OblaLio design part.</exception>
        /// <exception cref="ObjectIsDeletedException">If the profile or substrate are deleted.</exception>
        public static KnockoutForm Create(DesignFace substrate, Profile profile) =>
            Static.Create(substrate, profile);

        #endregion
        #region Copying

        /// <summary>
        /// Moves the surviving face to the other substrate and returns the new knockout form.
        /// </summary>
        /// <param name="substrate">The substrate face to move to.</param>
        /// <param name="frame">Frame to move along.</param>
        /// <returns>Copy of the knockout form.</returns>
        public new KnockoutForm Copy(DesignFace substrate, Frame frame) =>
            Create(substrate, GetTransToFrame(frame) * Profile);

        /// <inheritdoc/>
        protected override SheetMetalForm DoCopy(DesignFace substrate, Frame frame) =>
            Copy(substrate, frame);
        #endregion

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Quite linked.")]
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject) =>
                new KnockoutForm((OblaLio.SheetMetal.ISheetMetalForm)subject);
        }
    } //KnockoutForm

    /// <summary>
    /// Provides constructors for the KnockoutForm object.
    /// </summary>
    class KnockoutFormStatic : RemoteStatic
    {
        /// <inheritdoc cref="KnockoutForm.Create(DesignFace,Profile)"/>
        /// <param name="profile">The profile.</param>
        public KnockoutForm Create(DesignFace substrate, Profile profile)
        {
            Argument.ObjectIsNotNull(nameof(substrate), substrate);
            Argument.ObjectIsNotNull(nameof(profile), profile);

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
            {
                if (FormHelper.GetInternalType(profile) == SheetMetalFormShape.PatternTemplate)
                {
                    var nominalSubstrate = DesignFace.Unwrap(nameof(substrate), substrate);
                    if (!FormHelper.TryGetFrameAndCurvesFromProfile(nominalSubstrate, profile, out var frame, out var curves))
                    {
                        throw Error.UnexpectedCase("Unable to extract information from the profile.");
                    }

                    var interactionWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                    var context = interactionWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>();

                    var trimmedCurves = new Dictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.TrimmedCurveType>(curves.Count);
                    foreach (var curve in curves)
                    {
                        trimmedCurves[curve] = OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.TrimmedCurveType.CoPlanarInwards;
                    }

                    // A knockout cuts through the sheet, so the emboss options are built from the
                    // sheet thickness. If the thickness cannot be read, creation stops here.
                    if (!FormHelper.TryGetThickness(nominalSubstrate, out var thickness))
                    {
                        throw Error.UnexpectedCase("Could not get sheet metal thickness");
                    }

                    var embossOptions = OblaLio.Commands.SheetMetal.CreateFormCommandBase.CreateKnockoutOptions(thickness);

                    if (!OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.Emboss(interactionWindow, context, nominalSubstrate, trimmedCurves, embossOptions, out var newFaces))
                    {
                        throw Error.OperationFailed;
                    }

                    // Success with no new faces counts as failure too, since no form object can be
                    // built from nothing.
                    if (newFaces.Count == 0)
                    {
                        throw Error.OperationFailed;
                    }

                    // A knockout stores no parameters, so the form object gets an empty
                    // dictionary.
                    return KnockoutForm.Wrap(SheetMetalFormHelper.CreateTypedFormObject(SheetMetalFormType.KnockOut, OblaLio.Collections.EmptyDictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue>.Default, frame, newFaces));
                }
                // The plain path passes null options, because a knockout has no parameters.
                return KnockoutForm.Wrap(FormHelper.CreateForm(SheetMetalFormType.KnockOut, substrate, profile, null));
            });
        }

        #region IKnockoutForm Creator

        /// <inheritdoc cref="KnockoutForm.Create(IDesignFace,Profile)"/>
        public IKnockoutForm Create(IDesignFace substrate, Profile profile)
        {
            Argument.ObjectIsNotNull(nameof(substrate), substrate);
            Argument.ObjectIsNotNull(nameof(profile), profile);

            var parent = substrate.Parent;
            // The profile is carried into master space, the form is created on the master face,
            // and then mapped back to the occurrence under the original parent. That occurrence
            // can be null.
            return Create(substrate.Master, substrate.TransformToMaster * profile)
                .GetOccurrence(parent);
        } //Create

        #endregion
    } //KnockoutFormStatic
}
