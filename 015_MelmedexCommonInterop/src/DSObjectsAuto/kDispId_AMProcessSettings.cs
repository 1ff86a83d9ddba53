/*
 * Named integer constants from 12 to 55 without gaps, one per process-settings member name. Each
 * value is written explicitly, so reordering lines leaves every number as it is.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// Enum kDispId_AMProcessSettings
    /// </summary>
    public enum kDispId_AMProcessSettings {
        
        /// <summary>
        /// Numbering starts at 12, so the default value 0 names no member.
        /// </summary>
        DISPID_AMProcessSettingsPreheatTemp = 12,
        
        DISPID_AMProcessSettingsBuildGasTemperature = 13,
        
        DISPID_AMProcessSettingsBuildGasConvectionCoefficient = 14,
        
        DISPID_AMProcessSettingsBuildPowderTemperature = 15,
        
        DISPID_AMProcessSettingsBuildPowderConvectionCoefficient = 16,
        
        DISPID_AMProcessSettingsBuildPowderKnockdownFactor = 17,
        
        DISPID_AMProcessSettingsCoolGasTemperature = 18,
        
        DISPID_AMProcessSettingsCoolGasConvectionCoefficient = 19,
        
        DISPID_AMProcessSettingsCoolPowderTemperature = 20,
        
        DISPID_AMProcessSettingsCoolPowderConvectionCoefficient = 21,
        
        DISPID_AMProcessSettingsCoolPowderKnockdownFactor = 22,
        
        DISPID_AMProcessSettingsDepositionThickness = 23,
        
        DISPID_AMProcessSettingsHatchSpacing = 24,
        
        DISPID_AMProcessSettingsScanSpeed = 25,
        
        DISPID_AMProcessSettingsDwellTime = 26,
        
        DISPID_AMProcessSettingsDwellTimeMultiple = 27,
        
        DISPID_AMProcessSettingsNumberOfHeatSources = 28,
        
        DISPID_AMProcessSettingsCooldownDuration = 29,
        
        DISPID_AMProcessSettingsCooldownTime = 30,
        
        DISPID_AMProcessSettingsBuildGasPowderTempType = 31,
        
        DISPID_AMProcessSettingsCoolGasPowderTempType = 32,
        
        DISPID_AMProcessSettingsRoomTemperature = 33,
        
        DISPID_AMProcessSettingsProcessType = 34,
        
        /// <summary>
        /// This entry and the next two, 35 to 37, are named for lookups by dispatch id, and their
        /// values sit in the same run as the other members.
        /// </summary>
        DISPID_AMProcessSettingsUnitTypeByDispid = 35,
        
        DISPID_AMProcessSettingsUnitStringByDispid = 36,
        
        DISPID_AMProcessSettingsParamNameByDispid = 37,
        
        DISPID_AMProcessSettingsSaveXML = 38,
        
        DISPID_AMProcessSettingsLoadXML = 39,
        
        DISPID_AMProcessSettingsResetDefaults = 40,
        
        DISPID_AMProcessSettingsAddComment = 41,
        
        DISPID_AMProcessSettingsAddFigure = 42,
        
        DISPID_AMProcessSettingsAddImage = 43,
        
        DISPID_AMProcessSettingsComments = 44,
        
        DISPID_AMProcessSettingsFigures = 45,
        
        DISPID_AMProcessSettingsImages = 46,
        
        DISPID_AMProcessSettingsLayerHeightType = 47,
        
        DISPID_AMProcessSettingsLayerHeightValue = 48,
        
        DISPID_AMProcessSettingsInherentStrain = 49,
        
        DISPID_AMProcessSettingsStrainScalingFactor = 50,
        
        DISPID_AMProcessSettingsStrainScalingFactorX = 51,
        
        DISPID_AMProcessSettingsStrainScalingFactorY = 52,
        
        DISPID_AMProcessSettingsStrainScalingFactorZ = 53,
        
        DISPID_AMProcessSettingsInherentStrainDef = 54,
        
        /// <summary>
        /// Highest value; an appended member with no initializer would become 56.
        /// </summary>
        DISPID_AMProcessSettingsThermalStrainScalingFactor = 55,
    }
}
