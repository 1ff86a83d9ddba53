namespace OblaLio.Api.Scripting
{
    /// <summary>
    /// Base of the script generators of every API version: one generator class per recorded
    /// command initializer type T. The script generator manager keys each generator by T, the
    /// generic argument of this base class, and calls it through IScriptGenerator with the
    /// recorded initializer, which is of type T.
    /// </summary>
    public abstract class ScriptGenerator<T> : IScriptGenerator
    {
        /// <summary>
        /// Records what the command's script needs before it runs; most commands need nothing.
        /// </summary>
        public virtual void GeneratePreScript(T initializer)
        {
        }

        /// <summary>
        /// Brings the recorded pre-script up to date; by default nothing is recorded, so nothing changes.
        /// </summary>
        public virtual void UpdatePreScript(T initializer)
        {
        }

        /// <summary>
        /// The script line(s) that run the command.
        /// </summary>
        public abstract string GenerateScript(T initializer);

        void IScriptGenerator.GeneratePreScript(IScripter scripter)
        {
            GeneratePreScript((T)scripter);
        }

        void IScriptGenerator.UpdatePreScript(IScripter scripter)
        {
            UpdatePreScript((T)scripter);
        }

        string IScriptGenerator.GenerateScript(IScripter scripter)
        {
            return GenerateScript((T)scripter);
        }
    }
}
