/*
 * Declares a primitive replay parameter value that exposes a double and a nullable script value
 * type, with an event for changes to that type.
 */
using System;

namespace OblaLio.Scripting
{
	public interface IReplayNumericParameterValue : IReplayPrimitiveParameterValue, IReplayParameterValue, IDisposable
	{
		event EventHandler<ScriptValueType?> ValueTypeChanged;

		double DoubleValue { get; set; }

		ScriptValueType? ValueType { get; set; }
	}
}
