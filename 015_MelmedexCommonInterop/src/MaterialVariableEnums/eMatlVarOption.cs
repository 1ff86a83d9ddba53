namespace Melmedex.Common.Interop.MaterialVariableEnums
{
    public enum eMatlVarOption
    {
    }
}
