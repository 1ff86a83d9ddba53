/*
 * Signals that a selection could not be built; the id overload names the unresolved ids, while the
 * object and evaluation overloads ignore their argument and share one deleted-object message.
 */
using System;

namespace OblaLio.Api.V23.Scripting.Selection
{
	internal class EmptySelectionException : Exception
	{
		internal EmptySelectionException(string ids) : base($"Empty selection, unable to resolve the following id: {ids}.")
		{
		}

		internal EmptySelectionException(IDocObject docObject) : base("Empty selection, trying to select a deleted object.")
		{
		}

		internal EmptySelectionException(OblaLio.IEvaluation eval) : base("Empty selection, trying to select a deleted object.")
		{
		}

		internal EmptySelectionException() : base("Empty selection, unable to select object.")
		{
		}
	}
}
