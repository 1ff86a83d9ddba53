/*
 * Pairs a design parameter value id with a delegate that yields its display text, for use as a
 * drop-down entry. ToString runs the delegate on every call, so the text is produced when shown
 * rather than when the item is built. Equals, GetHashCode and the == and != operators all compare
 * only Id, so two items with the same Id but different delegates count as equal.
 */
using System;

namespace OblaLio
{
    internal class SecondaryValueDropDownItem
    {
        public SecondaryValueDropDownItem(SrDesignParameterValueId id, Func<string> resourceDelegate)
        {
            Id = id;
            StringResource = resourceDelegate;
        }

        public SrDesignParameterValueId Id { get; private set; }
        public Func<string> StringResource { get; private set; }

        public override string ToString()
        {
            return StringResource.Invoke();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Because obj is typed object, this compares references and does not call the
            // overloaded operator.
            if (obj == this)
            {
                return true;
            }

            // Try to cast the object to compare to be a SecondaryValueDropDownItem
            SecondaryValueDropDownItem item = obj as SecondaryValueDropDownItem;
            if (item == null)
            {
                return false;
            }
            return (Id == item.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public static bool operator ==(SecondaryValueDropDownItem item1, SecondaryValueDropDownItem item2)
        {
            // Object.Equals returns true when both are null or the same reference, and otherwise
            // defers to the overridden Equals.
            if(Object.Equals(item1, item2))
            {
                return true;
            }

            if(Object.ReferenceEquals(item1, null))
            {
                return false;
            }

            return item1.Equals(item2);
        }

        public static bool operator !=(SecondaryValueDropDownItem item1, SecondaryValueDropDownItem item2)
        {
            return !(item1 == item2);
        }
    }
}
