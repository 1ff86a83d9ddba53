using System.Collections.Generic;
using OblaLio.Geometry;
using Transformations = OblaLio.Geometry.Transformations;
using Matrix = OblaLio.Geometry.Matrix;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;

namespace OblaLio.Api.V19.Extensibility
{
	/// <summary>
	/// What the program asks of an add-in about its lightweight custom objects, as CustomHelper
	/// asks about custom objects: the program's objects are wrapped for the add-in and its answers
	/// unwrapped.
	/// </summary>
	public static class LightweightCustomHelper
	{
		private static ILightweightCustomObjectSupport Support(this ILightweightCustomObjectSupport support)
		{
			return support;
		}

		public static ICollection<string> GetLightweightCustomTypes(AddIn addIn)
		{
			return Support(addIn).LightweightCustomTypes;
		}

		public static bool AdjustTransformToWindow(AddIn addIn, IImplicitCustomObject custom)
		{
			return Support(addIn).AdjustTransformToWindow(LightweightCustomObject.Wrap(custom));
		}

		public static bool TryGetTransformFrame(AddIn addIn, IImplicitCustomObject custom, out IFrame internalFrame, out Transformations internalTransformations)
		{
			Geometry.Frame frame;
			Geometry.Transformations transformations;
			if (!Support(addIn).TryGetTransformFrame(LightweightCustomObject.Wrap(custom), out frame, out transformations))
				return TryGetHelper.Failed(out internalFrame, out internalTransformations);
			internalFrame = Geometry.Frame.Unwrap("frame", frame);
			internalTransformations = Geometry.TransformationsHelper.ToInternal(transformations);
			return true;
		}

		public static void BeginTransform(AddIn addIn, IImplicitCustomObject custom)
		{
			Support(addIn).BeginTransform(LightweightCustomObject.Wrap(custom));
		}

		public static void Transform(AddIn addIn, IImplicitCustomObject custom, Matrix trans, bool final)
		{
			Support(addIn).Transform(LightweightCustomObject.Wrap(custom), Geometry.Matrix.Wrap(trans), final);
		}

		public static bool TryGetTransformPath(AddIn addIn, IImplicitCustomObject custom, out ITrimmedCurve internalTrimmedCurve)
		{
			Geometry.ITrimmedCurve trimmedCurve;
			if (!Support(addIn).TryGetTransformPath(LightweightCustomObject.Wrap(custom), out trimmedCurve))
				return TryGetHelper.Failed(out internalTrimmedCurve);
			internalTrimmedCurve = Geometry.TrimmedCurve.Unwrap("trimmedCurve", trimmedCurve);
			return true;
		}

		public static bool TryGetTransformTargetPoint(AddIn addIn, IImplicitCustomObject custom, out Point3D internalPoint)
		{
			Geometry.Point point;
			if (!Support(addIn).TryGetTransformTargetPoint(LightweightCustomObject.Wrap(custom), out point))
				return TryGetHelper.Failed(out internalPoint);
			internalPoint = Geometry.Point.Unwrap("point", point);
			return true;
		}

		public static bool TryGetMeasurementReference(AddIn addIn, IImplicitCustomObject custom, out ITrimmedCurve internalTrimmedCurve)
		{
			Geometry.ITrimmedCurve trimmedCurve;
			if (!Support(addIn).TryGetMeasurementReference(LightweightCustomObject.Wrap(custom), out trimmedCurve))
				return TryGetHelper.Failed(out internalTrimmedCurve);
			internalTrimmedCurve = Geometry.TrimmedCurve.Unwrap("trimmedCurve", trimmedCurve);
			return true;
		}
	}
}
