/*
 * Holds a table of named double values. MaterialGaugeTableEntry is a mutable name and value pair,
 * and MaterialGaugeTable keeps an array of such entries that it exposes only through
 * ListHelper.AsReadOnly. Copies go through the copy constructor, which Clone calls, and equality
 * compares the two Entries lists through ListHelper.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    [Serializable]
    public class MaterialGaugeTableEntry
    {
        private string name;
        private double value;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public MaterialGaugeTableEntry()
        {
        }
    }

    [Serializable]
    public class MaterialGaugeTable
    {
        private MaterialGaugeTableEntry[] entries;

        public MaterialGaugeTable(MaterialGaugeTable other)
        {
            // A null source gives an empty table rather than a null entries array.
            if (other == null)
            {
                this.entries = new MaterialGaugeTableEntry[0];
                return;
            }
            // The new array is built from the other table's Entries view through
            // CollectionHelper.ToArray.
            this.entries = Collections.CollectionHelper.ToArray<MaterialGaugeTableEntry>(other.Entries);
        }

        public MaterialGaugeTable(MaterialGaugeTableEntry[] newArray)
        {
            // The array is stored as given, without copying or a null check.
            entries = newArray;
        }

        public MaterialGaugeTable()
        {
            this.entries = new MaterialGaugeTableEntry[0];
        }

        public IList<MaterialGaugeTableEntry> Entries
        {
            get { return Collections.ListHelper.AsReadOnly<MaterialGaugeTableEntry>(entries); }
        }

        public MaterialGaugeTable Clone()
        {
            return new MaterialGaugeTable(this);
        }

        public bool Equals(MaterialGaugeTable other)
        {
            if (other == null)
            {
                return false;
            }
            return Collections.ListHelper.Equals<MaterialGaugeTableEntry, MaterialGaugeTableEntry>(this.Entries, other.Entries, null);
        }
    }
}
