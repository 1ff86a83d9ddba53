namespace OblaLio
{
    /// <summary>
    /// Marks a derived value from which a parameter group can be made (a measured value that can
    /// drive a parameter).
    /// </summary>
    public interface ICanCreateParameterGroup
    {
    }
}
