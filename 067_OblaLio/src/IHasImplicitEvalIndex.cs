/*
 * Gives an evaluation a comparable index. The covariant generic form redeclares the index with new
 * as TIndex, so IHasImplicitEvalIndex<string> converts to IHasImplicitEvalIndex<object>.
 */
using System;

namespace OblaLio
{
    public interface IHasImplicitEvalIndex : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        IComparable ImplicitEvalIndex { get; }
    }

    public interface IHasImplicitEvalIndex<out TIndex> : IHasImplicitEvalIndex, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        new TIndex ImplicitEvalIndex { get; }
    }
}
