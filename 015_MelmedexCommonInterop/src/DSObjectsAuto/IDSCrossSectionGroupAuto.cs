/*
 * Declares the managed side of a COM dual interface for a group of cross sections. It repeats the
 * name, ID, class, parent, children, state, tag, comment, figure and image members of
 * IDSCrossSectionAuto with the same signatures, DispIds and vtable slots 7 to 25. It then adds
 * AddCrossSection, which takes an eBeamType and returns an IDispatch-marshalled object, and
 * NameCrossSectionsUniquely, which takes nothing and returns nothing. The two interfaces are
 * unrelated in .NET and carry different GUIDs, so a wrapper cast to one needs its own cast and
 * QueryInterface before it can be used as the other. Members must stay in declaration order, since
 * that order, not the DispIds, fixes the vtable slots.
 */
using System;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// IDSCrossSectionGroupAuto Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("dd2de777-fd46-46f7-a452-8272f5d63c02")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSCrossSectionGroupAuto
    {
        #region Members

        /// <summary>
        /// Name property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            // Slot 7, as in IDSCrossSectionAuto. The returned BSTR is converted to a managed
            // string and freed during marshalling, and a failing HRESULT is thrown as an
            // exception.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // Setter at slot 8 under the same DispId 1, chosen by IDispatch callers through the
            // property-put flag. The managed string is copied into a BSTR for the call, and a null
            // string goes across as a null BSTR.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID
        {
            // Read-only, DispId 2, slot 9. The signed 32-bit value is passed back without
            // conversion or range check.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// Class property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class
        {
            // Slot 10. Typed as a plain int, so nothing in this declaration maps it to named
            // values, unlike State below, which is typed as eObjectState.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        /// <summary>
        /// Parent property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent
        {
            // Returned as a runtime callable wrapper typed as object. Early-bound use needs a cast
            // to a specific interface, which performs a QueryInterface and throws
            // InvalidCastException if the object lacks it; a null pointer comes back as null.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Children property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children
        {
            // DispId 5, slot 12. Because the result is typed only as object, this declaration does
            // not say whether it holds the objects that AddCrossSection returns.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// State property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            // Slot 13. eObjectState travels as its underlying integer, so a value the enum does
            // not name arrives unchanged instead of causing an error.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }

        /// <summary>
        /// get_Tag method 
        /// </summary>
        /// <param name="index">[in] System.UInt32 value</param>
        /// <returns>String</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);

        /// <summary>
        /// set_Tag method 
        /// </summary>
        /// <param name="index">[in] System.UInt32 value</param>
        /// <param name="newVal">[in] System.String value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag method 
        /// </summary>
        /// <param name="newVal">[in] System.String value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// RemoveTag method 
        /// </summary>
        /// <param name="tagToRemove">[in] System.String value</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// get_IsTagInUse method 
        /// </summary>
        /// <param name="tagToCheck">[in] System.String value</param>
        /// <returns>Boolean</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount
        {
            // Slot 19, closing the tag members. get_Tag and set_Tag share DispId 10006 as a
            // get/put pair and take an unsigned 32-bit index, so a negative index cannot be
            // expressed. get_IsTagInUse returns a bool marshalled by default as VARIANT_BOOL.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }

        /// <summary>
        /// Comments property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        object Comments
        {
            // DispId 10, slot 20. The following AddComment, AddFigure and AddImage, at DispIds 14
            // to 16 and slots 21 to 23, take no arguments and return IDispatch-marshalled objects
            // handled like Parent's.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddComment method 
        /// </summary>
        /// <returns>Object</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();

        /// <summary>
        /// AddFigure method 
        /// </summary>
        /// <returns>Object</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();

        /// <summary>
        /// AddImage method 
        /// </summary>
        /// <returns>Object</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();

        /// <summary>
        /// Figures property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        object Figures
        {
            // Slot 24, even though DispId 12 is lower than the Add methods' numbers, so vtable
            // order and DispId numbering have to be maintained separately.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Images property
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        object Images
        {
            // Slot 25, the last position whose layout matches IDSCrossSectionAuto. After it,
            // AddCrossSection (DispId 18) takes slot 26, where the cross-section interface has its
            // BeamSection getter, and NameCrossSectionsUniquely (DispId 19) takes slot 27. DispId
            // 18 here is unrelated to CrossSectionArea's 18 there, because DispIds are scoped to
            // each interface. The eBeamType argument is marshalled as its underlying integer, so a
            // value the enum does not name is still sent.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddCrossSection method 
        /// </summary>
        /// <param name="newType">[in] Melmedex.Common.Interop.BeamEnums.eBeamType value</param>
        /// <returns>Object</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddCrossSection([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.BeamEnums.eBeamType newType);
        
        /// <summary>
        /// NameCrossSectionsUniquely method 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void NameCrossSectionsUniquely();

        #endregion
    }
}
