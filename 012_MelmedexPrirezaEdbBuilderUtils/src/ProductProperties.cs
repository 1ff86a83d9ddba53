/*
 * Declares product property identifiers; its one member has a fixed numeric value.
 */
using Microsoft.Win32;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public enum ProductProperties
    {
        kNPortModelPinPairs = 101 ,
    };
}
