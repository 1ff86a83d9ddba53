/*
 * Exposes an object's special-results handle group.
 */
namespace OblaLio.Disco.Handles
{
    internal interface IHasHandleGroup
    {
        SpecialResultsHandleGroup HandleGroup { get; }
    }
}
