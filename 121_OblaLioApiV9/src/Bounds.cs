using System;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Encapsulates upper and lower bounds.
  /// </summary>
  /// <typeparam name="T">The type to bound (typically a number or a vector)</typeparam>
  [Serializable]
  public struct Bounds<T>
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="start">The starting bound.</param>
    /// <param name="end">The ending bound.</param>
    public Bounds(T start, T end) : this()
    {
      Start = start;
      End = end;
    }

    /// <summary>
    /// The starting bound.
    /// </summary>
    public T Start { get; set; }

    /// <summary>
    /// The ending bound.
    /// </summary>
    public T End { get; set; }
  }
}
