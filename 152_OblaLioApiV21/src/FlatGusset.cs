/*
 * Serializable RegularGusset subtype that adds no members and hands width and depth unchanged to
 * the base constructor.
 */
using System;

namespace OblaLio.Api.V21
{
    [System.Serializable]
    public class FlatGusset : RegularGusset
    {
        /// <summary>Constructor.</summary>
        public FlatGusset(double width, double depth) :
            base(width, depth)
        {
        }
    }
}
