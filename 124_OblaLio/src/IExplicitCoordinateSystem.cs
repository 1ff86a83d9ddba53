namespace OblaLio
{
    /// <summary>
    /// A coordinate system the user placed in a part (as against one implied by other objects).
    /// </summary>
    public interface IExplicitCoordinateSystem : ICoordinateSystem
    {
    }
}
