namespace Melmedex.Common.Interop.FECommandsModel
{
    public enum FECommandsType
    {
    }
}
