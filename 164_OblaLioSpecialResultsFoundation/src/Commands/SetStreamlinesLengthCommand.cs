/*
 * A session command that captures one integer when it is built and exposes the ICommand surface:
 * Prepare, Complete and Finally do nothing, and IsAborted is always false.
 */
#region Using directives
using OblaLio.Commands;
#endregion

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class SetStreamlinesLengthCommand : ICommand
    {
        #region Fields
        /// <summary>
        /// Value given to the constructor; readonly, so it stays fixed for the command's lifetime.
        /// </summary>
        private readonly int length;
        #endregion

        public SetStreamlinesLengthCommand(int length)
        {
            this.length = length;
        }

        #region ICommand
        public void Prepare()
        {
        }

        public void Apply()
        {
            using (var defaultEvaluationMode = new Transaction())
            {
                defaultEvaluationMode.Commit();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public string Name
        {
            get
            {
                // nameof yields the literal class name, so renaming the class changes the command
                // name.
                return nameof(SetStreamlinesLengthCommand);
            }
        }

        public bool IsAborted
        {
            get
            {
                return false;
            }
        }
        #endregion
    }
}
