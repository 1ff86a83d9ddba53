using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V18.Geometry
{
	internal static class TrimmedCurve
	{
		internal static OblaLio.Geometry.ITrimmedCurve Unwrap(string argName, ITrimmedCurve wrapper)
		{
			// Null passes through as null instead of raising an argument error.
			if (wrapper == null)
				return null;
			return (OblaLio.Geometry.ITrimmedCurve)((Base)wrapper).RawSubject;
		}

		internal static ICollection<OblaLio.Geometry.ITrimmedCurve> Unwrap(
			string argName,
			ICollection<ITrimmedCurve> wrappers)
		{
			return wrappers.ToArray<ITrimmedCurve, OblaLio.Geometry.ITrimmedCurve>((Converter<ITrimmedCurve, OblaLio.Geometry.ITrimmedCurve>)(wrapper => TrimmedCurve.Unwrap(argName, wrapper)));
		}
	}
}
