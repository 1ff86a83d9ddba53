/*
 * Resolves a thread size picked from a standard series to a radial offset from a threaded face.
 * The radius comes from the major diameter when it can be looked up, otherwise from the radius
 * saved in fallback data by an earlier call. Each successful calculation hands back fallback data
 * that carries the radius it used, reusing the old object when the radius is unchanged. HasChanged
 * compares that saved radius with the current lookup, and the validity checks compare the face
 * diameter with the major diameter.
 */
using OblaLio.Geometry;
using System;
namespace OblaLio
{
    [Serializable]
    internal class NominalThreadStandardSizeChoice : NominalThreadStandardSizeChoiceBase
    {
        internal NominalThreadStandardSizeChoice(string seriesName, string sizeName) : base(seriesName, sizeName)
        {
        }

        protected NominalThreadStandardSizeChoice()
        {
        }

        /// <summary>
        /// Returns the old object when its radius matches, so callers can see by reference that
        /// nothing moved.
        /// </summary>
        private static INominalThreadSizeChoiceFallbackData MakeNewFallbackData(INominalThreadSizeChoiceFallbackData oldFallbackData, double radius)
        {
            NominalThreadStandardSizeChoiceFallbackData nominalThreadStandardSizeChoiceFallbackData = oldFallbackData as NominalThreadStandardSizeChoiceFallbackData;
            if (nominalThreadStandardSizeChoiceFallbackData != null && Accuracy.EqualDoubles(radius, nominalThreadStandardSizeChoiceFallbackData.Radius))
            {
                return nominalThreadStandardSizeChoiceFallbackData;
            }
            return new NominalThreadStandardSizeChoiceFallbackData(radius);
        }

        public override bool TryCalculateSignedOffset(INominalFace threadedNomFace, ILine outwardAxis, Point3D pointOnNomFace, Direction xDir, bool isInner, INominalThreadSizeChoiceFallbackData oldFallbackData, out double signedOffset, out INominalThreadSizeChoiceFallbackData newFallbackData)
        {
            // -1 is the no-radius marker; it stays below DoubleAccuracy, so the later check fails
            // when neither the lookup nor the fallback data gives a radius.
            double radius = -1.0;
            if (threadedNomFace == null || outwardAxis == null)
            {
                return Failed(pointOnNomFace, oldFallbackData, out signedOffset, out newFallbackData);
            }
            double majorDiameter;
            if (TryGetMajorDiameter(out majorDiameter))
            {
                radius = majorDiameter / 2.0;
            }
            else
            {
                NominalThreadStandardSizeChoiceFallbackData nominalThreadStandardSizeChoiceFallbackData = oldFallbackData as NominalThreadStandardSizeChoiceFallbackData;
                if (nominalThreadStandardSizeChoiceFallbackData != null)
                {
                    radius = nominalThreadStandardSizeChoiceFallbackData.Radius;
                }
            }
            if (radius < Accuracy.DoubleAccuracy)
            {
                return Failed(pointOnNomFace, oldFallbackData, out signedOffset, out newFallbackData);
            }
            double nomFaceRadiusAtPoint = GetNomFaceRadiusAtPoint(outwardAxis, pointOnNomFace);
            // Positive when the thread radius lies outside the face at the point, e.g. major
            // diameter 10 gives radius 5, and a face radius of 4.2 gives an offset of 0.8.
            signedOffset = radius - nomFaceRadiusAtPoint;
            newFallbackData = MakeNewFallbackData(oldFallbackData, radius);
            return true;
        }

        public override bool HasChanged(INominalThreadSizeChoiceFallbackData lastFallbackData)
        {
            NominalThreadStandardSizeChoiceFallbackData nominalThreadStandardSizeChoiceFallbackData = lastFallbackData as NominalThreadStandardSizeChoiceFallbackData;
            // Missing or foreign fallback data counts as a change, so the caller recalculates.
            if (nominalThreadStandardSizeChoiceFallbackData == null)
            {
                return true;
            }
            // When the size cannot be looked up, the saved radius stays in use, so this reports no
            // change.
            if (!TryGetMajorDiameter(out double majorDiameter))
            {
                return false;
            }
            if (Accuracy.EqualLengths(majorDiameter, 2.0 * nominalThreadStandardSizeChoiceFallbackData.Radius))
            {
                return false;
            }
            return true;
        }

        public override bool IsValidForThreadedFaceRadius(double threadedFaceRadius, bool isInner)
        {
            if (!TryGetMajorDiameter(out double majorDiameter))
            {
                return false;
            }
            double threadedDiameter = 2.0 * threadedFaceRadius;
            // Inner threads need the face diameter below the major diameter, and outer threads
            // need it above, each by at least LengthAccuracy. With major diameter 10, an inner
            // face radius of 4.5 (diameter 9) passes, but an outer face needs a diameter over 10
            // plus the tolerance.
            if (isInner)
            {
                if (threadedDiameter > majorDiameter - Accuracy.LengthAccuracy)
                {
                    return false;
                }
            }
            else if (threadedDiameter < majorDiameter + Accuracy.LengthAccuracy)
            {
                return false;
            }
            return true;
        }

        public override bool IsValidForThreadedFace(INominalFace threadedNomFace, ILine threadAxis, bool isInner)
        {
            // The face must also implement IDesignFace, or the cast throws InvalidCastException.
            if (!NominalThreadGeometryHelper.TryGetFaceRadius((IDesignFace)threadedNomFace, threadAxis, out double faceRadius))
            {
                return false;
            }
            return IsValidForThreadedFaceRadius(faceRadius, isInner);
        }

        public override bool Equals(INominalThreadSizeChoice other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // The is test also accepts subclasses, on top of the base checks on series and size.
            if (!(other is NominalThreadStandardSizeChoice))
            {
                return false;
            }
            return true;
        }
    }
}
