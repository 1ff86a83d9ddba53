/*
 * Declares the smart-variable setup a context supplies: type-to-type and type-to-name maps, a
 * NameRedirect function from object to string, and custom refine characteristics.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Scripting
{
	public interface ISmartVariableContextProxy
	{
		Dictionary<Type, Type> SmartVariableTypeMap { get; }
		Dictionary<Type, string> SmartVariableTypeNameMap { get; }
		Func<object, string> NameRedirect { get; }
		ICollection<ICustomRefineCharacteristic> Characteristics { get; }
	}
}
