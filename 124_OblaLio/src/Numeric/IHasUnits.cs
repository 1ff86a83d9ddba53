namespace OblaLio.Numeric
{
    /// <summary>
    /// An object that carries the units its values are shown in.
    /// </summary>
    public interface IHasUnits
    {
        IUnits Units { get; }
        IUnits UnitsSecondary { get; }
    }
}
