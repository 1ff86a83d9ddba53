/*
 * Disposable holder exposing a collection of IDocument objects and a disposal notification.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
	public interface IDocHolder : INotifyDisposed, IDisposable
	{
		ICollection<IDocument> Documents { get; }
	}
}
