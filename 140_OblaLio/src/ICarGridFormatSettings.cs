/*
 * Declares the text settings for labelling coordinates on the X, Y and Z axes. Each axis has a
 * name, a suffix for negative, zero and positive values, and a sign prefix for negative and
 * positive values only. The methods take an AxisId to pick the axis, then read or write that
 * axis's name, suffix triple or prefix pair as one call, in the same shape as the named
 * properties. Equality between two settings objects comes through IEquatable.
 */
using System;

namespace OblaLio
{
    public interface ICarGridFormatSettings : IEquatable<ICarGridFormatSettings>
    {
        string XNegativeSuffix { get; set; }
        string XZeroSuffix { get; set; }
        string XPositiveSuffix { get; set; }
        string YNegativeSuffix { get; set; }
        string YZeroSuffix { get; set; }
        string YPositiveSuffix { get; set; }
        string ZNegativeSuffix { get; set; }
        string ZZeroSuffix { get; set; }
        string ZPositiveSuffix { get; set; }
        string XNegativeAxisPrefix { get; set; }
        string XPositiveAxisPrefix { get; set; }
        string YNegativeAxisPrefix { get; set; }
        string YPositiveAxisPrefix { get; set; }
        string ZNegativeAxisPrefix { get; set; }
        string ZPositiveAxisPrefix { get; set; }
        string XAxisName { get; set; }
        string YAxisName { get; set; }
        string ZAxisName { get; set; }
        string GetAxisName(AxisId axisType);
        void GetAxisSuffix(AxisId axisType, out string negativeSuffix, out string zeroSuffix, out string positiveSuffix);
        void SetAxisSuffix(AxisId axisType, string negativeSuffix, string zeroSuffix, string positiveSuffix);
        void GetAxisSignPrefix(AxisId axisType, out string negativeSign, out string positiveSign);
        void SetAxisSignPrefix(AxisId axisType, string negativeSign, string positiveSign);
    }
}
