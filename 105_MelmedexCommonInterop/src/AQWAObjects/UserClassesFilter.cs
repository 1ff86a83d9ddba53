/*
 * Pairs a count with a raw pointer whose target array is not marshalled automatically.
 */
using System;

namespace Melmedex.Common.Interop.AQWAObjects;

public struct UserClassesFilter
{
    public int size;

    public IntPtr ClassesArray;


};
