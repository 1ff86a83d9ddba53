namespace OblaLio.Commands.Script
{
    /// <summary>
    /// The part of ICommandInfo that script intellisense lists; callers use no member of it.
    /// </summary>
    public interface ICommandInfoIntellisense
    {
    }
}
