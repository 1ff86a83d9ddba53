/*
 * Keeps a string priority list whose limit can be changed later, and copies its items in
 * enumeration order into a StringCollection.
 */
using System.Collections.Specialized;

namespace OblaLio
{
    internal class MruList : Collections.PriorityList<string>
    {
        public MruList(int limit)
            : base(limit)
        { }

        public override int Limit
        {
            get { return limit; }
            set
            {
                // A negative value or the current limit changes nothing. Any other value is stored
                // and the list is trimmed against it, for example when the limit drops from 10 to
                // 4.
                if (value == limit || value < 0)
                    return;
                limit = value;
                TrimExcessMembers();
            }
        }

        public StringCollection ToStringCollection()
        {
            StringCollection result = new StringCollection();
            foreach (string item in this)
                result.Add(item);
            return result;
        }
    }
}
