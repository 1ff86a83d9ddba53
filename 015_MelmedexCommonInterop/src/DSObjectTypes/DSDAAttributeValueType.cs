/*
 * Value kind of a DA attribute; kDA_None is 0, the default.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDAAttributeValueType
    {
        kDA_None,
        kDA_Int,
        kDA_Double,
        kDA_Text,
        kDA_DropDown,
        kDA_Table
    }
}
