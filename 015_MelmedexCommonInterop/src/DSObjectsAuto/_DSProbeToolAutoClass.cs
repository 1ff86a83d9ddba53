/*
 * Wraps a COM probe tool object so managed code can call it. Creating the class with new asks COM
 * to create the coclass registered under the Guid below. Every member is an extern stub whose call
 * the runtime forwards to that native object, so nothing is stored or computed on the managed
 * side. The members cover the object's identity and tree links, its parameters and state,
 * annotation collections with matching Add methods, probe display settings, and a string tag list.
 * Collection getters and Add methods return IDispatch pointers as object, which callers must cast
 * or late-bind before use.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto;

/// <summary>
/// ComImport with Guid makes the runtime treat this class as a wrapper around a COM coclass rather
/// than as a managed type. ClassInterfaceType.None means no extra class interface is generated, so
/// the object is reached through IDSProbeToolAuto and the members here. FCanCreate records that the
/// type library marks the coclass creatable.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.Guid("531F1D05-1ABD-40c9-9F80-D7BF72D671EF")]
public class _DSProbeToolAutoClass : IDSProbeToolAuto
{
    /// <summary>
    /// The DispId is the number late-bound IDispatch callers use to invoke Name. Both accessors
    /// carry the same id because they are the get and put halves of one property. BStr marshalling
    /// converts between the managed string and a COM BSTR in each direction.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern string Name {
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;

        // In marks the value as passed only into the COM object, so nothing is copied back into
        // the managed argument after the call.
        [System.Runtime.InteropServices.DispId(1)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// ID and Class are get-only, so this wrapper offers no way to assign them. Each read fetches
    /// the int from the COM object again.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    public virtual extern int ID {
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(3)]
    public virtual extern int Class {
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The result is marshalled as IDispatch and arrives as an untyped COM reference held in
    /// object. A caller must cast it to a known interface or use late binding to reach its members.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    public virtual extern object Parent {
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(5)]
    public virtual extern object Children {
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(6)]
    public virtual extern object Parameters {
        [System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The enum crosses the boundary as its underlying integer. A value from the COM side with no
    /// named eObjectState member still arrives unchanged as a numeric enum value.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    public virtual extern DSObjectTypes.eObjectState State {
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Comments is paired with AddComment, Figures with AddFigure, and Images with AddImage. Each
    /// getter and each Add method hands back an IDispatch reference wrapped as object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10)]
    public virtual extern object Comments {
        [System.Runtime.InteropServices.DispId(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(11)]
    public virtual extern object Figures {
        [System.Runtime.InteropServices.DispId(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Takes no arguments, so anything about the result must be read or set through the IDispatch
    /// reference it returns.
    /// </summary>
    [System.Runtime.InteropServices.DispId(12)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern object AddComment();

    [System.Runtime.InteropServices.DispId(13)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern object AddFigure();

    /// <summary>
    /// In this read-write enum property, the setter passes the enum's integer value inward. The
    /// getter returns whatever the COM object holds, which may be a value without a named member.
    /// </summary>
    [System.Runtime.InteropServices.DispId(14)]
    public virtual extern DSObjectTypes.DSProbeResultType ProbeToolType {
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;

        [System.Runtime.InteropServices.DispId(14)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// piSelectMgr is marshalled as an IDispatch pointer and flows only inward. The call returns a
    /// separate IDispatch result wrapped as object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(15)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern object AddResultProbe([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch), System.Runtime.InteropServices.In] object piSelectMgr);

    [System.Runtime.InteropServices.DispId(16)]
    public virtual extern object ResultProbes {
        [System.Runtime.InteropServices.DispId(16)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// The filter and time display settings are enums that pass to and from COM as plain integers,
    /// with no range check on the managed side.
    /// </summary>
    [System.Runtime.InteropServices.DispId(17)]
    public virtual extern DSObjectTypes.DSProbeDisplayFilter DisplayFilter {
        [System.Runtime.InteropServices.DispId(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;

        [System.Runtime.InteropServices.DispId(17)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    [System.Runtime.InteropServices.DispId(19)]
    public virtual extern DSObjectTypes.DSTimeDisplayType TimeDisplayType {
        [System.Runtime.InteropServices.DispId(19)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;

        [System.Runtime.InteropServices.DispId(19)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// SequenceNumber is declared after DispId 19 but carries 18. Dispatch callers reach members by
    /// these numbers, so reordering declarations changes nothing, while editing a number would
    /// break late-bound calls. The uint cannot hold negatives, so an int must be converted before
    /// it is assigned.
    /// </summary>
    [System.Runtime.InteropServices.DispId(18)]
    public virtual extern uint SequenceNumber {
        [System.Runtime.InteropServices.DispId(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;

        [System.Runtime.InteropServices.DispId(18)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// The double is passed by value in both directions with no conversion or range check in the
    /// wrapper.
    /// </summary>
    [System.Runtime.InteropServices.DispId(20)]
    public virtual extern double TransientDisplayTime {
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;

        [System.Runtime.InteropServices.DispId(20)]
        [param: System.Runtime.InteropServices.In]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
    }

    /// <summary>
    /// ParameterSet is its own dispatch member, separate from Parameters at DispId 6. Each getter
    /// makes its own call to the COM object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    public virtual extern object ParameterSet {
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(21)]
    public virtual extern object Images {
        [System.Runtime.InteropServices.DispId(21)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    [System.Runtime.InteropServices.DispId(22)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern object AddImage();
    
    /// <summary>
    /// get_Tag and set_Tag share DispId 10006 because they are the get and put halves of one
    /// indexed property. C# cannot declare a named property that takes an argument, so the wrapper
    /// exposes the halves as two methods. The uint index means a negative int must be converted
    /// before it is passed.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10006)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern string get_Tag([System.Runtime.InteropServices.In] uint index);

    /// <summary>
    /// The index and the new string both flow only into the COM object, and the string is turned
    /// into a BSTR for the call.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10006)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void set_Tag([System.Runtime.InteropServices.In] uint index, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
    /// <summary>
    /// AddTag and RemoveTag identify a tag by its string value, whereas get_Tag and set_Tag address
    /// one by uint index.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10003)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void AddTag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
    
    [System.Runtime.InteropServices.DispId(10004)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern void RemoveTag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
    
    /// <summary>
    /// The get_ prefix marks this as the getter of a property that takes an argument. The COM
    /// boolean result is converted by the interop layer to a managed bool.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10005)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
    
    /// <summary>
    /// TagCount is read-only and fetched from the COM object on each access. Because it is a uint,
    /// comparing it with an int loop variable needs a cast, and subtracting one when it is zero
    /// wraps to the largest uint value.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10002)]
    public virtual extern uint TagCount {
        [System.Runtime.InteropServices.DispId(10002)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
}
