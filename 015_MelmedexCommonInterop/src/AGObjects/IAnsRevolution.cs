/*
 * Declares the managed view of a COM dual interface so .NET code can read and set properties on,
 * and call methods of, an object created by a native COM server. Calls through a cast COM object
 * go through its vtable, so member order here must match the native interface, while each DispId
 * serves late-bound IDispatch callers. Strings cross as BSTRs, enum properties as their underlying
 * integers, and object arguments and results as IDispatch pointers wrapped by the runtime.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using Melmedex.Common.Interop.agmTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID the runtime passes to QueryInterface when a COM object is cast
    /// to this type, so it must equal the native IID or the cast throws InvalidCastException.
    /// ComImport marks the interface as defined outside .NET, and InterfaceIsDual allows both
    /// vtable and IDispatch calls.
    /// </summary>
    [Guid("d04e4287-303e-4f37-9596-441bce3ecb1c"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IAnsRevolution
    {
        /// <summary>
        /// Each accessor takes its own vtable slot in the order written, so adding, removing or
        /// reordering any member shifts every later slot and sends calls to the wrong native
        /// method. Getter and setter share DispId 1 because IDispatch tells get from put by
        /// invocation flag.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        string BaseObject { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(3)]
        int NumChildren { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(4)]
        string NumAxes { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The enum types come from the agmTypes namespace and marshal as their underlying
        /// integers; a value the native side returns outside the declared members still arrives,
        /// since C# enums do not check range.
        /// </summary>
        [DispId(5)]
        valteFenType Operation { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(6)]
        ansExDirType Direction { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(7)]
        double Angle { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(8)]
        double Angle2 { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(9)]
        melvirenYN Walled { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(10)]
        double Thin1 { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(11)]
        double Thin2 { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(12)]
        int RevolutionTargets { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(13)]
        int NumBodies { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(14)]
        ansMergeType MergeTopology { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(15)]
        ansFeatureState State { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispIds switch to hex here: 0x10 is 16, continuing the run from 15, and the decimal 20
        /// below equals 0x14, so property IDs run 1 to 25 (0x19) without repeats.
        /// </summary>
        [DispId(0x10)]
        int FlipFlag { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x11)]
        int GeometrySelection { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x12)]
        int NumNamedSelFeatures { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x13)]
        int NumPointFeatures { [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(20)]
        int NumSketchFeatures { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x15)]
        int NumPlaneFeatures { [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x16)]
        int NumFaces { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x17)]
        int NumEdges { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x18)]
        int NumVertices { [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x19)]
        int NumPoints { [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Methods take DispIds from 0x65 (101) upward. Because PreserveSig is not set, a failing
        /// HRESULT is thrown as a COMException, and the int result is the native out value.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        int IsGenerated();
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        int ModelState();
        /// <summary>
        /// MarshalAs IDispatch passes the argument's IDispatch pointer: a native COM object passes
        /// its own pointer, and a managed object is exposed through a COM callable wrapper.
        /// </summary>
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        void PutAxis([In, MarshalAs(UnmanagedType.IDispatch)] object piDisp);
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        void PutBaseObject([In, MarshalAs(UnmanagedType.IDispatch)] object piDisp);
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)]
        void SetReverseFlag([In] int flag);
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        int isDeleteable();
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)]
        void Preview(int selProp);
        /// <summary>
        /// The returned IDispatch pointer arrives as a runtime callable wrapper typed object, or
        /// null for a null pointer; casting it to a specific interface runs QueryInterface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
        object Child([In] int index);
        [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();
        [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessSelectionForBaseObject([In] int mode);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall)]
        object GetAxis();
        /// <summary>
        /// Unlike PutAxis, the argument is typed to IAnsBody, so the marshaler passes that
        /// interface's pointer, obtained by QueryInterface on the argument.
        /// </summary>
        [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall)]
        void AddBody([In, MarshalAs(UnmanagedType.Interface)] IAnsBody pBody);
        [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall)]
        void ClearBodies();
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();
        /// <summary>
        /// The ref string goes as a pointer to a BSTR, but with only In set the marshaler copies
        /// the value in and does not copy any change made by the callee back into propname;
        /// isCheckable behaves the same.
        /// </summary>
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([MarshalAs(UnmanagedType.BStr), In] ref string propname);
        [DispId(0x7a), MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([MarshalAs(UnmanagedType.BStr), In] ref string propname);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x7b), MethodImpl(MethodImplOptions.InternalCall)]
        string GetIcon();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x7c), MethodImpl(MethodImplOptions.InternalCall)]
        object GetNamedSelFeatures([In] int index);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x7d), MethodImpl(MethodImplOptions.InternalCall)]
        object GetPointFeatures([In] int index);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x7e), MethodImpl(MethodImplOptions.InternalCall)]
        object GetSketchOrPlane([In] int nSkOrPlane);
        [DispId(0x7f), MethodImpl(MethodImplOptions.InternalCall)]
        int getNumBaseBodies();
        [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateDirectionRef([In] int updateType);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0xc9), MethodImpl(MethodImplOptions.InternalCall)]
        string GetDimensionReference([In, MarshalAs(UnmanagedType.BStr)] string propname);
        /// <summary>
        /// All nine arguments are positional: the eight strings go as BSTRs in the order written,
        /// with the min and max bounds passed as text, and the trailing int is named _checked
        /// because checked is a C# keyword.
        /// </summary>
        [DispId(0xca), MethodImpl(MethodImplOptions.InternalCall)]
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string propName, [In, MarshalAs(UnmanagedType.BStr)] string dimName, [In, MarshalAs(UnmanagedType.BStr)] string typeName, [In, MarshalAs(UnmanagedType.BStr)] string minDef, [In, MarshalAs(UnmanagedType.BStr)] string minVal, [In, MarshalAs(UnmanagedType.BStr)] string maxDef, [In, MarshalAs(UnmanagedType.BStr)] string maxVal, [In, MarshalAs(UnmanagedType.BStr)] string paramName, [In] int _checked);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0xcb), MethodImpl(MethodImplOptions.InternalCall)]
        string GetDimensionReferenceType([In, MarshalAs(UnmanagedType.BStr)] string propname);
        /// <summary>
        /// 0xc9 to 0xcc (201 to 204) form a third DispId block after the methods numbered from 101.
        /// </summary>
        [DispId(0xcc), MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();
    }
}
