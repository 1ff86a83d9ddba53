using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V20.Scripting;
using OblaLio.Api.V23;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using AngleParameter = System.Double;
using LengthParameter = System.Double;
using Frame = OblaLio.Api.V23.Geometry.Frame;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Represents a bridge form occurrence, created with BridgeForm.Create.
	/// </summary>
	public class BridgeForm : SheetMetalForm, IBridgeForm
	{
		/// <exclude/>
		internal BridgeForm(OblaLio.SheetMetal.ISheetMetalForm subject) : base(subject)
		{
		}

		private OblaLio.SheetMetal.ISheetMetalForm Subject
		{
			// The name "this" is what Unwrap reports if the wrapper no longer maps to a model
			// object.
			get { return (OblaLio.SheetMetal.ISheetMetalForm)Unwrap("this", this); }
		}
		internal static BridgeForm Wrap(OblaLio.SheetMetal.ISheetMetalForm subject)
		{
			return (BridgeForm)SheetMetalForm.Wrap(subject);
		}
		internal static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, BridgeForm wrapper)
		{
			return SheetMetalForm.Unwrap(argName, wrapper);
		}

		/// <exclude/>
		[Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new BridgeForm((OblaLio.SheetMetal.ISheetMetalForm)subject);
			}
		}

		/// <summary>
		/// Gets a moniker for the <see cref="BridgeForm"/>.
		/// </summary>
		/// <remarks>
		/// Monikers provide a way to keep track of objects when the underlying model is changing.
		/// They are lightweight and serializable.
		/// </remarks>
		public new Moniker<BridgeForm> Moniker
		{
			get { return Moniker<BridgeForm>.GetMoniker(Subject); }
		}

		Moniker<IBridgeForm> IBridgeForm.Moniker
		{
			get { return Moniker<IBridgeForm>.GetMoniker(Subject); }
		}

		/// <summary>
		/// A master form is its own master and has no original. Only occurrence wrappers return
		/// something different here.
		/// </summary>
		BridgeForm IBridgeForm.Master
		{
			get { return this; }
		}

		IBridgeForm IBridgeForm.Original
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the occurrence of this form, given an instance path.
		/// </summary>
		/// <param name="instancePath">The instance path</param>
		/// <returns>This form as an occurrence or null.</returns>
		public new IBridgeForm GetOccurrence(IList<Instance> instancePath)
		{
			return (IBridgeForm)base.GetOccurrence(instancePath);
		}

		public new IBridgeForm GetOccurrence(Instance instance)
		{
			return (IBridgeForm)base.GetOccurrence(instance);
		}

		public new IBridgeForm GetOccurrence(IDocObject companionOcc)
		{
			return (IBridgeForm)base.GetOccurrence(companionOcc);
		}

		/// <exclude/>
		private static BridgeFormStatic Static
		{
			// The static helper is created on first use and then reused for every later Create
			// call.
			get { return factory ?? (factory = SingleCall.Create<BridgeFormStatic>()); }
		}
		static BridgeFormStatic factory;

		/// <summary>
		/// Creates a new <see cref="BridgeForm"/>.
		/// </summary>
		/// <param name="substrate">The planar face with respect to which the form is created.</param>
		/// <param name="profile">The sketch profile that defines the form.</param>
		/// <param name="height">The height parameter of the form.</param>
		/// <param name="taperAngle">The taper angle of the form.</param>
		/// <param name="topRadius">The top radius of the form.</param>
		/// <param name="bottomRadius">The bottom radius of the form.</param>
		/// <returns>The new form.</returns>
		/// <remarks>
		/// <title>Parameters</title>
		/// <list type="table">
		/// <item>
		/// <term>helght</term>
		/// <description>
		/// <para>
		/// The total height of the form from substrate to bridge input plane.
		/// </para>
		/// </description>
		/// </item>
		/// <item>
		/// <term>taperAngle</term>
		/// <description>
		/// The angle formed relative to the depth axis of the part.
		/// </description>
		/// </item>
		/// <item>
		/// <term>topRadius</term>
		/// <description>
		/// The distance from the corners of the profile to the point at which the top surface of the form meets the
		/// tapered side walls.
		/// </description>
		/// </item>
		/// <item>
		/// <term>bottomRadius</term>
		/// <description>
		/// The distance from the corners of the profile to the point at which the bottom surface of the form meets the
		/// tapered side walls.
		/// </description>
		/// </item>
		/// </list>
		/// </remarks>
		public static BridgeForm Create(DesignFace substrate, RectangleProfile profile, LengthParameter height, AngleParameter taperAngle, LengthParameter topRadius, LengthParameter bottomRadius)
		{
			return Static.Create(substrate, profile, height, taperAngle, topRadius, bottomRadius);
		}
		/// <summary>
		/// Returns an occurrence placed on the specified face.
		/// </summary>
		/// <param name="substrate">The planar face on which the occurrence is placed.</param>
		/// <param name="frame">
		/// The placement frame for the occurrence. By default, the form is placed at the center of the face. If frame is specified,
		/// the form will be placed with its Z-axis on the face, and its X-axis and Y-axis toward the frame's X-axis and Y-axis
		/// projected onto the plane containing the face.
		/// </param>
		public new BridgeForm Copy(DesignFace substrate, Frame frame)
		{
			// Copying builds a brand new form from this form's current values. Each getter is a
			// separate read, and the profile is moved by the transform to the requested frame.
			return Create(substrate, GetTransToFrame(frame) * Profile, Height, TaperAngle, TopRadius, BottomRadius);
		}

		/// <exclude/>
		protected override SheetMetalForm DoCopy(DesignFace substrate, Frame frame)
		{
			// This routes base-class copy requests through the typed Copy so the same creation
			// path is used.
			return Copy(substrate, frame);
		}

		/// <summary>
		/// Gets the profile of the form.
		/// </summary>
		public new RectangleProfile Profile
		{
			get { return (RectangleProfile)base.Profile; }
		}
		/// <summary>
		/// Gets the height of the form.
		/// </summary>
		public LengthParameter Height
		{
			get
			{
				// Reads use read access on any thread, unlike creation, which needs the main
				// thread.
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
					FormHelper.GetLengthParameter(SheetMetalFormParameterType.Height, this.Subject));
			}
		}

		/// <summary>
		/// Gets the taper angle of the form.
		/// </summary>
		public AngleParameter TaperAngle
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
					FormHelper.GetAngleParameter(SheetMetalFormParameterType.TaperAngle, this.Subject));
			}
		}

		/// <summary>
		/// Gets the top radius of the form.
		/// </summary>
		public LengthParameter TopRadius
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
					FormHelper.GetLengthParameter(SheetMetalFormParameterType.TopRadius, this.Subject));
			}
		}

		/// <summary>
		/// Gets the bottom radius of the form.
		/// </summary>
		public LengthParameter BottomRadius
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
					FormHelper.GetLengthParameter(SheetMetalFormParameterType.BottomRadius, this.Subject));
			}
		}
	}

	/// <exclude/>
	internal class BridgeFormStatic : RemoteStatic
	{
		public BridgeForm Create(DesignFace substrate, RectangleProfile profile, LengthParameter height, AngleParameter taperAngle, LengthParameter topRadius, LengthParameter bottomRadius)
		{
			// All arguments are checked on the calling thread before any model work starts, so bad
			// input throws without touching the document.
			Argument.ObjectIsNotNull("substrate", substrate);
			Argument.ObjectIsNotNull("profile", profile);
			// Height and taper angle must be strictly positive. The two radii may be zero, which
			// permits sharp corners.
			Argument.LengthIsPositive("height", height);
			Argument.AngleIsPositive("taperAngle", taperAngle);
			Argument.LengthIsNotNegative("topRadius", topRadius);
			Argument.LengthIsNotNegative("bottomRadius", bottomRadius);

			// The model is only changed inside this write-access call on the main thread. Anything
			// that edits the document has to stay inside the lambda.
			return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
			{
				// From here on the work is on the raw face, and the frame and curves below are
				// taken relative to it.
				INominalFace subject = DesignFace.Unwrap("substrate", substrate);

				IFrame frame;
				IList<ITrimmedCurve> curves;
				// The frame found here is stored with the new form, and the curves are what get
				// embossed. Both come from the same profile, so they agree.
				if (!FormHelper.TryGetFrameAndCurvesFromProfile(subject, profile, out frame, out curves))
					throw Error.UnexpectedCase("Unable to extract information from the profile.");

				// Emboss requires a dictionary entry for each curve, however the types are not relevant to creating a form
				Dictionary<ITrimmedCurve, EmbossSheetMetalCommand.TrimmedCurveType> curveTypes =
					new Dictionary<ITrimmedCurve, EmbossSheetMetalCommand.TrimmedCurveType>(curves.Count);
				for (int ii = 0; ii < curves.Count; ii++)
				{
					// Emboss needs an entry for every curve, so each index gets a type. Indices 1
					// and 3 are marked Straight and every other index is marked Curve. For a
					// four-sided outline, that makes 0 and 2 Curve and 1 and 3 Straight. A curve
					// that appears twice just overwrites its own entry, because the indexer is
					// used rather than Add.
					curveTypes[curves[ii]] = (ii == 1 || ii == 3) ? EmbossSheetMetalCommand.TrimmedCurveType.Straight : EmbossSheetMetalCommand.TrimmedCurveType.Curve;
				}

				double thickness;
				// Sheet thickness is an input to the bridge options, so a face without a readable
				// thickness cannot take a form.
				if (!FormHelper.TryGetThickness(subject, out thickness))
					throw Error.UnexpectedCase("Could not get sheet metal thickness.");
				EmbossSheetMetalCommand.EmbossOptions options = CreateFormCommandBase.CreateBridgeOptions(height, taperAngle, topRadius, bottomRadius, thickness);
				
				ICollection<INominalFace> formSubstrates;
				// Emboss runs through the active window and its design context. A script calling
				// this therefore needs an active window showing a design.
				IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
				IDesignContext context = activeWindow.GetActiveContext<IDesignContext>();
				if (!EmbossSheetMetalCommand.Emboss(activeWindow, context, subject, curveTypes, options, out formSubstrates))
					throw Error.OperationFailed;

				// A reported success that produced no form faces is still treated as failure,
				// because the typed form object below is built from these faces.
				if (formSubstrates.Count == 0)
					throw Error.OperationFailed;

				// These are the values recorded on the form, and the getters later read them back.
				// The profile's Width becomes the form's Width, and the profile's Height becomes
				// the form's Depth, not its Height.
				var actualParameters = new Dictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue>
				{
					{ SheetMetalFormParameterType.Height, new SheetMetalObjectLengthParameterValue(height) },
					{ SheetMetalFormParameterType.Width, new SheetMetalObjectLengthParameterValue(profile.Width) },
					{ SheetMetalFormParameterType.Depth, new SheetMetalObjectLengthParameterValue(profile.Height) },
					{ SheetMetalFormParameterType.TaperAngle, new SheetMetalObjectAngleParameterValue(taperAngle) },
					{ SheetMetalFormParameterType.BottomRadius, new SheetMetalObjectLengthParameterValue(bottomRadius) },
					{ SheetMetalFormParameterType.TopRadius, new SheetMetalObjectLengthParameterValue(topRadius) },
				};

				// The form is stored as a Bridge of Regular shape. The value returned is the
				// master wrapper, not an occurrence.
				return BridgeForm.Wrap(SheetMetalFormHelper.CreateTypedFormObject(SheetMetalFormType.Bridge, SheetMetalFormShape.Regular, actualParameters, frame, formSubstrates));
			});
		}

		/// <summary>
		/// This overload repeats the same checks so that argument errors name this call's
		/// parameters before any mapping happens.
		/// </summary>
		public IBridgeForm Create(IDesignFace substrate, RectangleProfile profile, LengthParameter height, AngleParameter taperAngle, LengthParameter topRadius, LengthParameter bottomRadius)
		{
			Argument.ObjectIsNotNull("substrate", substrate);
			Argument.ObjectIsNotNull("profile", profile);
			Argument.LengthIsPositive("height", height);
			Argument.AngleIsPositive("taperAngle", taperAngle);
			Argument.LengthIsNotNegative("topRadius", topRadius);
			Argument.LengthIsNotNegative("bottomRadius", bottomRadius);

			// Parent is read before the master is changed, so the occurrence below is taken under
			// the body the caller passed in.
			IDesignBody parent = substrate.Parent;
			// The profile is moved into master space and the form is made on the master face. The
			// result is then mapped back to an occurrence under the original parent, so the caller
			// gets an object in their own context.
			return Create(substrate.Master, substrate.TransformToMaster * profile, height, taperAngle, topRadius, bottomRadius).GetOccurrence(parent);
		}
	}
}
