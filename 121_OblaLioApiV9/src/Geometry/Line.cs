namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// An unbounded straight line.
	/// </summary>
	public class Line : Curve
	{
		[Extension(typeof(OblaLio.Geometry.ILine))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new Line((OblaLio.Geometry.ILine)subject);
			}
		}

		internal Line(OblaLio.Geometry.ILine subject)
			: base(subject)
		{
		}

		internal static Line Wrap(OblaLio.Geometry.ILine subject)
		{
			return (Line)Base.CreateWrapper(subject);
		}

		/// <summary>Null passes through as null.</summary>
		internal static OblaLio.Geometry.ILine Unwrap(string argName, Line wrapper)
		{
			return (OblaLio.Geometry.ILine)Geometry.Unwrap(argName, wrapper);
		}

		/// <summary>
		/// A transformed copy of the line; a null line gives null.
		/// </summary>
		public static Line operator *(Matrix trans, Line line)
		{
			if ((Base)line == (Base)null)
				return null;
			return Wrap((OblaLio.Geometry.ILine)Unwrap("line", line).CreateTransformedCopy(Matrix.Unwrap("trans", trans)));
		}

		/// <summary>Creates the line through the origin along the direction.</summary>
		public static Line Create(Point origin, Direction dir)
		{
			return RemoteObject.Result<Line>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
				Wrap(new OblaLio.Geometry.Line(Point.Unwrap("origin", origin), Direction.Unwrap("dir", dir))));
		}
	}
}
