using OblaLio.Api.V19.Geometry;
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
using Frame = OblaLio.Api.V19.Geometry.Frame;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// A wrapper object that provides an API to a cup form.
    /// </summary>
    public class CupForm : SheetMetalForm, ICupForm
    {
        /// <summary>
        /// Filled lazily by Static; stays null until the first create call.
        /// </summary>
        static CupFormStatic factory;

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Validated by the creator.")]
        internal CupForm(OblaLio.SheetMetal.ISheetMetalForm subject)
            : base(subject)
        { } //CupForm

        /// <summary>
        /// Unwrapping under the name "this" makes a deleted or invalid subject report itself as the
        /// object the call was made on.
        /// </summary>
        OblaLio.SheetMetal.ISheetMetalForm Subject => Unwrap("this", this);

        #region Wrapper Conversion

        internal static CupForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject) =>
           (CupForm)SheetMetalForm.Wrap(subject);

        internal static ICollection<CupForm> Wrap(ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects) =>
            subjects.ToArray(Wrap);

        internal static IList<CupForm> Wrap(IList<OblaLio.SheetMetal.ISheetMetalForm> subjects) =>
            subjects.ToArray(Wrap);

        internal new static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, CupForm wrapper) =>
           SheetMetalForm.Unwrap(argName, (SheetMetalForm)wrapper);

        internal static ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, ICollection<CupForm> wrappers) =>
            wrappers.ToArray(wrapper => Unwrap(argName, wrapper));

        internal static IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, IList<CupForm> wrappers) =>
            wrappers.ToArray(wrapper => Unwrap(argName, wrapper));

        #endregion

        /// <summary>
        /// A <see cref="Moniker&lt;T&gt;"/> that can be used to locate this object after a history playback.
        /// </summary>
        public new Moniker<CupForm> Moniker => Moniker<CupForm>.GetMoniker(Subject);

        #region ICupForm Members

        /// <summary>
        /// The explicit interface members say this wrapper is itself a master: Master is the object
        /// itself and Original is null, unlike the occurrence wrapper.
        /// </summary>
        Moniker<ICupForm> ICupForm.Moniker => Moniker<ICupForm>.GetMoniker(Subject);

        CupForm ICupForm.Master => this;

        ICupForm ICupForm.Original => null;

        #endregion

        /// <summary>
        /// The instance we know about matching the specified path from the design component root to a 
        /// ICupForm.
        /// </summary>
        /// <param name="instancePath">A sequence of component instances, from the root to the component
        /// we want to find the instance relative to.</param>
        /// <returns>The part instance, or null if the instance isn't found</returns>
        public new ICupForm GetOccurrence(IList<Instance> instancePath) =>
            (ICupForm)base.GetOccurrence(instancePath);

        /// <summary>
        /// Gets an instance of this ICupForm with respect to a particular component instance, or
        /// null if there isn't an instance relative to that component instance.  For example, each
        /// instance of a component can contain different instances of an ICupForm.  This method can
        /// be used to find the instance of this ICupForm that is visible in the specified instance of a
        /// particular component.
        /// </summary>
        /// <param name="instance">
        /// The instance of the component relative to which you want to find the instance of the
        /// ICupForm.  Must be an instance of the component containing this ICupForm.  This parameter can
        /// be a null reference, indicating that you want to find the instance of this ICupForm
        /// relative to the root component instance.
        /// </param>
        /// <returns>The instance of the ICupForm, or null if the ICupForm isn't available in that instance.</returns>
        public new ICupForm GetOccurrence(Instance instance) =>
            (ICupForm)base.GetOccurrence(instance);

        /// <summary>
        /// Gets an instance of this ICupForm with respect to the parent component instance of the
        /// specified IDocObject, or null if there isn't an instance relative to that
        /// component instance.  For example, each instance of a component can contain different
        /// instances of an IDesignBody.  This method can be used to find the instance of this
        /// ICupForm that is visible in the specified instance of a particular component.
        /// </summary>
        /// <param name="companionOcc">
        /// A IDocObject that was acquired relative to the parent component instance we
        /// desire.  Mustn't be a null reference.
        /// </param>
        /// <returns>The instance of the ICupForm, or null if the ICupForm isn't available in that instance.</returns>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Message is confusing.")]
        public new ICupForm GetOccurrence(IDocObject companionOcc) =>
            (ICupForm)base.GetOccurrence(companionOcc);

        #region Static Creation Methods

        /// <summary>
        /// The factory is made on first use and kept for the life of the class. The check and
        /// assignment are not locked, so two first calls at once may each create one.
        /// </summary>
        static CupFormStatic Static => factory ?? (factory = SingleCall.Create<CupFormStatic>());

        /// <summary>
        /// Creates an cup form.
        /// </summary>
        /// <param name="substrate">The face to cup out.</param>
        /// <param name="profile">The profile to use to create the cup.</param>
        /// <param name="height">Height above the sheet metal sheet.</param>
        /// <param name="taperAngle">Angle of the taper along the z-axis.</param>
        /// <param name="topRadius">Radius at the top of tapered cup.
        /// Zero indicates a sharp edge. Infinity indicates flat top.
        /// </param>
        /// <param name="bottomRadius">Radius at the joint of the sheet metal part. This can't be the same as the top radius.
        /// Zero indicates a sharp edge. Infinity indicates flat cup.
        /// </param>
        /// <returns>The form.</returns>
        /// <exception cref="InvalidOperationException">If substrate is not owned by a OblaLio design part.</exception>
        /// <exception cref="ObjectIsDeletedException">If the profile or substrate are deleted.</exception>
        [SuppressMessage("Microsoft.Usage", "CA2204:Literals should be spelled correctly", MessageId = "CupFormOptions", Justification = "Message needs to match the parameter.")]
        public static CupForm Create(DesignFace substrate, Profile profile, double height, double taperAngle, double topRadius, double bottomRadius) =>
           Static.Create(substrate, profile, height, taperAngle, topRadius, bottomRadius);

        /// <summary>
        /// Creates an cup form.
        /// </summary>
        /// <param name="substrate">The face to cup out.</param>
        /// <param name="profile">The profile to use to create the cup.</param>
        /// <param name="height">Height above the sheet metal sheet.</param>
        /// <param name="taperAngle">Angle of the taper along the z-axis.</param>
        /// <param name="topRadius">Radius at the top of tapered cup.
        /// Zero indicates a sharp edge. Infinity indicates flat top. This can't be the same as the bottom Radius.</param>
        /// <param name="bottomRadius">Radius at the joint of the sheet metal part.This can't be the same as the top Radius.
        /// Zero indicates a sharp edge. Infinity indicates flat cup.
        /// </param>
        /// <returns>The form.</returns>
        /// <exception cref="InvalidOperationException">If substrate is not owned by a OblaLio design part.</exception>
        /// <exception cref="ObjectIsDeletedException">If the profile or substrate are deleted.</exception>
        [SuppressMessage("Microsoft.Usage", "CA2204:Literals should be spelled correctly", MessageId = "CupFormOptions", Justification = "Message needs to match the parameter.")]
        public static ICupForm Create(IDesignFace substrate, Profile profile, double height, double taperAngle, double topRadius, double bottomRadius) =>
            Static.Create(substrate, profile, height, taperAngle, topRadius, bottomRadius);

        #endregion

        #region Copying

        /// <summary>
        /// A face that is an occurrence rather than a DesignFace is mapped to its master by the
        /// interface create call.
        /// </summary>
        ICupForm ICupForm.Copy(IDesignFace substrate, Frame frame) =>
            substrate is DesignFace designFace
                ? Copy(designFace, frame)
                : Create(substrate, GetTransToFrame(frame) * Profile, Height, TaperAngle, TopRadius, BottomRadius);

        /// <summary>
        /// Moves the surviving face to the other substrate and returns the new cup form.
        /// </summary>
        /// <param name="substrate">The substrate face to move to.</param>
        /// <param name="frame">Frame to move along.</param>
        /// <returns>Copy of the cup.</returns>
        public new CupForm Copy(DesignFace substrate, Frame frame) =>
            Create(substrate, GetTransToFrame(frame) * Profile, Height, TaperAngle, TopRadius, BottomRadius);

        /// <inheritdoc/>
        protected override SheetMetalForm DoCopy(DesignFace substrate, Frame frame) =>
            Copy(substrate, frame);
        #endregion

        #region Cup Form Parameters

        /// <summary>
        /// Height above the sheet metal sheet.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Expected.")]
        public double Height
        {
            get
            {
                // Reads go through the remote result helper with read access on any thread; the
                // same pattern serves all four parameter getters.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () => FormHelper.GetLengthParameter(SheetMetalFormParameterType.L, Subject));
            }
        }

        /// <summary>
        /// Angle of the taper along the z-axis.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Expected.")]
        public double TaperAngle
        {
            get
            {
                // The taper is stored under the generic Angle slot, not a named taper slot.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () => FormHelper.GetAngleParameter(SheetMetalFormParameterType.Alpha, Subject));
            }
        }

        /// <summary>
        /// Radius at the top of tapered cup.
        /// </summary>
        /// <remarks>
        /// Zero indicates a sharp edge. Infinity indicates flat top.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Expected.")]
        public double TopRadius
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () => FormHelper.GetLengthParameter(SheetMetalFormParameterType.TopRadius, Subject));
            }
        }

        /// <summary>
        /// Radius at the joint of the sheet metal part.
        /// </summary>
        /// <remarks>
        /// Zero indicates a sharp edge. Infinity indicates flat cup.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Expected.")]
        public double BottomRadius
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () => FormHelper.GetLengthParameter(SheetMetalFormParameterType.BottomRadius, Subject));
            }
        }

        #endregion

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Quite linked.")]
        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject) =>
                new CupForm((OblaLio.SheetMetal.ISheetMetalForm)subject);
        }
    } //CupForm

    /// <summary>
    /// Provides constructors for the CupForm object.
    /// </summary>
    class CupFormStatic : RemoteStatic
    {
        /// <summary>Creates an cup form.</summary>
        /// <param name="substrate">The face to cup out. </param>
        /// <param name="profile">The profile to use.</param>
        /// <param name="height">Height above the sheet metal sheet.</param>
        /// <param name="taperAngle">Angle of the taper along the z-axis.</param>
        /// <param name="topRadius">Radius at the top of tapered cup. Zero indicates a sharp edge. Infinity indicates flat top.</param>
        /// <param name="bottomRadius">Radius at the joint of the sheet metal part. Zero indicates a sharp edge. Infinity indicates flat cup.</param>
        /// <returns>The created form.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Create internals.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Create internals.")]
        public CupForm Create(
            DesignFace substrate,
            Profile profile,
            double height,
            double taperAngle,
            double topRadius,
            double bottomRadius)
        {
            // Checks run before any remote call, so bad input fails on the caller's thread. Height
            // must be above zero and the taper angle positive, while either radius may be zero.
            Argument.ObjectIsNotNull(nameof(substrate), substrate);
            Argument.ObjectIsNotNull(nameof(profile), profile);
            Argument.LengthIsPositive(nameof(height), height);
            Argument.AngleIsPositive(nameof(taperAngle), taperAngle);
            Argument.LengthIsNotNegative(nameof(topRadius), topRadius);
            Argument.LengthIsNotNegative(nameof(bottomRadius), bottomRadius);

            // The geometry change needs write access on the main thread.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
            {
                // All four parameters are set in every case, so both creation paths receive the
                // same options.
                var options = new SheetMetalObjectParameterList<SheetMetalFormParameterType>();
                options.SetValue(SheetMetalFormParameterType.L, new SheetMetalObjectLengthParameterValue(height));
                options.SetValue(SheetMetalFormParameterType.Alpha, new SheetMetalObjectAngleParameterValue(taperAngle));
                options.SetValue(SheetMetalFormParameterType.TopRadius, new SheetMetalObjectLengthParameterValue(topRadius));
                options.SetValue(SheetMetalFormParameterType.BottomRadius, new SheetMetalObjectLengthParameterValue(bottomRadius));
                // A pattern template profile cannot go through the plain create call. It is
                // embossed directly from the profile's frame and curves on the master face
                // instead.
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
                    // Every curve is marked coplanar inwards, so the whole profile is treated as
                    // one inward outline.
                    foreach (var curve in curves)
                    {
                        trimmedCurves[curve] = OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.TrimmedCurveType.CoPlanarInwards;
                    }

                    var embossOptions = OblaLio.Commands.SheetMetal.CreateFormCommandBase.CreateCupOptions(options);

                    // The emboss uses the active window and its design context, so it only works
                    // with a design window open.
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

                    // The form object is built from the frame and the new faces, with the options
                    // as a read-only dictionary.
                    return CupForm.Wrap(SheetMetalFormHelper.CreateTypedFormObject(SheetMetalFormType.Cup, options.AsReadOnlyDictionary, frame, newFaces));
                }
                return CupForm.Wrap(FormHelper.CreateForm(SheetMetalFormType.Cup, substrate, profile, options));
            });
        } //Create

        #region ICupForm Creator

        /// <inheritdoc cref="CupForm.Create(DesignFace,Profile,double,double,double,double)"/>
        public ICupForm Create(
            IDesignFace substrate,
            Profile profile,
            double height,
            double taperAngle,
            double topRadius,
            double bottomRadius)
        {
            Argument.ObjectIsNotNull(nameof(substrate), substrate);
            Argument.ObjectIsNotNull(nameof(profile), profile);
            Argument.LengthIsPositive(nameof(height), height);
            Argument.AngleIsPositive(nameof(taperAngle), taperAngle);
            Argument.LengthIsNotNegative(nameof(topRadius), topRadius);
            Argument.LengthIsNotNegative(nameof(bottomRadius), bottomRadius);

            // Parent is read before the master is created so the result can be mapped back to the
            // caller's occurrence.
            var parent = substrate.Parent;
            // The profile is carried into master space with TransformToMaster, the form is built
            // on the master face, and then the occurrence under the original parent is returned.
            // That occurrence can be null.
            return Create(substrate.Master, substrate.TransformToMaster * profile, height, taperAngle, topRadius, bottomRadius)
                .GetOccurrence(parent);
        } //Create

        #endregion
    } //CupFormStatic
}
