/*
 * Pairs a count with a raw pointer named for a BSTR array; the marshaller copies only the pointer.
 */
using System;

namespace Melmedex.Common.Interop.AQWAObjects;

public struct UserComboSet
{
    public int size;

    public IntPtr BSTRArray;


};
