/*
 * Selects a part of the load case info: type 0, count 1, name 2, value 3.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDAUserDefinedLoadCaseInfoType
    {
        kDA_Type,
        kDA_Count,
        kDA_Name,
        kDA_Value
    }
}
