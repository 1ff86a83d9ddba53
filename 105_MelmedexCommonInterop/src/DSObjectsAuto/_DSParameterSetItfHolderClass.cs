/*
 * Declares a COM-creatable wrapper that forwards every member through IDSParameterSetItfHolder,
 * with no managed state of its own. Save and Resume exchange data through a multiplatform stream
 * interface, while ParameterSetXML reads and writes the same content as one BSTR.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

/// <summary>
/// As with the other coclass wrapper, new creates the COM object registered under this Guid, and
/// members are reached only through the implemented interface.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[ComImport()]
[Guid("629A1324-EADA-4EAC-BCBE-E2220BBED485")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
// Capabilities: CanCreateObject
// Interfaces: IDSParameterSetItfHolder
public class _DSParameterSetItfHolderClass : IDSParameterSetItfHolder
{
   [DispId(1)]
public virtual extern int Version
{
      [DispId(1)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }

   [DispId(2)]
   public virtual extern string ParameterSetId
   {
      [DispId(2)] 
      [return: MarshalAs(UnmanagedType.BStr)]
[MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
      [DispId(2)]
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In, MarshalAs(UnmanagedType.BStr)]
      set;
   }

   /// <summary>
   /// The stream is passed as a typed interface pointer; Resume takes the same stream type, so one
   /// stream object can be written by Save and later read back by Resume.
   /// </summary>
   [DispId(3)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pMPStream);

   [DispId(4)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void Resume([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pMPStream);

   [DispId(5)]
   public virtual extern string ParameterSetXML
   {
      [DispId(5)] 
      [return: MarshalAs(UnmanagedType.BStr)]
[MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
      [DispId(5)]
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In, MarshalAs(UnmanagedType.BStr)]
      set;
   }

   [DispId(6)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void Clear();
}


}
