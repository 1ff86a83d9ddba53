using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V20.Scripting;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Commands.SheetMetal;
using OblaLio.UserInterface;
using AngleParameter = System.Double;
using LengthParameter = System.Double;
using Frame = OblaLio.Api.V23.Geometry.Frame;

namespace OblaLio.Api.V23
{
	/// <exclude/>
	internal class CardGuideFormGeneral : SheetMetalFormGeneral, ICardGuideForm
	{
		/// <exclude/>
		internal CardGuideFormGeneral(OblaLio.SheetMetal.ISheetMetalFormOcc subject) : base(subject)
		{
		}

		private OblaLio.SheetMetal.ISheetMetalFormOcc Subject
		{
			// The cast to the interface selects the ICardGuideForm overload of Unwrap rather than
			// an inherited one.
			get { return (OblaLio.SheetMetal.ISheetMetalFormOcc)Unwrap("this", (ICardGuideForm)this); }
		}
		internal static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, ICardGuideForm wrapper)
		{
			return SheetMetalFormGeneral.Unwrap(argName, wrapper);
		}

		/// <exclude/>
		[Extension(typeof(OblaLio.SheetMetal.ISheetMetalFormOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			/// <summary>
			/// This creator is registered for occurrence subjects, while CardGuideForm's creator
			/// handles master subjects. Which wrapper a script gets back depends on the subject
			/// type.
			/// </summary>
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new CardGuideFormGeneral((OblaLio.SheetMetal.ISheetMetalFormOcc)subject);
			}
		}

		/// <summary>
		/// Gets a moniker for the <see cref="ICardGuideForm"/>.
		/// </summary>
		/// <remarks>
		/// Monikers provide a way to keep track of objects when the underlying model is changing.
		/// They are lightweight and serializable.
		/// </remarks>
		public new Moniker<ICardGuideForm> Moniker
		{
			get { return Moniker<ICardGuideForm>.GetMoniker(Subject); }
		}

		/// <summary>
		/// Gets the original form.
		/// </summary>
		public new ICardGuideForm Original
		{
			// For an occurrence this is the form it came from, unlike the master wrapper, which
			// returns null.
			get { return (ICardGuideForm)base.Original; }
		}

		/// <summary>
		/// Gets the master form.
		/// </summary>
		public new CardGuideForm Master
		{
			// The cast expects the base master to be a card guide form. It throws if the master is
			// another kind of form.
			get { return (CardGuideForm)base.Master; }
		}

		/// <summary>
		/// Gets the occurrence of this form, given an instance path.
		/// </summary>
		/// <param name="instancePath">The instance path</param>
		/// <returns>This form as an occurrence or null.</returns>
		public new ICardGuideForm GetOccurrence(IList<Instance> instancePath)
		{
			return (ICardGuideForm)base.GetOccurrence(instancePath);
		}

		/// <summary>
		/// Gets the occurrence of this form, given an instance path.
		/// </summary>
		/// <param name="instance">The occurrence corresponding to this object</param>
		/// <returns>This form as an occurrence or null.</returns>
		public new ICardGuideForm GetOccurrence(Instance instance)
		{
			return (ICardGuideForm)base.GetOccurrence(instance);
		}

		/// <summary>
		/// Gets the occurrence of this form, given an instance path.
		/// </summary>
		/// <param name="companionOcc">An occurrence containing this object</param>
		/// <returns>This form as an occurrence or null.</returns>
		public new ICardGuideForm GetOccurrence(IDocObject companionOcc)
		{
			return (ICardGuideForm)base.GetOccurrence(companionOcc);
		}

		/// <summary>
		/// Gets the height of the form.
		/// </summary>
		public LengthParameter Height
		{
			// Occurrences hold no values of their own. Height, spacing and both radii are always
			// read from the master, so every occurrence reports its master's values.
			get { return this.Master.Height; }
		}

		/// <summary>
		/// Gets the spacing of the form.
		/// </summary>
		public LengthParameter Spacing
		{
			// Spacing comes from the master, so it is the same for all occurrences of one master.
			get { return this.Master.Spacing; }
		}

		/// <summary>
		/// Gets the top radius of the form.
		/// </summary>
		public LengthParameter TopRadius
		{
			// The top radius is read from the master, like the other values.
			get { return this.Master.TopRadius; }
		}

		/// <summary>
		/// Gets the bottom radius of the form.
		/// </summary>
		public LengthParameter BottomRadius
		{
			// The bottom radius is read from the master, like the other values.
			get { return this.Master.BottomRadius; }
		}
	}

	/// <summary>
	/// Represents a card guide form occurrence, created with CardGuideForm.Create.
	/// </summary>
	public class CardGuideForm : SheetMetalForm, ICardGuideForm
	{
		/// <exclude/>
		internal CardGuideForm(OblaLio.SheetMetal.ISheetMetalForm subject) : base(subject)
		{
		}

		/// <summary>
		/// The name "this" is what Unwrap reports if this master wrapper no longer has a model
		/// object.
		/// </summary>
		private OblaLio.SheetMetal.ISheetMetalForm Subject
		{
			get { return (OblaLio.SheetMetal.ISheetMetalForm)Unwrap("this", this); }
		}
		internal static OblaLio.SheetMetal.ISheetMetalForm Unwrap(string argName, CardGuideForm wrapper)
		{
			return SheetMetalForm.Unwrap(argName, wrapper);
		}

		/// <exclude/>
		[Extension(typeof(OblaLio.SheetMetal.ISheetMetalForm))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			/// <summary>
			/// This creator is registered for master form subjects, so Wrap on a master subject
			/// returns this class.
			/// </summary>
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new CardGuideForm((OblaLio.SheetMetal.ISheetMetalForm)subject);
			}
		}

		/// <summary>
		/// Gets a moniker for the <see cref="CardGuideForm"/>.
		/// </summary>
		/// <remarks>
		/// Monikers provide a way to keep track of objects when the underlying model is changing.
		/// They are lightweight and serializable.
		/// </remarks>
		public new Moniker<CardGuideForm> Moniker
		{
			get { return Moniker<CardGuideForm>.GetMoniker(Subject); }
		}

		Moniker<ICardGuideForm> ICardGuideForm.Moniker
		{
			get { return Moniker<ICardGuideForm>.GetMoniker(Subject); }
		}

		/// <summary>
		/// A master is its own master and has no original form.
		/// </summary>
		CardGuideForm ICardGuideForm.Master
		{
			get { return this; }
		}

		ICardGuideForm ICardGuideForm.Original
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the occurrence of this form, given an instance path.
		/// </summary>
		/// <param name="instancePath">The instance path</param>
		/// <returns>This form as an occurrence or null.</returns>
		public new ICardGuideForm GetOccurrence(IList<Instance> instancePath)
		{
			return (ICardGuideForm)base.GetOccurrence(instancePath);
		}

		public new ICardGuideForm GetOccurrence(Instance instance)
		{
			return (ICardGuideForm)base.GetOccurrence(instance);
		}

		public new ICardGuideForm GetOccurrence(IDocObject companionOcc)
		{
			return (ICardGuideForm)base.GetOccurrence(companionOcc);
		}

		/// <exclude/>
		private static CardGuideFormStatic Static
		{
			// The static helper is made on first use and then reused for later Create calls.
			get { return factory ?? (factory = SingleCall.Create<CardGuideFormStatic>()); }
		}
		static CardGuideFormStatic factory;

		/// <summary>
		/// Creates a new <see cref="CardGuideForm"/>.
		/// </summary>
		/// <param name="substrate">The planar face with respect to which the form is created.</param>
		/// <param name="profile">The sketch profile that defines the form.</param>
		/// <param name="height">The height parameter of the form.</param>
		/// <param name="spacing">The spacing parameter of the form.</param>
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
		/// <term>spacing</term>
		/// <description>
		/// The distance between the two narrow dividing edges of the form.
		/// </description>
		/// </item>
		/// <item>
		/// <term>topRadius</term>
		/// <description>
		/// The distance from the corners of the profile to the point at which the top surface of the form meets the
		/// sloping sidewalls.
		/// </description>
		/// </item>
		/// <item>
		/// <term>bottomRadius</term>
		/// <description>
		/// The distance from the corners of the profile to the point at which the bottom surface of the form meets the
		/// sloping sidewalls.
		/// </description>
		/// </item>
		/// </list>
		/// </remarks>
		public static CardGuideForm Create(DesignFace substrate, RectangleProfile profile, LengthParameter height, LengthParameter spacing, LengthParameter topRadius, LengthParameter bottomRadius)
		{
			return Static.Create(substrate, profile, height, spacing, topRadius, bottomRadius);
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
		public new CardGuideForm Copy(DesignFace substrate, Frame frame)
		{
			// The copy is a new form made from this form's current height, spacing and radii, with
			// the profile moved to the target frame.
			return Create(substrate, GetTransToFrame(frame) * Profile, Height, Spacing, TopRadius, BottomRadius);
		}

		/// <exclude/>
		protected override SheetMetalForm DoCopy(DesignFace substrate, Frame frame)
		{
			// Base-class copy requests go through the typed Copy so creation stays in one place.
			return Copy(substrate, frame);
		}

		/// <summary>
		/// Gets the profile of the form.
		/// </summary>
		public new RectangleProfile Profile
		{
			// This uses a soft cast, so a profile that is not a RectangleProfile comes back as
			// null instead of throwing.
			get { return base.Profile as RectangleProfile; }
		}
		/// <summary>
		/// Gets the height of the form.
		/// </summary>
		public LengthParameter Height
		{
			get
			{
				// The getters read on any thread with read access, whereas creation requires write
				// access on the main thread.
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
					FormHelper.GetLengthParameter(SheetMetalFormParameterType.Height, this.Subject));
			}
		}

		/// <summary>
		/// Gets the spacing of the form.
		/// </summary>
		public LengthParameter Spacing
		{
			get
			{
				// Spacing is stored as a length parameter and read back from the stored form
				// values.
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
					FormHelper.GetLengthParameter(SheetMetalFormParameterType.Spacing, this.Subject));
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
}
