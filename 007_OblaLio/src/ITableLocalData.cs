/*
 * Holds a table's grid and evaluated frame and supports equality with other ITableLocalData.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using System;

    public interface ITableLocalData : IEquatable<ITableLocalData>
    {
        ITableGrid Grid { get; }
        IEvaluatedAnnotationFrame EvaluatedFrame { get; }
    }




}
