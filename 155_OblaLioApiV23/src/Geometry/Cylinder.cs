namespace OblaLio.Api.V23.Geometry
{
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// Represents a cylinder. Use the <see cref="OblaLio.Api.V23.Geometry.Cylinder.Create(OblaLio.Api.V23.Geometry.Frame,System.Double)">OblaLio.Api.V23.Geometry.Cylinder.Create</see>
	/// method to create new instances of this class.
	/// </summary>
	/// <seealso cref="OblaLio.Api.V23.Geometry.Frame"/>
	/// <seealso cref="OblaLio.Api.V23.Geometry.Line"/>
	[ScriptFoundation.Source.ScriptIntellisenseUsageAttribute((ScriptFoundation.Source.UsageFilter)5)]
	public class Cylinder : Surface, IHasFrame, IHasAxis
	{
		/// <summary>
		/// Starts null and is created on first access to Static.
		/// </summary>
		static CylinderStatic factory;
		internal Cylinder(OblaLio.Geometry.ICylinder subject) : base(subject)
		{
		}
		OblaLio.Geometry.ICylinder Subject
		{
			get
			{
				return Cylinder.Unwrap("this", this);
			}
		}
		/// <summary>
		/// Wraps the specified base subject in the wrapper class. 
		/// </summary>
		/// <param name="subject">The subject object to wrap.</param>
		/// <returns>The wrapped subject object.</returns>
		internal new static Cylinder Wrap(OblaLio.Geometry.ICylinder subject)
		{
			// Wrapping goes through the base surface wrapper and is then cast. This relies on the
			// Creator registration below returning a Cylinder for ICylinder subjects.
			return (OblaLio.Api.V23.Geometry.Cylinder)((object)Surface.Wrap(subject));
		}
		internal new static ICollection<Cylinder> Wrap(ICollection<OblaLio.Geometry.ICylinder> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, new Converter<OblaLio.Geometry.ICylinder, Cylinder>(Wrap));
		}
		internal new static IList<Cylinder> Wrap(IList<OblaLio.Geometry.ICylinder> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray((ICollection<OblaLio.Geometry.ICylinder>)subjects, new Converter<OblaLio.Geometry.ICylinder, Cylinder>(Wrap));
		}
		internal static OblaLio.Geometry.ICylinder Unwrap(string argName, Cylinder wrapper)
		{
			return (OblaLio.Geometry.ICylinder)((object)Surface.Unwrap(argName, ((OblaLio.Api.V23.Geometry.Surface)((object)wrapper))));
		}
		internal static ICollection<OblaLio.Geometry.ICylinder> Unwrap(string argName, ICollection<Cylinder> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, new Converter<Cylinder, OblaLio.Geometry.ICylinder>(delegate(Cylinder wrapper)
			{
				return Unwrap(argName, wrapper);
			}
			));
		}
		internal static IList<OblaLio.Geometry.ICylinder> Unwrap(string argName, IList<Cylinder> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray((ICollection<Cylinder>)wrappers, new Converter<Cylinder, OblaLio.Geometry.ICylinder>(delegate(Cylinder wrapper)
			{
				return Unwrap(argName, wrapper);
			}
			));
		}
		static CylinderStatic Static
		{
			get
			{
				// Lazy creation without a lock; concurrent first calls may create more than one
				// factory.
				return factory ?? (factory = SingleCall.Create<CylinderStatic>());
			}
		}
		/// <summary>
		/// Returns a copy of the cylinder transformed by the specified matrix.
		/// </summary>
		/// <param name="trans">The transform matrix.</param>
		/// <param name="cylinder">The cylinder.</param>
		public static Cylinder operator *(Matrix trans, Cylinder cylinder)
		{
			if (!(cylinder == null))
				return cylinder.CreateTransformedCopy(trans);
			else
				return null;
		}
		/// <summary>
		/// Returns a copy of the cylinder transformed by the specified matrix.
		/// </summary>
		/// <param name="trans">The transform matrix.</param>
		public Cylinder CreateTransformedCopy(Matrix trans)
		{
			return Wrap(this.Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans)));
		}
		/// <summary>
		/// Creates a <see cref="OblaLio.Api.V23.Geometry.Cylinder"/> using the specified frame and radius.
		/// </summary>
		/// <param name="frame">The center and orientation of the cylinder.</param>
		/// <param name="radius">The radius of the cylinder.</param>
		public static Cylinder Create(Frame frame, double radius)
		{
			return Static.Create(frame, radius);
		}
		/// <summary>
		/// Gets the cylinder's radius. This value will always be the absolute.
		/// </summary>
		public double Radius
		{
			get
			{
				// The radius is read through IHasRadius on the core subject.
				return ((OblaLio.Geometry.IHasRadius)this.Subject).Radius;
			}
		}
		/// <inheritdoc />
		public override double GetLength(PointUV paramA, PointUV paramB)
		{
			var vector = paramB - paramA;
			var dir    = vector.Direction;
			
			// A parameter step along V only moves parallel to the axis, so its length is |ΔV|. For
			// example, (0,1) to (0,4) gives 3.
			if (Accuracy.AngleIsZero(dir.U))
				return Math.Abs(vector.V);
			else
			if (Accuracy.LengthIsZero(dir.V))
				return Math.Abs(vector.U * this.Radius);
			else
				return base.GetLength(paramA, paramB);
		}
		/// <inheritdoc />
		public override bool TryOffsetParam(PointUV start, DirectionUV dir, double distance, out PointUV result)
		{
			if (Accuracy.AngleIsZero(dir.U))
			{
				// Along V the parameter equals distance, so the step is added directly.
				result = start + dir * distance;
				return true;
			}
			else
			if (Accuracy.LengthIsZero(dir.V))
			{
				// Along U, distance is turned into angle by dividing by the radius. For example,
				// distance 3 with r = 1.5 moves U by 2.
				result = start + dir * (distance / this.Radius);
				return true;
			}
			else
				return base.TryOffsetParam(start, dir, distance, out result);
		}
		/// <summary>
		/// Gets the center and orientation of the cylinder.
		/// </summary>
		public Frame Frame
		{
			get
			{
				return Frame.Wrap(this.Subject.Frame);
			}
		}
		/// <summary>
		/// Gets the cylinder axis line.
		/// </summary>
		/// <seealso cref="OblaLio.Api.V23.Geometry.IHasAxis.Axis" />
		public Line Axis
		{
			get
			{
				return Line.Wrap(this.Subject.Axis);
			}
		}
		/// <summary>
		/// Registers this creator for ICylinder subjects, so base wrapping produces Cylinder
		/// instances, which the cast in Wrap depends on.
		/// </summary>
		[Extension(typeof(OblaLio.Geometry.ICylinder))]
		internal class Creator : WrapperCreator<object, Base>
		{
			public override Base CreateWrapper(object subject)
			{
				return new Cylinder((OblaLio.Geometry.ICylinder)subject);
			}
		}
	}
	/// <summary>
	/// Do not use. Internal factory for the CylinderStatic class.
	/// </summary>
	class CylinderStatic : RemoteStatic
	{
		/// <summary>
		/// Creates a cylinder.
		/// </summary>
		/// <param name="frame">The frame that defines the location and orientation of the cylinder.</param>
		/// <param name="radius">The radius of the cylinder.</param>
		/// <exception cref="OblaLio.Api.V23.Geometry.ApiException">radius is less than or equal to zero.</exception>
		public Cylinder Create(Frame frame, double radius)
		{
			// A radius of zero or less is rejected before dispatch.
			Argument.LengthIsPositive("radius", radius);
			return RemoteObject.Result<Cylinder>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () => 
			{
				var frame0 = Frame.Unwrap("frame", frame);
				// Only the frame's origin, X and Y directions are passed to the core.
				return Cylinder.Wrap(new OblaLio.Geometry.Cylinder(frame0.Origin, frame0.DirX, frame0.DirY, radius));
			}
			);
		}
	}
}
