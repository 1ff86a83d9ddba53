/*
 * Declares the managed view of a COM dual interface for a crack object, identified by its GUID, so
 * .NET code can read and write the object's settings through the runtime's COM interop. No member
 * has a managed body: each is marked InternalCall with the Runtime code type, so the runtime
 * forwards the call to the native object. Early-bound calls go through vtable slots fixed by the
 * order in which members are declared here. Late-bound IDispatch callers reach the same members
 * through each DispId instead. Scalar settings are properties, related objects come back as
 * IDispatch-wrapped objects, and tags are handled by index-based get/set methods plus add, remove,
 * lookup and count members. An instance comes from casting a COM object; the cast performs
 * QueryInterface for this GUID and throws InvalidCastException if the object refuses it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Melmedex.Common.Interop.DSObjectsAuto
{   
        ///<summary>IDSCrackAuto Interface</summary> 
        /// 
        [ComImport]
        [Guid("a8cc2343-44ef-45d9-88e0-b770248cf1c1")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        public interface IDSCrackAuto
        {
            ///<summary>Crack Name</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/CrackBase/@Name</u></para> 
            ///</remarks> 
            [DispId(1)]
            string Name
            {
                // The getter and setter share DispId 1; IDispatch tells them apart by invoke kind
                // (property get versus property put), not by number. The returned BSTR is
                // converted to a managed string and the native copy is freed by the marshaler, and
                // a null BSTR arrives as null.
                [DispId(1)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get ;
            
                // The marshaler allocates a BSTR copy of the value for the duration of the call
                // and frees it afterwards; a null string is passed as a null BSTR. [In] means
                // nothing is copied back. This setter's vtable slot comes directly after the
                // getter's because it is declared second.
                [DispId(1)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: MarshalAs(UnmanagedType.BStr)]
                [param: In]
                set ;
            }
        
        
            ///<summary>ID</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/CrackBase/@TheID</u></para> 
            ///</remarks> 
            [DispId(2)]
            int ID
            {
                // ID has no setter, so assigning it from C# is a compile error, and it occupies a
                // single vtable slot. The next member's slot follows immediately.
                [DispId(2)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            }
        
        
            ///<summary>Class (DSObjectClasses)</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/CrackBase/@Class</u></para> 
            ///</remarks> 
            [DispId(3)]
            int Class
            {
                // The value is a plain int even though the summary names an enum type; callers
                // must cast it themselves, and no range check happens on the managed side.
                [DispId(3)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            }
        
        
            ///<summary>Parent</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/CrackBase/@Parent</u></para> 
            ///</remarks> 
            [DispId(4)]
            object Parent
            {
                // The native IDispatch pointer is wrapped in a runtime callable wrapper typed as
                // object. A null pointer arrives as null. Casting the result to a specific
                // interface triggers QueryInterface and throws InvalidCastException if that
                // interface is not supported.
                [DispId(4)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get ;
            }
        
        
            ///<summary>Children</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/CrackBase/@Children</u></para> 
            ///</remarks> 
            [DispId(5)]
            object Children
            {
                // Because the type is object, members are reached either by casting to a known
                // interface or by late binding through IDispatch. Each read is a separate COM call
                // that yields a wrapper; the wrapper keeps a reference to the native object until
                // it is collected or released.
                [DispId(5)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get ;
            }
        
        
            ///<summary>State</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/CrackBase/@State</u></para> 
            ///</remarks> 
            [DispId(7)]
            Melmedex.Common.Interop.DSObjectTypes.eObjectState State
            {
                // The enum is marshaled as its underlying integer, so a native value with no named
                // member arrives without error as an unnamed enum value. DispIds need not be
                // consecutive; they must be unique within the interface, and jumping from 5 to 7
                // here is allowed.
                [DispId(7)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            }
        
        
            ///<summary>Geometry Define By (DSGeometryDefineByType)</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/Geometry/CrackEntityDefinitionType/@value</u></para> 
            ///</remarks> 
            [DispId(10)]
            Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
            {
                // Read as the enum's underlying integer; no validation is applied on the managed
                // side.
                [DispId(10)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Any integer cast to the enum compiles. For example, (DSGeometryDefineByType)99
                // reaches the native object unchecked, so checking the value rests on the caller
                // or the native side.
                [DispId(10)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Geometry Selection (DSLibrary.DSListWrapper)</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/Geometry/T/@TAG</u></para> 
            ///</remarks> 
            [DispId(11)]
            object GeometrySelection
            {
                // This property is write-only. Reading GeometrySelection from C# does not compile,
                // and it takes one vtable slot. The argument goes across as an IDispatch pointer;
                // a wrapper passes its underlying native pointer, while a managed object gets a
                // COM callable wrapper.
                [DispId(11)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                [param: MarshalAs(UnmanagedType.IDispatch)]
                set ;
            }
        
        
            ///<summary>CSYS</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/CrackCS/Positioning/LR/LKCS/CS/@REFERENCE</u></para> 
            ///</remarks> 
            [DispId(12)]
            uint CrackCoordinateSystem
            {
                // The value is unsigned 32-bit, so values above int.MaxValue arrive intact. For
                // example, 3000000000 read here and converted to int with an unchecked cast
                // becomes -1294967296.
                [DispId(12)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Because the parameter is uint, a negative constant is rejected at compile time,
                // and a negative int variable needs an explicit cast that wraps it; for example,
                // -1 becomes 4294967295.
                [DispId(12)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Shape Type (DSCrackShapeType)</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/CrackCS/CSMathData/C/@TYPE</u></para> 
            ///</remarks> 
            [DispId(13)]
            Melmedex.Common.Interop.DSObjectTypes.DSCrackShapeType CrackShapeType
            {
                // The shape enum is returned as its underlying integer, with no managed-side range
                // check.
                [DispId(13)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Passed by value as the enum's underlying integer; [In] only states direction and
                // adds no validation.
                [DispId(13)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Shape Major Axis</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/CrackCS/Radius/Value/@value</u></para> 
            ///</remarks> 
            [DispId(14)]
            double CrackShapeMajorAxis
            {
                // A double is passed by value as an 8-byte IEEE value; NaN and infinities pass
                // through the managed side unchanged.
                [DispId(14)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // No range check happens here, so zero or negative axis lengths reach the native
                // object as given.
                [DispId(14)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Shape Minor Axis</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/CrackCS/Radius2/Value/@value</u></para> 
            ///</remarks> 
            [DispId(15)]
            double CrackShapeMinorAxis
            {
                // Read independently of CrackShapeMajorAxis; this declaration sets no relation
                // between the two values.
                [DispId(15)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Major and minor axes are written by separate calls, so between them the object
                // holds one new value and one old one. Nothing here enforces any ordering between
                // the axes.
                [DispId(15)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Integration Radius</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/DSILists/IntegrationRadiusL/@LR</u></para> 
            ///</remarks> 
            [DispId(16)]
            double CrackIntegrationRadius
            {
                // Returns the radius as a double by value; each read is a fresh call to the native
                // object.
                [DispId(16)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // No managed validation is applied; whatever double is given, including zero, is
                // forwarded.
                [DispId(16)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Divisions Along Radius</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/CrackCS/Radius/Divisions/@NUM</u></para> 
            ///</remarks> 
            [DispId(17)]
            int CrackDivAlongRadius
            {
                // The count is a signed int, so the getter can report negative values if the
                // native side stores them.
                [DispId(17)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Zero or negative division counts compile and are forwarded unchanged; limits, if
                // any, are not expressed in this declaration.
                [DispId(17)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Number of Contours</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/CrackCS/Contour/Number/@NUM</u></para> 
            ///</remarks> 
            [DispId(18)]
            int CrackNumContours
            {
                // This contour count uses DispId 18 and is a different member from
                // CrackNumSolutionContours (DispId 42); the two are not linked here.
                [DispId(18)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Forwarded as a signed int, with no range check on the managed side.
                [DispId(18)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Divisions Along Crack Front</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/DSILists/DivisionsCrackFrontPL/@NUM</u></para> 
            ///</remarks> 
            [DispId(19)]
            int CrackDivCrackFront
            {
                // Division count along the crack front, read as a signed int.
                [DispId(19)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Any int is accepted at compile time and passed through unchecked.
                [DispId(19)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack FAZ Type (DSCrackFAZType)</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/Freeze-fractureZone/FreezeFractureZone/@type</u></para> 
            ///</remarks> 
            [DispId(20)]
            Melmedex.Common.Interop.DSObjectTypes.DSCrackFAZType CrackFAZType
            {
                // The FAZ type enum arrives as its underlying integer; unnamed values are
                // possible.
                [DispId(20)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Casting an arbitrary integer to DSCrackFAZType compiles and is forwarded as is.
                [DispId(20)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack FAZ Radius</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/Freeze-fractureZone/RadiusFAZ</u></para> 
            ///</remarks> 
            [DispId(21)]
            double CrackFAZRadius
            {
                // Read as a double by value; no unit conversion happens in this declaration. The
                // unit for a member can be queried through get_UnitStringByDispid with DispId 21.
                [DispId(21)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Forwarded by value; zero, negative and NaN values are not filtered here.
                [DispId(21)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack FAZ Height</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/Freeze-fractureZone/HeightFAZ</u></para> 
            ///</remarks> 
            [DispId(22)]
            double CrackFAZHeight
            {
                // As with the radius, the unit is not part of the value; get_UnitTypeByDispid or
                // get_UnitStringByDispid with DispId 22 describes it.
                [DispId(22)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Radius and height are written through separate calls, so their relative order of
                // update is whatever order the caller uses.
                [DispId(22)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>get Tag</summary>
            ///<remarks>This parameterized attribute provides direct access to objects in the internal collection and does not create a new copy of the collection.</remarks>
            [DispId(10006)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            string get_Tag
                ( [In] uint index);
        
            ///<summary>set Tag</summary>
            ///<remarks>This parameterized attribute provides direct access to objects in the internal collection and does not create a new copy of the collection.</remarks>
            [DispId(10006)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            void set_Tag
               ( [In] uint index,  [In] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
            ///<summary>Adds a new tag to the list.</summary>
            ///<param name="newVal">New tag to add to the list.</param>
            [DispId(10003)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            void AddTag
                ( [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

            ///<summary>Crack Shape Node Refs</summary>
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            void getCrackShapeNodeRefs([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pVal);
        
            ///<summary>Crack MPC Const Node Refs</summary>
            [DispId(27)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            void getCrackMPCConstNodeRefs([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pVal);
        
            ///<summary>Unit Type For Dispid</summary>
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            int get_UnitTypeByDispid
                ( [In] int dispid);
        
            ///<summary>Unit String For Dispid</summary>
            [DispId(29)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            string get_UnitStringByDispid
                ( [In] int dispid);
        
            ///<summary>Param Name For Dispid</summary>
            [DispId(30)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            string get_ParamNameByDispid
                ( [In] int dispid);

            ///<summary>Crack Front Bias Type (DSCrackFrontBiasType)</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/DSILists/BiasTypeCrackFrontPL/@BIAS</u></para> 
            ///</remarks> 
            [DispId(31)]
            Melmedex.Common.Interop.DSObjectTypes.DSCrackFrontBiasType CrackFrontBiasType
            {
                // This property is declared after the unit and name lookup methods, so its vtable
                // slots follow theirs regardless of its DispId of 31.
                [DispId(31)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // The enum is passed as its underlying integer and is not validated on the managed
                // side.
                [DispId(31)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Front Bias Factor</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/DSILists/BiasFactorCrackFrontPL/@BF</u></para> 
            ///</remarks> 
            [DispId(32)]
            double CrackFrontBiasFactor
            {
                // Returned as a double by value.
                [DispId(32)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // No range is enforced here; zero or negative factors are forwarded unchanged.
                [DispId(32)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Suppressed</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/CrackBase/@suppr</u></para> 
            ///</remarks> 
            [DispId(33)]
            bool Suppressed
            {
                // In a COM interface, bool is marshaled by default as VARIANT_BOOL, a 2-byte value
                // where true is -1 and false is 0. Any nonzero native value reads as true.
                [DispId(33)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // true is sent as -1 (VARIANT_TRUE) and false as 0, per the default VARIANT_BOOL
                // marshaling for COM interfaces.
                [DispId(33)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Images</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/CrackBase/IM</u></para> 
            ///</remarks> 
            [DispId(34)]
            object Images
            {
                // Images is read-only; the collection object comes back through IDispatch wrapped
                // as object, and null if the native side returns no pointer.
                [DispId(34)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get ;
            }

            ///<summary>Assign a new image to the Crack object.</summary>
            ///<remarks>Add a new image to the Crack. A reference to the new image object is required to set the underlying property.</remarks>
            [DispId(35)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            object AddImage();
        
            ///<summary>Assign a new comment to the Crack object.</summary>
            ///<remarks>Add a new comment to the Crack. A reference to the new Comment object is required to set the underlying property.</remarks>
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            object AddComment();
        
            ///<summary>Assign a new Figure to the Crack object.</summary>
            ///<remarks>Add a new figure to the Crack. A reference to the new Figure object is required to set the underlying property.</remarks>
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            object AddFigure();
        
        
            ///<summary>Comments</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/CrackBase/CO</u></para> 
            ///</remarks> 
            [DispId(37)]
            object Comments
            {
                // Comments carries DispId 37 but is declared after AddFigure (DispId 38). Vtable
                // position follows declaration order, not DispId, so swapping these declarations
                // would change the early-bound layout even with the DispIds kept.
                [DispId(37)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get ;
            }
        
        
            ///<summary>Figures</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/CrackBase/FG</u></para> 
            ///</remarks> 
            [DispId(39)]
            object Figures
            {
                // Figures is read-only and returned as an IDispatch-wrapped object; cast it to a
                // known interface or use late binding to reach its members.
                [DispId(39)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get ;
            }

            ///<summary>Removes a tag from the list.</summary>
            ///<param name="tagToRemove">Tag to be removed.</param>
            [DispId(10004)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            void RemoveTag
                ( [In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

            ///<summary>Checks whether a tag is in the list.</summary>
            ///<param name="tagToCheck">Tag to be checked.</param>
            ///<returns>Boolean indicating if tag is in the list.</returns>
            [DispId(10005)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            bool get_IsTagInUse
                ( [In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
            ///<summary>get Tag Count</summary> 
            /// 
            ///<remarks>This property provides a count of the tags contained in the internal collection.</remarks> 
            [DispId(10002)]
            uint TagCount
            {
                // The count is unsigned, so an empty tag list reads as 0 and never as a negative
                // number. Each read is a COM call, so loops should read it once into a local.
                [DispId(10002)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ; 
            }
        
        
            ///<summary>Crack Source Type (DSCrackSourceType)</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/CrackDef/@CRXP</u></para> 
            ///</remarks> 
            [DispId(40)]
            Melmedex.Common.Interop.DSObjectTypes.DSCrackSourceType CrackSourceType
            {
                // The source type enum is returned as its underlying integer.
                [DispId(40)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Any cast integer is forwarded; the managed side does no enum validation.
                [DispId(40)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Number of SCPRIN Contours</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/DSILists/NumResultContoursL/@LR</u></para> 
            ///</remarks> 
            [DispId(42)]
            int CrackNumSolutionContours
            {
                // Solution-contour count with DispId 42, separate from CrackNumContours; reading
                // one says nothing about the other.
                [DispId(42)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Forwarded as a signed int, with no range check here.
                [DispId(42)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Node Reference Collection (DSLibrary.IDSListWrapper)</summary>
            [DispId(43)]
            object CrackShapeRefColl
            {
                // The list comes back typed as object over IDispatch, although the summary names
                // IDSListWrapper. getCrackShapeNodeRefs offers another route that fills a
                // caller-supplied IDSListWrapper passed as an interface pointer.
                [DispId(43)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get ;
            }
        
        
            ///<summary>Crack Const Node Reference Collection (DSLibrary.IDSListWrapper)</summary>
            [DispId(44)]
            object CrackMPCRefColl
            {
                // Like CrackShapeRefColl, this is read-only and untyped. getCrackMPCConstNodeRefs
                // instead fills an IDSListWrapper the caller provides.
                [DispId(44)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.IDispatch)]
                get ;
            }
        
        
            ///<summary>Crack Front Node Names</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/DSILists/NodeNamesCrackFrontL/@L</u></para> 
            ///</remarks> 
            [DispId(80)]
            string NSCrackFrontNodes
            {
                // The node names come back as one BSTR converted to a managed string, with the
                // native copy freed by the marshaler. Any separator format inside the string is
                // not defined here.
                [DispId(80)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get ;
            
                // The marshaler makes a temporary BSTR from the string and frees it after the
                // call; null goes across as a null BSTR.
                [DispId(80)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set ;
            }
        
        
            ///<summary>Crack Node Set Faces Define</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/DSILists/NodeSetsFacesL/@L</u></para> 
            ///</remarks> 
            [DispId(81)]
            bool NSCrackFacesNodes
            {
                // A flag marshaled as VARIANT_BOOL, where any nonzero native value reads as true.
                [DispId(81)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Sent as -1 for true and 0 for false.
                [DispId(81)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Node Set Face Top Names</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/DSILists/NodeNamesFaceTopNP/@NP</u></para> 
            ///</remarks> 
            [DispId(82)]
            string NSFaceTopNodes
            {
                // Returns the top-face node set names as a managed string converted from a BSTR.
                [DispId(82)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get ;
            
                // Passed as an [In] BSTR valid only for the call; nothing is written back to the
                // managed string.
                [DispId(82)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set ;
            }
        
        
            ///<summary>Crack Node Set Face Bottom/ Symmetry Names</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/DSILists/NodeNamesFaceBottomNP/@NP</u></para> 
            ///</remarks> 
            [DispId(83)]
            string NSFaceBottomNodes
            {
                // The bottom/symmetry face names are read as a BSTR-backed string; null arrives if
                // the native side returns a null BSTR.
                [DispId(83)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get ;
            
                // The string is copied into a temporary BSTR for the call; null becomes a null
                // BSTR.
                [DispId(83)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set ;
            }
        
        
            ///<summary>Crack Node Set Contact Pairs Define</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/DSILists/NodeSetsContactSurfacesL/@L</u></para> 
            ///</remarks> 
            [DispId(84)]
            bool NSContactPairsNodes
            {
                // The contact-pairs flag is read as VARIANT_BOOL, with nonzero meaning true.
                [DispId(84)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // true and false are sent as -1 and 0 respectively.
                [DispId(84)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Node Set Contact Pairs S1 Node Names</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/DSILists/NodeNamesContactNP1/@NP1</u></para> 
            ///</remarks> 
            [DispId(85)]
            string NSContact1Nodes
            {
                // Contact-side names for the first pair, DispId 85, returned as a managed string.
                [DispId(85)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get ;
            
                // Copied into a temporary BSTR for the call and freed afterwards.
                [DispId(85)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set ;
            }
        
        
            ///<summary>Crack Node Set Contact Pairs S2 Node Names</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/DSILists/NodeNamesTargetNP1/@NP1</u></para> 
            ///</remarks> 
            [DispId(86)]
            string NSTarget1Nodes
            {
                // Target-side names for the first pair, DispId 86, read from a BSTR.
                [DispId(86)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get ;
            
                // The value is sent as an [In] BSTR; a null string goes across as null.
                [DispId(86)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set ;
            }
        
        
            ///<summary>Crack Node Set Contact Pairs S1 Node Names</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/DSILists/NodeNamesContactNP2/@NP1</u></para> 
            ///</remarks> 
            [DispId(87)]
            string NSContact2Nodes
            {
                // This member is told apart from NSContact1Nodes by its name and DispId 87;
                // late-bound callers must use 87 to reach it.
                [DispId(87)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get ;
            
                // A temporary BSTR carries the value; [In] means no change made by the native side
                // flows back.
                [DispId(87)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set ;
            }
        
        
            ///<summary>Crack Node Set Contact Pairs S2 Node Names</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/DSILists/NodeNamesTargetNP2/@NP1</u></para> 
            ///</remarks> 
            [DispId(88)]
            string NSTarget2Nodes
            {
                // Target-side names for the second pair, DispId 88, converted from a BSTR.
                [DispId(88)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [return: MarshalAs(UnmanagedType.BStr)]
                get ;
            
                // Written as a BSTR that lives only for the duration of the call.
                [DispId(88)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                [param: MarshalAs(UnmanagedType.BStr)]
                set ;
            }
        
        
            ///<summary>Assign a new command for Crack Point CommandEditor.</summary>
            ///<remarks>The underlying CommandEditor cannot be accessed until a reference to the new CommandEditor object is passed into the Set property of the associated CommandEditor object.</remarks>
            [DispId(89)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            object AddCommandEditor();

            ///<summary>Crack Buffer Zone X Ext</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/BufferZonePoint/@XEXT</u></para> 
            ///</remarks> 
            [DispId(91)]
            double BufferZoneXext
            {
                // The buffer-zone X extent is read as a double by value.
                [DispId(91)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Forwarded without range checks; the three buffer-zone extents are set by three
                // independent calls.
                [DispId(91)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Buffer Zone Y Norm</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/BufferZonePoint/@YNORM</u></para> 
            ///</remarks> 
            [DispId(92)]
            double BufferZoneYnorm
            {
                // The Y value is read as a double, independently of the X and Z extents.
                [DispId(92)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Any double, including zero or negative, is passed through unchanged.
                [DispId(92)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Buffer Zone Z Tang</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/BufferZonePoint/@ZTANG</u></para> 
            ///</remarks> 
            [DispId(93)]
            double BufferZoneZtang
            {
                // The Z value is read as a double by value.
                [DispId(93)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Forwarded as given; there is no managed-side coupling to the other two extents.
                [DispId(93)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack FAZ Modified Type (DSCrackFAZModifiedType)</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/Freeze-fractureZone/MeshRefinementFAZ/@type</u></para> 
            ///</remarks> 
            [DispId(94)]
            Melmedex.Common.Interop.DSObjectTypes.DSCrackFAZModifiedType CrackFAZModifiedType
            {
                // The modified FAZ type arrives as the enum's underlying integer and may be an
                // unnamed value.
                [DispId(94)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // The enum is passed as its underlying integer with no validation here; it is a
                // separate member from CrackFAZType (DispId 20).
                [DispId(94)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>CrackCoordinateSystemAlign</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/CrackCS/CSMathData/C/@CONSTR</u></para> 
            ///</remarks> 
            [DispId(95)]
            bool CrackCoordinateSystemAlign
            {
                // Read as VARIANT_BOOL; any nonzero native value maps to true.
                [DispId(95)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // true goes across as -1 and false as 0.
                [DispId(95)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Coordinate System Project</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/CrackCS/CSMathData/C/@SAVE</u></para> 
            ///</remarks> 
            [DispId(96)]
            bool CrackCoordinateSystemProject
            {
                // The project flag is a VARIANT_BOOL-marshaled bool, separate from
                // CrackCoordinateSystemAlign.
                [DispId(96)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Sent as -1 or 0; no other native values can come from this setter.
                [DispId(96)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Child Coord. System Selection Type (DSCrackCSSelectionType)</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/CrackCS/ChildCS/@TYPE</u></para> 
            ///</remarks> 
            [DispId(97)]
            int CrackChildCoordinateSystemSelection
            {
                // Declared as int although the summary names an enum type; the caller must cast,
                // and no range check applies.
                [DispId(97)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Any int is forwarded unchanged, including values that match no member of the
                // named enum.
                [DispId(97)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }

            ///<summary>Crack Coordinate System ID.</summary>
            ///<remarks>This is the Coordinate System ID to be used for Crack processing.</remarks>
            [DispId(98)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            uint getCrackCoordinateSystemForGraphics();
        
        
            ///<summary>Crack Surface (DSLibrary.IDSListWrapper)</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/Geometry/TA/@TAG</u></para> 
            ///</remarks> 
            [DispId(99)]
            object CrackSurface
            {

                // Write-only, like GeometrySelection: it has one vtable slot and cannot be read
                // from C#. The argument goes across as an IDispatch pointer; the summary names
                // IDSListWrapper, but the parameter type does not enforce it.
                [DispId(99)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                [param: MarshalAs(UnmanagedType.IDispatch)]
                set ;
            }
        
        
            ///<summary>Crack Front Mesh Type (DSCrackFrontMeshMethod)</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/Meshing/CrackFrontMesh/@MESH</u></para> 
            ///</remarks> 
            [DispId(100)]
            Melmedex.Common.Interop.DSObjectTypes.DSCrackFrontMeshMethod CrackFrontMeshMethod
            {
                // The mesh method enum is returned as its underlying integer.
                [DispId(100)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Casting any integer to the enum compiles, and the value is forwarded unchecked.
                [DispId(100)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Front Element Size</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/Meshing/CrackFrontMesh/@XMESH</u></para> 
            ///</remarks> 
            [DispId(101)]
            double CrackFrontElementSize
            {
                // The element size is read as a double by value; get_UnitStringByDispid with
                // DispId 101 describes its unit.
                [DispId(101)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // No check against zero or negative sizes is made here; the value is forwarded as
                // given.
                [DispId(101)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Growth Rate</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/Meshing/BiasedCrackFrontMesh/@XBIAS</u></para> 
            ///</remarks> 
            [DispId(102)]
            double CrackGrowthRate
            {
                // The growth rate is read as a double by value.
                [DispId(102)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Forwarded unchanged; NaN or infinity are not filtered on the managed side.
                [DispId(102)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Symmetry</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/Meshing/BiasedCrackFrontMesh/@MOTION</u></para> 
            ///</remarks> 
            [DispId(103)]
            bool CrackSymmetry
            {
                // The symmetry flag is read as VARIANT_BOOL, with nonzero meaning true.
                [DispId(103)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Sent as -1 for true and 0 for false.
                [DispId(103)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Settings for Pre-Meshed Node Sets</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/Meshing/PreMeshedCrackFrontMesh/NODENAMESL</u></para> 
            ///</remarks> 
            [DispId(104)]
            bool PreMeshedCrackNSFacesNodes
            {
                // Read as VARIANT_BOOL; this pre-meshed flag is a separate member from
                // NSCrackFacesNodes (DispId 81).
                [DispId(104)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // true and false map to -1 and 0 in the outgoing VARIANT_BOOL.
                [DispId(104)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Settings for Pre-Meshed Node Sets</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/Meshing/PreMeshedCrackFrontMesh/SURFNODENAMESTOP</u></para> 
            ///</remarks> 
            [DispId(105)]
            uint PreMeshedNSTopFaceNodes
            {
                // The value is an unsigned 32-bit number, so it cannot come back negative; values
                // above int.MaxValue need uint or long on the managed side.
                [DispId(105)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // A negative int needs an explicit unchecked cast and wraps; for example, -1 is
                // sent as 4294967295.
                [DispId(105)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        
        
            ///<summary>Crack Settings for Pre-Meshed Node Sets</summary> 
            /// 
            ///<remarks> 
            ///<para> 
            /// <b>Source Location:</b> 
            ///  <u>/DataModel/Crack/Meshing/PreMeshedCrackFrontMesh/SURFNODENAMESBOTTOM</u></para> 
            ///</remarks> 
            [DispId(106)]
            uint PreMeshedNSBottomFaceNodes
            {
                // Unsigned like PreMeshedNSTopFaceNodes, and read through its own DispId 106.
                [DispId(106)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // Forwarded as a uint with no managed-side validation.
                [DispId(106)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }

            ///<summary>Used to set the Crack Geometry Definition to Component.</summary>
            ///<remarks>Crack Geometry definition is set based on DSLibrary.DSListWrapperType value. (Must be DSLibrary.DSListWrapperType.FACE_WRAPPER).</remarks>
            [DispId(41)]
            int ComponentSelection
            {
                // ComponentSelection is declared last, so its getter and setter hold the final two
                // vtable slots even though its DispId is 41. Inserting any member above it shifts
                // every later slot.
                [DispId(41)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                get ;
            
                // The value is a plain int; the FACE_WRAPPER requirement in the remarks is not
                // checked by this declaration, so any integer is forwarded.
                [DispId(41)]
                [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
                [param: In]
                set ;
            }
        }    
}
