/*
 * Extends an inferred relation with string-keyed parameters. Each is read as a string value plus a
 * Type, and written through the sync events.
 */
using System;

namespace OblaLio.Inference
{
    public interface IParameterizedRelation : IInferredRelation
    {
        bool TryGetValue(string hrefValue, out string value, out Type type);
        bool TrySetValue(RelationSyncEvents relationSyncEvents, string hrefValue, string newValue);
    }
}
