using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23
{
	/// <summary>This class represents a design axis.</summary>
	public class DesignAxis : DocObject
		, IDesignAxis
		, Geometry.IHasCurveShape<Geometry.Line>
	{
		/// <summary>
		/// Construction is internal; callers get instances through Wrap.
		/// </summary>
		internal DesignAxis(IDatumAxis subject) : base(subject)
		{ }

		/// <summary>
		/// Hides the base Subject with the axis type and uses the checked Unwrap path.
		/// </summary>
		private new IDatumAxis Subject { get { return Unwrap("this", this); } }

		#region Conversions
		internal new static IDatumAxis Unwrap(string argName, DesignAxis wrapper)
		{
			return (IDatumAxis)DocObject.Unwrap(argName, wrapper);
		}
		#endregion
		#region IDesignAxis Members

		public Moniker<DesignAxis> Moniker
		{
			get
			{
				return Moniker<DesignAxis>.GetMoniker(Subject);
			}
		}

		/// <summary>
		/// Explicit interface version returns the moniker typed to the interface.
		/// </summary>
		Moniker<IDesignAxis> IDesignAxis.Moniker
		{
			get
			{
				return Moniker<IDesignAxis>.GetMoniker(Subject);
			}
		}

		/// <summary>
		/// A master axis is its own master.
		/// </summary>
		DesignAxis IDesignAxis.Master
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// A master axis has no original occurrence, so this is null.
		/// </summary>
		IDesignAxis IDesignAxis.Original
		{
			get
			{
				return null;
			}
		}

		public new IDesignAxis GetOccurrence(System.Collections.Generic.IList<Instance> instancePath)
		{
			return (IDesignAxis)base.GetOccurrence(instancePath);
		}

		public new IDesignAxis GetOccurrence(Instance instance)
		{
			return (IDesignAxis)base.GetOccurrence(instance);
		}

		public new IDesignAxis GetOccurrence(IDocObject companionOcc)
		{
			return (IDesignAxis)base.GetOccurrence(companionOcc);
		}

		#endregion
		#region IHasShape Members
		public Geometry.ICurveShape<Geometry.Line> Shape
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, delegate()
				{
					return new Geometry.CurveShape<Geometry.Line>(Geometry.Line.Wrap(Subject.Line), false);
				});
			}
		}
		Geometry.ICurveShape Geometry.IHasCurveShape.Shape { get { return Shape; } }
		Geometry.IShape IHasShape.Shape { get { return Shape; } }
		#endregion

		#region WrapperCreator
		/// <summary>
		/// Registers this creator so master axis subjects wrap to DesignAxis.
		/// </summary>
		[Extension(typeof(OblaLio.IDatumAxis))]
		internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignAxis((IDatumAxis)subject);
			}
		}
		#endregion
	}
}
