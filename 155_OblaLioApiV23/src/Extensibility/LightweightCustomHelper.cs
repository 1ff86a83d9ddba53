using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Geometry;
using Transformations = OblaLio.Geometry.Transformations;
using Matrix = OblaLio.Geometry.Matrix;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;

namespace OblaLio.Api.V23.Extensibility
{
	/// <summary>
	/// What the program asks of an add-in about its lightweight custom objects: each call goes
	/// to the add-in's lightweight wrapper of the object, found as CustomHelper finds a custom
	/// object's wrapper.
	/// </summary>
	public static class LightweightCustomHelper
	{
		private static readonly Dictionary<Tuple<Assembly, string>, MethodInfo> getWrapperMethods = new Dictionary<Tuple<Assembly, string>, MethodInfo>();

		/// <summary>
		/// The lightweight custom object types the add-in declares: the full names of the public
		/// lightweight custom wrapper classes of its assembly.
		/// </summary>
		public static ICollection<string> GetLightweightCustomTypes(AddIn addIn)
		{
			return addIn.GetType().Assembly.GetExportedTypes()
				.Where(type => TypeHelper.IsType<LightweightCustomWrapper>(type))
				.Select(type => type.FullName).ToArray();
		}

		/// <summary>
		/// LightweightCustomWrapper&lt;T&gt;.GetWrapper of the add-in's wrapper class T named by the
		/// object's type.
		/// </summary>
		private static LightweightCustomWrapper GetCustomWrapper(AddIn addIn, IImplicitCustomObject custom)
		{
			Assembly assembly = addIn.GetType().Assembly;
			var key = Tuple.Create(assembly, custom.Type);
			MethodInfo getWrapperMethod;
			lock (getWrapperMethods)
			{
				if (!getWrapperMethods.TryGetValue(key, out getWrapperMethod))
				{
					Type wrapperType = typeof(LightweightCustomWrapper<>).MakeGenericType(assembly.GetType(custom.Type));
					getWrapperMethods[key] = getWrapperMethod = wrapperType.GetMethod("GetWrapper", BindingFlags.DeclaredOnly | BindingFlags.Static | BindingFlags.Public);
				}
			}
			try
			{
				return (LightweightCustomWrapper) getWrapperMethod.Invoke(null, new object[] { LightweightCustomObject.Wrap(custom) });
			}
			catch (TargetInvocationException e) when (e.InnerException is OperationCanceledException e2)
			{
				throw e2;
			}
		}

		public static bool AdjustTransformToWindow(AddIn addIn, IImplicitCustomObject custom)
		{
			return GetCustomWrapper(addIn, custom).AdjustTransformToWindow;
		}

		public static bool TryGetTransformFrame(AddIn addIn, IImplicitCustomObject custom, out IFrame internalFrame, out Transformations internalTransformations)
		{
			Geometry.Frame frame;
			Geometry.Transformations transformations;
			if (!GetCustomWrapper(addIn, custom).TryGetTransformFrame(out frame, out transformations))
				return TryGetHelper.Failed(out internalFrame, out internalTransformations);
			internalFrame = Geometry.Frame.Unwrap("frame", frame);
			internalTransformations = Geometry.TransformationsHelper.ToInternal(transformations);
			return true;
		}

		public static void BeginTransform(AddIn addIn, IImplicitCustomObject custom)
		{
			GetCustomWrapper(addIn, custom).BeginTransform();
		}

		public static void Transform(AddIn addIn, IImplicitCustomObject custom, Matrix trans, bool final)
		{
			GetCustomWrapper(addIn, custom).Transform(Geometry.Matrix.Wrap(trans), final);
		}

		public static bool TryGetTransformPath(AddIn addIn, IImplicitCustomObject custom, out ITrimmedCurve internalTrimmedCurve)
		{
			Geometry.ITrimmedCurve trimmedCurve;
			if (!GetCustomWrapper(addIn, custom).TryGetTransformPath(out trimmedCurve))
				return TryGetHelper.Failed(out internalTrimmedCurve);
			internalTrimmedCurve = Geometry.TrimmedCurve.Unwrap("trimmedCurve", trimmedCurve);
			return true;
		}

		public static bool TryGetTransformTargetPoint(AddIn addIn, IImplicitCustomObject custom, out Point3D internalPoint)
		{
			Geometry.Point point;
			if (!GetCustomWrapper(addIn, custom).TryGetTransformTargetPoint(out point))
				return TryGetHelper.Failed(out internalPoint);
			internalPoint = Geometry.Point.Unwrap("point", point);
			return true;
		}

		public static bool TryGetMeasurementReference(AddIn addIn, IImplicitCustomObject custom, out ITrimmedCurve internalTrimmedCurve)
		{
			Geometry.ITrimmedCurve trimmedCurve;
			if (!GetCustomWrapper(addIn, custom).TryGetMeasurementReference(out trimmedCurve))
				return TryGetHelper.Failed(out internalTrimmedCurve);
			internalTrimmedCurve = Geometry.TrimmedCurve.Unwrap("trimmedCurve", trimmedCurve);
			return true;
		}
	}
}
