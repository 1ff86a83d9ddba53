/*
 * Gives the 20 members of kDispId_ConstraintEquation fixed int values, written in hex and running
 * from 0x0A (10) to 0x1D (29) with no gap and no repeat. Because every member states its own
 * value, moving or inserting a line never renumbers the others. No member is 0, so a
 * default-initialised variable of this enum matches no name and Enum.IsDefined returns false for
 * it.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_ConstraintEquation
    {
        DISPID_ConstraintEquationComments=0x0000000A,
        
        DISPID_ConstraintEquationFigures=0x0000000B,
        
        DISPID_ConstraintEquationAddComment=0x0000000C,
        
        DISPID_ConstraintEquationAddFigure=0x0000000D,
        
        DISPID_ConstraintEquationConstantValue=0x0000000E,
        
        DISPID_ConstraintEquationAddEquationTerm=0x0000000F,
        
        DISPID_ConstraintEquationNumTerms=0x00000010,
        
        DISPID_ConstraintEquationCoefficient=0x00000011,
        
        DISPID_ConstraintEquationRemotePoint=0x00000012,
        
        DISPID_ConstraintEquationDOF=0x00000013,
        
        DISPID_ConstraintEquationDeleteEquationTerm=0x00000014,
        
        DISPID_ConstraintEquationUnitsForCoefficient=0x00000015,
        
        DISPID_ConstraintEquationParamNameByDispid=0x00000016,
        
        DISPID_ConstraintEquationUnitTypeByDispid=0x00000017,
        
        DISPID_ConstraintEquationUnitStringByDispid=0x00000018,
        
        DISPID_ConstraintEquationSuppressed=0x00000019,
        
        DISPID_ConstraintEquationIsMBD=0x0000001A,
        
        DISPID_ConstraintEquationJointCondition=0x0000001B,
        
        DISPID_ConstraintEquationIsJointDOFValid=0x0000001C,
        
        /// <summary>
        /// Highest value in the run. A member added below it without an initialiser would take
        /// 0x1E, one past this, which no member uses yet.
        /// </summary>
        DISPID_ConstraintEquationAddCommandEditor=0x0000001D,
    }
}
