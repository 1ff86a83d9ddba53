/*
 * Lazily resolves a UI command name to the single component reported for that command, casts it to
 * T and caches it once found.
 */
using OblaLio.UICommands;

namespace OblaLio
{
    internal class CachedRibbonItemUsingCommand<T> where T : class
    {
        public CachedRibbonItemUsingCommand(string commandName)
        {
            this.commandName = commandName;
        }

        public T Value
        {
            get
            {
                if (value == null)
                {
                    var uiCommand = UICommandManager.Instance.GetUICommand(commandName);

                    // A missing command returns null without caching, so a later read retries the
                    // lookup.
                    if (uiCommand == null)
                    {
                        return null;
                    }

                    var component = UICommandHelper.GetSingleComponent(uiCommand);

                    // If the component is not a T, value stays null and every later read repeats
                    // the lookup.
                    value = component as T;
                }

                return value;
            }
        }

        #region Private members
        private readonly string commandName;
        private T value;
        #endregion
    }
}
