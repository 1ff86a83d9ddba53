/*
 * Keeps the options for a mesh quality legend: the selected metric type, whether the legend runs
 * inverted, and the user's raw minimum and maximum bounds. ChangeMetricType sets the metric type
 * and direction from a resource display string, and GetMetricTypeString maps the type back to such
 * a string. GetNormalizedValue maps a raw metric onto the 0 to 1 legend scale. The two legend
 * properties report the bounds on that scale, and BuildLegendMarkers labels five fixed positions
 * with raw values.
 */
using System;
using Melmedex.Common.Interop.HydraMesh;

namespace OblaLio.UserInterface
{
    public class MeshMetricLegendOptions : DxUI.IMeshMetricLegendOptions
    {
        /// <summary>
        /// Raw bounds in metric units, as written through the legend setters, and never swapped;
        /// the Min and Max properties do the swapping for inverted legends.
        /// </summary>
        private double _min;
        private double _max;
        public MetricTypeEnum MetricType { get; private set; }
        public LegendDirection LegendType { get; private set; }

        public MetricSummary MetricSummary { get; set; }

        /// <summary>
        /// Inverted legends swap the bounds here and GetNormalizedValue flips the scale, so the
        /// reported minimum still sits below the maximum. For example, Skew with bounds 0.2 and 0.8
        /// reports a minimum of 1 - 0.8 = 0.2 and a maximum of 0.8.
        /// </summary>
        private double Min => LegendType != LegendDirection.Inverted ? _min : _max;
        private double Max => LegendType != LegendDirection.Inverted ? _max : _min;

        public float LegendMinMetric
        {
            get { return GetNormalizedValue(Min); }
            // Stores the raw metric value, not a normalized one, and marks the cached markers as
            // stale.
            set
            {
                _min = value;
                updateMarkers = true;
            }
        }
        public float LegendMaxMetric
        {
            get { return GetNormalizedValue(Max); }
            set
            {
                _max = value;
                updateMarkers = true;
            }
        }

        private AmiMeshQualityLegendMarker[] markers;
        private bool updateMarkers;
        /// <summary>
        /// Markers are cached and rebuilt only after a setter has flagged a change. Labels are
        /// spaced linearly between the raw bounds. For example, bounds 0 and 2 give 0.00000 Min,
        /// 0.50000, 1.00000, 1.50000 and 2.00000 Max.
        /// </summary>
        public AmiMeshQualityLegendMarker[] BuildLegendMarkers()
        {
            if (updateMarkers)
            {
                updateMarkers = false;
                markers = new[]
                {
                    new AmiMeshQualityLegendMarker(0, $"{_min:f5} Min"),
                    new AmiMeshQualityLegendMarker(1, $"{_max:f5} Max"),
                    new AmiMeshQualityLegendMarker(0.25f, $"{_min + ((_max - _min) / 4):f5}"),
                    new AmiMeshQualityLegendMarker(0.5f, $"{(_min + _max)/2:f5}"),
                    new AmiMeshQualityLegendMarker(0.75f, $"{_min + ((_max - _min) * 3 / 4):f5}")
                };
            }
            return markers;
        }

        /// <summary>
        /// Metric types whose scale is known use a fixed range. All other types use the
        /// MetricSummary extremes, so MetricSummary must be set before those types are normalized.
        /// </summary>
        public float GetNormalizedValue(double metricValue)
        {
            double min, range;
            switch (MetricType)
            {
                case MetricTypeEnum.WarpingFactor:
                case MetricTypeEnum.Skew:
                case MetricTypeEnum.EquiQuality:
                case MetricTypeEnum.Orthogonal:
                    min = 0;
                    range = 1;
                    break;
                case MetricTypeEnum.MaxAngle:
                    // The cosine mapping sends 0 degrees to 0, 90 to 0.5 and 180 to 1. Like the
                    // Jacobian case below, it returns early and so skips the inversion step.
                    return (float)(1 - Math.Cos(metricValue * Math.PI / 180.0)) / 2f;
                case MetricTypeEnum.ParallelDev:
                    min = 0;
                    // Parallel deviation spans 0 to 180 degrees, so 90 maps to 0.5.
                    range = 180 - min;
                    break;
                case MetricTypeEnum.JacobianCornerNodes:
                case MetricTypeEnum.JacobianForGaussLocations:
                    // Maps the span -1 to 1 onto 0 to 1, so a Jacobian ratio of 0 gives 0.5.
                    return (float)((metricValue + 1d) / 2d);
                default:
                    // For example, summary extremes of 2 and 6 with a value of 3 give 0.25, or
                    // 0.75 when the legend is inverted.
                    min = this.MetricSummary._MinMetric;
                    range = MetricSummary._MaxMetric - min;
                    break;
            }
            var value = metricValue;
            // A zero or negative range leaves the raw value unscaled.
            if (range > 0)
                value = (metricValue - min) / range;
            if (LegendType == LegendDirection.Inverted)
                value = 1.0 - value;
            return (float)value;
        }

        /// <summary>
        /// Each check is independent, and a string that matches none leaves the previous type and
        /// direction in place. The minimum angle, volume and minimum warpage strings all store
        /// default(MetricTypeEnum), so they cannot be told apart afterwards.
        /// </summary>
        public void ChangeMetricType(string metricOptionsValue)
        {
            if (metricOptionsValue == Properties.Resources.AmiJacobianRatioMAPDLMetric)
            {
                MetricType = MetricTypeEnum.Jacobian;
                LegendType = LegendDirection.Normal;
            }
            if (metricOptionsValue == Properties.Resources.AmiAspectRatioMetric)
            {
                MetricType = MetricTypeEnum.AspectRatio;
                LegendType = LegendDirection.Inverted;
            }
            if (metricOptionsValue == Properties.Resources.AmiElementQualityMetric)
            {
                MetricType = MetricTypeEnum.EquiQuality;
                LegendType = LegendDirection.Normal;
            }
            if (metricOptionsValue == Properties.Resources.AmiSkewnessMetric)
            {
                MetricType = MetricTypeEnum.Skew;
                LegendType = LegendDirection.Inverted;
            }
            if (metricOptionsValue == Properties.Resources.AmiMaximumCornerAngleMetric)
            {
                MetricType = MetricTypeEnum.MaxAngle;
                LegendType = LegendDirection.MaxAngle;
            }
            if (metricOptionsValue == Properties.Resources.AmiParallelDeviationMetric)
            {
                MetricType = MetricTypeEnum.ParallelDev;
                LegendType = LegendDirection.Normal;
            }
            if (metricOptionsValue == Properties.Resources.AmiOrthogonalQualityMetric)
            {
                MetricType = MetricTypeEnum.Orthogonal;
                LegendType = LegendDirection.Normal;
            }
            if (metricOptionsValue == Properties.Resources.AmiWarpingFactorMetric)
            {
                MetricType = MetricTypeEnum.WarpingFactor;
                LegendType = LegendDirection.Inverted;
            }
            if (metricOptionsValue == Properties.Resources.AmiMinEdgeLengthMetric)
            {
                MetricType = MetricTypeEnum.EdgeLength;
                LegendType = LegendDirection.Normal;
            }
            if (metricOptionsValue == Properties.Resources.AmiJacobianRatioCornerNodesMetric)
            {
                MetricType = MetricTypeEnum.JacobianCornerNodes;
                LegendType = LegendDirection.Normal;
            }
            if (metricOptionsValue == Properties.Resources.AmiMinimumAngleMetric)
            {
                MetricType = default(MetricTypeEnum);
                LegendType = LegendDirection.Normal;
            }
            if (metricOptionsValue == Properties.Resources.AmiVolumeMetric)
            {
                MetricType = default(MetricTypeEnum);
                LegendType = LegendDirection.Normal;
            }
            if (metricOptionsValue == Properties.Resources.AmiJacobianRatioGaussPointsMetric)
            {
                MetricType = MetricTypeEnum.JacobianForGaussLocations;
                LegendType = LegendDirection.Normal;
            }
            if (metricOptionsValue == Properties.Resources.AmiMinimumWarpageMetric)
            {
                MetricType = default(MetricTypeEnum);
                LegendType = LegendDirection.Inverted;
            }
        }

        /// <summary>
        /// Reverse of ChangeMetricType. Any type not listed falls back to the element quality
        /// string.
        /// </summary>
        public string GetMetricTypeString()
        {
            switch (MetricType)
            {
                case MetricTypeEnum.EquiQuality:
                    return Properties.Resources.AmiElementQualityMetric;
                case MetricTypeEnum.AspectRatio:
                    return Properties.Resources.AmiAspectRatioMetric;
                case MetricTypeEnum.Jacobian:
                    return Properties.Resources.AmiJacobianRatioMAPDLMetric;
                case MetricTypeEnum.MaxAngle:
                    return Properties.Resources.AmiMaximumCornerAngleMetric;
                case MetricTypeEnum.Skew:
                    return Properties.Resources.AmiSkewnessMetric;
                case MetricTypeEnum.ParallelDev:
                    return Properties.Resources.AmiParallelDeviationMetric;
                case MetricTypeEnum.WarpingFactor:
                    return Properties.Resources.AmiWarpingFactorMetric;
                case MetricTypeEnum.Orthogonal:
                    return Properties.Resources.AmiOrthogonalQualityMetric;
                case MetricTypeEnum.JacobianCornerNodes:
                    return Properties.Resources.AmiJacobianRatioCornerNodesMetric;
                case MetricTypeEnum.JacobianForGaussLocations:
                    return Properties.Resources.AmiJacobianRatioGaussPointsMetric;
                case MetricTypeEnum.EdgeLength:
                    return Properties.Resources.AmiMinEdgeLengthMetric;
                default:
                    return Properties.Resources.AmiElementQualityMetric;
            }
        }
    }
}
