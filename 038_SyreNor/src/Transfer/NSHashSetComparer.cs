/*
 * Lets HashSet<TransferNamedSelection> values be compared by content rather than by reference.
 * Equals treats two nulls as equal and compares non-null sets with SetEquals, while GetHashCode
 * combines the element names so that sets with the same content hash alike.
 */
using System.Collections.Generic;
using SyreNor.TransferObjects;

namespace SyreNor.Transfer
{
    class NSHashSetComparer : IEqualityComparer<HashSet<TransferNamedSelection>>
    {
        public bool Equals(HashSet<TransferNamedSelection> b1, HashSet<TransferNamedSelection> b2)
        {
            if (b2 == null && b1 == null)
            {
                return true;
            }
            else if (b1 == null || b2 == null)
            {
                return false;
            }
            else if (b1.SetEquals(b2))
            {
                return true;
            }

            return false;
        }

        public int GetHashCode(HashSet<TransferNamedSelection> bx)
        {
            int hash = 0;
            // XOR gives the same result in any order, so iteration order doesn't matter: names
            // hashing to 5 and 3 give 6 either way. An empty set hashes to 0, and a null set
            // throws here.
            foreach (var item in bx)
            {
                if (hash == 0)
                {
                    hash = item.Name.GetHashCode();
                }
                else
                {
                    hash = hash ^ item.Name.GetHashCode();
                }
            }
            return hash;
        }
    }
}
