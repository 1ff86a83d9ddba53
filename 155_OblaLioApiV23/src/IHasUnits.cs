namespace OblaLio.Api.V23 {
    /// <summary>
    /// Gives the units in which the object's values are stated.
    /// </summary>
    public interface IHasUnits {
        Units Units { get; }
    }
}
