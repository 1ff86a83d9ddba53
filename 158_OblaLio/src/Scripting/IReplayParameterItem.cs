/*
 * Declares a parameter entry with settable script name, name and description, and a read-only
 * replay parameter value.
 */
using System;

namespace OblaLio.Scripting
{
    public interface IReplayParameterItem
    {
        String ScriptName { get; set; }
        String Name { get; set; }
        String Description { get; set; }
        IReplayParameterValue Value { get; }
    }
}
