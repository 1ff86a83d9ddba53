/*
 * Bridges host-side custom objects to an add-in by wrapping internal objects into API objects and
 * calling the add-in's explicitly implemented ICustomObjectSupport members. Results are then
 * converted back into internal geometry and objects. Each method wraps its inputs with
 * CustomObject.Wrap or the geometry Wrap helpers before the call and unwraps the outputs
 * afterwards. The Unwrap helpers take the name of the value they convert as their first argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using OblaLio.Api.V19.Geometry;
using OblaLio.Geometry;
using ICustomObject = OblaLio.Api.V19.ICustomObject;
using Transformations = OblaLio.Geometry.Transformations;
using Matrix = OblaLio.Geometry.Matrix;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;

namespace OblaLio.Api.V19.Extensibility
{
	public static class CustomHelper
	{
		/// <summary>
		/// AddIn implements ICustomObjectSupport explicitly, so its members are reachable only
		/// through an interface reference. Passing an AddIn here converts it implicitly to that
		/// interface.
		/// </summary>
		private static ICustomObjectSupport Support(this ICustomObjectSupport support)
		{
			return support;
		}

		public static ICollection<string> GetCustomTypes(AddIn addIn)
		{
			return Support(addIn).CustomTypes;
		}

		public static bool IsAlive(AddIn addIn, OblaLio.ICustomObjectDef customDef)
		{
            // The definition is first evaluated in the context DocManager gives for its document,
            // and the add-in sees that evaluation rather than the definition.
            var customContent = customDef.GetEvaluation(DocManager.Instance.GetContext(customDef.Document));
			return Support(addIn).IsAlive(CustomObject.Wrap(customContent));
		}

		public static ICollection<IEvaluation> GetDeterminants(AddIn addIn, OblaLio.ICustomObject custom)
		{
			return DocObjectGeneral.Unwrap("determinants", Support(addIn).GetDeterminants(CustomObject.Wrap(custom)));
		}
		
		public static bool Update(AddIn addIn, OblaLio.ICustomObject custom)
		{
			return Support(addIn).Update(CustomObject.Wrap(custom));
		}

		public static void UpdateAsync(AddIn addIn, OblaLio.ICustomObject custom, CancellationToken token)
		{
			Support(addIn).UpdateAsync(CustomObject.Wrap(custom), new RemoteCancellationToken(token));
		}

		public static void UpdateWrapperData(AddIn addIn, OblaLio.ICustomObject custom)
		{
			Support(addIn).UpdateWrapperData(CustomObject.Wrap(custom));
		}
		
		public static bool TryGetTransformFrame(AddIn addIn, OblaLio.ICustomObject custom, out IFrame internalFrame, out Transformations internalTransformations)
		{
			Geometry.Frame frame;
			Geometry.Transformations transformations;
			// On failure, TryGetHelper.Failed sets both outputs and supplies the false result. On
			// success, the API frame and transformations are converted back to internal types.
			if (!Support(addIn).TryGetTransformFrame(CustomObject.Wrap(custom), out frame, out transformations))
				return TryGetHelper.Failed(out internalFrame, out internalTransformations);
			internalFrame = Geometry.Frame.Unwrap("frame", frame);
			internalTransformations = Geometry.TransformationsHelper.ToInternal(transformations);
			return true;
		}
		
		public static bool TryGetPositionOrigin(AddIn addIn, OblaLio.ICustomObject custom, out Point3D internalOrigin)
		{
			Geometry.Point origin;
			// The same pattern as TryGetTransformFrame, with a single output point.
			if (!Support(addIn).TryGetPositionOrigin(CustomObject.Wrap(custom), out origin))
				return TryGetHelper.Failed(out internalOrigin);
			internalOrigin = Geometry.Point.Unwrap("origin", origin);
			return true;
		}
		
		public static void Transform(AddIn addIn, OblaLio.ICustomObject custom, Matrix trans, bool final)
		{
			// The add-in's Transform runs inside TemporaryWriteBlock.Execute. Copy below uses
			// TemporaryWriteBlock.Result in the same way to return a value.
			TemporaryWriteBlock.Execute(delegate { Support(addIn).Transform(CustomObject.Wrap(custom), Geometry.Matrix.Wrap(trans), final); });
		}
		
		public static bool TryGetTransformPath(AddIn addIn, OblaLio.ICustomObject custom, out ITrimmedCurve internalTrimmedCurve)
		{
			Geometry.ITrimmedCurve trimmedCurve;
			if (!Support(addIn).TryGetTransformPath(CustomObject.Wrap(custom), out trimmedCurve))
				return TryGetHelper.Failed(out internalTrimmedCurve);
			internalTrimmedCurve = Geometry.TrimmedCurve.Unwrap("trimmedCurve", trimmedCurve);
			return true;
		}

		public static IDictionary<string, object> GetValidationData(AddIn addIn, OblaLio.ICustomObject custom)
		{
			IDictionary<string, object> data = Support(addIn).GetValidationData(CustomObject.Wrap(custom));
			// An empty dictionary is returned as received. Otherwise a new dictionary keeps the
			// keys and unwraps each value with CustomObject.Unwrap.
			return data.Any() ? data.ToDictionary(entry => entry.Key, entry => CustomObject.Unwrap("fields", entry.Value)) : data;
		}

		public static bool Validate(AddIn addIn, OblaLio.ICustomObject custom, string name, object value)
		{
			// The candidate value is wrapped in the object's own Context before it is handed to
			// the add-in.
			return Support(addIn).Validate(CustomObject.Wrap(custom), name, CustomObject.Wrap(custom.Context, value));
		}

		public static OblaLio.ICustomObject Copy(AddIn addIn, OblaLio.ICustomObject custom)
		{
			return TemporaryWriteBlock.Result(() => CustomObject.Unwrap("return", Support(addIn).Copy(CustomObject.Wrap(custom))));
		}
		
		public static int GetPickBoxFilter(AddIn addIn, OblaLio.ICustomObject custom)
		{
			return Support(addIn).GetPickBoxFilter(CustomObject.Wrap((custom)));
		}
		
		public static Decoration GetDecoration(AddIn addIn, string customType)
		{
			Tuple<string, string, System.IO.MemoryStream[]> decoration = Support(addIn).GetDecoration(customType);
			// Item1 is the display name and Item2 the group name, and the streams in Item3 are
			// turned back into images.
			return new Decoration(
				decoration.Item1,
				decoration.Item2,
				Array.ConvertAll(decoration.Item3, ImageHelper.FromStream));
		}
	}
}
