using System.Collections.Generic;
using OblaLio.Api.V13;
using OblaLio.Collections;

namespace OblaLio.Api.V13
{
    /// <summary>
    ///     Provides a mechanism for filtering the selection and command preview.
    /// </summary>
    public abstract class CommandFilter :
        KeepAliveObject
    {
        /// <summary>
        ///     Called to filter objects that would otherwise be selected.
        /// </summary>
        /// <param name="objects">
        ///     A collection of the objects that would otherwise be selected.
        /// </param>
        /// <returns>
        ///     The collection of objects that will actually be selected.
        /// </returns>
        public abstract ICollection<IDocObject> Apply(ICollection<IDocObject> objects);
    }

    /// <summary>
    /// Adapts an add-in CommandFilter to the internal filter interface, wrapping objects in and
    /// unwrapping the result.
    /// </summary>
    internal class CommandFilterForwarder : ICommandFilter
    {
        private readonly CommandFilter filter;

        public CommandFilterForwarder(CommandFilter filter)
        {
            Api.KeepAlive(filter, true);
            this.filter = filter;
        }

        public ICollection<IEvaluation> Apply(ICollection<IEvaluation> objects)
        {
            return Command.Result(() =>
            {
                // A null result from the add-in is treated as an empty selection rather than an
                // error.
                ICollection<IDocObject> result = filter.Apply(DocObjectGeneral.Wrap(objects)) ??
                                                 EmptyCollection<IDocObject>.Default;
                return DocObjectGeneral.Unwrap(nameof(objects), result);
            });
        }
    }
}
