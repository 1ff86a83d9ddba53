/*
 * Assigns a fixed int to each of 23 named members of one enum, and declares nothing else. Values
 * run from 10 to 33, with 20 left unused.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Zero matches no member, so default(kDispId_ExternalEnhancedModel) and an unset field of this
    /// type hold an unnamed value that Enum.IsDefined reports as undefined.
    /// </summary>
    public enum kDispId_ExternalEnhancedModel
    {
        DISPID_ExternalEnhancedModelType = 10,
        DISPID_ExternalEnhancedModelSuppressed = 11,
        DISPID_ExternalEnhancedModelComments = 12,
        DISPID_ExternalEnhancedModelFigures = 13,
        DISPID_ExternalEnhancedModelImages = 14,
        DISPID_ExternalEnhancedModelAddComment = 15,
        DISPID_ExternalEnhancedModelAddFigure = 16,
        DISPID_ExternalEnhancedModelAddImage = 17,
        DISPID_ExternalEnhancedModelNonlinearEffects = 18,
        DISPID_ExternalEnhancedModelThermalStrainEffects = 19,
        /// <summary>
        /// Enum.IsDefined for 20 returns false, because numbering jumps here from 19 to 21.
        /// </summary>
        DISPID_ExternalEnhancedModelImport = 21,
        DISPID_ExternalEnhancedModelClean = 22,
        DISPID_ExternalEnhancedModelMaxNumberLayers = 23,
        DISPID_ExternalEnhancedModelLayerToDisplay = 24,
        DISPID_ExternalEnhancedModelIsAssembledCompositeModel = 25,
        DISPID_ExternalEnhancedModelRemove = 26,
        DISPID_ExternalEnhancedModelUpdateCellIds = 27,
        DISPID_ExternalEnhancedModelCreateDelaminationObjects = 28,
        DISPID_ExternalEnhancedModelRegroupToDefault = 29,
        DISPID_ExternalEnhancedModelAnalysisPlies = 30,
        DISPID_ExternalEnhancedModelUpdateProjectDirectory = 31,
        DISPID_ExternalEnhancedModelUpdate = 32,
        DISPID_ExternalEnhancedModelHasImportedPliesCollectionChildren = 33,
    }
}
