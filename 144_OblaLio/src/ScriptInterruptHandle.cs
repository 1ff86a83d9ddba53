namespace OblaLio
{
    /// <summary>
    /// The interrupt check of a find run from a script. A script has no tool handler to ask, so the check reads
    /// the session's interrupt flag, which the user's interrupt (or a script abort) sets and the end of the
    /// running command clears.
    /// </summary>
    public class ScriptInterruptHandle : OblaLio.Modeler.IInterruptibleHandler
    {
        public bool CheckInterrupt()
        {
            return OblaLio.UserInterface.Session.Current.Interrupted;
        }
    }
}
