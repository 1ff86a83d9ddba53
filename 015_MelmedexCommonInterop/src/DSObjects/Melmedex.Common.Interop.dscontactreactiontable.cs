/*
 * Declares the managed binding for a native COM object that holds contact reaction results keyed
 * by constraint id: the store methods push force, moment and location for the source or target
 * side, and the get methods read them back for a given unit system code. Because the interface is
 * IUnknown-based, the runtime binds each method to a vtable slot by declaration order, so members
 * must not be reordered, inserted or removed.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.idlDSLibrary;

using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("448d47a3-0289-457b-8fe8-ce8197e03b3f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSContactReactionTable
    {
        void                   clear(); 
        /// <summary>
        /// Each ref Double passes the address of the caller's variable, so the native side reads
        /// the value through a pointer rather than receiving a copy.
        /// </summary>
        void                   storeContactForceSource([In] UInt32 constraintId,[In] ref Double ContactForce, [In] ref Double ContactMoment, [In] ref Double Location); 
        void                   storeContactForceTarget([In] UInt32 constraintId,[In] ref Double ContactForce, [In] ref Double ContactMoment, [In] ref Double Location); 
        void                   getScopingMethod(ref DSGeometryDefineByType pVal);
        void                   getScopingSide([In] UInt32 constraintId, out DSContactSideScoping Side);   
        void                   getLocationSource([In] UInt32 constraintId,[In] Int32 iUnitSystem, out Double LocationXYZ);
        void                   getLocationTarget([In] UInt32 constraintId,[In] Int32 iUnitSystem, out Double LocationXYZ);
        void                   getContactForceSource([In] UInt32 constraintId,[In] Int32 iUnitSystem, out Double ContactForce, out Double ContactMoment);
        void                   getContactForceTarget([In] UInt32 constraintId,[In] Int32 iUnitSystem, out Double ContactForce, out Double ContactMoment);
        void                   getContactForceSource_World([In] UInt32 constraintId,[In] Int32 iUnitSystem, out Double ContactForce, out Double ContactMoment);
        void                   getContactForceTarget_World([In] UInt32 constraintId,[In] Int32 iUnitSystem, out Double ContactForce, out Double ContactMoment);
        /// <summary>
        /// PreserveSig is not set, so this return value comes from the native method's final
        /// out/retval parameter, and a failing HRESULT throws instead of returning.
        /// </summary>
        DSTimeDisplayType      getTimeDisplayType();
    }
}
