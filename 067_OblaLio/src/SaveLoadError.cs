/*
 * Base for save and load errors; each subclass supplies its message text.
 */
namespace OblaLio
{
  public abstract class SaveLoadError
  {
    protected SaveLoadError ( )
    {
    }

    public abstract string Message { get; }
  }
}
