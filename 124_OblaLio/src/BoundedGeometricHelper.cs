/*
 * Static helpers that send spatial queries on a bounded geometric to the bounded geometry it
 * supplies, and that convert between directions and compact codes. ProjectPoint and ContainsPoint
 * fetch that geometry and forward to it. TryGetExtremePoint first maps an occurrence's directions
 * into its master's frame, queries the master, and maps the found point back. A fixed seven-entry
 * table pairs standard vector codes with axis directions. The triple-code methods pack three such
 * codes into three-bit fields and unpack them again.
 */
using System;
using System.Diagnostics;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio {

	public static class BoundedGeometricHelper
	{
		public static Point3D ProjectPoint(IBoundedGeometric boundedGeometric, Point3D point)
		{
			IBoundedSpatialWithExtremePointsAndSpan bounds;
			if (!boundedGeometric.TryGetBoundedGeometry(out bounds))
				throw new NotPossibleException();
			// Returning the input itself would loop forever for types whose own ProjectPoint calls
			// back into this helper, as ImplicitBoundedGeometricChildCollection does, so that case
			// throws, just as a missing bounded geometry does.
			if (ReferenceEquals(boundedGeometric, bounds))
				throw new NotPossibleException();
			return bounds.ProjectPoint(point);
		}

		/// <summary>
		/// The geometry checked against the type given, as IGeometric.GetGeometry gives it: a geometric
		/// delegates; another segment gives the curve of its trimmed curve.
		/// </summary>
		public static TGeometry GetGeometry<TGeometry>(this IBoundedGeometric boundedGeometric) where TGeometry : class, IGeometry
		{
			IGeometric geometric = boundedGeometric as IGeometric;
			if (geometric != null)
				return geometric.GetGeometry<TGeometry>();
			ISegment segment = boundedGeometric as ISegment;
			ITrimmedCurve trimmedCurve;
			if (segment != null && segment.TryGetTrimmedCurve(out trimmedCurve) && trimmedCurve != null)
				return trimmedCurve.Curve as TGeometry;
			return null;
		}

		public static bool ContainsPoint(IBoundedGeometric boundedGeometric, Point3D point)
		{
			// Unlike ProjectPoint, a null input or a missing bounded geometry gives false instead
			// of throwing. Only a bounded geometry that is the input itself throws, for the same
			// recursion reason.
			if (boundedGeometric == null)
				return false;
			IBoundedSpatialWithExtremePointsAndSpan bounds;
			if (!boundedGeometric.TryGetBoundedGeometry(out bounds))
				return false;
			if (ReferenceEquals(boundedGeometric, bounds))
				throw new NotPossibleException();
			return bounds.ContainsPoint(point);
		}

		public static bool TryGetExtremePoint(IBoundedGeometric boundedGeometric, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			return BoundedGeometricHelper.TryGetExtremePoint(boundedGeometric, dir1, dir2, dir3, ModelerBehavior.Default, out extremePoint);
		}

		public static bool TryGetExtremePoint(IBoundedGeometric boundedGeometric, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			if (boundedGeometric == null)
				return TryGetHelper.Failed(out extremePoint);
			// For an occurrence, the inverse of the master-to-occurrence transform moves the three
			// directions into the master's frame. The master answers, and the forward transform
			// moves the found point back. The master must implement IHasExtremePoints, or the cast
			// throws.
			IBoundedGeometric master = Occurrence.GetMaster(boundedGeometric);
			if (!ReferenceEquals(master, boundedGeometric))
			{
				Matrix transformFromMaster = TransformOcc.GetTransformFromMaster(boundedGeometric);
				Matrix inverse = transformFromMaster.Inverse;
				Direction dir1_ = inverse * dir1;
				Direction dir2_ = inverse * dir2;
				Direction dir3_ = inverse * dir3;
				var result = ((IHasExtremePoints)master).TryGetExtremePoint(dir1_, dir2_, dir3_, modelerBehavior, out extremePoint);
				if (result)
				{
					extremePoint = transformFromMaster * extremePoint;
				}

				return result;
			}
			else
			{
				IBoundedSpatialWithExtremePointsAndSpan bounds;
				// A master answers from its own bounded geometry, and failing to get one fails the
				// call.
				if (!master.TryGetBoundedGeometry(out bounds))
					return TryGetHelper.Failed(out extremePoint);
				return Modeler.BoundedSpatialHelper.TryGetExtremePoint(bounds, dir1, dir2, dir3, modelerBehavior, out extremePoint);
			}
		}

		/// <summary>
		/// Both lookups below search these seven pairs linearly and take the first match, so each
		/// code and each direction should appear once.
		/// </summary>
		private static readonly Pair<StandardVectorCode, Direction>[] StandardVectors =
		{
			new Pair<StandardVectorCode, Direction>(StandardVectorCode.Zero, Direction.Zero),
			new Pair<StandardVectorCode, Direction>(StandardVectorCode.DirX, Direction.DirX),
			new Pair<StandardVectorCode, Direction>(StandardVectorCode.DirY, Direction.DirY),
			new Pair<StandardVectorCode, Direction>(StandardVectorCode.DirZ, Direction.DirZ),
			new Pair<StandardVectorCode, Direction>(StandardVectorCode.MinusDirX, -Direction.DirX),
			new Pair<StandardVectorCode, Direction>(StandardVectorCode.MinusDirY, -Direction.DirY),
			new Pair<StandardVectorCode, Direction>(StandardVectorCode.MinusDirZ, -Direction.DirZ),
		};

		/// <summary>
		/// Fails for any direction not equal to one of the table's seven entries.
		/// </summary>
		public static bool TryGetStandardVectorCode(Direction dir, out StandardVectorCode vectorCode)
		{
			for (int i = 0; i < StandardVectors.Length; i++)
			{
				if (StandardVectors[i].Second == dir)
				{
					vectorCode = StandardVectors[i].First;
					return true;
				}
			}

			return TryGetHelper.Failed(out vectorCode);
		}

		public static bool TryGetStandardVectorFromCode(StandardVectorCode vectorCode, out Direction dir)
		{
			for (int i = 0; i < StandardVectors.Length; i++)
			{
				if (StandardVectors[i].First == vectorCode)
				{
					dir = StandardVectors[i].Second;
					return true;
				}
			}

			return TryGetHelper.Failed(out dir);
		}


		public static bool TryGetStandardVectorTripleCode(Direction dir1, Direction dir2, Direction dir3, out StandardVectorTripleCode tripleCode)
		{
			StandardVectorCode vc1, vc2, vc3;
			if (TryGetStandardVectorCode(dir1, out vc1) && TryGetStandardVectorCode(dir2, out vc2) && TryGetStandardVectorCode(dir3, out vc3))
			{
				// Each code takes three bits: the first in bits 0–2, the second in 3–5, the third
				// in 6–8. For codes 1, 2 and 3 this gives 1 | 16 | 192 = 209. All three directions
				// must be standard, or the whole call fails.
				tripleCode = (StandardVectorTripleCode)((int)vc1 | ((int)vc2 << 3) | ((int)vc3 << 6));
				return true;
			}
			return TryGetHelper.Failed(out tripleCode);
		}

		[Conditional("DEBUG")]
		private static void AssertCorrectTripleCode(StandardVectorTripleCode tripleCode, Direction dir1, Direction dir2, Direction dir3)
		{
			try
			{
				Direction tempDir1, tempDir2, tempDir3;
				if (!TryGetStandardVectorsFromTriple(tripleCode, out tempDir1, out tempDir2, out tempDir3))
					return;
				if (tempDir1 != dir1)
				{
				}
				if (tempDir2 != dir2)
				{
				}
				if (tempDir3 != dir3)
				{
				}
			}
			catch (Exception)
			{
			}
		}

		public static bool TryGetStandardVectorsFromTriple(StandardVectorTripleCode tripleCode, out Direction dir1, out Direction dir2, out Direction dir3)
		{
			// None fails before any decoding.
			if (tripleCode == StandardVectorTripleCode.None)
				return TryGetHelper.Failed(out dir1, out dir2, out dir3);
			// Each field is isolated with its mask and shifted down by 0, 3 or 6 bits, which
			// reverses the packing in TryGetStandardVectorTripleCode.
			StandardVectorTripleCode primaryCode = tripleCode & StandardVectorTripleCode.PrimaryMinusDirZ;
			StandardVectorCode primary = (StandardVectorCode)primaryCode;

			StandardVectorTripleCode secondaryCode = tripleCode & StandardVectorTripleCode.SecondaryMinusDirZ;
			StandardVectorCode secondary = (StandardVectorCode)((int)secondaryCode >> 3);

			StandardVectorTripleCode tertiaryCode = tripleCode & StandardVectorTripleCode.TertiaryMinusDirZ;
			StandardVectorCode tertiary = (StandardVectorCode)((int)tertiaryCode >> 6);

			// Any set bit outside the three masked fields makes the code invalid.
			if ((tripleCode & ~(primaryCode | secondaryCode | tertiaryCode)) != 0)
				return TryGetHelper.Failed(out dir1, out dir2, out dir3);;

			// Every field must name a code in the table, and the first unknown field fails the
			// whole call.
			if (TryGetStandardVectorFromCode(primary, out dir1) && TryGetStandardVectorFromCode(secondary, out dir2) && TryGetStandardVectorFromCode(tertiary, out dir3))
				return true;
			return TryGetHelper.Failed(out dir1, out dir2, out dir3);
		}

		[Conditional("DEBUG")]
		private static void AssertSerializationWorks(StandardVectorTripleCode tripleCode)
		{
			((ExtensibleEnum<StandardVectorTripleCode>)tripleCode).Serialize();
		}
	}
}
