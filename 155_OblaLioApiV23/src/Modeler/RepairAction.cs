
namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// What repair does with a gap: leave it, extend the surrounding faces, or cap across it.
    /// </summary>
    public enum RepairAction
    {
        None = 0,
        GrowSurrounding = 1,
        CapAcross = 2
    }
}
