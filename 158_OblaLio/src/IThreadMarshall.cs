/*
 * Hands an action over to be run on the main thread.
 */
using System;

namespace OblaLio {
	public interface IThreadMarshall {
		void MarshallToMainThread( Action action );
	}
}
