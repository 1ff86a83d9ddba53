using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23
{
    /// <summary>
    ///     Represents the state of the gallery UI control.
    /// </summary>
    [Serializable]
    public class GalleryState :
        ControlState
    {
        /// <summary>
        /// A copy taken at creation, so later changes to the caller's sequence do not affect this
        /// state.
        /// </summary>
        readonly Command[] commands;

        private GalleryState(Command[] commands)
        {
            this.commands = commands;
        }

        /// <summary>
        ///     Initializes a new instance that has the specified items.
        /// </summary>
        /// <param name="commands">
        ///     The collection of items in the gallery.
        /// </param>
        /// <returns>
        ///     The new instance.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///     commands is null.
        /// </exception>
        public static GalleryState Create(IEnumerable<Command> commands)
        {
            // Null items inside the sequence are not rejected here.
            Argument.ObjectIsNotNull(nameof(commands), commands);
            return new GalleryState(commands.ToArray());
        }

        /// <summary>
        ///     Gets the items.
        /// </summary>
        /// <value>
        ///     A collection of commands, one for each item in the gallery.
        /// </value>
        public IList<Command> Commands => Array.AsReadOnly(commands);
    }
}
