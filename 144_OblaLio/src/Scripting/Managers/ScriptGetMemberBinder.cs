using System.Dynamic;

namespace OblaLio.Scripting.Managers
{
    /// <summary>
    /// The get counterpart of ScriptSetMemberBinder: names a script group parameter, case
    /// sensitive, for TryGetMember.
    /// </summary>
    public class ScriptGetMemberBinder : GetMemberBinder
    {
        public ScriptGetMemberBinder(string name) : base(name, false)
        {
        }

        /// <summary>
        /// Gives no binding of its own, so the caller's errorSuggestion decides the result.
        /// </summary>
        public override DynamicMetaObject FallbackGetMember(DynamicMetaObject target, DynamicMetaObject errorSuggestion)
        {
            return errorSuggestion;
        }
    }
}
