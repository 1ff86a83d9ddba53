using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A line weight is either a numeric thickness or one of the logical weights. For logical
    /// weights the thickness is always 0.
    /// </summary>
    [Serializable]
    public struct LineWeight
    {
        private readonly LineWeightType type;
        private readonly double thickness;

        internal LineWeight(OblaLio.LineWeight subject)
        {
            // A missing logical weight, or any value not listed here, is treated as numeric using
            // the subject's stored weight.
            switch (subject.LogicalWeight.GetValueOrDefault())
            {
                default:
                    type = LineWeightType.Numeric;
                    thickness = (double)subject.Weight;
                    break;
                case OblaLio.LogicalLineWeight.Thick:
                    type = LineWeightType.Thick;
                    thickness = 0;
                    break;
                case OblaLio.LogicalLineWeight.Thin:
                    type = LineWeightType.Thin;
                    thickness = 0;
                    break;
                case OblaLio.LogicalLineWeight.ThickEmptyThick:
                    type = LineWeightType.ThickMissingThick;
                    thickness = 0;
                    break;
                case OblaLio.LogicalLineWeight.ThickThinThick:
                    type = LineWeightType.ThickThinThick;
                    thickness = 0;
                    break;
            }
        }

        internal OblaLio.LineWeight Subject
        {
            get
            {
                switch (type)
                {
                    // Any type that has no case below maps to None.
                    default:
                        return OblaLio.LineWeight.None;
                    case LineWeightType.Numeric:
                        return new OblaLio.LineWeight(thickness);
                    case LineWeightType.Thick:
                        return OblaLio.LineWeight.Thick;
                    case LineWeightType.Thin:
                        return OblaLio.LineWeight.Thin;
                    case LineWeightType.ThickMissingThick:
                        return OblaLio.LineWeight.ThickEmptyThick;
                    case LineWeightType.ThickThinThick:
                        return OblaLio.LineWeight.ThickThinThick;
                }
            }
        }
    }
}
