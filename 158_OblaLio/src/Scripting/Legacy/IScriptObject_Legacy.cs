/*
 * Declares a legacy script object that can be unwrapped, holds a name and base name, and has its
 * name changed through SetName or SetNameIndex. It can also swap its object, report the object's
 * type and internal objects, and write itself to XML.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Scripting.Legacy
{
	public interface IScriptObject_Legacy : IScriptObjectIntellisense_Legacy
	{
		object Unwrap();

		string Name { get; }
		void SetNameIndex(int index);
		void SetName(string name);

		string BaseName { get; }
		void SetObject(object obj);
		Type GetObjectType();

		ICollection<IInternalScriptObject_Legacy> InternalObjects { get; }

		string ToXml();
	}

}
