using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    #region _DSConstructionLineAutoClass
    /// <summary>
    /// The _DSConstructionLineAutoClass coclass.
    /// <para>Default Interface: _DSConstructionLineAuto</para>
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("bcc2619d-b29c-4d7d-b050-4b333e387742")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class _DSConstructionLineAutoClass : 
        IDSConstructionLineAuto
    {
        /// <summary>
        /// DISPID: 1
        /// <para>Return the object's name. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>Name As String (Out)</c></para>
        /// </remarks>
        [DispId(1)]
        public virtual extern string Name
        {
            // The native BSTR result is turned into a managed string by the marshaler, and that
            // BSTR is freed after the conversion. Every accessor in this class has no body.
            // InternalCall with MethodCodeType.Runtime lets the runtime route each call to the COM
            // object through this DispId.
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            get;
            // Being marked In, the string is marshaled to a BSTR for the duration of the call
            // only, and nothing is copied back. A null string crosses as a null BSTR.
            [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1)]
            set;
        }
        
        /// <summary>
        /// DISPID: 2
        /// <para>Return the object's Id. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>iID As Integer (Out)</c></para>
        /// </remarks>
        [DispId(2)]
        public virtual extern int ID
        {
            // The ID is read-only from managed code, because no setter is declared. COM Integer
            // maps to a 32-bit int here.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(2)]
            get;
        }
        
        /// <summary>
        /// DISPID: 3
        /// <para>Return the object's class. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>lClass As Long (Out)</c></para>
        /// </remarks>
        [DispId(3)]
        public virtual extern int Class
        {
            // The parameter is listed as Long, but COM Long is 32 bits, so int is the matching
            // managed type.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// DISPID: 4
        /// <para>Return a reference to the object's parent. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>Parent As Variant (Out)</c></para>
        /// </remarks>
        [DispId(4)]
        public virtual extern object Parent
        {
            // The parent comes back as a late-bound IDispatch wrapped in an object. It must be
            // cast or called through dispatch, because no typed interface is declared here.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(4)]
            get;
        }
        
        /// <summary>
        /// DISPID: 5
        /// <para>Return a reference to the object's children collection. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>Children As Variant (Out)</c></para>
        /// </remarks>
        [DispId(5)]
        public virtual extern object Children
        {
            // Like Parent, the children collection is returned as IDispatch with no typed
            // interface, so its members are reached late-bound.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(5)]
            get;
        }
        
        /// <summary>
        /// DISPID: 7
        /// <para>Returns the status of the object. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>pType As eObjectState (Out)</c></para>
        /// </remarks>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            // State is read-only, and the eObjectState value is passed as its underlying integer.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(7)]
            get;
        }
        
        /// <summary>
        /// DISPID: 10
        /// <para>Retrieves a reference to the IMelvirenCommentsColl interface implemented by this object. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>Comments As Variant (Out)</c></para>
        /// </remarks>
        [DispId(10)]
        public virtual extern object Comments
        {
            // The summary says the object behind this IDispatch implements IMelvirenCommentsColl,
            // so casting to that interface is the typed way to reach it.
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(10)]
            get;
        }
        
        /// <summary>
        /// DISPID: 15
        /// <para>Return the geometry define-by type of this construction line. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>Type As DSGeometryDefineByType (Out)</c></para>
        /// </remarks>
        [DispId(15)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            // The enum is marshaled as its underlying integer. A value the native side returns
            // that has no named member still arrives as a plain enum value, without an error.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(15)]
            get;
            // Write access uses the same DispId of 15 as the read. Setting this changes how the
            // geometry is defined, so do it before GeometrySelection is applied, if the two depend
            // on each other.
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(15)]
            set;
        }
        
        /// <summary>
        /// DISPID: 16
        /// <para>Set the sketch selected by the GeometrySelection. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>lEntityID As Variant (In)</c></para>
        /// </remarks>
        [DispId(16)]
        public virtual extern object GeometrySelection
        {
            // GeometrySelection is set-only, so a selection can be written but never read back
            // through this wrapper. The argument is marshaled as IDispatch, which means any object
            // passed in must be exposed to COM with dispatch support. The summary says this sets
            // the sketch that GeometrySelection selects.
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(16)]
            set;
        }
        
        /// <summary>
        /// DISPID: 17
        /// <para>Get the polyline ComponentSelection , If no selection has been done then return 0. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>lEntityID As Integer (In)</c></para>
        /// </remarks>
        [DispId(17)]
        public virtual extern uint ComponentSelection
        {
            // The summary says 0 means no selection has been made. Because the type is uint,
            // callers should test for 0 rather than for a negative sentinel. The DispId here must
            // stay equal to the property's DispId of 17, or the getter and setter would resolve to
            // different dispatch members.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(17)]
            get;
            // The value goes in one way only. The same 0 that the getter reports for "no
            // selection" can be written here, and what the native side does with it is decided
            // there.
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(17)]
            set;
        }
        
        /// <summary>
        /// DISPID: 50
        /// <para>Adds the vertex and returns the index of the vertex . </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>SketchVertex As SketchVertex (In)</c></para>
        /// <para><c>pConstPlaneIndex As Integer (Out)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(50)]
        public virtual extern int AddVertex([In] DSSketchVertex vertex);
        
        /// <summary>
        /// DISPID: 51
        /// <para>Adds the segment and returns the index of the segment. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>VertexOneId As Integer (In)</c></para>
        /// <para><c>VertexTwoId As Integer (In)</c></para>
        /// <para><c>iSegmentId As Integer (Out)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(51)]
        public virtual extern void AddSegment([In] int vertexOneId, [In] int vertexTwoId, out int piSegmentId);
        
        /// <summary>
        /// DISPID: 52
        /// <para>Removes the vertex. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>VertexId As Integer (In)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(52)]
        public virtual extern void RemoveVertex([In] int vertexId);
        
        /// <summary>
        /// DISPID: 53
        /// <para>Modyfy the vertex. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>VertexId As Integer (In)</c></para>
        /// <para><c>NewVertex As SketchVertex (Out)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(53)]
        public virtual extern void ModifyVertex([In] int vertexId, [In] DSSketchVertex newVertex);
        
        /// <summary>
        /// DISPID: 54
        /// <para>Flips the segment. (Start & End points gets interchanged). </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>SegmentId As Integer (In)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(54)]
        public virtual extern void FlipSegment([In] int segmentId);
        
        /// <summary>
        /// DISPID: 55
        /// <para>Removes the segment. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>iSegmentId As Integer (In)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(55)]
        public virtual extern void RemoveSegment([In] int segmentId);
        
        /// <summary>
        /// DISPID: 56
        /// <para>Returns all the vertices of the figure. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>iCount As Integer (Out)</c></para>
        /// <para><c>VertexIds As Integer (Out)</c></para>
        /// <para><c>SketchVertices As SketchVertex (Out)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(56)]
        public virtual extern void GetVertices(out int piCount, [Out] IntPtr pVertexIds, [Out] IntPtr pSketchVertices);
        
        /// <summary>
        /// DISPID: 57
        /// <para>Returns all the segments of the figure. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>iCount As Integer (Out)</c></para>
        /// <para><c>SegmentIds As Integer (Out)</c></para>
        /// <para><c>SketchSegments As SketchSegment (Out)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(57)]
        public virtual extern void GetSegments(out int piCount, [Out] IntPtr pSegmentIds, [Out] IntPtr pSketchSegments);
        
        /// <summary>
        /// DISPID: 58
        /// <para>This method will indicate if a vertex is currently being used by one of the segments. This information can be useful if the user wants to remove the vertex. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>iID As Integer (In)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(58)]
        public virtual extern bool IsVertexUsed([In] int vertexId);
        
        /// <summary>
        /// DISPID: 10006
        /// <para>Get/Set the values for the specific tag index. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>iIndex As Long (In)</c></para>
        /// <para><c>newVal As String (In/Out)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        /// <summary>
        /// DISPID: 10006
        /// <para>Get/Set the values for the specific tag index. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>iIndex As Long (In)</c></para>
        /// <para><c>newVal As String (In/Out)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// DISPID: 10003
        /// <para>Add a unique tag to the in-use list. Tags can be used to organize objects and make programming easier. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>newVal As String (In)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10003)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// DISPID: 10004
        /// <para>Remove the specified tag from the in-use list. This method has no effect if the tag is not already in- use. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>tagToRemove As String (In)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// DISPID: 10005
        /// <para>Indicates if the specified tag is already in use. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>tagToCheck As String (In)</c></para>
        /// <para><c>pOutVal As Boolean (Out)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// DISPID: 10002
        /// <para>Returns the count of tags attached to the object. This count reflects the net number of tags used after taking into consideration the tags removed since the last commited save. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>pOutVal As Long (Out)</c></para>
        /// </remarks>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            // The count is a net figure: tags removed since the last committed save are already
            // subtracted. Because it is unsigned, loops over tag indexes for get_Tag should use
            // uint to avoid sign conversions.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(10002)]
            get;
        }
        
        /// <summary>
        /// DISPID: 12
        /// <para>Add a figure to this Construction Line</para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>Figure As Variant (Out)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// DISPID: 11
        /// <para>Adds a new comment object. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>Comment As Variant (Out)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// DISPID: 13
        /// <para>Add an image to this Construction Line</para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>Image As Variant (Out)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// DISPID: 14
        /// <para>Query if a Construction Line has been added to the database </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>bInGeo As Boolean (Out)</c></para>
        /// </remarks>
        [DispId(14)]
        public virtual extern bool AddedToGeometry
        {
            // This reports whether AddToGeometry has already taken effect. Check it before calling
            // AddToGeometry again.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(14)]
            get;
        }
        
        /// <summary>
        /// DISPID: 18
        /// <para>Sets the Cooordinate system selection ID </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>pID As Integer (In)</c></para>
        /// </remarks>
        [DispId(18)]
        public virtual extern uint CoordinateSystemSelection
        {
            // This is an unsigned selection ID that pairs with ComponentSelection. The getter and
            // setter both use DispId 18.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(18)]
            get;
            // Writing the ID marks which coordinate system the line is defined in.
            // CoordinateSystemOrientation then applies on top of it.
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(18)]
            set;
        }
        
        /// <summary>
        /// DISPID: 19
        /// <para>Sets the plane normal orientation. This is only used with the NormalTo orientation </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>eType As NormalOrientationType (In)</c></para>
        /// </remarks>
        [DispId(19)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.NormalOrientationType CoordinateSystemOrientation
        {
            // The summary says the orientation is only used with the NormalTo orientation, so
            // reading it under other orientations may return a value the native side ignores.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(19)]
            get;
            // Set this only when the NormalTo orientation is in effect. Under other orientations
            // the value is documented as unused.
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(19)]
            set;
        }
        
        /// <summary>
        /// DISPID: 20
        /// <para>Sets the DoubleColl with the coordinate base data (actual dimension string) used by this Coordinate system . </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>pdVal As Variant (Out)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(20)]
        public virtual extern void GetCoordinateSystemData([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenDoubleColl pdVal);
        
        /// <summary>
        /// DISPID: 21
        /// <para>Adds the Construction Line to the database </para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(21)]
        public virtual extern void AddToGeometry();
        
        /// <summary>
        /// DISPID: 23
        /// <para>Exports the object to an XML file. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>pXMLFilePath As String (In)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(23)]
        public virtual extern void ExportToXML([In, MarshalAs(UnmanagedType.BStr)] string pXMLFilePath);
        
        /// <summary>
        /// DISPID: 22
        /// <para>Imports object data from an XML file. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>pXMLFilePath As String (In)</c></para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(22)]
        public virtual extern void ImportFromXML([In, MarshalAs(UnmanagedType.BStr)] string pXMLFilePath);
        
        /// <summary>
        /// DISPID: 59
        /// <para>Clear all the data. </para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(59)]
        public virtual extern void ClearAll();
        
        /// <summary>
        /// DISPID: 24
        /// <para>Returns the id of the construction lines. </para>
        /// </summary>
        /// <remarks>
        /// Parameters: 
        /// <para><c>pLineIds As UINTColl (Out)</c></para>
        /// </remarks>
        [DispId(24)]
        public virtual extern Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenUINTColl PrototypeIds
        {
            // The getter is marshaled as a vtable interface pointer, not IDispatch, so the native
            // side must return an object that implements IMelvirenUINTColl itself. The caller
            // receives a runtime callable wrapper typed as that interface and can use it without
            // late binding. Changing this to IDispatch would change what the caller gets back.
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(24)]
            get;
        }
    }
    #endregion
}

#pragma warning restore 1591
