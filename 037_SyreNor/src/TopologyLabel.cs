/*
 * Base type for labels whose text is built by JoinString, which turns document objects into their
 * moniker text and every other item into its ToString text, joined by commas.
 */
using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using System;

namespace SyreNor
{
    public abstract class TopologyLabel
    {
        public abstract string ToString();

        public static TopologyLabel FromString(Document doc, string text)
        {
            return null;
        }

        /// <summary>
        /// Empty strings are skipped and add no comma, and no comma follows the marker item or the
        /// last item. For example, the items "", A, marker, "", B, where A and B are document
        /// objects, give A's moniker, a comma, the marker, then B's moniker.
        /// </summary>
        public static string JoinString(params Object[] items)
        {
            string result = string.Empty;
            for (int i = 0; i < items.Length; i++)
            {
                object item = items[i];

                if (item is IDocObject docObj)
                {
                    string name = ((object)docObj.Moniker).ToString();
                    result += name;
                    if (i != items.Length-1)
                        result += ",";
                }
                else
                {
                    string name = item.ToString();
                    if (!string.IsNullOrEmpty(name))
                    {
                        result += name;
                        if(name != "@#$%=" && i != items.Length-1)
                            result += ",";
                    }
                }
            }

            return result;
        }

        private static object ParseItem(string text, ref int i)
        {
            return null;
        }

        private static List<object> ParseItems(string text)
        {
            return null;
        }

        private static IDocObject GetDocObject(Document doc, object item)
        {
            return null;
        }

        private static TopologyLabel CreateLabel(Document doc, string text)
        {
            return null;
        }

    }
}
