/*
 * Declares a dual COM interface that managed code uses to drive an external support-group object,
 * with each member reaching native code through the runtime. Strings cross as BSTRs. Most
 * object-valued members come back as plain object wrapping an IDispatch, so callers cast them to
 * the interface they need. Tags form a small collection: TagCount gives its size, get_Tag and
 * set_Tag work by index, and AddTag, RemoveTag and get_IsTagInUse work by value.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto;

using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.AnsCoreObjects;

#pragma warning disable CS1591

/// <summary>
/// ComImport means there is no managed implementation, and the Guid is the interface identifier
/// used when the runtime queries the native object. Because the interface is dual, the declaration
/// order of members fixes the vtable slots, so reordering or inserting members shifts every later
/// slot and misroutes calls.
/// </summary>
[Guid("cc4a6ff3-3991-42cb-a98d-3dfb5093b971")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IDSAMSupportGroupAuto
{
    /// <summary>
    /// Getter and setter share DispId 1, as a COM property get/put pair does. Each DispId here must
    /// equal the native dispatch id; the numbers need not be contiguous.
    /// </summary>
    [DispId(1)]
    string Name
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return:MarshalAs(UnmanagedType.BStr)]
        [DispId(1)]
        get;

        // The In direction means the BSTR is only passed to the native side and nothing is copied
        // back.
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)]
        [DispId(1)]
        set;
    }
    
    [DispId(2)]
    int ID
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
    }
    
    [DispId(3)]
    int Class
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(3)]
        get;
    }
    
    /// <summary>
    /// The IDispatch marshalling yields a runtime callable wrapper typed as object, so the caller
    /// casts or uses late binding to reach its members.
    /// </summary>
    [DispId(4)]
    object Parent
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return:MarshalAs(UnmanagedType.IDispatch)]
        [DispId(4)]
        get;
    }
    
    [DispId(5)]
    object Children
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return:MarshalAs(UnmanagedType.IDispatch)]
        [DispId(5)]
        get;
    }
    
    [DispId(7)]
    eObjectState State
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(7)]
        get;
    }
    
    /// <summary>
    /// C# has no named indexed properties, so the indexed Tag property appears as explicit get_Tag
    /// and set_Tag methods that share DispId 10006. The unsigned index rules out negative values at
    /// compile time.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return:MarshalAs(UnmanagedType.BStr)]
    [DispId(10006)]
    string get_Tag([In] uint index);
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(10006)]
    void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(10003)]
    void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(10004)]
    void RemoveTag([In, MarshalAs(UnmanagedType.BStr)]  string tagToRemove);
    
    /// <summary>
    /// A parameterised property getter exposed as a method that takes the tag text to look up.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(10005)]
    bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)]  string tagToCheck);
    
    [DispId(10002)]
    uint TagCount
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(10002)]
        get;
    }
    
    /// <summary>
    /// AddComment, AddFigure and AddImage take no arguments and return the new object as IDispatch,
    /// so each result must be cast before use.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return:MarshalAs(UnmanagedType.IDispatch)]
    [DispId(12)]
    object AddComment();
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return:MarshalAs(UnmanagedType.IDispatch)]
    [DispId(13)]
    object AddFigure();
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return:MarshalAs(UnmanagedType.IDispatch)]
    [DispId(14)]
    object AddImage();

    [DispId(15)]
    object Comments
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return:MarshalAs(UnmanagedType.IDispatch)]
        [DispId(15)]
        get;
    }
    
    [DispId(16)]
    object Figures
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return:MarshalAs(UnmanagedType.IDispatch)]
        [DispId(16)]
        get;
    }
    
    [DispId(17)]
    object Images
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return:MarshalAs(UnmanagedType.IDispatch)]
        [DispId(17)]
        get;
    }
    
    [DispId(18)]
    DSGeometryDefineByType GeometryDefineBy
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(18)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [param: In]
        [DispId(18)]
        set;
    }
    
    /// <summary>
    /// This property has only a setter, so it cannot be read back, and the value passed must expose
    /// IDispatch.
    /// </summary>
    [DispId(19)]
    object GeometrySelection
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(19)]
        set;
    }
    
    [DispId(20)]
    int ComponentSelection
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(20)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [param: In]
        [DispId(20)]
        set;
    }
    
    [DispId(21)]
    double HangAngle
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(21)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [param: In]
        [DispId(21)]
        set;
    }
    
    [DispId(22)]
    double ZDist
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(22)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [param: In]
        [DispId(22)]
        set;
    }
    
    /// <summary>
    /// Unlike the IDispatch-returning members, this returns a typed interface marshalled as
    /// Interface. The progress argument is also marshalled as an interface pointer.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return:MarshalAs(UnmanagedType.Interface)]
    [DispId(23)]
    IAnsIDispColl DetectElementFaces([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
    
    [DispId(24)]
    DSAMSupportGroupDetectOutputType OutputType
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(24)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [param: In]
        [DispId(24)]
        set;
    }
    
    [DispId(25)]
    DSAMSupportGroupDetectGroupType OutputGroupType
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(25)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [param: In]
        [DispId(25)]
        set;
    }
    
    /// <summary>
    /// Like Clean, this takes no arguments and returns nothing. A failing HRESULT from the native
    /// side reaches the caller as a COMException.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(26)]
    void MigrateAutomaticSupportsMap();
    
    [DispId(27)]
    bool GenerateOnRemesh
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(27)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [param: In]
        [DispId(27)]
        set;
    }
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(28)]
    void Clean();
    
    [DispId(29)]
    bool ImportedFromCAD
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(29)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [param: In]
        [DispId(29)]
        set;
    }
}
