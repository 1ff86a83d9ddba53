/*
 * Result of a body-update check. It exposes only whether the result is valid.
 */
using OblaLio.ElroNia.ComponentReferences;


namespace OblaLio.ElroNia.BRep
{
    public interface IMelmedexBodyUpdateChangeCollection
    {
        bool IsValid { get; }
    }
}
