namespace OblaLio.Api.V13.Geometry
{
	/// <summary>
	/// Base of the geometry wrappers (surfaces and curves) over the kernel's geometry.
	/// </summary>
	public class Geometry : Base
	{
		internal Geometry(OblaLio.Geometry.IGeometry subject)
			: base(subject)
		{
		}

		/// <summary>Gets the wrapped <see cref="OblaLio.Geometry.IGeometry"/> object</summary>
		internal new OblaLio.Geometry.IGeometry RawSubject
		{
			get { return (OblaLio.Geometry.IGeometry)base.RawSubject; }
		}

		/// <summary>The wrapper the registered creator makes for the subject's kind.</summary>
		internal static Geometry Wrap(OblaLio.Geometry.IGeometry subject)
		{
			return (Geometry)Base.CreateWrapper(subject);
		}

		/// <summary>Null passes through as null.</summary>
		internal static OblaLio.Geometry.IGeometry Unwrap(string argName, Geometry wrapper)
		{
			return wrapper == null ? null : wrapper.RawSubject;
		}
	}
}
