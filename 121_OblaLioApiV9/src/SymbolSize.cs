/*
 * Serializable pair of a size and whether it means a scale factor or a height.
 */
using System;

namespace OblaLio.Api.V9
{
  [Serializable]
  public struct SymbolSize
  {
    /// <summary>
    /// Calling this() lets the constructor assign the auto-property Type; both the constructor and
    /// the Size setter pass sizes through Argument.LengthIsPositive.
    /// </summary>
    public SymbolSize(double size, SymbolSizeType type)
      : this()
    {
      Argument.LengthIsPositive("size", size);
      this.size = size;
      Type = type;
    }

    private double size;
    /// <summary>
    /// Size
    /// </summary>
    public double Size
    {
      get { return size; }
      set
      {
        Argument.LengthIsPositive("value", value);
        this.size = value;
      }
    }

    public SymbolSizeType Type { get; set; }
  }
}
