using System;
using System.Collections.Generic;
using System.Threading;
using OblaLio.Collections;
using IFrame = OblaLio.Geometry.IFrame;
using Transformations = OblaLio.Geometry.Transformations;
using Matrix = OblaLio.Geometry.Matrix;
using Point3D = OblaLio.Geometry.Point3D;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;
using IEvaluation = OblaLio.IEvaluation;
using Decoration = OblaLio.Decoration;

namespace OblaLio.Api.V18.Extensibility
{
	/// <summary>
	/// What the program asks of an add-in of this version about its custom objects. This version's
	/// API holds no custom wrapper class (CustomWrapper is V19's and V23's), so an add-in of it
	/// declares no custom object type, and the program, which asks only about objects of a type
	/// an add-in declared, never reaches the other members: they refuse.
	/// </summary>
	public static class CustomHelper
	{
		public static ICollection<string> GetCustomTypes(AddIn addIn)
		{
			return EmptyCollection<string>.Default;
		}

		public static bool IsAlive(AddIn addIn, OblaLio.ICustomObjectDef customDef)
		{
			throw NotDeclared(customDef.Type);
		}

		public static ICollection<IEvaluation> GetDeterminants(AddIn addIn, OblaLio.ICustomObject custom)
		{
			throw NotDeclared(custom.Type);
		}

		public static bool Update(AddIn addIn, OblaLio.ICustomObject custom)
		{
			throw NotDeclared(custom.Type);
		}

		public static void UpdateAsync(AddIn addIn, OblaLio.ICustomObject custom, CancellationToken token)
		{
			throw NotDeclared(custom.Type);
		}

		public static void UpdateWrapperData(AddIn addIn, OblaLio.ICustomObject custom)
		{
			throw NotDeclared(custom.Type);
		}

		public static bool TryGetTransformFrame(AddIn addIn, OblaLio.ICustomObject custom, out IFrame internalFrame, out Transformations internalTransformations)
		{
			throw NotDeclared(custom.Type);
		}

		public static bool TryGetPositionOrigin(AddIn addIn, OblaLio.ICustomObject custom, out Point3D internalOrigin)
		{
			throw NotDeclared(custom.Type);
		}

		public static void Transform(AddIn addIn, OblaLio.ICustomObject custom, Matrix trans, bool final)
		{
			throw NotDeclared(custom.Type);
		}

		public static bool TryGetTransformPath(AddIn addIn, OblaLio.ICustomObject custom, out ITrimmedCurve internalTrimmedCurve)
		{
			throw NotDeclared(custom.Type);
		}

		public static IDictionary<string, object> GetValidationData(AddIn addIn, OblaLio.ICustomObject custom)
		{
			throw NotDeclared(custom.Type);
		}

		public static bool Validate(AddIn addIn, OblaLio.ICustomObject custom, string name, object value)
		{
			throw NotDeclared(custom.Type);
		}

		public static OblaLio.ICustomObject Copy(AddIn addIn, OblaLio.ICustomObject custom)
		{
			throw NotDeclared(custom.Type);
		}

		public static Decoration GetDecoration(AddIn addIn, string customType)
		{
			throw NotDeclared(customType);
		}

		private static NotSupportedException NotDeclared(string customType)
		{
			return new NotSupportedException(string.Format("An add-in of API V18 declares no custom object type; {0} is not one of its types.", customType));
		}
	}
}
