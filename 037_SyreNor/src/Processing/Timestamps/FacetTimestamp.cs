/*
 * Records the facet quality settings of a render quality so they can be written to XML and
 * compared. A preset quality is identified by its level alone. A custom quality is identified by
 * its three optional tolerances, and its level is ignored. FacetQualityHelper orders raw
 * RenderQuality values with the same split, putting presets before custom qualities.
 */
using OblaLio.Api.V23;
using System;
using System.Xml.Serialization;

namespace SyreNor.Processing.Timestamps
{
    /// <summary>
    /// This is a struct, so its default value has level 0, no tolerances and IsCustom false.
    /// </summary>
    [XmlType("Facet")]
    public struct FacetTimestamp : IEquatable<FacetTimestamp>
    {
        private int _quality;
        private double? _customSurfaceTolerance;
        private double? _customNormalTolerance;
        private double? _customMaxEdgeLength;
        private bool _isCustom;

        public FacetTimestamp(RenderQuality quality)
        {
            _quality = quality.Quality;
            _customSurfaceTolerance = quality.CustomSurfaceTolerance;
            _customNormalTolerance = quality.CustomNormalTolerance;
            _customMaxEdgeLength = quality.CustomMaxEdgeLength;
            _isCustom = quality.IsCustom;
        }

        [XmlElement("Quality")]
        public int Quality { get => _quality; set => _quality = value; }

        [XmlElement("CustomSurfaceTolerance")]
        public double? CustomSurfaceTolerance { get => _customSurfaceTolerance; set => _customSurfaceTolerance = value; }

        [XmlElement("CustomNormalTolerance")]
        public double? CustomNormalTolerance { get => _customNormalTolerance; set => _customNormalTolerance = value; }

        [XmlElement("CustomMaxEdgeLength")]
        public double? CustomMaxEdgeLength { get => _customMaxEdgeLength; set => _customMaxEdgeLength = value; }

        [XmlElement("IsCustom")]
        public bool IsCustom{ get => _isCustom; set => _isCustom = value; }

        /// <summary>
        /// Stamps with differing IsCustom are unequal. Two presets are equal only when their levels
        /// match. Two customs are equal when all three nullable values match exactly, and a value
        /// missing on both sides counts as a match.
        /// </summary>
        public bool Equals(FacetTimestamp other)
        {
            if (this.IsCustom != other._isCustom)
            {
                return false;
            }

            // Two presets with different levels fall through to the custom test below, which fails
            // because _isCustom is false.
            if (!this.IsCustom && this._quality == other._quality)
            {
                return true;
            }

            if (_isCustom &&
                _customSurfaceTolerance.Equals(other._customSurfaceTolerance) &&
                _customNormalTolerance.Equals(other._customNormalTolerance) &&
                _customMaxEdgeLength.Equals(other._customMaxEdgeLength))
            {
                return true;
            }

            return false;
        }
    }

    internal static class FacetQualityHelper
    {
        /// <summary>
        /// When one quality is custom and the other a preset, the custom one orders after the preset.
        /// </summary>
        public static int Compare(RenderQuality a, RenderQuality b)
        {
            if (a.IsCustom != b.IsCustom) return a.IsCustom ? 1 : -1;

            // Two presets compare by level only.
            if (!a.IsCustom) { return a.Quality.CompareTo(b.Quality); }

            // Compare custom facet settings
            if (a.IsCustom)
            {
                int result = 0;

                // A tolerance set on only one side counts as a difference.
                if (a.CustomSurfaceTolerance.HasValue != b.CustomSurfaceTolerance.HasValue) return a.CustomSurfaceTolerance.HasValue ? 1 : -1;
                // When neither side has a value, the comparison moves on to the next tolerance.
                if (a.CustomSurfaceTolerance.HasValue)
                {
                    if (b.CustomSurfaceTolerance.HasValue)
                    {
                        result = DoubleHelper.Compare(a.CustomSurfaceTolerance.Value, b.CustomSurfaceTolerance.Value);
                        if (result != 0) return result;
                    }
                }

                if (a.CustomNormalTolerance.HasValue != b.CustomNormalTolerance.HasValue) return a.CustomNormalTolerance.HasValue ? 1 : -1;
                if (a.CustomNormalTolerance.HasValue)
                {
                    if (b.CustomNormalTolerance.HasValue)
                    {
                        result = DoubleHelper.Compare(a.CustomNormalTolerance.Value, b.CustomNormalTolerance.Value);
                        if (result != 0) return result;
                    }
                }

                if (a.CustomMaxEdgeLength.HasValue != b.CustomMaxEdgeLength.HasValue) return a.CustomMaxEdgeLength.HasValue ? 1 : -1;
                if (a.CustomMaxEdgeLength.HasValue)
                {
                    if (b.CustomMaxEdgeLength.HasValue)
                    {
                        result = DoubleHelper.Compare(a.CustomMaxEdgeLength.Value, b.CustomMaxEdgeLength.Value);
                        if (result != 0) return result;
                    }
                }
            }
            // Two custom qualities whose set tolerances all differ by less than 1e-13 compare as
            // 0. Example: surface tolerances 0.01 and 0.01 with no other values set give 0.
            return 0;
        }
    }
}
