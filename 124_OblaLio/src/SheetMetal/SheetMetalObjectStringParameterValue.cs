/*
 * Holds a string as an immutable sheet-metal parameter value that compares, hashes and clones by
 * its text.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
    [Serializable]
    public class SheetMetalObjectStringParameterValue : ISheetMetalObjectStringParameterValue, ISheetMetalObjectParameterValue, ICloneable<ISheetMetalObjectParameterValue>, ICloneable
    {
        private readonly string value;

        /// <summary>
        /// Leaves value null, a case that Equals and GetHashCode both handle.
        /// </summary>
        protected SheetMetalObjectStringParameterValue()
        {
        }

        public SheetMetalObjectStringParameterValue(string value)
        {
            this.value = value;
        }

        public string Value => value;

        public override bool Equals(object obj)
        {
            if (!(obj is SheetMetalObjectStringParameterValue sheetMetalObjectStringParameterValue))
            {
                return false;
            }
            // String == compares content ordinally, so values that differ only in case are
            // unequal, and two null values are equal. The is-check also accepts subclasses.
            return value == sheetMetalObjectStringParameterValue.Value;
        }

        public override int GetHashCode()
        {
            return value != null ? value.GetHashCode() : 0;
        }

        public ISheetMetalObjectParameterValue Clone()
        {
            // Strings are immutable, so the copy can safely share the same string reference.
            return new SheetMetalObjectStringParameterValue(Value);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
