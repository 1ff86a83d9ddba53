/*
 * Disposable metadata for one result: its type, component count and name.
 */
using System;

namespace ApolloAdapter
{
    public interface IApolloResultMetadata : IDisposable
    {
        int ComponentCount { get; }

        ResultType Type { get; }

        string GetResultName();
    }
}
