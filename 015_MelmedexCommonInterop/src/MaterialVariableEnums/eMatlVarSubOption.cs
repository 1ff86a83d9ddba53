namespace Melmedex.Common.Interop.MaterialVariableEnums
{
    public enum eMatlVarSubOption
    {
    }
}
