/*
 * A single read-only IsSerialized flag.
 */
using System;

namespace OblaLio
{
    public interface IOverrideDefinitionSerialization
    {
        Boolean IsSerialized { get; }
    }
}
