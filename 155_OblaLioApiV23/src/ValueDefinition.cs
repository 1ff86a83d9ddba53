using System;
using System.Linq;
using Sm = OblaLio.SheetMetal;
using OblaLio.SheetMetal;
using ValueType = OblaLio.Api.V23.ValueType;

namespace OblaLio.Api.V23
{
  #region Supporting types
  /// <summary>
  /// Absolute or relative value definition.
  /// </summary>
  [Serializable]
  public struct ValueDefinition
  {
    /// <summary>
    /// Construct from a simple double and value type
    /// </summary>
    /// <param name="value">Numeric value</param>
    /// <param name="type">Value type (absolute or relative)</param>
    public ValueDefinition(double value, ValueType type)
      : this() // set everything to default
    {
      // The value is stored without range checks; its meaning depends on Type.
      Value = value;
      Type = type;
    }

    /// <summary>
    /// Construct from value definition
    /// </summary>
    /// <param name="subject">Another value definition object to define this one</param>
    internal ValueDefinition(Sm.ValueDefinition subject)
      : this() // set everything to default
    {
      Value = subject.Value;
      switch (subject.Type)
      {
        case Sm.ValueDefinition.ValueType.Absolute:
        // Any type that is not recognised is treated as absolute.
        default:
          Type = ValueType.Absolute;
          break;
        case Sm.ValueDefinition.ValueType.Relative:
          Type = ValueType.Relative;
          break;
      }
    }

    /// <summary>
    /// Core object
    /// </summary>
    internal Sm.ValueDefinition Subject
    {
      get 
      {
        switch (Type)
        {
          case ValueType.Absolute:
            return new Sm.ValueDefinition(Value, Sm.ValueDefinition.ValueType.Absolute);
          case ValueType.Relative:
            return new Sm.ValueDefinition(Value, Sm.ValueDefinition.ValueType.Relative);
        }
        // default to absolute
        return new Sm.ValueDefinition(Value, Sm.ValueDefinition.ValueType.Absolute);
      }
    }
    /// <summary>
    /// Value
    /// </summary>
    public double Value { get; set; }

    /// <summary>
    /// Value type
    /// </summary>
    public ValueType Type { get; set; }
  }
  #endregion
}
