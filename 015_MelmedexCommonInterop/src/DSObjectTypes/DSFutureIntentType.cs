/*
 * Files to save for later analyses, numbered in declaration order from 0 (none) to 16.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFutureIntentType
    {
        kSaveNone = 0,
        kSaveFilesForPSDAnalysis,
        kSaveFilesForHarmonicAnalysis,
        kSaveFilesForTransientAnalysis,
        kSaveFilesForPrestressedModalAnalysis,
        kSaveRestartFiles,
        kSaveFilesForRSAnalysis,
        kSaveFilesForModeSuperpositionAnalysis,
        kSaveFilesForPreStressModeSuperpositionAnalysis,
        kSaveFilesForPrestressedFullHarmonicAnalysis,
        kSaveFilesForRBDTransientAnalysis,
        kSaveFilesForTopoOptimizationAnalysis,
        /// <summary>
        /// Combined intents are their own sequential values, not OR-ed flags: this one is 12, not
        /// prestressed modal 4 plus topology 11.
        /// </summary>
        kSaveFilesForPreStressedAndTopoOptAnalysis,
        kSaveFilesForMSUPAndTopoOptAnalysis,
        kSaveFilesForPreStressMSUPAndTopoOptAnalysis,
        kSaveFilesForPrestressFullHarmonicAndTopoOptAnalysis,
        kSaveFilesForStructuralAMAnalysis
    }
}
