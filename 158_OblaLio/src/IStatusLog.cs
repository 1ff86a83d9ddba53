/*
 * One status entry, holding a message and its status message type.
 */
using System;

namespace OblaLio {
	public interface IStatusLog{
		string Message { get; }
		StatusMessageType Type { get; }
	}
}
