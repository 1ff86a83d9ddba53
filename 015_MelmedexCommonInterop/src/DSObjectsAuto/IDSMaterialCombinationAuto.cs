/*
 * Declares the COM dual interface for a material made by combining other materials. It adds
 * members to add and remove materials, read and set a fraction per material, list the materials,
 * toggle a Suppressed flag and refresh the combination. The runtime does not append a base COM
 * interface's slots to a derived one's vtable. Every IDSMaterialAuto member is therefore
 * redeclared with new, in the same order and with the same DispIds, ahead of the combination
 * members. The leading slots then line up with the native layout.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// The GUID differs from the base interface, so the native object must answer a query for this
    /// identity before a cast succeeds, even if it also supports IDSMaterialAuto.
    /// </summary>
    [ComImport, Guid("4c6ace29-ad35-42bf-b345-ad04e3d3b32c"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSMaterialCombinationAuto : IDSMaterialAuto
    {
        #region Overrides of IDSMaterialAuto
        /// <summary>
        /// Redeclared so that this slot exists in this interface's own vtable; without it, every
        /// later member would be called through the wrong native slot.
        /// </summary>
        [DispId(1)]
        new string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [DispId(2)]
        new int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        new int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        [DispId(4)]
        new object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        new object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(9)]
        new string Description { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

        [DispId(120)]
        new string FileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(150), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object AddComment();

        [DispId(152)]
        new object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(152)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(404)]
        new DSEmagMaterialType EmagMaterialType { [DispId(404), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(202)]
        new object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Attribute order differs from the base declaration, but only member order affects layout;
        /// the DispId must still match the base's 203.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(203)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object AddImage();

        [DispId(10006), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string get_Tag([In] uint index);

        [DispId(10006), MethodImpl(MethodImplOptions.InternalCall)]
        new void set_Tag([In] uint index, [MarshalAs(UnmanagedType.BStr), In] string newVal);

        [DispId(10003), MethodImpl(MethodImplOptions.InternalCall)]
        new void AddTag([MarshalAs(UnmanagedType.BStr), In] string newVal);

        [DispId(10004), MethodImpl(MethodImplOptions.InternalCall)]
        new void RemoveTag([MarshalAs(UnmanagedType.BStr), In] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10005)]
        new bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);

        [DispId(10002)]
        new uint TagCount { [DispId(10002), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(204)]
        new object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(204)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(205)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object AddFigure();

        [DispId(206)]
        new uint NumAssignedBodies { [DispId(206), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(163)]
        new object EDAMaterial { [MethodImpl(MethodImplOptions.InternalCall), DispId(163)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The last inherited slot; adding or removing any member above the combination region
        /// shifts every slot that follows.
        /// </summary>
        [DispId(207)]
        new bool IsMaterialCombination { [MethodImpl(MethodImplOptions.InternalCall), DispId(207)] get; }
        #endregion

        #region Implementation of IDSMaterialCombinationAuto

        /// <summary>
        /// Adds a material identified by name, while removal and fraction access below take a uint
        /// instead; a failing HRESULT from the native call surfaces as an exception.
        /// </summary>
        [DispId(300), MethodImpl(MethodImplOptions.InternalCall)]
        void AddMaterialToCombination([MarshalAs(UnmanagedType.BStr), In] string materialName);
        
        /// <summary>
        /// DispId 302 is declared before 301; slots follow this order rather than the numbers, so
        /// swapping it with get_MaterialFraction would misroute vtable calls.
        /// </summary>
        [DispId(302), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveMaterialFromCombination([In] uint dispId);
        
        /// <summary>
        /// Split into explicit get and set methods that share DispId 301, taking the same kind of
        /// uint parameter as RemoveMaterialFromCombination and carrying the fraction as a double.
        /// </summary>
        [DispId(301), MethodImpl(MethodImplOptions.InternalCall)]
        double get_MaterialFraction([In] uint dispId);
        [DispId(301), MethodImpl(MethodImplOptions.InternalCall)]
        void set_MaterialFraction([In] uint dispId, [In] double dVal);

        /// <summary>
        /// Marshaled as a typed interface rather than IDispatch, so calls on the returned
        /// IAnsUINTColl go through its vtable without a cast.
        /// </summary>
        [DispId(303)]
        // ReSharper disable once InconsistentNaming
        IAnsUINTColl Materials { [MethodImpl(MethodImplOptions.InternalCall), DispId(303)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// A read-write flag whose getter and setter share DispId 304 and take consecutive vtable
        /// slots.
        /// </summary>
        [DispId(304)]
        bool Suppressed { [DispId(304), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(304)] [param: In] set; }
        
        /// <summary>
        /// Takes no arguments and returns nothing, so the only sign of failure is the exception
        /// that interop raises from a failing HRESULT.
        /// </summary>
        [DispId(305), MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshCombination();

        #endregion
    }
}
