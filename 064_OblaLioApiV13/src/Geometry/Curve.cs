namespace OblaLio.Api.V13.Geometry
{
	/// <summary>
	/// A curve of the kernel.
	/// </summary>
	public class Curve : Geometry
	{
		[Extension(typeof(OblaLio.Geometry.ICurve))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new Curve((OblaLio.Geometry.ICurve)subject);
			}
		}

		internal Curve(OblaLio.Geometry.ICurve subject)
			: base(subject)
		{
		}

		/// <summary>Gets the wrapped curve; null passes through as null.</summary>
		internal static OblaLio.Geometry.ICurve Unwrap(string argName, Curve wrapper)
		{
			return (OblaLio.Geometry.ICurve)Geometry.Unwrap(argName, wrapper);
		}
	}
}
