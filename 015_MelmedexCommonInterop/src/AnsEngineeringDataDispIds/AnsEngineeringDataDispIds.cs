/*
 * Four int-based enums name numeric dispatch identifiers, one enum each for a data table, a
 * collection of data tables, a convection object and a material object. Only the numbers matter. A
 * caller that passes a member as a DISPID reaches whatever member the COM object exposes under
 * that number, so renaming or reordering entries changes nothing, but changing a value sends calls
 * elsewhere. Numbering is sparse and grouped in blocks with gaps between them, and the material
 * enum is not declared in ascending order.
 */
namespace Melmedex.Common.Interop.AnsEngineeringDataDispIds {
    /// <summary>
    /// Every member has an explicit value, so 29, between YoungsModulus and Add, stays unused. A
    /// member added without a value takes the previous value plus one, which would be 39 if it were
    /// placed after GetCanEdit.
    /// </summary>
    public enum kDispId_AnsDataTable {
        
        DISPID_AnsDataTableCount = 10,
        
        DISPID_AnsDataTableKey = 11,
        
        DISPID_AnsDataTableValue = 12,
        
        DISPID_AnsDataTableTruncatedKey = 13,
        
        DISPID_AnsDataTableTruncatedValue = 14,
        
        DISPID_AnsDataTableUserUnitSystem = 15,
        
        DISPID_AnsDataTableKeyName = 16,
        
        DISPID_AnsDataTableKeyUnitString = 17,
        
        DISPID_AnsDataTableValueName = 18,
        
        DISPID_AnsDataTableValueUnitString = 19,
        
        DISPID_AnsDataTableThreeDVal = 20,
        
        DISPID_AnsDataTableThreeDVal2 = 21,
        
        DISPID_AnsDataTableThreeDValUnitString = 22,
        
        DISPID_AnsDataTableAxisType = 23,
        
        DISPID_AnsDataTableUserPrecision = 24,
        
        DISPID_AnsDataTableComments = 25,
        
        DISPID_AnsDataTableBISOYieldStrength = 26,
        
        DISPID_AnsDataTableBISOTangentModulus = 27,
        
        DISPID_AnsDataTableYoungsModulus = 28,
        
        DISPID_AnsDataTableAdd = 30,
        
        DISPID_AnsDataTableReplaceEntry = 31,
        
        DISPID_AnsDataTableDeleteEntry = 32,
        
        DISPID_AnsDataTableClear = 33,
        
        DISPID_AnsDataTableCopy = 34,
        
        DISPID_AnsDataTableIsTableValid = 35,
        
        DISPID_AnsDataTableGetTableType = 36,
        
        DISPID_AnsDataTableCheckMisoInputData = 37,
        
        DISPID_AnsDataTableGetCanEdit = 38,
    }
    
    /// <summary>
    /// Values fall into two blocks, 1 to 7 and 20 to 23. A member added after Val_2UnitString
    /// without an explicit value would take 8, which is still free.
    /// </summary>
    public enum kDispId_AnsDataTableCollection {
        
        DISPID_AnsDataTableCollectionCount = 1,
        
        DISPID_AnsDataTableCollectionVal_1 = 2,
        
        DISPID_AnsDataTableCollectionVal_2 = 3,
        
        DISPID_AnsDataTableCollectionTable = 4,
        
        DISPID_AnsDataTableCollectionEntryUnique = 5,
        
        DISPID_AnsDataTableCollectionVal_1UnitString = 6,
        
        DISPID_AnsDataTableCollectionVal_2UnitString = 7,
        
        DISPID_AnsDataTableCollectionCreateNewTable = 20,
        
        DISPID_AnsDataTableCollectionRemoveEntry = 21,
        
        DISPID_AnsDataTableCollectionClearCollection = 22,
        
        DISPID_AnsDataTableCollectionCopy = 23,
    }
    
    /// <summary>
    /// AddComment and MemberDataHandeler here use 150 and 151, the same values the material enum
    /// gives its members of those names. The enums are separate types, so the overlap causes no
    /// clash unless values are compared after casting to int.
    /// </summary>
    public enum kDispId_Convection {
        
        DISPID_ConvectionDescription = 9,
        
        DISPID_ConvectionEvaluationType = 10,
        
        DISPID_ConvectionFilmCoefficient = 11,
        
        DISPID_ConvectionFilmCoefficientTable = 12,
        
        DISPID_ConvectionUnitSystem = 13,
        
        DISPID_ConvectionUserUnitSystem = 14,
        
        DISPID_ConvectionUserPrecision = 15,
        
        DISPID_ConvectionImages = 16,
        
        DISPID_ConvectionAddImage = 17,
        
        /// <summary>
        /// A new block starts at 50, leaving 18 to 49 unassigned, and the values jump again to 150
        /// at AddComment.
        /// </summary>
        DISPID_ConvectionFileName = 50,
        
        DISPID_ConvectionLinkTo = 51,
        
        DISPID_ConvectionSaveTo = 52,
        
        DISPID_ConvectionSave = 53,
        
        DISPID_ConvectionRefresh = 54,
        
        DISPID_ConvectionFileStatus = 55,
        
        DISPID_ConvectionComments = 56,
        
        DISPID_ConvectionAddComment = 150,
        
        DISPID_ConvectionMemberDataHandeler = 151,
    }
    
    /// <summary>
    /// Values are unique within this enum but are not declared in numeric order, so the position of
    /// an entry says nothing about which numbers are free. Check the whole enum before choosing a
    /// value.
    /// </summary>
    public enum kDispId_Material {
        
        DISPID_MaterialDescription = 9,
        
        DISPID_MaterialYoungsModulus = 10,
        
        DISPID_MaterialYoungsModulusTable = 11,
        
        DISPID_MaterialPoissonsRatio = 12,
        
        DISPID_MaterialPoissonsRatioTable = 13,
        
        DISPID_MaterialMassDensity = 14,
        
        DISPID_MaterialMassDensityTable = 15,
        
        DISPID_MaterialThermalExpansion = 16,
        
        DISPID_MaterialThermalExpansionTable = 17,
        
        DISPID_MaterialDuctility = 18,
        
        DISPID_MaterialDuctilityTable = 19,
        
        DISPID_MaterialTensileYieldStrength = 30,
        
        DISPID_MaterialTensileYieldStrengthTable = 31,
        
        DISPID_MaterialCompressiveUltimateStrength = 32,
        
        DISPID_MaterialCompressiveUltimateStrengthTable = 33,
        
        DISPID_MaterialTensileUltimateStrength = 34,
        
        DISPID_MaterialTensileUltimateStrengthTable = 35,
        
        DISPID_MaterialCompressiveYieldStrength = 36,
        
        DISPID_MaterialCompressiveYieldStrengthTable = 37,
        
        DISPID_MaterialSpecificHeat = 50,
        
        DISPID_MaterialSpecificHeatTable = 51,
        
        DISPID_MaterialThermalConductivity = 52,
        
        DISPID_MaterialThermalConductivityTable = 53,
        
        DISPID_MaterialFatigueInterpolation = 70,
        
        DISPID_MaterialFatigueMeanCurveType = 71,
        
        DISPID_MaterialFatigueLowerStress = 72,
        
        DISPID_MaterialFatigueUpperStress = 73,
        
        DISPID_MaterialFatigueLowerCycles = 74,
        
        DISPID_MaterialFatigueUpperCycles = 75,
        
        DISPID_MaterialAlternatingStressCollection = 78,
        
        DISPID_MaterialBISOStressStrain = 79,
        
        DISPID_MaterialMISOStressStrain = 80,
        
        DISPID_MaterialFatigueStrengthCoefficient = 90,
        
        DISPID_MaterialFatigueStrengthCoefficientTable = 91,
        
        DISPID_MaterialFatigueDuctilityCoefficient = 92,
        
        DISPID_MaterialFatigueDuctilityCoefficientTable = 93,
        
        DISPID_MaterialFatigueStrengthExponent = 94,
        
        DISPID_MaterialFatigueStrengthExponentTable = 95,
        
        DISPID_MaterialFatigueDuctilityExponent = 96,
        
        DISPID_MaterialFatigueDuctilityExponentTable = 97,
        
        DISPID_MaterialUnitSystem = 100,
        
        DISPID_MaterialUserUnitSystem = 101,
        
        DISPID_MaterialUserPrecision = 102,
        
        /// <summary>
        /// The 320 to 324 and 400 to 404 blocks are declared ahead of the 120 block. The lowest
        /// unused number is therefore not the next one after the last line read.
        /// </summary>
        DISPID_MaterialBISOYieldStrength = 320,
        
        DISPID_MaterialBISOYieldStrengthTable = 321,
        
        DISPID_MaterialBISOTangentModulus = 322,
        
        DISPID_MaterialBISOTangentModulusTable = 323,
        
        DISPID_MaterialStressStrainTable = 324,
        
        DISPID_MaterialRelativePermeability = 400,
        
        DISPID_MaterialElectricResistivity = 401,
        
        DISPID_MaterialCyclicStrengthCoefficient = 402,
        
        DISPID_MaterialCyclicStrainHardening = 403,
        
        DISPID_EmagMaterialType = 404,
        
        DISPID_MaterialFileName = 120,
        
        DISPID_MaterialLinkTo = 121,
        
        DISPID_MaterialSaveTo = 122,
        
        DISPID_MaterialSave = 123,
        
        DISPID_MaterialFileStatus = 125,
        
        DISPID_MaterialComment = 152,
        
        DISPID_MaterialSaveGetDocument = 161,
        
        DISPID_MaterialFillFromXMLDomDocument = 162,
        
        DISPID_EDAMaterialObject = 163,
        
        DISPID_CreateEDAParameter = 165,
        
        /// <summary>
        /// These two take 150 and 151 even though they follow 165 in declaration. With 152, 161 to
        /// 163 and 165 already taken, only 153 to 160 and 164 are still free between 150 and 165.
        /// </summary>
        DISPID_MaterialAddComment = 150,
        
        /// <summary>
        /// An entry added right after this one without an explicit value would get 152 and
        /// duplicate Comment. C# allows duplicate enum values, so the clash would compile and only
        /// show up as a call reaching the wrong member.
        /// </summary>
        DISPID_MaterialMemberDataHandeler = 151,
        
        DISPID_MaterialAddStressLifeCurve = 200,
        
        DISPID_MaterialAddStressStrainCurve = 201,
        
        DISPID_MaterialImages = 202,
        
        DISPID_MaterialAddImage = 203,
        
        DISPID_MaterialFigures = 204,
        
        DISPID_MaterialAddFigure = 205,
        
        DISPID_MaterialAssignedBodies = 206,
        
        DISPID_MaterialIsMaterialCombination = 207,
        
        /// <summary>
        /// At 1000 this is the highest value in any of the four enums, far above the 404 declared
        /// earlier.
        /// </summary>
        DISPID_MaterialGetOutputString = 1000,
    }
}
