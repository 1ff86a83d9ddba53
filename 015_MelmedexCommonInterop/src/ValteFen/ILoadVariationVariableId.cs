using Melmedex.Common.Interop.LoadVariationEnums;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// COM interface for LoadVariationVariable identification.
    /// Provides access to load variation variable type and index.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("da607383-c325-41ae-835b-70561f4e9b8c")]
    public interface ILoadVariationVariableId
    {
        #region Properties

        /// <summary>
        /// Gets or sets the type of the load variation variable.
        /// </summary>
        [DispId(1)]
        eLoadVariationVariableType Type
        {
            // The getter and setter share DispId 1 as a property pair; the getter must stay before
            // the setter in slot order.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;

            // The [In] parameter is passed by value into native code, so the caller's variable is
            // not changed.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gets or sets the index of the load variation variable.
        /// </summary>
        [DispId(2)]
        uint Index
        {
            // Index is unsigned, so negative values cannot be passed; cast with care from int.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;

            // The setter follows the getter in the vtable; keep the pair together and in this
            // order.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }

        #endregion Properties
    }
}
