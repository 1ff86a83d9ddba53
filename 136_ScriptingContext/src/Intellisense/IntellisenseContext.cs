using TypeDerivationContracts.Contexts;

namespace ScriptingContext.Intellisense
{
    /// <summary>
    /// Default class used to provide a context for intellisense operation.
    /// </summary>
    public class IntellisenseContext : IIntellisenseContext
    {
        /// <summary>
        /// Creates a new instance of the IntellisenseContext.
        /// </summary>
        /// <param name="context">The starting context for intellisense.</param>
        /// <param name="info">The information about the location.</param>
        public IntellisenseContext(IContext context, IIntellisenseInfo info)
        {
            Context = context;
            Info = info;
        }

        /// <summary>
        /// The starting context for intellisense, as passed to the constructor.
        /// </summary>
        public IContext Context { get; }

        public IIntellisenseInfo Info { get; }
    }
}
