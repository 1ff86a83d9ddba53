namespace OblaLio.Scripting
{
    /// <summary>
    /// Marks a settings class whose values scripts can read and set.
    /// </summary>
    public interface IScripted
    {
    }
}
