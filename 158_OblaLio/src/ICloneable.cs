/*
 * Adds a typed Clone to the non-generic System.ICloneable contract.
 */
using System;

namespace OblaLio {
	public interface ICloneable<T> : ICloneable {
		T Clone();
	}
}
