using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using CircleGeom = OblaLio.Geometry.Circle;
using EllipseGeom = OblaLio.Geometry.Ellipse;
using Math = System.Math;

namespace OblaLio.Api.V23.Geometry
{
	internal static class TrimmedCurve
	{
		[Extension(typeof(OblaLio.Geometry.ITrimmedCurve))]
		internal class Creator : WrapperCreator<object, Base>
		{
			public override Base CreateWrapper(object subject)
			{
				return new CurveSegment((OblaLio.Geometry.ITrimmedCurve)subject);
			}
		}

		internal static ITrimmedCurve Wrap(OblaLio.Geometry.ITrimmedCurve subject)
		{
			// Line segments and arcs are always wrapped as CurveSegment directly. Other types go
			// through the registered creator.
			if (subject is OblaLio.Geometry.LineSegment || subject is OblaLio.Geometry.Arc)
				return new CurveSegment(subject);
			return (ITrimmedCurve)Base.CreateWrapper(subject);
		}

		internal static ICollection<ITrimmedCurve> Wrap(ICollection<OblaLio.Geometry.ITrimmedCurve> subjects)
		{
			return subjects.ToArray<OblaLio.Geometry.ITrimmedCurve, ITrimmedCurve>(new Converter<OblaLio.Geometry.ITrimmedCurve, ITrimmedCurve>(Wrap));
		}

		internal static IList<ITrimmedCurve> Wrap(IList<OblaLio.Geometry.ITrimmedCurve> subjects)
		{
			return subjects.ToArray<OblaLio.Geometry.ITrimmedCurve, ITrimmedCurve>(new Converter<OblaLio.Geometry.ITrimmedCurve, ITrimmedCurve>(Wrap));
		}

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

		internal static IList<OblaLio.Geometry.ITrimmedCurve> Unwrap(
			string argName,
			IList<ITrimmedCurve> wrappers)
		{
			return wrappers.ToArray<ITrimmedCurve, OblaLio.Geometry.ITrimmedCurve>((Converter<ITrimmedCurve, OblaLio.Geometry.ITrimmedCurve>)(wrapper => TrimmedCurve.Unwrap(argName, wrapper)));
		}
	}
}
