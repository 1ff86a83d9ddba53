using OblaLio.Api.V23;

namespace OblaLio.Api.V23.Display
{
  /// <summary>
  /// Display range
  /// </summary>
  [System.Serializable]
  public class DisplayRange
  {
    private readonly int start;
    private readonly int count;

    /// <summary>
    /// Initialize the display range
    /// </summary>
    public DisplayRange(int start, int count)
    {
      this.start = start;
      this.count = count;
    }

    /// <summary>
    /// Get start index
    /// </summary>
    public int Start
    {
      get
      {
        return start;
      }
    }
    
    /// <summary>
    /// Get count
    /// </summary>
    public int Count
    {
      get
      {
        return count;
      }
    }
  }
}
