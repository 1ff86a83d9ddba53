using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// An occurrence of a point pattern.
    /// </summary>
    public interface IPointPatternOcc : IPointPattern, IPatternBaseOcc, IOccurrence<IPointPattern>
    {
        new IPointPattern Original { get; }
        new IPointPattern Master { get; }
    }
}
