/*
 * Named integer constants from 12 to 58 without gaps, one per import-manager member name. Each
 * value is written out, so moving a line leaves its number unchanged, and only editing the number
 * changes the meaning.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// Enum kDispId_AEDTImportManager
    /// </summary>
    public enum kDispId_AEDTImportManager {
        
        /// <summary>
        /// Numbering starts at 12, so the enum's default value 0 matches no member.
        /// </summary>
        DISPID_AEDTImportManagerFile = 12,
        
        DISPID_AEDTImportManagerImport = 13,
        
        DISPID_AEDTImportManagerRefresh = 14,
        
        /// <summary>
        /// From here the names drop the manager prefix, but the values keep counting up by one from
        /// the entry above.
        /// </summary>
        DISPID_CanModelPCBAsLayers = 15,
        
        DISPID_CanModelPCBAsBlock = 16,
        
        DISPID_CanModelSolderballInFullFidelity = 17,
        
        DISPID_CanModelSolderballAsBlock = 18,
        
        DISPID_CanModelMCADInFullFidelity = 19,
        
        DISPID_CanModelMCADAsBlock = 20,
        
        DISPID_ModelPCBAsLayers = 21,
        
        DISPID_ModelPCBAsBlock = 22,
        
        DISPID_ModelSolderballInFullFidelity = 23,
        
        DISPID_ModelSolderballAsBlock = 24,
        
        DISPID_ModelMCADInFullFidelity = 25,
        
        DISPID_ModelMCADAsBlock = 26,
        
        DISPID_CanModelSolderballAsWire = 27,
        
        DISPID_ModelSolderballAsWire = 28,
        
        DISPID_CanModelSolderballAsCustomBarrel = 29,
        
        DISPID_ModelSolderballAsCustomBarrel = 30,
        
        /// <summary>
        /// Two consecutive diameter entries, 31 and 32, numbered like every other entry.
        /// </summary>
        DISPID_AEDTImportManagerDiameter1 = 31,
        
        DISPID_AEDTImportManagerDiameter2 = 32,
        
        DISPID_AEDTHierarchyInfo = 33,
        
        DISPID_AEDTImportDetail = 34,
        
        DISPID_AEDTSelectedHierarchyName = 35,
        
        DISPID_AEDTBarrelDimensions = 36,
        
        DISPID_CanModelAsPCB = 37,
        
        DISPID_CanModelAsBGA = 38,
        
        DISPID_CanModelAsMCAD = 39,
        
        DISPID_AEDTConvertODBToDef = 40,
        
        DISPID_AEDTFidelityAltered = 41,
        
        DISPID_AEDTFullFidelityFile = 42,
        
        DISPID_AEDTSelection = 43,
        
        DISPID_AEDTSelectionChanged = 44,
        
        DISPID_AEDTAddItemToSelection = 45,
        
        DISPID_AEDTRemoveItemFromSelection = 46,
        
        DISPID_AEDTClearSelection = 47,
        
        DISPID_AEDTItemSelected = 48,
        
        DISPID_AEDTItemUnselected = 49,
        
        DISPID_AEDTSelectionCleared = 50,
        
        DISPID_AEDTImportDetailBulk = 51,
        
        DISPID_AEDTOnFullFidelityGenerated = 52,
        
        DISPID_AEDTImportTraceMapping = 53,
        
        DISPID_AEDTOnFidelityChanged = 54,
        
        DISPID_AEDTImportMaterials = 55,
        
        DISPID_AEDTGroupComponents = 56,
        
        DISPID_AEDTImportPackageDetail = 57,
        
        /// <summary>
        /// Highest value; an appended member without an initializer would take 59.
        /// </summary>
        DISPID_AEDTUpdateModelDirectory = 58,
    }
}
