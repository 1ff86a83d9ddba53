using System;

/// <summary>
/// Stand-ins for the native Stride kernel's entry points that the wrapper calls through Module1.
/// The kernel is not here: every call raises NotSupportedException.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Fills the faceting settings at quality (the tolerances count only for Custom).
    /// </summary>
    internal static unsafe void ciq(Stride.FacetQuality* quality, Stride.FacetQualityType type, double surfaceDeviation, double angleDeviation, double p4)
    {
        throw new NotSupportedException("The Stride kernel is not available to set faceting.");
    }

    /// <summary>
    /// The kernel string's text as a null-terminated ANSI string.
    /// </summary>
    internal static unsafe sbyte* cap(Stride.String* text)
    {
        throw new NotSupportedException("The Stride kernel is not available to read a string.");
    }

    /// <summary>
    /// The face's loop at index, or null.
    /// </summary>
    internal static unsafe Stride.Loop* cbv(Stride.Face* face, uint index)
    {
        return Stride.StrideNative.GetLoop(face, index);
    }

    /// <summary>
    /// The kernel's shape handle of the shell.
    /// </summary>
    internal static unsafe uint cdi(Stride.Shell* shell)
    {
        throw new NotSupportedException("The Stride kernel is not available to read a shell.");
    }

    /// <summary>
    /// The loop after loop on its face, or null.
    /// </summary>
    internal static unsafe Stride.Loop* bzr(Stride.Loop* loop)
    {
        return Stride.StrideNative.GetNextLoop(loop);
    }

    /// <summary>
    /// Constructs a kernel list in place. No kernel list is made here: the list stays empty.
    /// </summary>
    internal static unsafe void bzk(Stride.ListBase* list)
    {
    }

    /// <summary>
    /// Destroys a kernel list constructed by bzk; an empty list holds nothing to free.
    /// </summary>
    internal static unsafe void chb(Stride.ListBase* list)
    {
    }

    /// <summary>
    /// Constructs a kernel hash list in place. No kernel list is made here: the list stays empty.
    /// </summary>
    internal static unsafe void cad(Stride.HashListBase* list)
    {
    }

    /// <summary>
    /// Destroys a kernel hash list constructed by cad; an empty list holds nothing to free.
    /// </summary>
    internal static unsafe void cae(Stride.HashListBase* list)
    {
    }

    /// <summary>
    /// The list's element at the iterator, which it then advances; null at the end. The list is empty here.
    /// </summary>
    internal static unsafe sbyte* cbo(Stride.ListBase* list, uint* iter)
    {
        return null;
    }

    /// <summary>
    /// The list's element at index, or null. The list is empty here.
    /// </summary>
    internal static unsafe sbyte* chn(Stride.ListBase* list, uint index)
    {
        return null;
    }

    /// <summary>
    /// Puts element at index in the list and gives back the element it held.
    /// </summary>
    internal static unsafe sbyte* chm(Stride.ListBase* list, uint index, sbyte* element)
    {
        throw new NotSupportedException("The Stride kernel is not available to change a list.");
    }

    /// <summary>
    /// Adds element to the list; gives its index.
    /// </summary>
    internal static unsafe uint cbn(Stride.ListBase* list, sbyte* element)
    {
        throw new NotSupportedException("The Stride kernel is not available to change a list.");
    }

    /// <summary>
    /// Enters element in the hash list (bgm, bgo, bov); gives its index.
    /// </summary>
    internal static unsafe uint cbl(Stride.HashListBase* list, sbyte* element)
    {
        throw new NotSupportedException("The Stride kernel is not available to change a list.");
    }

    /// <summary>
    /// Enters element in the edge hash list the other way bgl asks for; gives its index.
    /// </summary>
    internal static unsafe uint cbm(Stride.HashListBase* list, sbyte* element)
    {
        throw new NotSupportedException("The Stride kernel is not available to change a list.");
    }

    /// <summary>
    /// The topology element's attribute of the kind id, or null when it has none. No kernel attribute is here: none.
    /// </summary>
    internal static unsafe void* ccf(Stride.Topology* topo, uint id)
    {
        return null;
    }

    /// <summary>
    /// The tag a tag attribute holds.
    /// </summary>
    internal static unsafe uint chf(Stride.TagAttribute* attribute)
    {
        throw new NotSupportedException("The Stride kernel is not available to read an attribute.");
    }

    /// <summary>
    /// The word holding the kernel's id of the tag attribute kind (bqa, bqf, bqk, bqp read it), which the kernel's
    /// registration of the kind fills; no kind is registered here, so it holds 0.
    /// </summary>
    internal static unsafe void* bbx = AllocAttributeIdWord();

    private static unsafe void* AllocAttributeIdWord()
    {
        int* word = (int*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(int));
        *word = 0;
        return word;
    }
}
