using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using OblaLio.Geometry;
using Transformations = OblaLio.Geometry.Transformations;
using Matrix = OblaLio.Geometry.Matrix;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;

namespace OblaLio.Api.V23.Extensibility
{
	/// <summary>
	/// What the program asks of an add-in about its custom objects. This version is built into
	/// the program, so each call goes straight to the add-in's wrapper of the object (as V19's
	/// AddIn finds it: the wrapper class named by the object's type, in the add-in's assembly);
	/// the program's objects are wrapped for it and its answers unwrapped, as V19's CustomHelper
	/// does.
	/// </summary>
	public static class CustomHelper
	{
		private static readonly Dictionary<Tuple<Assembly, string>, Type> wrapperTypes = new Dictionary<Tuple<Assembly, string>, Type>();

		/// <summary>
		/// The custom object types the add-in declares: the full names of the public custom
		/// wrapper classes of its assembly.
		/// </summary>
		public static ICollection<string> GetCustomTypes(AddIn addIn)
		{
			return addIn.GetType().Assembly.GetExportedTypes()
				.Where(type => TypeHelper.IsType<CustomWrapper>(type))
				.Select(type => type.FullName).ToArray();
		}

		/// <summary>
		/// CustomWrapper&lt;T&gt; of the add-in's wrapper class T named customType.
		/// </summary>
		private static Type GetWrapperType(AddIn addIn, string customType)
		{
			Assembly assembly = addIn.GetType().Assembly;
			var key = Tuple.Create(assembly, customType);
			lock (wrapperTypes)
			{
				if (!wrapperTypes.TryGetValue(key, out Type wrapperType))
					wrapperTypes[key] = wrapperType = typeof(CustomWrapper<>).MakeGenericType(assembly.GetType(customType));
				return wrapperType;
			}
		}

		private static object InvokeStatic(AddIn addIn, string customType, string methodName, BindingFlags visibility, object argument)
		{
			MethodInfo method = GetWrapperType(addIn, customType).GetMethod(methodName, BindingFlags.DeclaredOnly | BindingFlags.Static | visibility);
			try
			{
				return method.Invoke(null, new object[] { argument });
			}
			catch (TargetInvocationException e) when (e.InnerException is OperationCanceledException e2)
			{
				throw e2;
			}
		}

		private static CustomWrapper GetCustomWrapper(AddIn addIn, OblaLio.ICustomObject custom)
		{
			return (CustomWrapper) InvokeStatic(addIn, custom.Type, "GetWrapper", BindingFlags.Public, CustomObject.Wrap(custom));
		}

		private static OblaLio.ICustomObject GetEvaluation(OblaLio.ICustomObjectDef customDef)
		{
			return customDef.GetEvaluation(DocManager.Instance.GetContext(customDef.Document));
		}

		public static bool IsAlive(AddIn addIn, OblaLio.ICustomObjectDef customDef)
		{
			return GetCustomWrapper(addIn, GetEvaluation(customDef)).CallIsAlive();
		}

		public static bool ShowInDesignTree(AddIn addIn, OblaLio.ICustomObjectDef customDef)
		{
			return GetCustomWrapper(addIn, GetEvaluation(customDef)).ShowInDesignTree;
		}

		public static ICollection<IEvaluation> GetDeterminants(AddIn addIn, OblaLio.ICustomObject custom)
		{
			return DocObjectGeneral.Unwrap("determinants", GetCustomWrapper(addIn, custom).GetDeterminants());
		}

		public static bool Update(AddIn addIn, OblaLio.ICustomObject custom)
		{
			return GetCustomWrapper(addIn, custom).CallUpdate();
		}

		public static void UpdateAsync(AddIn addIn, OblaLio.ICustomObject custom, CancellationToken token)
		{
			GetCustomWrapper(addIn, custom).CallUpdateAsync(new RemoteCancellationToken(token));
		}

		public static void UpdateWrapperData(AddIn addIn, OblaLio.ICustomObject custom)
		{
			InvokeStatic(addIn, custom.Type, "UpdateWrapperData", BindingFlags.NonPublic, CustomObject.Wrap(custom));
		}

		public static bool TryGetTransformFrame(AddIn addIn, OblaLio.ICustomObject custom, out IFrame internalFrame, out Transformations internalTransformations)
		{
			Geometry.Frame frame;
			Geometry.Transformations transformations;
			if (!GetCustomWrapper(addIn, custom).TryGetTransformFrame(out frame, out transformations))
				return TryGetHelper.Failed(out internalFrame, out internalTransformations);
			internalFrame = Geometry.Frame.Unwrap("frame", frame);
			internalTransformations = Geometry.TransformationsHelper.ToInternal(transformations);
			return true;
		}

		public static bool TryGetPositionOrigin(AddIn addIn, OblaLio.ICustomObject custom, out Point3D internalOrigin)
		{
			Geometry.Point origin;
			if (!GetCustomWrapper(addIn, custom).TryGetPositionOrigin(out origin))
				return TryGetHelper.Failed(out internalOrigin);
			internalOrigin = Geometry.Point.Unwrap("origin", origin);
			return true;
		}

		public static void Transform(AddIn addIn, OblaLio.ICustomObject custom, Matrix trans, bool final)
		{
			TemporaryWriteBlock.Execute(delegate { GetCustomWrapper(addIn, custom).Transform(Geometry.Matrix.Wrap(trans), final); });
		}

		public static bool TryGetTransformPath(AddIn addIn, OblaLio.ICustomObject custom, out ITrimmedCurve internalTrimmedCurve)
		{
			Geometry.ITrimmedCurve trimmedCurve;
			if (!GetCustomWrapper(addIn, custom).TryGetTransformPath(out trimmedCurve))
				return TryGetHelper.Failed(out internalTrimmedCurve);
			internalTrimmedCurve = Geometry.TrimmedCurve.Unwrap("trimmedCurve", trimmedCurve);
			return true;
		}

		public static IDictionary<string, object> GetValidationData(AddIn addIn, OblaLio.ICustomObject custom)
		{
			IDictionary<string, object> data = GetCustomWrapper(addIn, custom).ValidationData;
			return data.Any() ? data.ToDictionary(entry => entry.Key, entry => CustomObject.Unwrap("fields", entry.Value)) : data;
		}

		public static bool Validate(AddIn addIn, OblaLio.ICustomObject custom, string name, object value)
		{
			return GetCustomWrapper(addIn, custom).Validate(name, CustomObject.Wrap(custom.Context, value));
		}

		public static OblaLio.ICustomObject Copy(AddIn addIn, OblaLio.ICustomObject custom)
		{
			return TemporaryWriteBlock.Result(() =>
			{
				CustomWrapper copy = ((ICustomWrapperInternal) GetCustomWrapper(addIn, custom)).Copy();
				return copy != null ? CustomObject.Unwrap("return", copy.Subject) : null;
			});
		}

		/// <summary>
		/// -1 when the add-in has no wrapper for the object.
		/// </summary>
		public static int GetPickBoxFilter(AddIn addIn, OblaLio.ICustomObject custom)
		{
			return GetCustomWrapper(addIn, custom)?.GetFilterPickBox() ?? -1;
		}

		/// <summary>
		/// The wrapper class's static DefaultDisplayName, GroupName and ImageList, or
		/// CustomWrapper's where the class declares none.
		/// </summary>
		public static Decoration GetDecoration(AddIn addIn, string customType)
		{
			Type type = addIn.GetType().Assembly.GetType(customType);
			PropertyInfo property = type.GetProperty("DefaultDisplayName");
			string defaultDisplayName = property != null ? (string) property.GetValue(null, null) : CustomWrapper.DefaultDisplayName;
			property = type.GetProperty("GroupName");
			string groupName = property != null ? (string) property.GetValue(null, null) : CustomWrapper.GroupName;
			property = type.GetProperty("ImageList");
			System.Drawing.Image[] imageList = property != null ? (System.Drawing.Image[]) property.GetValue(null, null) : CustomWrapper.ImageList;
			return new Decoration(defaultDisplayName, groupName, imageList);
		}
	}
}
