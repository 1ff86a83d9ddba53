/*
 * Declares a handler that receives script objects keyed by string.
 */
using System.Collections.Generic;

namespace OblaLio.Scripting
{
	public delegate void ScriptObjectsChangedHandler(IDictionary<string, IScriptObject> objs);
}
