/*
 * Keys for get_resultSetInfo and get_resultSetInfoDP, which read one result-set property as an int
 * or a double.
 */
namespace Melmedex.Common.Interop.WBResultReaderPlugIn
{
    public enum WBResultSetInfoType
    {
        /// <summary>
        /// The numbers are what native code receives, so renumbering or inserting mid-list would
        /// make each key ask for a different value.
        /// </summary>
        enumReaderLoadStep = 0,
        enumReaderSubStep = 1,
        enumReaderCumIteration = 2,
        enumReaderImaginary = 3,
        enumReaderTimeFreqType = 4,
        enumReaderTimeFreq = 5,
        enumReaderFileCreationTime = 6,
        enumReaderFileCreationDate = 7,
        enumReaderMelmedexBuildDate = 8,
        enumReaderSpare = 9,
        enumReaderMaxMode = 10,
        enumReaderMaxExcitation = 11,
        enumReaderUnitSystem = 12,
        enumReaderEdgeContact = 13,
        enumReaderCyclicSymmetryHarmonicIndex = 14,
        enumReaderUnitSystemRaw = 15,
        enumReaderAcousticReferencePressure = 16,
        enumReaderAcousticCenterFrequency = 17,
        enumReaderAcousticRpm = 18,
        enumReaderAMstep = 19,
        enumReaderInverseEnabled = 20,
        enumReaderCentroidStressEnabled = 21,
    }

}
