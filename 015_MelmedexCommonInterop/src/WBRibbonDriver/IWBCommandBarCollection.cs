using System;
using System.Collections;
using System.Runtime.InteropServices;
using Melmedex.Core.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.WBRibbonDriver
{
    /// <summary>
    /// A collection of command bars
    /// <para>
    /// Represents a collection of WBCommandBar objects. This collection supports addition
    /// and removal of command bars, and retrieval by name.
    /// </para>
    /// </summary>
    [ComImport]
    [Guid("b28d2fe5-553f-4d57-9587-df6511e41d47")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBCommandBarCollection : IEnumerable
    {

        #region IWBCommandBarCollection Methods

        /// <summary>
        /// Automation id: 1
        /// <para>Gets the number of command bars in this command bar collection.</para>
        /// <para><para>Returns: int32</para></para>
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1)]get; }

        /// <summary>
        /// Automation id: 2
        /// <para>Creates a new command bar with the passed in <c>bstrName</c>, adds it into the command bar collection, and returns the command bar.</para>
        /// <para><para>Returns: Interface</para></para>
        /// </summary>
        /// <param name="bstrName">The name of the new command bar you want to add.</param>
        /// <returns></returns>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBCommandBar Add([MarshalAs(UnmanagedType.BStr), In] string bstrName);

        /// <summary>
        /// Automation id: 3
        /// <para>Removes all command bars from this collection.</para>
        /// </summary>
        [DispId(3)]
        void Clear();

        /// <summary>
        /// Automation id: 4
        /// <para>Returns a specified command bar based on its name.</para>
        /// <para><para>Returns: Interface</para></para>
        /// </summary>
        /// <param name="bstrName">The name of the command bar you want to retrieve.</param>
        /// <returns></returns>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBCommandBar get_Item([MarshalAs(UnmanagedType.BStr), In] string bstrName);

        /// <summary>
        /// Automation id: 5
        /// <para>Removes the specified command bar from this collection.</para>
        /// </summary>
        /// <param name="bstrName">The name of the command bar you wish to remove.</param>
        [DispId(5)]
        void Remove([MarshalAs(UnmanagedType.BStr), In] string bstrName);

        /// <summary>
        /// Automation id: -4
        /// <para>Returns an enumerator that contains all command bars in the collection.</para>
        /// <para><para>Returns: System.Collections.IEnumerator</para></para>
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Automation id: 6
        /// <para>Adds a command bar with a new name into the command bar collection, copying it from the passed in command bar, and returns it.</para>
        /// <para><para>Returns: Interface</para></para>
        /// </summary>
        /// <param name="bstrName">Name of the command bar you want to add.</param>
        /// <param name="pIDispCommandBar">The command bar you wish to have the new command bar copy from.</param>
        /// <returns></returns>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBCommandBar AddCommandBar([MarshalAs(UnmanagedType.BStr), In] string bstrName, [MarshalAs(UnmanagedType.IDispatch), In] object pIDispCommandBar);
        #endregion

    }

}
