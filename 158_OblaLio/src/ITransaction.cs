/*
 * A disposable transaction that can be committed.
 */
using System;

namespace OblaLio{
	public interface ITransaction : IDisposable {
		void Commit();
	}
}
