/*
 * Declares two enums used by the thread detailing settings, each member carrying a Description
 * attribute with its display text. ThreadDiameterDimensionDesignationTextOption chooses what a
 * thread diameter dimension shows: the major or minor diameter, or the value of the thread display
 * standard. ThreadDisplayStandard lists those standards, from None through the ISO metric, UTS and
 * pipe series. Both enums use implicit numbering from 0.
 */
using System.ComponentModel;

namespace OblaLio
{
    public enum ThreadDiameterDimensionDesignationTextOption
    {
        [Description("Major")]
        Major,

        [Description("Minor")]
        Minor,

        /// <summary>
        /// This option is the one that depends on the separate ThreadDisplayStandard setting.
        /// </summary>
        [Description("Thread display standard value")]
        ThreadDisplayStandard,
    }

    /// <summary>
    /// The implicit values run from 0 to 13 in declaration order, so reordering members changes
    /// what a stored number means; None is 0 and PipePt is 13.
    /// </summary>
    public enum ThreadDisplayStandard
    {
        [Description("None")]
        None,
        [Description("Metric - ISO")]
        MetricIso,
        [Description("UTS - Unified Thread Standard - Inch Course")]
        UtsInchCourse,
        [Description("UTS - Unified Thread Standard - Inch Fine")]
        UtsInchFine,
        [Description("UTS - Unified Thread Standard - Metric")]
        UtsMetric,
        [Description("UTS - Unified Thread Standard - Special Diameter Extra Fine")]
        UtsSpecialDiameterExtraFine,
        [Description("UTS - Unified Thread Standard - Special Diameter Extra Fine Series")]
        UtsSpecialDiameterExtraFineSeries,
        [Description("UTS - 6 Pitch 8 Diameter Series")]
        Uts6Pitch8DiameterSeries,
        [Description("UTS - 12 Pitch 8 Diameter Series")]
        Uts12Pitch8DiameterSeries,
        [Description("UTS - 16 Pitch 8 Diameter Series")]
        Uts16Pitch8DiameterSeries,
        [Description("UTS - 20 Pitch 6 Diameter Series")]
        Uts20Pitch6DiameterSeries,
        [Description("UTS - 28 Pitch 8 Diameter Series")]
        Uts28Pitch8DiameterSeries,
        [Description("Pipe - NPT")]
        PipeNpt,
        [Description("Pipe - PT")]
        PipePt,
    }
}
