/*
 * Exposes raised countersink sheet-metal forms as RaisedCountersinkForm, a wrapper over a master
 * ISheetMetalForm whose Height is read from its H parameter. RaisedCountersinkFormStatic creates
 * them. It checks the arguments, then, in a RemoteObject write call on the main thread, embosses
 * the substrate face along the profile curves using the active window and its design context. It
 * wraps the typed form object built from the emboss faces, frame and parameters. The
 * occurrence-level Create maps the profile into master space, creates the form on the master face
 * and returns the occurrence under the face's parent.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using OblaLio.Geometry;
using OblaLio.Commands.SheetMetal;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using Frame = OblaLio.Api.V19.Geometry.Frame;
namespace OblaLio.Api.V19
{
	/// <summary>
	/// Represents a Raised countersink form.
	/// </summary>
	/// <intelliSenseOnly>True</intelliSenseOnly>
	public class RaisedCountersinkForm : SheetMetalForm, IRaisedCountersinkForm
	{
		internal RaisedCountersinkForm(OblaLio.SheetMetal.ISheetMetalForm subject) : base(subject) { }
		/// <summary>
		/// Resolves the subject on every access through the static Unwrap, naming it "this" in
		/// argument errors.
		/// </summary>
		private new OblaLio.SheetMetal.ISheetMetalForm Subject { get { return Unwrap("this", this); } }

		internal new static OblaLio.Api.V19.RaisedCountersinkForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
		{
			// Casts the base result, so a wrapper for another form kind throws
			// InvalidCastException.
			return (OblaLio.Api.V19.RaisedCountersinkForm)OblaLio.Api.V19.SheetMetalForm.Wrap(subject);
		}
		internal new static System.Collections.Generic.ICollection<OblaLio.Api.V19.RaisedCountersinkForm> Wrap(System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalForm> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, new System.Converter<OblaLio.SheetMetal.ISheetMetalForm, OblaLio.Api.V19.RaisedCountersinkForm>(Wrap));
		}
		internal new static System.Collections.Generic.IList<OblaLio.Api.V19.RaisedCountersinkForm> Wrap(System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalForm> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, new System.Converter<OblaLio.SheetMetal.ISheetMetalForm, OblaLio.Api.V19.RaisedCountersinkForm>(Wrap));
		}

		internal new static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, OblaLio.Api.V19.RaisedCountersinkForm wrapper)
		{
			// The class-qualified call goes to the base Unwrap rather than back into this
			// overload.
			return OblaLio.Api.V19.SheetMetalForm.Unwrap(argName, (OblaLio.Api.V19.SheetMetalForm) wrapper);
		}
		internal new static System.Collections.Generic.ICollection<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, System.Collections.Generic.ICollection<OblaLio.Api.V19.RaisedCountersinkForm> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}
		internal new static System.Collections.Generic.IList<OblaLio.SheetMetal.ISheetMetalForm> Unwrap(string argName, System.Collections.Generic.IList<OblaLio.Api.V19.RaisedCountersinkForm> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}

        /// <summary>
        /// The class-typed and interface-typed monikers are both built from the same unwrapped
        /// subject.
        /// </summary>
        public new Moniker<RaisedCountersinkForm> Moniker { get { return OblaLio.Api.V19.Moniker<RaisedCountersinkForm>.GetMoniker(Subject); } }
        Moniker<IRaisedCountersinkForm> IRaisedCountersinkForm.Moniker { get { return OblaLio.Api.V19.Moniker<IRaisedCountersinkForm>.GetMoniker(Subject); } }

        /// <summary>
        /// A master form is its own Master and has no Original.
        /// </summary>
        RaisedCountersinkForm IRaisedCountersinkForm.Master { get { return (RaisedCountersinkForm) this; } }
        IRaisedCountersinkForm IRaisedCountersinkForm.Original { get { return null; } }

        public new IRaisedCountersinkForm GetOccurrence(IList<Instance> instancePath) { return (IRaisedCountersinkForm) base.GetOccurrence(instancePath); }
        public new IRaisedCountersinkForm GetOccurrence(Instance instance) { return (IRaisedCountersinkForm) base.GetOccurrence(instance); }
        public new IRaisedCountersinkForm GetOccurrence(IDocObject companionOcc) { return (IRaisedCountersinkForm) base.GetOccurrence(companionOcc); }

        private static RaisedCountersinkFormStatic factory;
        /// <summary>
        /// The factory is made by SingleCall.Create on first access and then reused by both Create
        /// overloads.
        /// </summary>
        private static RaisedCountersinkFormStatic Static { get { return factory ?? (factory = SingleCall.Create<RaisedCountersinkFormStatic>()); } }

        /// <include file='Doc\Api.V18.CAD.IRaisedCountersinkForm.xml' path='//Member[@name="Create"]/Overload[@name="Api.V18.RaisedCountersinkForm"]/doc/*' />
        public static OblaLio.Api.V19.RaisedCountersinkForm Create(OblaLio.Api.V19.DesignFace substrate, CircleProfile profile, double height) { return Static.Create(substrate, profile, height); }

        /// <include file='Doc\Api.V18.CAD.IRaisedCountersinkForm.xml' path='//Member[@name="Create"]/Overload[@name="Api.V18.IRaisedCountersinkForm"]/doc/*' />
        public static IRaisedCountersinkForm Create(IDesignFace substrate, CircleProfile profile, double height) { return Static.Create(substrate, profile, height); }

        /// <summary>
        /// The face must be a DesignFace, because another IDesignFace makes the cast throw.
        /// </summary>
        IRaisedCountersinkForm IRaisedCountersinkForm.Copy(IDesignFace substrate, Frame frame) { return Copy((DesignFace) substrate, frame); }
        /// <include file='Doc\Api.V18.CAD.IRaisedCountersinkForm.xml' path='//Member[@name="Copy"]/Overload[@name="Api.V18.RaisedCountersinkForm"]/doc/*' />
        public new RaisedCountersinkForm Copy(DesignFace substrate, Frame frame) { return Create((DesignFace)substrate, this.GetTransToFrame(frame) * Profile, Height); }
        /// <summary>
        /// Routes the base copy hook to the typed Copy. That method moves Profile into the target
        /// frame with GetTransToFrame(frame) and calls Create with the same Height, so every copy
        /// is a fresh emboss that is checked again.
        /// </summary>
        protected override SheetMetalForm DoCopy(DesignFace substrate, Frame frame)
        {
            return Copy(substrate, frame);
        }

        /// <summary>
        /// Narrows the base Profile to CircleProfile, and the cast throws for any other profile
        /// kind.
        /// </summary>
        public new CircleProfile Profile { get { return (CircleProfile)base.Profile; } }
        /// <summary>
        ///  Gets the height.
        /// </summary>
        /// <include file='Doc\Api.V18.CAD.InterfaceCommon.xml' path='//Member[@name="None"]/PropertySetNotAvailable/*' />
        /// <include file='Doc\Api.V18.CAD.IRaisedCountersinkForm.xml' path='//Member[@name="Height"]/doc/*' />
        public double Height
        {
            get
            {
                // Reads H with no scaling, because Create stores the height there exactly as
                // passed.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => FormHelper.GetLengthParameter(SheetMetalFormParameterType.H, Subject));
            }
        }

        [Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new OblaLio.Api.V19.RaisedCountersinkForm((OblaLio.SheetMetal.ISheetMetalForm) subject);
            }
        }
    }

    internal class RaisedCountersinkFormStatic : RemoteStatic
    {
        public RaisedCountersinkForm Create(DesignFace substrate, CircleProfile profile, double height)
        {
            // Only nulls and a positive height are checked, and the height is not compared with
            // the profile radius.
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.ObjectIsNotNull("profile", profile);
            Argument.LengthIsPositive("height", height);

            // All geometry work runs in the lambda under RemoteObject.Result with write access on
            // the main thread.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
                {
                    INominalFace substrateNominal = DesignFace.Unwrap("substrate", substrate);

                    IFrame embossFrame;
                    IList<OblaLio.Geometry.ITrimmedCurve> embossCurves;
                    // The frame becomes the form's frame and the curves become the emboss input.
                    // Failure to read them against this face raises UnexpectedCase.
                    if (!FormHelper.TryGetFrameAndCurvesFromProfile(substrateNominal, profile, out embossFrame, out embossCurves))
                        throw Error.UnexpectedCase("Unable to extract information from the profile.");

                    // Every profile curve is marked Embossed. The map is sized to the curve count,
                    // and because it uses the indexer, a repeated curve keeps a single entry.
                    var embossCurveTypes = new Dictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.TrimmedCurveType>(embossCurves.Count);
                    foreach (var embossCurve in embossCurves)
                        embossCurveTypes[embossCurve] = OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.TrimmedCurveType.Embossed;
                    // The height reaches the emboss command only through these options.
                    var options = OblaLio.Commands.SheetMetal.CreateFormCommandBase.CreateFormCountersinkOptions(height);
                    var window = InteractionWindow.ActiveWindow;
                    // The emboss needs the active interaction window and its IDesignContext, so
                    // creation depends on which window is active.
                    var context = window.GetActiveContext<IDesignContext>();
                    ICollection<INominalFace> embosses;
                    if (!OblaLio.Commands.SheetMetal.EmbossSheetMetalCommand.Emboss(window, context, substrateNominal, embossCurveTypes, options, out embosses))
                        throw Error.OperationFailed;
                    // A reported success with no faces still fails, so a form always has at least
                    // one emboss face.
                    if (embosses.Count == 0)
                        throw Error.OperationFailed;
                    // H stores the height as given, and Size stores the diameter. For example,
                    // profile.Radius 0.004 gives a Size of 0.008.
                    var parameters = new Dictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue>
                    {
                        { SheetMetalFormParameterType.H, new SheetMetalObjectLengthParameterValue(height) },
                        { SheetMetalFormParameterType.Size, new SheetMetalObjectLengthParameterValue(2 * profile.Radius) },
                    };
                    // Builds the form object with type RaisedCountersink and a circular shape,
                    // then casts its wrapper to RaisedCountersinkForm.
                    return OblaLio.Api.V19.RaisedCountersinkForm.Wrap(OblaLio.SheetMetal.SheetMetalFormHelper.CreateTypedFormObject(SheetMetalFormType.RaisedCountersink,
                        SheetMetalFormShape.Circular, parameters, embossFrame, embosses));
                });
        }

        public IRaisedCountersinkForm Create(IDesignFace substrate, CircleProfile profile, double height)
        {
            // Repeats the null and positivity checks before any transform work is done.
            Argument.ObjectIsNotNull("substrate", substrate);
            Argument.ObjectIsNotNull("profile", profile);
            Argument.LengthIsPositive("height", height);

            IDesignBody parent = substrate.Parent;
            // TransformToMaster maps the profile into master space and the form is created on the
            // master face. GetOccurrence(parent) then returns the occurrence under the face's
            // parent body.
            return Create(substrate.Master, substrate.TransformToMaster * profile, height).GetOccurrence(parent);
        }
    }
}
