/*
 * Declares a COM view of one use of a face within a shell, linking to the face, the shell and the
 * next use.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("9e0727cf-183f-47a9-829f-90b36185081d")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IABrFaceUse
{
    [System.Runtime.InteropServices.DispId(1)]
    IABrFace Face { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    [System.Runtime.InteropServices.DispId(2)]
    IABrShell Shell { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Reading Next repeatedly steps from one face use to the following one in a chain.
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    IABrFaceUse Next { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Orientation relative to the face comes back as an int rather than a bool.
    /// </summary>
    [System.Runtime.InteropServices.DispId(6)]
    int IsOpposedToFace { get; }
}
