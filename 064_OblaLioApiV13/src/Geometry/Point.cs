using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V13.Geometry
{
	[Serializable]
	public struct Point : IEquatable<Point>
	{
		private readonly OblaLio.Geometry.Point3D subject;
		
		/// <summary>
		/// Default value. Point.Unwrap substitutes nothing, so its coordinates are those of a
		/// default Point3D.
		/// </summary>
		public static readonly Point Origin;
		
		private Point(OblaLio.Geometry.Point3D subject)
		{
			this.subject = subject;
		}
		
		private OblaLio.Geometry.Point3D Subject
		{
			get
			{
				return Unwrap("this", this);
			}
		}
		
		internal static Point Wrap(OblaLio.Geometry.Point3D subject)
		{
			return new Point(subject);
		}
		
		internal static ICollection<Point> Wrap(ICollection<OblaLio.Geometry.Point3D> subjects)
		{
			return CollectionHelper.ToArray(subjects, subject => Wrap(subject));
		}
		
		internal static IList<Point> Wrap(IList<OblaLio.Geometry.Point3D> subjects)
		{
			return CollectionHelper.ToArray((ICollection<OblaLio.Geometry.Point3D>) subjects, subject => Wrap(subject));
		}
		
		internal static OblaLio.Geometry.Point3D Unwrap(string argName, Point wrapper)
		{
			return wrapper.subject;
		}
		
		internal static ICollection<OblaLio.Geometry.Point3D> Unwrap(string argName, ICollection<Point> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}
		
		internal static IList<OblaLio.Geometry.Point3D> Unwrap(string argName, IList<Point> wrappers)
		{
			return CollectionHelper.ToArray((ICollection<Point>) wrappers, wrapper => Unwrap(argName, wrapper));
		}
		
		public static bool operator ==(Point a, Point b)
		{
			return a.Subject == b.Subject;
		}
		
		public static bool operator !=(Point a, Point b)
		{
			return !(a == b);
		}
		
		public bool Equals(Point other)
		{
			return this == other;
		}
		
		public override bool Equals(object obj)
		{
			return obj is Point && this == (Point) obj;
		}
		
		public override int GetHashCode()
		{
			return Subject.GetHashCode();
		}
		
		public static Point Create(double x, double y, double z)
		{
			return Wrap(new OblaLio.Geometry.Point3D(x, y, z));
		}
		
		public double X
		{
			get
			{
				return Subject.X;
			}
		}
		
		public double Y
		{
			get
			{
				return Subject.Y;
			}
		}
		
		public double Z
		{
			get
			{
				return Subject.Z;
			}
		}
		
		public double this[int index]
		{
			get
			{
				return Subject[index];
			}
		}
		
		public Vector Vector
		{
			get
			{
				// The position as a vector measured from the core origin.
				return Vector.Wrap(Subject - OblaLio.Geometry.Point3D.Origin);
			}
		}
		
		public static Vector operator -(Point pointA, Point pointB)
		{
			return Vector.Wrap(Unwrap("pointA", pointA) - Unwrap("pointB", pointB));
		}
		
		public static Point operator +(Point point, Vector vec)
		{
			return Wrap(Unwrap("point", point) + Vector.Unwrap("vec", vec));
		}
		
		public static Point operator -(Point point, Vector vec)
		{
			return Wrap(Unwrap("point", point) - Vector.Unwrap("vec", vec));
		}
		
		public static Point operator *(Point point, double scale)
		{
			return Wrap(Unwrap("point", point) * scale);
		}
		
		public static Point operator *(double scale, Point point)
		{
			return Wrap(scale * Unwrap("point", point));
		}
	}
}
