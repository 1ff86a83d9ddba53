/*
 * Exposes countersink sheet-metal forms through two wrappers: CountersinkForm over a master
 * ISheetMetalForm, and CountersinkFormGeneral over an ISheetMetalFormOcc occurrence, whose
 * InnerRadius is read from its Master. New forms come from CountersinkFormStatic. It checks the
 * arguments, then punches the substrate face inside a RemoteObject write call on the main thread,
 * and wraps the typed form object built from the punch faces, frame and parameters. The
 * occurrence-level Create maps the profile into the master face's space, creates the form on the
 * master and returns its occurrence under the face's parent. Each nested Creator builds the
 * wrapper for its subject type.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Geometry;
using OblaLio.Commands.SheetMetal;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using Frame = OblaLio.Api.V19.Geometry.Frame;
using System.Collections.Generic;
namespace OblaLio.Api.V19
{
	/// <summary>
	/// Represents a Countersink form.
	/// </summary>
	/// <intelliSenseOnly>True</intelliSenseOnly>
	internal class CountersinkFormGeneral : SheetMetalFormGeneral, ICountersinkForm
	{
		internal CountersinkFormGeneral(ISheetMetalFormOcc subject) : base(subject) { }
		internal new ISheetMetalFormOcc RawSubject { get { return (ISheetMetalFormOcc) base.RawSubject; } }
		/// <summary>
		/// Resolves the subject on every access by passing this wrapper to the static Unwrap, so
		/// argument errors name it "this".
		/// </summary>
		private new ISheetMetalFormOcc Subject { get { return (ISheetMetalFormOcc)Unwrap("this", (ICountersinkForm)this); } }

		/// <summary>
		/// Casts whatever the base Wrap returns, so a wrapper for another form kind makes the cast
		/// throw InvalidCastException, while null passes through.
		/// </summary>
		internal static new ICountersinkForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
		{
			return (ICountersinkForm)SheetMetalFormGeneral.Wrap(subject);
		}
		/// <summary>
		/// Converts each subject with the single-item Wrap above, so that method's cast rule
		/// applies to every element.
		/// </summary>
		internal static new System.Collections.Generic.ICollection<ICountersinkForm> Wrap(System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, new System.Converter<OblaLio.SheetMetal.ISheetMetalForm, ICountersinkForm>(Wrap));
		}
		internal static new System.Collections.Generic.IList<ICountersinkForm> Wrap(System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, new System.Converter<OblaLio.SheetMetal.ISheetMetalForm, ICountersinkForm>(Wrap));
		}
		internal static new OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, ICountersinkForm wrapper)
		{
			// The class-qualified call goes to the base Unwrap rather than back into this
			// overload.
			return SheetMetalFormGeneral.Unwrap(argName, (ISheetMetalForm) wrapper);
		}
		internal static new System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, System.Collections.Generic.ICollection<ICountersinkForm> wrappers)
		{
			// Unwraps every wrapper with the single-item Unwrap and reports each failure under the
			// same argName.
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}
		internal static new System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, System.Collections.Generic.IList<ICountersinkForm> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}

        public new Moniker<ICountersinkForm> Moniker { get { return OblaLio.Api.V19.Moniker<ICountersinkForm>.GetMoniker(Subject); } }

        /// <summary>
        /// Original and Master are the base values cast to the countersink types, so the base
        /// Master must be a CountersinkForm.
        /// </summary>
        public new ICountersinkForm Original { get { return (ICountersinkForm) base.Original; } }
        public new CountersinkForm Master { get { return (CountersinkForm) base.Master; } }

        public new ICountersinkForm GetOccurrence(IList<Instance> instancePath) { return (ICountersinkForm) base.GetOccurrence(instancePath); }
        public new ICountersinkForm GetOccurrence(Instance instance) { return (ICountersinkForm) base.GetOccurrence(instance); }
        public new ICountersinkForm GetOccurrence(IDocObject companionOcc) { return (ICountersinkForm) base.GetOccurrence(companionOcc); }

		public new ICountersinkForm Copy(IDesignFace substrate, Frame frame) { return (ICountersinkForm) base.Copy(substrate, frame); }

        /// <summary>
        /// The occurrence holds no radius of its own, so the value comes from the master form's
        /// parameter.
        /// </summary>
        public double InnerRadius { get { return Master.InnerRadius; } }

        [Extension(typeof(ISheetMetalFormOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // Casts the evaluation, so any subject that is not an ISheetMetalFormOcc throws
                // InvalidCastException.
                return new OblaLio.Api.V19.CountersinkFormGeneral((ISheetMetalFormOcc) subject);
            }
        }
	}

	/// <summary>
	/// Represents a Countersink form.
	/// </summary>
	/// <intelliSenseOnly>True</intelliSenseOnly>
	public class CountersinkForm : SheetMetalForm, ICountersinkForm
	{
		internal CountersinkForm(OblaLio.SheetMetal.ISheetMetalForm subject) : base(subject) { }
		private new OblaLio.SheetMetal.ISheetMetalForm Subject { get { return Unwrap("this", this); } }

		internal new static OblaLio.Api.V19.CountersinkForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
		{
			return (OblaLio.Api.V19.CountersinkForm)OblaLio.Api.V19.SheetMetalForm.Wrap(subject);
		}
		internal new static System.Collections.Generic.ICollection<OblaLio.Api.V19.CountersinkForm> Wrap(System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, new System.Converter<OblaLio.SheetMetal.ISheetMetalForm, OblaLio.Api.V19.CountersinkForm>(Wrap));
		}
		internal new static System.Collections.Generic.IList<OblaLio.Api.V19.CountersinkForm> Wrap(System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, new System.Converter<OblaLio.SheetMetal.ISheetMetalForm, OblaLio.Api.V19.CountersinkForm>(Wrap));
		}

		internal new static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, OblaLio.Api.V19.CountersinkForm wrapper)
		{
			return OblaLio.Api.V19.SheetMetalForm.Unwrap(argName, (OblaLio.Api.V19.SheetMetalForm) wrapper);
		}
		internal new static System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, System.Collections.Generic.ICollection<OblaLio.Api.V19.CountersinkForm> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}
		internal new static System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, System.Collections.Generic.IList<OblaLio.Api.V19.CountersinkForm> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}

        public new Moniker<CountersinkForm> Moniker { get { return OblaLio.Api.V19.Moniker<CountersinkForm>.GetMoniker(Subject); } }
        Moniker<ICountersinkForm> ICountersinkForm.Moniker { get { return OblaLio.Api.V19.Moniker<ICountersinkForm>.GetMoniker(Subject); } }

        /// <summary>
        /// A master form is its own Master and has no Original, so these interface members return
        /// this and null.
        /// </summary>
        CountersinkForm ICountersinkForm.Master { get { return (CountersinkForm)this; } }
        ICountersinkForm ICountersinkForm.Original { get { return null; } }

        public new ICountersinkForm GetOccurrence(IList<Instance> instancePath) { return (ICountersinkForm) base.GetOccurrence(instancePath); }
        public new ICountersinkForm GetOccurrence(Instance instance) { return (ICountersinkForm) base.GetOccurrence(instance); }
        public new ICountersinkForm GetOccurrence(IDocObject companionOcc) { return (ICountersinkForm) base.GetOccurrence(companionOcc); }

        private static CountersinkFormStatic factory;
        /// <summary>
        /// The factory is made by SingleCall.Create on first access and then reused by both Create
        /// overloads.
        /// </summary>
        private static CountersinkFormStatic Static { get { return factory ?? (factory = SingleCall.Create<CountersinkFormStatic>()); } }

        /// <include file='Doc\Api.V18.CAD.ICountersinkForm.xml' path='//Member[@name="Create"]/Overload[@name="Api.V18.CountersinkForm"]/doc/*' />
        public static OblaLio.Api.V19.CountersinkForm Create(OblaLio.Api.V19.DesignFace substrate, CircleProfile profile, double innerRadius) { return Static.Create(substrate, profile, innerRadius); }

        /// <include file='Doc\Api.V18.CAD.ICountersinkForm.xml' path='//Member[@name="Create"]/Overload[@name="Api.V18.ICountersinkForm"]/doc/*' />
        public static ICountersinkForm Create(OblaLio.Api.V19.IDesignFace substrate, CircleProfile profile, double innerRadius) { return Static.Create(substrate, profile, innerRadius); }

        /// <summary>
        /// The face must be a DesignFace, because any other IDesignFace makes the cast throw.
        /// </summary>
        ICountersinkForm ICountersinkForm.Copy(IDesignFace substrate, Frame frame) { return Copy((DesignFace) substrate, frame); }
        /// <include file='Doc\Api.V18.CAD.ICountersinkForm.xml' path='//Member[@name="Copy"]/Overload[@name="Api.V18.CountersinkForm"]/doc/*' />
        public new CountersinkForm Copy(DesignFace substrate, Frame frame) { return Create(substrate, this.GetTransToFrame(frame) * Profile, InnerRadius); }
        /// <summary>
        /// Routes the base copy hook to the typed Copy. That method moves Profile into the target
        /// frame with GetTransToFrame(frame) and calls Create with the same InnerRadius, so a copy
        /// is a fresh punch that goes through every argument check again.
        /// </summary>
        protected override SheetMetalForm DoCopy(DesignFace substrate, Frame frame)
        {
            return Copy(substrate, frame);
        }

        /// <summary>
        /// Narrows the base Profile to CircleProfile, and the cast throws if the stored profile is
        /// of another kind.
        /// </summary>
        public new CircleProfile Profile { get { return (CircleProfile)base.Profile; } }
        /// <summary>
        ///  Gets the inner radius.
        /// </summary>
        /// <include file='Doc\Api.V18.CAD.InterfaceCommon.xml' path='//Member[@name="None"]/PropertySetNotAvailable/*' />
        /// <include file='Doc\Api.V18.CAD.ICountersinkForm.xml' path='//Member[@name="InnerRadius"]/doc/*' />
        public double InnerRadius
        {
            get
            {
                // Create stores the parameter as 2 * innerRadius, so halving it returns the value
                // passed in. For example, innerRadius 0.002 is stored as 0.004 and read back as
                // 0.002.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => FormHelper.GetLengthParameter(SheetMetalFormParameterType.InnerRadius, Subject) / 2.0);
            }
        }

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new OblaLio.Api.V19.CountersinkForm((OblaLio.SheetMetal.ISheetMetalForm) subject);
            }
        }
    }

    internal class CountersinkFormStatic : RemoteStatic
    {
        public CountersinkForm Create(DesignFace substrate, CircleProfile profile, double innerRadius)
        {
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.ObjectIsNotNull("profile", profile);
            Argument.LengthIsPositive("innerRadius", innerRadius);
            // Any result of zero or above throws, so an inner radius equal to the profile radius
            // is rejected. With profile.Radius 0.005, innerRadius 0.005 fails and 0.003 passes.
            if (OblaLio.Geometry.Accuracy.CompareLength(innerRadius, profile.Radius) >= 0)
                throw new System.ArgumentException("The innerRadius argument should be smaller than the profile radius.");

            // The lambda runs under RemoteObject.Result with write access on the main thread, and
            // its return value becomes the method's result.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
                {
                    INominalFace substrateNominal = DesignFace.Unwrap("substrate", substrate);

                    IFrame punchFrame;
                    IList<OblaLio.Geometry.ITrimmedCurve> punchCurves;
                    // The frame taken from the profile later becomes the form's frame. If it
                    // cannot be read against this face, UnexpectedCase is raised.
                    if (!FormHelper.TryGetFrameAndCurvesFromProfile(substrateNominal, profile, out punchFrame, out punchCurves))
                        throw Error.UnexpectedCase("Unable to extract information from the profile.");

                    ICollection<INominalFace> punches;
                    // The boundary is unwrapped under the name "profile.Boundary", so argument
                    // errors name that path. innerRadius is passed to the punch alongside fixed
                    // values.
                    if (!PunchSheetMetalCommand.Punch(substrateNominal, OblaLio.Api.V19.Geometry.TrimmedCurve.Unwrap("profile.Boundary", profile.Boundary), true, 0.0, System.Math.PI / 4.0, innerRadius, out punches))
                        throw Error.OperationFailed;
                    // A reported success with no faces still fails, so a form is only built from
                    // at least one punch face.
                    if (punches.Count == 0)
                        throw Error.OperationFailed;
                    // Both lengths are stored as diameters. With innerRadius 0.002 and
                    // profile.Radius 0.005, InnerRadius holds 0.004 and Size holds 0.010.
                    var parameters = new Dictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue>
                    {
                        { SheetMetalFormParameterType.InnerRadius, new SheetMetalObjectLengthParameterValue(2 * innerRadius) },
                        { SheetMetalFormParameterType.Size, new SheetMetalObjectLengthParameterValue(2 * profile.Radius) },
                    };
                    return CountersinkForm.Wrap(SheetMetalFormHelper.CreateTypedFormObject(SheetMetalFormType.Countersink, SheetMetalFormShape.Circular,
                        parameters, punchFrame, punches));
                });
        }

        public ICountersinkForm Create(IDesignFace substrate, CircleProfile profile, double innerRadius)
        {
            // Only nulls and positivity are checked here. The comparison with the profile radius
            // happens in the master overload, on the transformed profile.
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.ObjectIsNotNull("profile", profile);
            Argument.LengthIsPositive("innerRadius", innerRadius);

            IDesignBody parent = substrate.Parent;
            // TransformToMaster expresses the profile in the master face's space and the form is
            // made on the master. GetOccurrence(parent) then returns the matching occurrence under
            // the face's parent body.
            return Create(substrate.Master, substrate.TransformToMaster * profile, innerRadius).GetOccurrence(parent);
        }
    }
}
