/*
 * Signals a selection that cannot be resolved; the constructor overloads pick the message by what
 * failed: an id string, a deleted object or evaluation, or no detail at all.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Selection
{
    class EmptySelectionException : Exception
    {
        /// <summary>
        /// The ids string is inserted into the message as given.
        /// </summary>
        internal EmptySelectionException(String ids)
            : base(String.Format("Empty selection, unable to resolve the following id: {0}.", ids))
        {
        }
        internal EmptySelectionException(IDocObject docObjet)
            : base("Empty selection, trying to select a deleted object.")
        {
        }
        internal EmptySelectionException(OblaLio.IEvaluation eval)
            : base("Empty selection, trying to select a deleted object.")
        {
        }
        internal EmptySelectionException()
            : base("Empty selection, unable to select object.")
        {
        }
    }
}
