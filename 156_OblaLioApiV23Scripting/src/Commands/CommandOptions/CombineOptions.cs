/*
 * Abstract base holding the ExtendIntersections flag, which starts false, for MakeCurvesOptions
 * and MakeSolidsOptions; only derived classes can construct it.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public abstract class CombineOptions
    {
        protected CombineOptions()
        {
        }

        [LocalizedParameter("ExtendIntersections", "ScriptExtendIntersections")]
        public bool ExtendIntersections { get; set; }
    }
}
