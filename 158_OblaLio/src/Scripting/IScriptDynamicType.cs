/*
 * Declares a name-to-Type lookup that follows the Try pattern with an out parameter.
 */
using System;

namespace OblaLio.Scripting
{
    public interface IScriptDynamicType
    {
        bool TryGetType(string name, out Type type);
    }
}
