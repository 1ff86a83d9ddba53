using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Core;

namespace OblaLio.Api.V19
{
	/// <summary>
	/// A beam is a v-beam or an individual member of a truss, for example. The interface is distinct from its master beam, BeamGeneral, which is defined in the design structure. A beam is a unique instance of a beam, although if the configuration is a repeated pattern, several instances may share the same master. This structure is used for all beams in a design.
	/// </summary>
	internal class BeamGeneral : DocObjectGeneral, IBeam, IHasShape
	{
		/// <summary>
		/// Wraps a beam occurrence. Members that define the beam go to the master, while geometry,
		/// visibility and suppression are read from this occurrence.
		/// </summary>
		internal BeamGeneral(IBeamOcc subject)
			: base(subject)
		{ }

		internal new IBeamOcc RawSubject
		{ get { return (IBeamOcc)base.RawSubject; } }

		IBeamOcc Subject
		{ get { return (IBeamOcc)Unwrap("this", this); } }

		internal static new IBeam Wrap(OblaLio.IBeam subject) =>
			(IBeam)DocObjectGeneral.Wrap(subject);

		internal static new ICollection<IBeam> Wrap(ICollection<OblaLio.IBeam> subjects)
			=> CollectionHelper.ToArray(subjects, Wrap);

		internal static new IList<IBeam> Wrap(IList<OblaLio.IBeam> subjects) =>
			CollectionHelper.ToArray(subjects, Wrap);

		internal static new OblaLio.IBeam Unwrap(string argName, IBeam wrapper) =>
			(OblaLio.IBeam)DocObjectGeneral.Unwrap(argName, wrapper);

		internal static new ICollection<OblaLio.IBeam> Unwrap(string argName, ICollection<IBeam> wrappers)
			=> CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));

		internal static new IList<OblaLio.IBeam> Unwrap(string argName, IList<IBeam> wrappers) =>
			CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));

		/// <summary>
		/// Registered as the wrapper factory for IBeamOcc, so DocObjectGeneral.Wrap produces a
		/// BeamGeneral for beam occurrences.
		/// </summary>
		[Extension(typeof(IBeamOcc))]
		internal class Creator : WrapperCreator<OblaLio.IEvaluation, IDocObject>
		{
			/// <inheritdoc />
			public override IDocObject CreateWrapper(OblaLio.IEvaluation subject) =>
				new BeamGeneral((IBeamOcc)subject);
		}

		/// <summary>
		/// Returns a valid moniker for this object if it exists in the design hierarchy. Monikers can be used to retrieve this object from following calls to the scripting engine using Option("MonikerResolution", true).
		/// </summary>
		public Moniker<IBeam> Moniker => Moniker<IBeam>.GetMoniker(Subject);

		/// <summary>
		/// Identifies the original BeamGeneral, a member of a structure in the referenced component or script, that this occurrence represents.
		/// </summary>
		/// <remarks>
		/// This value is null if the interface is a master definition in a component or script.
		/// </remarks>
		public new IBeam Original
		{ get { return (IBeam)base.Original; } }

		/// <summary>
		/// Identifies the BeamGeneral that represents the original that this interface represents.
		/// </summary>
		public new Beam Master
		{ get { return (Beam)base.Master; } }

		/// <summary>
		/// Returns the occurrence of this object within the specified instance path. The instance path specifies a list of instances where the first instance is in the active window, and each subsequent instance is within the component of the preceding instance.
		/// </summary>
		public new IBeam GetOccurrence(IList<Instance> instancePath)
		{ return (IBeam)base.GetOccurrence(instancePath); }

		/// <summary>
		/// Returns the occurrence of this object within the specified instance by applying the instance's self transform.
		/// </summary>
		public new IBeam GetOccurrence(Instance instance)
		{ return (IBeam)base.GetOccurrence(instance); }

		/// <summary>
		/// Gets the occurrence of this object that is equivalent to <b>companionOcc</b> because it is derived from the same design object through the same path of instances. This is useful for finding the design counterpart for an occurrence of an object in a different window.
		/// </summary>
		public new IBeam GetOccurrence(IDocObject companionOcc)
		{ return (IBeam)base.GetOccurrence(companionOcc); }

		/// <summary>
		/// Returns the parent part of this beam.
		/// </summary>
		public new IPart Parent
		{ get { return (IPart)base.Parent; } }

		/// <summary>
		/// Returns the Profiles from which the beam was generated.
		/// </summary>
		public ICollection<IDocObject> ShapeSource
		{
			get
			{
				// The profiles are stored on the master. Each one is mapped to its occurrence
				// within this beam's instance path, so the results match this occurrence and not
				// the master definition.
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => CollectionHelper.ConvertAll(Master.ShapeSource, (IDocObject obj) => obj.GetOccurrence(this)));
			}
		}

		/// <summary>
		/// Returns the frame relative to which the profile sections are defined.
		/// </summary>
		public Frame SectionFrame
		{
			// The frame comes from the occurrence, so it reflects this occurrence's placement and
			// not the master's.
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Frame.Wrap(Subject.SectionFrame)); }
		}

		/// <inheritdoc cref="IBeam.Type" />
		public BeamType Type
		{
			// The type belongs to the master. Reading or setting it here affects every occurrence
			// that shares that master.
			get { return Master.Type; }
			set { Master.Type = value; }
		}

		/// <summary>
		/// Uses the path as corrected by BeamHelper, not the raw path of the occurrence.
		/// </summary>
		public ITrimmedCurve Shape
		{ get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TrimmedCurve.Wrap(BeamHelper.GetCorrectedPath(Subject))); } }

		ITrimmedGeometry OblaLio.Api.V19.Geometry.IHasTrimmedGeometry.Shape
		{ get { return Shape; } }

		// IHasVisibility

		/// <inheritdoc />
		IHasLayer IHasVisibility.Master
		{ get { return Master; } }
	 
		/// <inheritdoc cref="IHasVisibility.GetVisibility" />
		public bool? GetVisibility(IAppearanceContext context)
		{
			// Visibility is evaluated per appearance context on this occurrence. Null means no
			// explicit setting in that context.
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.GetVisible(Subject, context));
		}

		/// <inheritdoc cref="IHasVisibility.SetVisibility" />
		public void SetVisibility(IAppearanceContext context, bool? visible)
		{
			// Passing null for visible is allowed and is passed through as is.
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => VisibilityHelper.SetVisible(Subject, context, visible));
		}

		/// <inheritdoc cref="IHasVisibility.IsVisible" />
		public bool IsVisible(IAppearanceContext context)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => VisibilityHelper.IsVisible(Subject, context));
		}

		// IHasShape

		/// <inheritdoc cref="IHasShape.Shape" />
		IShape IHasShape.Shape
		{
			// All shape interfaces return the same Shape property, so they give the same corrected
			// path.
			get { return Shape; }
		}

		ICurveShape OblaLio.Api.V19.Geometry.IHasCurveShape.Shape
		{
			get { return Shape; }
		}

		// IHasSuppressState

		/// <inheritdoc cref="IHasSuppressState.CanSuppress" />
		public bool CanSuppress
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.CanSuppress(Subject)); }
		}

		/// <inheritdoc cref="IHasSuppressState.IsSuppressed" />
		public bool IsSuppressed
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SuppressHelper.GetIsSuppressed(Subject)); }
			// The suppress state is written under Write access, like the other setters.
			set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => SuppressHelper.SetIsSuppressed(Subject, value)); }
		}
	}
}
