/*
 * Immutable replay context with one flag fixed at construction: whether the run is a user-defined
 * nested call.
 */
namespace OblaLio.Scripting
{
    public class ReplayRunContext : IReplayRunContext
    {
        public ReplayRunContext(bool isUserDefinedNestedCall)
        {
            IsUserDefinedNestedCall = isUserDefinedNestedCall;
        }

        public bool IsUserDefinedNestedCall { get; }
    }
}
