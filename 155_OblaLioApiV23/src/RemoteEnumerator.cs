using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Wraps a plain enumerator so that the enumerator passed out is itself a RemoteObject, in the
	/// same way as the list and collection.
	/// </summary>
	class RemoteEnumerator<T> : RemoteObject, IEnumerator<T>, IDisposable, System.Collections.IEnumerator
	{
		
		readonly IEnumerator<T> source;
		
		public RemoteEnumerator(IEnumerable<T> source)
		{
			this.source = source.GetEnumerator();
		}
		
		public T Current
		{
			get
			{
				return source.Current;
			}
		}
		
		object System.Collections.IEnumerator.Current
		{
			get
			{
				return this.Current;
			}
		}
		
		public bool MoveNext()
		{
			return source.MoveNext();
		}
		
		public void Reset()
		{
			// Forwards Reset; the enumerator from a LINQ Select typically throws
			// NotSupportedException here.
			source.Reset();
		}
		
		public void Dispose()
		{
			source.Dispose();
		}
	}
}
