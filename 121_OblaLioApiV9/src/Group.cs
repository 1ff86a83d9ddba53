/*
 * Wraps named selections as Group, and transform instances as Instance or as the occurrence
 * wrapper InstanceGeneral. Each wrapper has static Wrap and Unwrap overloads for single objects,
 * and for collections converted one element at a time through the single-object overload. A nested
 * Creator, marked with Extension for the matching underlying type, builds the wrapper from an
 * evaluation. Property getters and setters reach the subject only inside Result or Execute, each
 * with an access level and a thread choice. Group also reads and writes a dimension value, and
 * both instance wrappers add their Content to Children through InstanceHelper.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using LegacyGeometry = OblaLio.Geometry;
using LegacyModeler = OblaLio;


namespace OblaLio.Api.V9
{
	public class Group :
		 DocObject, IGroup
	{
		internal Group(LegacyModeler.INamedSelection subject) : base(subject) { }
		/// <summary>
		/// Each read goes through Unwrap with the argument name "this", rather than a stored field.
		/// </summary>
		private LegacyModeler.INamedSelection Subject { get { return Unwrap("this", this); } }
		internal static new Group Wrap(LegacyModeler.INamedSelection subject)
		{
			// The cast throws InvalidCastException if DocObject.Wrap yields a wrapper that isn't a
			// Group.
			return (Group)DocObject.Wrap(subject);
		}
		internal static new ICollection<Group> Wrap(ICollection<LegacyModeler.INamedSelection> subjects)
		{
			return CollectionHelper.ToArray(subjects, delegate (LegacyModeler.INamedSelection subject)
			{
				return Wrap(subject);
			});
		}
		internal static new IList<Group> Wrap(IList<LegacyModeler.INamedSelection> subjects)
		{
			return CollectionHelper.ToArray(subjects, delegate (LegacyModeler.INamedSelection subject)
			{
				return Wrap(subject);
			});
		}
		internal static new LegacyModeler.INamedSelection Unwrap(string argName, Group wrapper)
		{
			return (LegacyModeler.INamedSelection)DocObject.Unwrap(argName, wrapper);
		}
		internal static new ICollection<LegacyModeler.INamedSelection> Unwrap(string argName, ICollection<Group> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, delegate (Group wrapper)
			{
				return Unwrap(argName, wrapper);
			});
		}

		internal static new IList<LegacyModeler.INamedSelection> Unwrap(string argName, IList<Group> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, delegate (Group wrapper)
			{
				return Unwrap(argName, wrapper);
			});
		}
		public new Moniker<Group> Moniker
		{
			get
			{
				// The explicit IGroup.Moniker below builds a Moniker<IGroup> from the same
				// subject.
				return OblaLio.Api.V9.Moniker<Group>.GetMoniker(Subject);
			}
		}
		Moniker<IGroup> IGroup.Moniker
		{
			get
			{
				return OblaLio.Api.V9.Moniker<IGroup>.GetMoniker(Subject);
			}
		}
		/// <summary>
		/// Group is a master-level wrapper, so it is its own Master and has no Original.
		/// </summary>
		Group IGroup.Master
		{
			get
			{
				return this;
			}
		}
		IGroup IGroup.Original
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// The base result is narrowed to IGroup, and the cast fails if the base returns any other
		/// type.
		/// </summary>
		public new IGroup GetOccurrence(IList<Instance> instancePath)
		{
			return (IGroup)base.GetOccurrence(instancePath);
		}
		public new IGroup GetOccurrence(Instance instance)
		{
			return (IGroup)base.GetOccurrence(instance);
		}
		public new IGroup GetOccurrence(IDocObject companionOcc)
		{
			return (IGroup)base.GetOccurrence(companionOcc);
		}
		public ICollection<IDocObject> Members
		{
			get
			{
				return Result(Access.Read, UseThread.Any, delegate ()
				{
					// The subject must also be an IStoredSelection, or the cast throws inside the
					// delegate.
					return DocObjectGeneral.Wrap(((LegacyModeler.IStoredSelection)Subject).PrimarySelection);
				});
			}
		}
		/// <summary>
		/// Gets the dimension value of the group and its dimension type.
		/// </summary>
		public bool TryGetDimensionValue(out double value, out DimensionType dimensionType)
		{
			// Each local starts with a value because the compiler can't prove the delegate ran
			// before they are read below. Linear and Length are placeholders that the call
			// overwrites.
			double tempValue = 0;
			LegacyGeometry.DimensionType tempDimensionType = LegacyGeometry.DimensionType.Linear;
			LegacyGeometry.DimensionValueType tempValueType = LegacyGeometry.DimensionValueType.Length;
			if (!Result(Access.PermittedWrite, UseThread.Main, delegate ()
			{
				return ApplicationManager.Application.TryGetNamedSelectionValue(Subject, out tempValue, out tempDimensionType, out tempValueType, false);
			}))
			{
				// On failure, the out values and the false result both come from
				// TryGetHelper.Failed.
				return TryGetHelper.Failed<double, DimensionType>(out value, out dimensionType);
			}
			// The value is cleaned first, and the public type is then chosen from both the raw
			// type and the value type.
			value = FixValueCloseToZero(tempValue, tempValueType);
			dimensionType = GetDimensionType(tempDimensionType, tempValueType);

			return true;
		}
		/// <summary>
		/// Try to work around floating point precision errors
		/// </summary>
		private static double FixValueCloseToZero(double value, LegacyGeometry.DimensionValueType valueType)
		{
			// A length that LengthIsZero accepts becomes exactly 0, and so does an angle that
			// AngleIsZero accepts. Area, volume and any other value type are returned as given.
			switch (valueType)
			{
				case LegacyGeometry.DimensionValueType.Length:
					if (LegacyGeometry.Accuracy.LengthIsZero(value))
						return 0;
					return value;

				case LegacyGeometry.DimensionValueType.Angle:
					if (LegacyGeometry.Accuracy.AngleIsZero(value))
						return 0;
					return value;

				default:
					return value;
			}
		}

		private static DimensionType GetDimensionType(LegacyGeometry.DimensionType type, LegacyGeometry.DimensionValueType valueType)
		{
			// The value type decides first. A length maps by its type: Linear and Explicit give
			// Linear, Diameter gives Diametric, Radius gives Radial, and any other type falls back
			// to Linear. Every angle gives Angular, whatever its type. Area, volume and any
			// unlisted value type all give DimensionType.Count.
			switch (valueType)
			{
				case LegacyGeometry.DimensionValueType.Length:
					switch (type)
					{
						case LegacyGeometry.DimensionType.Linear:
							return DimensionType.Linear;
						case LegacyGeometry.DimensionType.Explicit:
							return DimensionType.Linear;
						case LegacyGeometry.DimensionType.Diameter:
							return DimensionType.Diametric;
						case LegacyGeometry.DimensionType.Radius:
							return DimensionType.Radial;
					}
					return DimensionType.Linear;

				case LegacyGeometry.DimensionValueType.Angle:
					return DimensionType.Angular;

				case LegacyGeometry.DimensionValueType.Area:
					return DimensionType.Count;

				case LegacyGeometry.DimensionValueType.Volume:
					return DimensionType.Count;
			}
			return DimensionType.Count;

		}

		/// <summary>
		/// Sets the dimension value of the group.
		/// </summary>
		/// <param name="value">The new dimension value.</param>
		public void SetDimensionValue(double value)
		{
			Execute(Access.Write, UseThread.Main, delegate ()
			{
				// A false result from the application becomes InvalidOperationException, thrown
				// from inside the Execute delegate.
				if (!ApplicationManager.Application.SetNamedSelectionValue(Subject, value))
					throw new InvalidOperationException("The group has no dimension.");
			});
		}

		/// <summary>
		/// The name of the group.
		/// </summary>
		public string Name
		{
			get
			{
				return Result(Access.Read, UseThread.Any, delegate ()
				{
					return NameHelper.GetName(Subject);
				});
			}
			set
			{
				// The name setter needs write access but, like the getter, may run on any thread.
				Execute(Access.Write, UseThread.Any, delegate ()
				{
					NameHelper.SetName(Subject, value);
				});
			}
		}
		/// <summary>
		/// The cast throws if the evaluation handed over isn't an INamedSelection.
		/// </summary>
		[Extension(typeof(LegacyModeler.INamedSelection))]
		internal class Creator : WrapperCreator<LegacyModeler.IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(LegacyModeler.IEvaluation subject)
			{
				return new Group((LegacyModeler.INamedSelection)subject);
			}
		}
	}
	/// <summary>
	/// Occurrence wrapper for an ITransformInstanceOcc. Unlike Instance, it takes Original and
	/// Master from the base class instead of returning null and itself.
	/// </summary>
	internal class InstanceGeneral :
  DocObjectGeneral, IInstance
	{
		internal InstanceGeneral(LegacyModeler.ITransformInstanceOcc subject) : base(subject) { }
		/// <summary>
		/// RawSubject casts the base raw subject directly. Subject goes through Unwrap.
		/// </summary>
		internal new LegacyModeler.ITransformInstanceOcc RawSubject { get { return (LegacyModeler.ITransformInstanceOcc)base.RawSubject; } }
		private LegacyModeler.ITransformInstanceOcc Subject { get { return (LegacyModeler.ITransformInstanceOcc)Unwrap("this", this); } }
		/// <summary>
		/// This takes the non-occurrence ITransformInstance and returns whatever wrapper
		/// DocObjectGeneral.Wrap builds for it, cast to IInstance.
		/// </summary>
		internal static IInstance Wrap(LegacyModeler.ITransformInstance subject)
		{
			return (IInstance)DocObjectGeneral.Wrap(subject);
		}
		internal static new ICollection<IInstance> Wrap(ICollection<LegacyModeler.ITransformInstance> subjects)
		{
			return CollectionHelper.ToArray(subjects, delegate (LegacyModeler.ITransformInstance subject)
			{
				return Wrap(subject);
			});
		}
		internal static new IList<IInstance> Wrap(IList<LegacyModeler.ITransformInstance> subjects)
		{
			return CollectionHelper.ToArray(subjects, delegate (LegacyModeler.ITransformInstance subject)
			{
				return Wrap(subject);
			});
		}
		internal static LegacyModeler.ITransformInstance Unwrap(string argName, IInstance wrapper)
		{
			return (LegacyModeler.ITransformInstance)DocObjectGeneral.Unwrap(argName, wrapper);
		}
		internal static new ICollection<LegacyModeler.ITransformInstance> Unwrap(string argName, ICollection<IInstance> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, delegate (IInstance wrapper)
			{
				return Unwrap(argName, wrapper);
			});
		}
		internal static new IList<LegacyModeler.ITransformInstance> Unwrap(string argName, IList<IInstance> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, delegate (IInstance wrapper)
			{
				return Unwrap(argName, wrapper);
			});
		}
		public new Moniker<IInstance> Moniker
		{
			get
			{
				return OblaLio.Api.V9.Moniker<IInstance>.GetMoniker(Subject);
			}
		}
		public new IInstance Original
		{
			get
			{
				return (IInstance)base.Original;
			}
		}
		/// <summary>
		/// The base Master is cast to Instance, so the master of an occurrence must be wrapped as
		/// Instance.
		/// </summary>
		public new Instance Master
		{
			get
			{
				return (Instance)base.Master;
			}
		}
		public new IInstance GetOccurrence(IList<Instance> instancePath)
		{
			return (IInstance)base.GetOccurrence(instancePath);
		}
		public new IInstance GetOccurrence(Instance instance)
		{
			return (IInstance)base.GetOccurrence(instance);
		}
		public new IInstance GetOccurrence(IDocObject companionOcc)
		{
			return (IInstance)base.GetOccurrence(companionOcc);
		}
		protected override List<IDocObject> Children
		{
			get
			{
				// The base children, plus the Content wrapper when InstanceHelper accepts it.
				return InstanceHelper.GetChildren(this, base.Children);
			}
		}
		public IDocObject Content
		{
			get
			{
				return Result<IDocObject>(Access.Read, UseThread.Any, delegate ()
				{
					// Content wraps the subject's SourceOccurrence through the general wrapper, so
					// the result may be any IDocObject kind.
					return DocObjectGeneral.Wrap(Subject.SourceOccurrence);
				});
			}
		}

		[Extension(typeof(LegacyModeler.ITransformInstanceOcc))]
		internal class Creator : WrapperCreator<LegacyModeler.IEvaluation, IDocObject> {
			public override IDocObject CreateWrapper(LegacyModeler.IEvaluation subject) {
				return new InstanceGeneral((LegacyModeler.ITransformInstanceOcc)subject);
			}
		}
	}
	/// <summary>
	/// Master-level wrapper for ITransformInstance. It is its own Master, and it returns null for
	/// Original.
	/// </summary>
	public class Instance :
	  DocObject, IInstance
	{
		internal Instance(LegacyModeler.ITransformInstance subject) : base(subject) { }
		private LegacyModeler.ITransformInstance Subject { get { return Unwrap("this", this); } }
		internal static new Instance Wrap(LegacyModeler.ITransformInstance subject)
		{
			return (Instance)DocObject.Wrap(subject);
		}
		internal static new ICollection<Instance> Wrap(ICollection<LegacyModeler.ITransformInstance> subjects)
		{
			return CollectionHelper.ToArray(subjects, delegate (LegacyModeler.ITransformInstance subject)
			{
				return Wrap(subject);
			});
		}
		internal static new IList<Instance> Wrap(IList<LegacyModeler.ITransformInstance> subjects)
		{
			return CollectionHelper.ToArray(subjects, delegate (LegacyModeler.ITransformInstance subject)
			{
				return Wrap(subject);
			});
		}
		internal static new LegacyModeler.ITransformInstance Unwrap(string argName, Instance wrapper)
		{
			return (LegacyModeler.ITransformInstance)DocObject.Unwrap(argName, wrapper);
		}
		internal static new ICollection<LegacyModeler.ITransformInstance> Unwrap(string argName, ICollection<Instance> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, delegate (Instance wrapper)
			{
				return Unwrap(argName, wrapper);
			});
		}
		internal static new IList<LegacyModeler.ITransformInstance> Unwrap(string argName, IList<Instance> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, delegate (Instance wrapper)
			{
				return Unwrap(argName, wrapper);
			});
		}
		public new Moniker<Instance> Moniker
		{
			get
			{
				return OblaLio.Api.V9.Moniker<Instance>.GetMoniker(Subject);
			}
		}
		Moniker<IInstance> IInstance.Moniker
		{
			get
			{
				return OblaLio.Api.V9.Moniker<IInstance>.GetMoniker(Subject);
			}
		}
		Instance IInstance.Master
		{
			get
			{
				return this;
			}
		}
		IInstance IInstance.Original
		{
			get
			{
				return null;
			}
		}
		public new IInstance GetOccurrence(IList<Instance> instancePath)
		{
			return (IInstance)base.GetOccurrence(instancePath);
		}
		public new IInstance GetOccurrence(Instance instance)
		{
			return (IInstance)base.GetOccurrence(instance);
		}
		public new IInstance GetOccurrence(IDocObject companionOcc)
		{
			return (IInstance)base.GetOccurrence(companionOcc);
		}
		protected override List<IDocObject> Children
		{
			get
			{
				return InstanceHelper.GetChildren(this, base.Children);
			}
		}
		public IDocObject Content
		{
			get
			{
				return Result<IDocObject>(Access.Read, UseThread.Any, delegate ()
				{
					return DocObjectGeneral.Wrap(Subject.SourceOccurrence);
				});
			}
		}
		public DocObject Template
		{
			get
			{
				return Result<DocObject>(Access.Read, UseThread.Any, delegate ()
				{
					// Template wraps Source as a DocObject, whereas Content wraps SourceOccurrence
					// through DocObjectGeneral.
					return DocObject.Wrap(Subject.Source);
				});
			}
		}
		/// <summary>
		/// The placement transform of the instance.
		/// </summary>
		public Geometry.Matrix Placement
		{
			get
			{
				return Result(Access.Read, UseThread.Any, delegate ()
				{
					// The subject's Transform is converted to the API matrix type on each read.
					return Geometry.Matrix.Wrap(Subject.Transform);
				});
			}
		}
	  [Extension(typeof(LegacyModeler.ITransformInstance))]
	  internal class Creator : WrapperCreator<LegacyModeler.IEvaluation, IDocObject>
	  {
		public override IDocObject CreateWrapper(LegacyModeler.IEvaluation subject)
		{
		  // The cast throws if the evaluation isn't an ITransformInstance.
		  return new Instance((LegacyModeler.ITransformInstance)subject);
		}
	  }
	}
	/// <summary>
	/// Shared by Instance and InstanceGeneral, so both add their Content to Children in the same
	/// way.
	/// </summary>
	internal static class InstanceHelper
	{
		public static List<IDocObject> GetChildren(IInstance wrapper, List<IDocObject> children)
		{
			// Content is read through its own Result call. A child that
			// DocObjectHelper.IsBaseWrapper flags is skipped. Any other child is added through
			// AddAssertUnique, and the same list that was passed in is returned.
			IDocObject child = wrapper.Content;
			if (!DocObjectHelper.IsBaseWrapper(child)) CollectionHelper.AddAssertUnique(children, child);
			return children;
		}
	}
}
