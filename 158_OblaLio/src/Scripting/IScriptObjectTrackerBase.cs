/*
 * Declares the base of a script object tracker, whose only member is Reset.
 */
namespace OblaLio.Scripting
{
    public interface IScriptObjectTrackerBase
    {
        void Reset();
    }
}
