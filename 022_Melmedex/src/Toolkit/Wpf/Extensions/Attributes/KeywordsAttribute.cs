/*
 * Attribute that attaches a read-only list of keyword strings to its target.
 */
using System;

namespace Melmedex.Toolkit.Wpf.Extensions.Attributes
{
    public class KeywordsAttribute : Attribute
    {
        public string[] Keywords { get; }

        public KeywordsAttribute(params string[] keywords)
        {
            Keywords = keywords;
        }
    }
}
