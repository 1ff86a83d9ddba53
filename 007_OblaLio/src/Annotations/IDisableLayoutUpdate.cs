namespace OblaLio.Annotations
{
  using System;

  /// <summary>
  /// Keeps a text's layout from updating until disposed, when the layout is enabled again.
  /// </summary>
  public interface IDisableLayoutUpdate : IDisposable
  {
  }
}
