/*
 * Serializable value paired with an absolute or relative type, convertible to and from the
 * sheet-metal ValueDefinition. Relative maps to Relative in both directions, and every other type
 * maps to Absolute.
 */
using System;

namespace OblaLio.Api.V9
{
    [Serializable]
    public struct ValueDefinition
    {
        public ValueDefinition(double value, ValueType type)
            : this()
        {
            Value = value;
            Type = type;
        }

        internal ValueDefinition(SheetMetal.ValueDefinition subject)
            : this()
        {
            Value = subject.Value;
            switch (subject.Type)
            {
                case SheetMetal.ValueDefinition.ValueType.Relative:
                    Type = ValueType.Relative;
                    break;
                default:
                    Type = ValueType.Absolute;
                    break;
            }
        }

        internal SheetMetal.ValueDefinition Subject
        {
            get
            {
                // Rebuilt on every read, so edits to Value or Type are picked up by the next
                // conversion.
                switch (Type)
                {
                    case ValueType.Relative:
                        return new SheetMetal.ValueDefinition(Value, SheetMetal.ValueDefinition.ValueType.Relative);
                    default:
                        return new SheetMetal.ValueDefinition(Value, SheetMetal.ValueDefinition.ValueType.Absolute);
                }
            }
        }

        public double Value { get; set; }
        public ValueType Type { get; set; }
    }
}
