/*
 * Builds an Item and its ItemRevision from a space-separated connection string of PN=, PRN=, PH=
 * and PRH= tokens. Tree<V> is a node holding a value and a set of child nodes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MELMEDEX.CAD.Teamcenter.Utilities;

namespace MELMEDEX.CAD.Teamcenter.DataStructure
{
    public class ItemParser
    {
        public static Item ParseConnectionString(string TCConString)
        {
            Item cItem = new Item();
            ItemRevision cItemRev = new ItemRevision();
            // Tokens are split on single spaces, so repeated spaces give empty tokens.
            // Unrecognised tokens are ignored, and a later token of the same kind overwrites an
            // earlier one.
            string[] connectionParamArray = TCConString.Split(' ');

            for (int i = 0; i < connectionParamArray.Length; i++)
            {
                string parm = connectionParamArray[i];
                if (parm.StartsWith("PN="))
                {
                    cItem.Name = parm.Substring(3);
                    // A name that opens with a quote may span tokens, which are rejoined with
                    // spaces until one ends in a quote, so PN='My Part' gives My Part. With no
                    // closing quote, the rest of the string is taken.
                    if (cItem.Name.StartsWith("'"))
                    {
                        cItem.Name = cItem.Name.Substring(1);
                        bool closed = cItem.Name.EndsWith("'");
                        if (closed)
                        {
                            cItem.Name = cItem.Name.Substring(0, cItem.Name.Length - 1);
                        }
                        while (!closed && i + 1 < connectionParamArray.Length)
                        {
                            parm = connectionParamArray[++i];
                            if (parm.EndsWith("'"))
                            {
                                cItem.Name += " " + parm.Substring(0, parm.Length - 1);
                                break;
                            }
                            cItem.Name += " " + parm;
                        }
                    }
                }
                else if (parm.StartsWith("PRN="))
                {
                    cItemRev.Name = parm.Substring(4);
                }
                else if (parm.StartsWith("PH="))
                {
                    cItem.UID = parm.Substring(3);
                }
                else if (parm.StartsWith("PRH="))
                {
                    cItemRev.UID = parm.Substring(4);
                }

                // Parsing stops as soon as both names and both UIDs are set.
                if (!TCUtilities.IsNullEmptyOrSpaces(cItem.Name) &&
                     !TCUtilities.IsNullEmptyOrSpaces(cItemRev.Name) &&
                     !TCUtilities.IsNullEmptyOrSpaces(cItem.UID) &&
                     !TCUtilities.IsNullEmptyOrSpaces(cItemRev.UID))
                {
                    break;
                }
            }

            // The revision's Parent is not set here.
            cItem.Revision = cItemRev;

            return cItem;
		}
	}

    /// <summary>
    /// Children are held in the set itself. Tree does not override equality, so two distinct nodes
    /// with equal values can both be children.
    /// </summary>
    public class Tree<V> : HashSet<Tree<V>>
    {
        public V Value { get; set; }
    }
}
