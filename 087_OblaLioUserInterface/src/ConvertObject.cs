/*
 * Converts a drawable object into an array of DirectX vectors. A vector array is returned as is, a
 * trimmed curve is tessellated and converted, a Point3D array is converted, and anything else
 * gives null.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
	internal sealed class ConvertObject
	{
		/// <summary>
		/// As the two-argument form, curves tessellated at the default accuracy.
		/// </summary>
		public static DxWrapper.Vector3[] ToDirectX(object obj)
		{
			return ToDirectX(obj, 0);
		}

		public static DxWrapper.Vector3[] ToDirectX(object obj, int tessellationQuality)
		{
			while (true)
			{
				var v = obj as DxWrapper.Vector3[];
				if (v != null)
					return v;
				var trimmedCurve = obj as ITrimmedCurve;
				if (trimmedCurve != null)
				{
					// A trimmed curve that has no underlying curve gives null rather than an empty
					// array.
					if (trimmedCurve.Curve == null)
						return null;
					return ConvertPosition.ArrayToDirectX(trimmedCurve.GetPolyline((PolylineAccuracy)tessellationQuality));
				}
				var p3dArray = obj as Point3D[];
				if (p3dArray != null)
					return ConvertPosition.ArrayToDirectX(p3dArray);
				return null;
			}
		}
	}
}
