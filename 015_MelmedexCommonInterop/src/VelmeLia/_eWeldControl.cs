/*
 * Assigns fixed key numbers 0 through 47 with no gaps, 48 members in all. Declaration order does
 * not follow the name groups, so only the explicit values tie each key to its number.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public enum _eWeldControl {
        
        kSurfaceNamedSelection0 = 0,
        
        kSurfaceNamedSelection1 = 1,
        
        kEdgeMeshSize = 2,
        
        /// <summary>
        /// kWeldName (4) sits between geometry selections 0 and 1 (3 and 5), while the two named
        /// selections take 0 and 1.
        /// </summary>
        kSurfaceGeometrySelection0 = 3,
        
        kWeldName = 4,
        
        kSurfaceGeometrySelection1 = 5,
        
        /// <summary>
        /// Value 6 belongs to kUnusedStringLabel1, so a new member given 6 would share a number
        /// with it.
        /// </summary>
        kUnusedStringLabel1 = 6,
        
        kGenerateEndCaps = 7,
        
        kWriteDefinitionFile = 8,
        
        kDefinitionFileDirectory = 9,
        
        kWeldSource = 10,
        
        kWeldModeledAs = 11,
        
        kWeldCurveNamedSel = 12,
        
        kWeldCurveGeometrySelection = 13,
        
        kWeldAngle = 14,
        
        kOffsetLayerHeight = 15,
        
        kNumLayersWeld = 16,
        
        kWeldUniqueId = 17,
        
        kWeldSharpAngle = 18,
        
        kWeldCurveScoping = 19,
        
        kWeldCreateUsing = 20,
        
        kWeldEdgesGeometrySelection = 21,
        
        kWeldEdgesNamedSelection = 22,
        
        kWeldHeight = 23,
        
        kWeldLength = 24,
        
        kWeldPitch = 25,
        
        kWeldCreationCriteria = 26,
        
        kWeldWidth = 27,
        
        kWeldType = 28,
        
        kAdjustWeldHeight = 29,
        
        kWeldAbsoluteTolerance = 30,
        
        kNumberOfWelds = 31,
        
        /// <summary>
        /// The two offsets take 32 and 33; the thickness keys run from 40 to 43.
        /// </summary>
        kWeldOffset1 = 32,
        
        kWeldOffset2 = 33,
        
        kWeldSmoothing = 34,
        
        kWeldDSId = 35,
        
        kWeldLapAngleTol = 36,
        
        kWeldOffsetLayerGrowthRate = 37,
        
        kWeldTentDirection = 38,
        
        kWeldCreateOffsetLayer = 39,
        
        kWeldThicknessType = 40,
        
        kWeldMinThicknessFactor = 41,
        
        kWeldMaxThicknessFactor = 42,
        
        kWeldThicknessValue = 43,
        
        kWeldWorksheetStep = 44,
        
        kWeldStatus = 45,
        
        kWeldIntersectionTag = 46,
        
        kWeldIntersectionTolerance = 47,
    }
}
