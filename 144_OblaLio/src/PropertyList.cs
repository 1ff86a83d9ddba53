/*
 * A string list that adds no members to List<string>.
 */
using System.Collections.Generic;

namespace OblaLio
{
    internal class PropertyList : List<string>
    {
    }
}
