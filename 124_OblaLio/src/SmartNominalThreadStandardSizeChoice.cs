using System;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Smart size class for nominal threads based on standard designations.
    /// It satisfies the size-selection interfaces.
    /// </summary>
    [Serializable]
    public class SmartNominalThreadStandardSizeChoice : NominalThreadStandardSizeChoiceBase
    {
        /// <summary>
        /// nom thread size, standard, smart Ctor, only called by factory class NominalThreadSizeClassFactory attached to a series.
        /// </summary>
        /// <param name="seriesName">The name of the associated simple nominal series (<see cref="SimpleNominalShapedSeries"/>) that the size class belongs to.</param>
        /// <param name="sizeName">Name of a size.</param>
        internal SmartNominalThreadStandardSizeChoice(string seriesName, string sizeName)
            : base(seriesName, sizeName)
        {
        }

        //protected constructor for serialization
        /// <summary>
        /// Used for serialization
        /// </summary>
        protected SmartNominalThreadStandardSizeChoice()
            : base()
        {
        }

        /// <summary>
        /// Interface method, returns true if the other object is a smart standard size object.
        /// </summary>
        /// <param name="other">Compared interface.</param>
        /// <returns>Returns true if fits.</returns>
        public override bool Equals(INominalThreadSizeChoice other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // base.Equals already compares the series and size names, so this check only excludes
            // other choice kinds that carry the same names.
            if (!(other is SmartNominalThreadStandardSizeChoice))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// GetHashCode.
        /// </summary>
        /// <returns>Returns int.</returns>
        public override int GetHashCode()
        {
            // Mixing in a constant keeps the hash apart from other choice kinds with the same
            // names, while still agreeing with Equals.
            return base.GetHashCode() ^ 31;
        }

        private static INominalThreadSizeChoiceFallbackData
            MakeNewFallbackData(
                INominalThreadSizeChoiceFallbackData oldFallbackData,
                double majorDiameter,
                double minorDiameter)
        {
            var oldActualData = oldFallbackData as SmartNominalThreadStandardSizeChoiceFallbackData;

            // The old instance is kept when the diameters match, so the caller receives the same
            // reference back.
            if (oldActualData != null && oldActualData.SameDiameters(majorDiameter, minorDiameter))
            {
                return oldActualData;
            }

            return new SmartNominalThreadStandardSizeChoiceFallbackData(majorDiameter, minorDiameter);
        }

        private bool TryGetDiameters(
            INominalThreadSizeChoiceFallbackData oldFallbackData,
            out double majorDiameter,
            out double minorDiameter)
        {
            var oldActualData = oldFallbackData as SmartNominalThreadStandardSizeChoiceFallbackData;

            // If the size no longer resolves its diameters, the values from the last successful
            // build are reused, so a size that vanished from the series still regenerates. The two
            // diameters fall back separately, so one may be current while the other comes from the
            // old data.
            if (!this.TryGetMajorDiameter(out majorDiameter))
            {
                if (oldActualData != null)
                {
                    majorDiameter = oldActualData.MajorDiameter;
                }
                else
                {
                    // Failure happens only when there is neither a current value nor usable
                    // fallback data of this class.
                    return TryGetHelper.Failed(out majorDiameter, out minorDiameter);
                }
            }

            if (!this.TryGetMinorDiameter(out minorDiameter))
            {
                if (oldActualData != null)
                {
                    minorDiameter = oldActualData.MinorDiameter;
                }
                else
                {
                    return TryGetHelper.Failed(out majorDiameter, out minorDiameter);
                }
            }

            return true;
        }

        /// <summary>
        /// Interface method.
        /// </summary>
        /// <param name="threadedNomFace">Thread nom face.</param>
        /// <param name="outwardAxis">nom face axis.</param>
        /// <param name="pointOnNomFace">Point on nom face.</param>
        /// <param name="xDir">x direction.</param>
        /// <param name="isInner">Is the nom face inner.</param>
        /// <param name="oldFallbackData">Old fallback data.</param>
        /// <param name="signedOffset">Out signed offset.</param>
        /// <param name="newFallbackData">Out new fallback data.</param>
        /// <returns>Returns true if succeeded.</returns>
        public override bool TryCalculateSignedOffset(
            INominalFace threadedNomFace,
            ILine outwardAxis,
            Point3D pointOnNomFace,
            Direction xDir,
            bool isInner,
            INominalThreadSizeChoiceFallbackData oldFallbackData,
            out double signedOffset,
            out INominalThreadSizeChoiceFallbackData newFallbackData)
        {
            // On every failure path, Failed fills in both out values from pointOnNomFace and the
            // old data.
            if (threadedNomFace == null || outwardAxis == null)
            {
                return Failed(pointOnNomFace, oldFallbackData, out signedOffset, out newFallbackData);
            }

            if (!this.TryGetDiameters(oldFallbackData, out var majorDiameter, out var minorDiameter))
            {
                return Failed(pointOnNomFace, oldFallbackData, out signedOffset, out newFallbackData);
            }

            double effectiveDiameter;
            // Although the variable is named a diameter, it holds a radius. An inner (hole) face
            // is taken to the major radius and an outer (shaft) face to the minor radius, so each
            // lands on the thread root.
            if (isInner)
            {
                effectiveDiameter = majorDiameter / 2d;
            }
            else
            {
                effectiveDiameter = minorDiameter / 2d;
            }

            // The tolerance check applies to the radius, not the diameter. A size whose diameters
            // are missing or zero therefore fails instead of giving an offset toward the axis.
            if (effectiveDiameter < Accuracy.DoubleAccuracy)
            {
                return Failed(pointOnNomFace, oldFallbackData, out signedOffset, out newFallbackData);
            }

            double radiusAtPoint = GetNomFaceRadiusAtPoint(outwardAxis, pointOnNomFace);
            // A positive result moves the face outward, away from the axis, and a negative one
            // moves it inward. For example, with an inner size of major 10 and a face radius of
            // 4.8, effectiveDiameter is 5 and the offset is 0.2.
            signedOffset = effectiveDiameter - radiusAtPoint;
            newFallbackData = MakeNewFallbackData(oldFallbackData, majorDiameter, minorDiameter);
            return true;
        }

        /// <summary>
        /// Returns true if parameter value has been changed compared to given fallback data.
        /// </summary>
        /// <param name="lastFallbackData">Had been used in last constructon process.</param>
        /// <returns>Returns true if changed.</returns>
        public override bool HasChanged(INominalThreadSizeChoiceFallbackData lastFallbackData)
        {
            var lastActualData = lastFallbackData as SmartNominalThreadStandardSizeChoiceFallbackData;

            // Fallback data that is missing, or that belongs to another size class, always counts
            // as a change.
            if (lastActualData == null)
            {
                return true;
            }

            // If the diameters cannot be read now, the size counts as unchanged. This keeps the
            // existing fallback in use instead of forcing a rebuild that would fail.
            if (!this.TryGetMajorDiameter(out double majorDiameter))
            {
                return false;
            }

            if (!this.TryGetMinorDiameter(out double minorDiameter))
            {
                return false;
            }

            return !lastActualData.SameDiameters(majorDiameter, minorDiameter);
        }

        /// <summary>
        /// The method only checks if the threadedFaceRadius is appropriate with regard to
        /// the values of majorDiameter and minorDiameter.
        /// IsInner must also be handled.
        /// </summary>
        /// <param name="threadedFaceRadius">thread face radius.</param>
        /// <param name="isInner">Is the nom face inner.</param>
        /// <returns>Returns true if it is valid.</returns>
        public override bool IsValidForThreadedFaceRadius(double threadedFaceRadius, bool isInner)
        {
            if (!this.TryGetMajorDiameter(out double majorDiameter))
            {
                return false;
            }

            if (!this.TryGetMinorDiameter(out double minorDiameter))
            {
                return false;
            }

            double asDiameter = 2d * threadedFaceRadius;

            // For an inner face, the diameter must lie in [minor - tol, major - tol). A face
            // sitting at the major diameter is rejected, because it would produce a zero offset.
            if (isInner)
            {
                if (asDiameter < minorDiameter - Accuracy.LengthAccuracy)
                {
                    return false;
                }

                if (asDiameter > majorDiameter - Accuracy.LengthAccuracy)
                {
                    return false;
                }

                return true;
            }

            // For an outer face, the diameter must lie in (minor + tol, major + tol]. A face
            // sitting at the minor diameter is rejected.
            if (asDiameter > majorDiameter + Accuracy.LengthAccuracy)
            {
                return false;
            }

            if (asDiameter < minorDiameter + Accuracy.LengthAccuracy)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes the dependency to threaded nom face. There is an underneath IsValidForThreadedFaceRadius operation
        /// where the calculations are being done.
        /// </summary>
        /// <param name="threadedNomFace">Threaded nom face.</param>
        /// <param name="threadAxis">Thread axis.</param>
        /// <param name="isInner">Is the nom face outer or inner.</param>
        /// <returns>Returns true if ok.</returns>
        public override bool IsValidForThreadedFace(INominalFace threadedNomFace, ILine threadAxis, bool isInner)
        {
            // This cast throws if the face does not also implement IDesignFace. The radius is
            // measured about threadAxis.
            if (!NominalThreadGeometryHelper.TryGetFaceRadius((IDesignFace)threadedNomFace, threadAxis, out double threadedFaceRadius))
            {
                return false;
            }

            return this.IsValidForThreadedFaceRadius(threadedFaceRadius, isInner);
        }
    }
}
