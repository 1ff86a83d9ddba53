/*
 * Declares two-way lookup between objects and pointers, implemented by NodesContainer.
 */
using System;

namespace DraveVia
{
    internal interface ITranslator
    {
        Object ObjectOf(nint pointer);

        System.IntPtr PointerOf(object obj);
    }
}
