/*
 * Holds the shared name-to-type and name-to-value dictionaries for a derived class and sends Write
 * calls to the static Output helper, which appends indented lines to the current output builder.
 */
using System;
using System.Collections.Generic;

public class CodeBase
{
	protected CodeBase(IDictionary<string, Type> nameToType, IDictionary<string, object> nameToValue)
	{
		NameToType = nameToType;
		NameToValue = nameToValue;
	}

	protected IDictionary<string, Type> NameToType { get; private set; }
	protected IDictionary<string, object> NameToValue { get; private set; }

	protected static void Write(object obj)
	{
		Output.Write(obj);
	}

	protected static void Write(string format, params object[] args)
	{
		Output.Write(format, args);
	}
}
