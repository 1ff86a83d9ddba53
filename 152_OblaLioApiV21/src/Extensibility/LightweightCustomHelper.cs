using System;
using System.Collections.Generic;
using OblaLio.Collections;
using IFrame = OblaLio.Geometry.IFrame;
using Transformations = OblaLio.Geometry.Transformations;
using Matrix = OblaLio.Geometry.Matrix;
using Point3D = OblaLio.Geometry.Point3D;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;
using IImplicitCustomObject = OblaLio.IImplicitCustomObject;

namespace OblaLio.Api.V21.Extensibility
{
	/// <summary>
	/// What the program asks of an add-in of this version about its lightweight custom objects, as
	/// CustomHelper: this version's API holds no lightweight custom wrapper, so an add-in of it
	/// declares no lightweight custom type and the other members refuse.
	/// </summary>
	public static class LightweightCustomHelper
	{
		public static ICollection<string> GetLightweightCustomTypes(AddIn addIn)
		{
			return EmptyCollection<string>.Default;
		}

		public static bool AdjustTransformToWindow(AddIn addIn, IImplicitCustomObject custom)
		{
			throw NotDeclared(custom.Type);
		}

		public static bool TryGetTransformFrame(AddIn addIn, IImplicitCustomObject custom, out IFrame internalFrame, out Transformations internalTransformations)
		{
			throw NotDeclared(custom.Type);
		}

		public static void BeginTransform(AddIn addIn, IImplicitCustomObject custom)
		{
			throw NotDeclared(custom.Type);
		}

		public static void Transform(AddIn addIn, IImplicitCustomObject custom, Matrix trans, bool final)
		{
			throw NotDeclared(custom.Type);
		}

		public static bool TryGetTransformPath(AddIn addIn, IImplicitCustomObject custom, out ITrimmedCurve internalTrimmedCurve)
		{
			throw NotDeclared(custom.Type);
		}

		public static bool TryGetTransformTargetPoint(AddIn addIn, IImplicitCustomObject custom, out Point3D internalPoint)
		{
			throw NotDeclared(custom.Type);
		}

		public static bool TryGetMeasurementReference(AddIn addIn, IImplicitCustomObject custom, out ITrimmedCurve internalTrimmedCurve)
		{
			throw NotDeclared(custom.Type);
		}

		private static NotSupportedException NotDeclared(string customType)
		{
			return new NotSupportedException(string.Format("An add-in of API V21 declares no lightweight custom object type; {0} is not one of its types.", customType));
		}
	}
}
