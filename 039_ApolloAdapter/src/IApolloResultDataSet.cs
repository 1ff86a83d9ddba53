/*
 * A disposable result data set that reports its ResultType.
 */
using System;

namespace ApolloAdapter
{
    public interface IApolloResultDataSet : IDisposable
    {
        ResultType ResultType { get; }
    }
}
