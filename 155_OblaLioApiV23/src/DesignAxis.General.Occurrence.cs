using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Wrapper for a design axis seen through a component occurrence.
	/// </summary>
	internal class DesignAxisGeneral : DocObjectGeneral
		, IDesignAxis
		, Geometry.IHasCurveShape<Geometry.Line>
	{
		internal DesignAxisGeneral(IDatumAxisOcc subject)
			: base(subject)
		{ }
		/// <summary>
		/// Reaches the subject through the checked Unwrap path, not the raw field.
		/// </summary>
		private IDatumAxisOcc Subject { get { return (IDatumAxisOcc)Unwrap("this", this); } }

		#region Conversions
		/// <summary>
		/// The wrapper type returned depends on which Creator matches the subject's type.
		/// </summary>
		internal new static IDesignAxis Wrap(IDatumAxis subject)
		{
			return (IDesignAxis)DocObjectGeneral.Wrap(subject);
		}
		internal new static IDatumAxis Unwrap(string argName, IDesignAxis wrapper)
		{
			return (IDatumAxis)DocObjectGeneral.Unwrap(argName, wrapper);
		}
		#endregion
		#region IDesignAxis Members

		public Moniker<IDesignAxis> Moniker
		{
			get
			{
				return Moniker<IDesignAxis>.GetMoniker(Subject);
			}
		}

		public new IDesignAxis Original
		{
			get
			{
				return (IDesignAxis)base.Original;
			}
		}

		/// <summary>
		/// Cast of the base master; the master of an axis occurrence is a DesignAxis.
		/// </summary>
		public new DesignAxis Master
		{
			get
			{
				return (DesignAxis)base.Master;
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
					// The curve shape is built with false, the same value every wrapper in these
					// files uses.
					return new Geometry.CurveShape<Geometry.Line>(Geometry.Line.Wrap(Subject.Line), false);
				});
			}
		}
		Geometry.ICurveShape Geometry.IHasCurveShape.Shape { get { return Shape; } }
		Geometry.IShape IHasShape.Shape { get { return Shape; } }
		#endregion

		#region WrapperCreator
		/// <summary>
		/// Registers this creator so axis occurrences wrap to this class.
		/// </summary>
		[Extension(typeof(OblaLio.IDatumAxisOcc))]
		internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new DesignAxisGeneral((IDatumAxisOcc)subject);
			}
		}
		#endregion
	}
}
