using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Melmedex.Common.Interop.DSSelection
{
	/// <summary>
	/// COM Class Object significant for the SelectionManager. It's use is limited to the use of the WorkbenchEngine
    /// singularly. It can only be instantiated via a call to the module WorkbenchObject.
    /// It's general use is for the addition, removal, highlighting, as well as the Javascript wrapping of various
    /// entities within the ACE tools in Workbench.
	/// </summary>
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("1896ce77-ccac-4c21-b04c-7ed1e9760237")]
    public class _DSSelectObjectClass : Melmedex.Common.Interop.DSSelect.IDSSelect, IWBSelection, Melmedex.Common.Interop.DSSelectMgr.IDSSelectMgr
    {
        /// <summary>
        /// Gets/Sets whether the selection type has been changed. This flag should always be set before performing a Selection operation.
        /// </summary>
        /// <value>1 if the selection type has been modified since it was used for the last selection, 0 otherwise</value>
        [DispId(1)]
        public virtual extern int SelectSetDirty
        {
            // Every accessor repeats its property's DispId so that late-bound script callers and
            // early-bound managed callers reach the same member. The getter reports the dirty
            // state as 1 or 0, not as a bool.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            // Set this to 1 before starting a selection operation so that the native side picks up
            // the changed selection type. It is an int flag, so 1 and 0 are the intended values.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Gets/Sets whether the transient set has been modified or still needs to be updated.
        /// </summary>
        /// <value>1 if the transient set has been modified since it was last drawn, otherwise 0.</value>
        [DispId(2)]
        public virtual extern int TransientSetDirty
        {
            // Reads 1 while the transient set has changed since it was last drawn.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            // Writing 0 marks the transient set as drawn. Writing 1 forces the next draw to
            // refresh it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Gets/Sets whether the transient set has been frozen. If it has been frozen, calls to PickNext shouldn't
        /// change the current transient set
        /// </summary>
        /// <value>1 if the transient set has been frozen, 0 otherwise.</value>
        [DispId(3)]
        public virtual extern int TransientSetFrozen
        {
            // While this reads 1, PickNext is documented not to change the transient set.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            // Freezing and unfreezing are done through this int flag, using 1 and 0.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get the number of entities currently in the transient set.
        /// </summary>
        [DispId(5)]
        public virtual extern int NumTransientSelections
        {
            // This is read-only. The count changes only through the pick and clear operations.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// The mode of selection (single, heterogeneous, reselect, or none).
        /// </summary>
        [DispId(6)]
        public virtual extern DSGfxControl.DSGfxPickMode PickMode
        {
            // Reads the current pick mode enum value from the native selection manager.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            // Changing the mode affects how later Pick and PickNext calls add to the selection.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Determines whether the point indicated is "over" an entity. Gathers information for the tool tip.
        /// </summary>
        /// <param name="x">The x-coordinate of the mouse position in the window.</param>
        /// <param name="y">The y-coordinate of the mouse position in the window.</param>
        /// <param name="bsTip">A string containing a tool tip, like a description of the part and face positioned under the mouse.</param>
        /// <param name="accumulate">TRUE if more detection should be made under the current filter, false otherwise.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void HitDetect([In()] int x, [In()] int y, [MarshalAs(UnmanagedType.BStr)] out string bsTip, [In()] int accumulate, out int bRedraw);

        /// <summary>
        /// Places the next picked entity in the transient set.  Entities are ordered by distance along
        /// the selection vector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void PickNext();

        /// <summary>
        /// The underlying pick entity routine based on the commands issued to PickAdd, PickReset, and PickToggle.
        /// </summary>
        /// <param name="lFlags">A flag indicating the selection mode 1 for Add, 2 for Reset, 3 for Toggle.</param>
        /// <param name="nSelected">returns the number of selected entities from the pick operation.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void Pick([In()] int lFlags, out int nSelected);
        /// <summary>
        /// Clears all transient selections.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void ClearTransientSet();

        /// <summary>
        /// Clears all persistent selections.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void ClearSelection();
        /// <summary>
        /// Gets the correct cursor depending on the state of the mode and filter
        /// </summary>
        /// <param name="pCursor">an HCURSOR to use for the current mouse position. Must be used immediately.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void GetCursor(out int pCursor);

        /// <summary>
        /// Sets the current stream object for use in 3D graphics picking and rendering on the specified window
        /// </summary>
        /// <param name="pGStream">The GStream object for the window.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void SetGStream3d([In(), MarshalAs(UnmanagedType.IUnknown)] object pGStream);

        /// <summary>
        /// Draws/highlights the transient selection based on stored information about all picking/selection. Must call this or
        /// DrawSelectSet if using javascript.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(14)]
        public virtual extern void DrawTransientSet();

        /// <summary>
        /// Draws/highlights currently the selection based on stored information about all selections. Must call either this or
        /// DrawTransientSet if using javascript.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void DrawSelectSet();

        /// <summary>
        /// Sets the browser where the info about picking (highlighting when hovering, status bar info) should go.
        /// </summary>
        /// <param name="pBrowser">The pointer to the CTreeList based class for rendering.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void SetBrowser([In(), MarshalAs(UnmanagedType.IUnknown)] object pBrowser);
        /// <summary>
        /// Sets the entities to be included/excluded during the pick next and hit detect functions (volume/face/edge/node).
        /// </summary>
        [DispId(17)]
        public virtual extern DSGfxControl.PickingFilter PickFilter
        {
            // Reads the filter that hit detection and PickNext apply.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            // The new filter applies from the next hit detection or PickNext onward. Entities
            // already in the sets are not filtered again by this call.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Sets the internal settings so the next Highlight will know to include every new entity as it comes up
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern void ResetDrawable();

        /// <summary>
        /// Sets the current window size and horizontal/vertical resolution
        /// </summary>
        /// <param name="width">The width in pixels of the window.</param>
        /// <param name="height">The height in pixels of the window.</param>
        /// <param name="iHorzRes">The horizontal resolution of the screen.</param>
        /// <param name="iVertRes">The vertical resolution of the screen.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern void SetWindowSize([In()] int width, [In()] int height, [In()] int iHorzRes, [In()] int iVertRes);

        /// <summary>
        /// Reorients the transient and persistent sets based on the current view
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern void ViewOrientationChanged();

        /// <summary>
        /// Fills the STL List with data that describes the group of chosen entities. It will contain
        /// information about the elements of the IDSDrawable objects held in grips, or
        /// in an instance list. Will select the parent of the object(s) selected,
        /// all other objects/instances of that object, or the exact IDSDrawable(s) picked.
        /// </summary>
        /// <param name="pList">The list object to pass all of the data for report gen.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern void GetTransientList([MarshalAs(UnmanagedType.IUnknown)] object pList);

        /// <summary>
        /// Gets the exact point where the cursor was over a shape
        /// </summary>
        /// <param name="x">The x-coordinate of the mouse position in the window.</param>
        /// <param name="y">The y-coordinate of the mouse position in the window.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern void HitPoint([In()] int x, [In()] int y, [Out(), MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] float[] pPoint);
        /// <summary>
        /// May be called by a managed language such as C#, and returns an IAnsXYZ object that represents the vector of the transient set.
        /// </summary>
        /// <param name="bTransform">Set to TRUE if object transformation should be used.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsXYZ get_VectorFromSelectSet([In()] int bTransform);

        /// <summary>
        /// May be set by JavaScript or used by the managed programming model to highlight a set of custom elements (not within IDSDrawable)
        /// over all others currently highlighted.
        /// </summary>
        /// <param name="pFullTopoIdList">A dispatch interface pointer to a list containing the elements full topology data to be highlighted.</param>
        /// <param name="flag">The flag for including child parts.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void HighlightTransient([In(), MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pFullTopoIdList, [In()] int flag);

        /// <summary>
        /// Can be set and used to highlight all points on a list together.
        /// </summary>
        /// <param name="pPointDSList">The list of points to highlight in a STL list arg.</param>
        /// <param name="drawflag">Flag to indicate showing a whole point or just a triad.</param>
        /// <param name="clearflag">flag to clear previous points from highlight. Set to 1 to clear.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern void HighlightTransientPoints([In(), MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPointDSList, [In()] int drawflag, [In()] int clearflag);

        /// <summary>
        /// Must be called in order to launch a multipick selection operation. Can only be called while the INFORMATION (or S_INFORMATION) source is pressed in a Tool.
        /// </summary>
        /// <param name="pList">The list to accept for a multi selection operation.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void SetMultiPickSelection([In(), MarshalAs(UnmanagedType.IUnknown)] object pList, [In()] int icntrl, out int isel);

        /// <summary>
        /// Must be called in order to setup a multipick transient selection operation. Typically called on a mouse over event to set while the shift key is pressed down.
        /// </summary>
        /// <param name="pList">The list from which to build the transient set.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        public virtual extern void SetMultiPickTransientSelection([In(), MarshalAs(UnmanagedType.IUnknown)] object pList);

        /// <summary>
        /// Adds IDSDrawable objects to be highlighted from a list. It will contain information
        /// about the elements of the IDSDrawable objects held in grips, or
        /// in an instance list. Will select the parent of the object(s) selected,
        /// all other objects/instances of that object, or the exact IDSDrawable(s) picked.
        /// </summary>
        /// <param name="pList">A STL list object containing the entities to select.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern void AddToSelectionList([In(), MarshalAs(UnmanagedType.IUnknown)] object pList);

        /// <summary>
        /// Selects all persistent selections for an Assembly object/assembly component part.
        /// Available to both Managed and JavaScript programmers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern void SelectAll();
        /// <summary>
        /// Gets the active instance that the user has selected in from the assembly. This ID is used to redraw 
        /// only the selected instance when changing the appearance of the instance selected.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(30)]
        public virtual extern uint ActiveAssemblyID
        {
            // This is an unsigned ID. The redraw of a single instance relies on it matching the
            // active assembly instance.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
            // Setting this changes which instance later appearance redraws target.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [param: In()]
            set;
        }

        /// <summary>
        /// A super-fast way to create the vector to draw as a placement indicator over a workplane/face/edge selected.
        /// </summary>
        /// <param name="bTransform">Set to TRUE if object transformation should be used.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsXYZ get_VectorPlacementFromSelectSet([In()] int bTransform);

        /// <summary>
        /// Sets the orientation for the vector placement over edges/faces.
        /// </summary>
        [DispId(33)]
        public virtual extern short VectorOrientation
        {
            // A short value used when vector placement is built over edges or faces.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            // Set this before calling get_VectorPlacementFromSelectSet so the returned vector uses
            // the new orientation.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Gets the X, Y and Z components of the location of a vertex.
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        /// <param name="pVal">Receives the X, Y and Z components.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void get_VertexLocation([In()] int currentUnits, [In()] int partUnits, [In(), Out(), MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pVal);
        /// <summary>
        /// Determines if the point indicated intersects the bounding of a body instead of the geometry.
        /// </summary>
        /// <param name="flag">Flag to indicate caller must always include child parts (for some reason C# and JS don't transform this to VARIANT_BOOL)</param>
        /// <param name="x1">X coordinate</param>
        /// <param name="y1">Y coordinate</param>
        /// <param name="x2">X coordinate</param>
        /// <param name="y2">Y coordinate</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        public virtual extern void HitDetectBox([In()] int flag, [In()] int x1, [In()] int y1, [In()] int x2, [In()] int y2);
        /// <summary>
        /// Gets the X, Y and Z components of the location of the center of a cylinder.
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        /// <param name="pVal">Receives the X, Y and Z components.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern void get_CentroidOfCylinder([In()] int currentUnits, [In()] int partUnits, [In(), Out(), MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pVal);
        /// <summary>
        /// Gets the X, Y and Z components of the average location of the vertices in the current selection list.
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        /// <param name="pVal">Receives the X, Y and Z components.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        public virtual extern void get_AverageVertexLocation([In()] int currentUnits, [In()] int partUnits, [In(), Out(), MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pVal);
        /// <summary>
        /// Gets a STL List of points that a user can draw before the vertex location is found. It will contain information
        /// about the elements of the IDSDrawable objects held in grips, or
        /// in an instance list. Will select the parent of the object(s) selected,
        /// all other objects/instances of that object, or the exact IDSDrawable(s) picked.
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        /// <param name="pPoints">The list of points to review.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        public virtual extern void HitPoints([In()] int x, [In()] int y, out float pPoints);
        /// <summary>
        /// Gets the X, Y and Z components of the centroid of currently-selected faces
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        /// <param name="pVal">Receives the X, Y and Z components.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        public virtual extern void get_CentroidOfFace([In()] int currentUnits, [In()] int partUnits, [In(), Out(), MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pVal);
        /// <summary>
        /// Gets the X, Y and Z components of the centroid of currently-selected edge
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        /// <param name="pVal">Receives the X, Y and Z components.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void get_CentroidOfEdge([In()] int currentUnits, [In()] int partUnits, [In(), Out(), MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pVal);
        /// <summary>
        /// Sets the orientation list for a workppane or planar face item so its orientation can be obtained by the
        /// GetTopoOrientation function.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void SetPickedTopoOrientation([In(), MarshalAs(UnmanagedType.IUnknown)] object pFullTopoIdList, [In(), MarshalAs(UnmanagedType.IUnknown)] object porientList);

        /// <summary>
        /// Gets the orientation that was chosen for the workplane item indicated.
        /// </summary>
        /// <param name="orientList">A STL list of double orientations that was stored for this plane, or no orientations (-1).</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern void GetTopoOrientation([In(), MarshalAs(UnmanagedType.IUnknown)] object pFullTopoIdList, [In()] ref double orientList);

        /// <summary>
        /// JavaScript interface only to set/get the picked point for use in Javascript/CML expressions.
        /// </summary>
        /// <value>The picked 3D point to convert attach to a JavaScript point variable or for saving before a Mouse Over event.</value>
        [DispId(43)]
        public virtual extern float[] PickedPoint
        {
            // The value is marshalled as an array of exactly three floats (X, Y, Z). Passing fewer
            // than three elements leaves the native side reading beyond them. Use get_PickedPoint
            // to read the value back.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]
            set;
        }

        /// <summary>
        /// PickedPoint is set-only, so reading the point goes through this method on its own DispId
        /// (10043) instead of a property getter. The caller must allocate an array of at least
        /// three floats. It is marshalled In/Out so the native side writes X, Y and Z into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10043)]
        public virtual extern void get_PickedPoint([In(), Out(), MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] float[] xyz);

        /// <summary>
        /// JavaScript interface only to set/get the picked point normal for use in Javascript/CML expressions.
        /// </summary>
        /// <value>The picked point normal to convert attach to a JavaScript vector variable</value>
        [DispId(44)]
        public virtual extern float[] PickedNormal
        {
            // Marshalled as a three-float array holding the normal's X, Y and Z. Read it back with
            // get_PickedNormal.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]
            set;
        }

        /// <summary>
        /// PickedNormal is also set-only, so the normal is read through this method on DispId
        /// 10044. The caller passes a float array of at least three elements, and the native side
        /// fills it with the normal's components.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10044)]
        public virtual extern void get_PickedNormal([In(), Out(), MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] float[] normal);

        /// <summary>
        /// Gets the centroid of the edge's that are selected
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_CentroidofAllSelectedEdges([In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// Gets the centroid of the faces that are selected
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_CentroidofAllSelectedFaces([In()] int currentUnits, [In()] int partUnits);
        /// <summary>
        /// Redraws the selection list for a certain client InterfaceManaged API function.
        /// </summary>
        /// <param name="hdc">HDC platform-specific pointer to a device context.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        public virtual extern void DrawTransientSetForManagedCode([In()] int hdc);
        /// <summary>
        /// Redraws the selection list for a certain client InterfaceManaged API function.
        /// </summary>
        /// <param name="hdc">HDC platform-specific pointer to a device context.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(99)]
        public virtual extern void DrawSelectSetForManagedCode([In()] int hdc);
        /// <summary>
        /// Sets the selectability for a part ID from the JavaScript/CML side. Allows or disallows a part to be selected. Initial setting
        /// is set to selectable for all parts.
        /// </summary>
        /// <param name="partId">The part id to set selectability.</param>
        /// <param name="bSelectable">TRUE to allow the part to be selected, FALSE to disallow.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        public virtual extern void set_Selectable([In()] uint partId, [In()] bool bSelectable);

        /// <summary>
        /// JavaScript only function to set all parts to unselectable to override the individual settings. Once set to FALSE, it cannot be toggled back 
        /// to TRUE unless the selectable flagset for every part is TRUE or if the flag indicating all parts unselectable is set to false. Default setting
        /// is TRUE.
        /// </summary>
        /// <value>TRUE to allow all parts to be selected (overriding individual part settings), FALSE to disallow all parts.</value>
        [DispId(101)]
        public virtual extern bool AllSelectable
        {
            // This is set-only, so the current value cannot be read back through this wrapper.
            // Setting it to false overrides the per-part flags written by set_Selectable.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [param: In()]
            set;
        }
        /// <summary>
        /// To be called by RSS2 object for drawing purposes and selection. Must be called after DrawTransientSet.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        public virtual extern void ExtendInstancedSelection();
        /// <summary>
        /// *****************************VERY IMPORTANT TO GET OPERATIONS RENDERED TO THE IW WINDOW*************************************
        /// Called by the Workbench Object (MesherObject API) to allow the type of selection that we are performing
        /// to be published.  The SelectionMgrev will only highlight the entity types it is currently interested
        /// in.  So for example setting the active context to points means that each hover of the mouse over the
        /// screen area will highlight a point.  Note, this call must be immmediately followed by the call to SetBrowser, as the SetBrowser
        /// call resets various persistent set and transient set pick objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void SetActiveContext([In(), MarshalAs(UnmanagedType.IUnknown)] object partManager, [In()] Melmedex.Common.Interop.idlDSLibrary.DSRefData assembly);

        /// <summary>
        /// Draws/highlights the transient selection based on stored information about all picking/selection. Must call this or
        /// DrawSelectSet if using javascript on the MELMEDEX Workbench 8.0 GUI, but NOT used on Unique Workbench even in version 14.0+. For Unique, DrawTransientSet is
        /// implemented to call the extra code for Workbench 8.0 JavaScript drawing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void DrawTransientSet2();
        /// <summary>
        /// Must be called in order to setup a multipick transient selection operation.
        /// This version is for use with Javascript only and uses the "agetAllSelected"
        /// approach """otherwise called SingleGraphicsSource""""approach.
        /// </summary>
        /// <param name="pList">The list from which to build the transient set.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        public virtual extern void SetMultiPickTransientSelection2([In(), MarshalAs(UnmanagedType.IUnknown)] object pList);

        /// <summary>
        /// Only a single int is marshalled by reference here, so callers pass the first element of
        /// an int array. The native side reads nCount entries starting at that address. If nCount
        /// is larger than the array, the native side reads past the managed data.
        /// ClearNonSelectableEntities resets what this call sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        public virtual extern void set_NonSelectableEntities([In()] int nCount, [In()] ref int pEntities);
        /// <summary>
        /// Resets the non-selectable entities from the Selectivity vector
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        public virtual extern void ClearNonSelectableEntities();
        /// <summary>
        /// Sets the picked point but does not snap to a node
        /// </summary>
        /// <param name="x">The x-coordinate of the point to set.</param>
        /// <param name="y">The y-coordinate of the point to set.</param>
        /// <param name="z">The z-coordinate of the point to set.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        public virtual extern void SetPickedPoint([In()] float x, [In()] float y, [In()] float z);
        /// <summary>
        /// Sets the snap point to a point on the surface of a node
        /// </summary>
        /// <param name="xyz">The x/y/z coordinates.</param>
        /// <param name="iNodeID">The node id.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern void set_SnappedToNode([In()] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] float[] xyz, int iNodeID);

        /// <summary>
        /// Draws the snap point if previously set using set_SnappedToNode call
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern void DrawSnapPoint();

        /// <summary>
        /// Deletes the allocated "snap" drawable
        /// When this function is called make sure the m_pCurrentTool has been set
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        public virtual extern void ReleaseDrawableSnapPoint();

        /// <summary>
        /// Adds to the Mesh Nodes associated selection info
        /// </summary>
        /// <param name="pInfo">Mesh node selection info.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        public virtual extern void AddToSelectionMeshNodes([In()] ref Melmedex.Common.Interop.DSSelect.MeshNodeInfo_ pInfo);

        /// <summary>
        /// Forces the firing of the selection changed event to update tools with current data
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        public virtual extern void ForceFireSelectionChanged();
        /// <summary>
        /// Gets/Sets whether the picked point/node checking should be skipped.
        /// </summary>
        /// <value>TRUE if pointer hit highlighting messages should ignore the 3D cursor, FALSE if they should respect it.</value>
        [DispId(115)]
        public virtual extern bool IgnorePickedPoint
        {
            // Reads the class-side flag on DispId 115. Code holding an IWBSelection reference
            // reaches the DispId 88 member instead.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            get;
            // When this is true, hover highlighting ignores the 3D cursor point.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            [param: In()]
            set;
        }
        /// <summary>
        /// Determines the location (part and topology) and the position where the window point hits
        /// </summary>
        /// <param name="x">The horizontal screen location in pixels relative to the top-left of the window.</param>
        /// <param name="y">The vertical screen location in pixels relative to the top-left of the window.</param>
        /// <param name="partId">The part ID details.</param>
        /// <param name="topoId">The topology ID details.</param>
        /// <param name="hitPnt">The three-dimensional point.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        public virtual extern void HitDetectPickPoint([In()] int x, [In()] int y, out uint partId, out uint topoId, [In()] ref double hitPnt, [In()] ref double hitVec);
        /// <summary>
        /// Stores the picked point normal
        /// </summary>
        /// <param name="x">The x coordinate of the normal vector.</param>
        /// <param name="y">The y coordinate of the normal vector.</param>
        /// <param name="z">The z coordinate of the normal vector.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        public virtual extern void SetPickedPointNormal([In()] double x, [In()] double y, [In()] double z);
        /// <summary>
        /// Retrieves the picked point normal
        /// </summary>
        /// <param name="x">The x coordinate of the normal vector.</param>
        /// <param name="y">The y coordinate of the normal vector.</param>
        /// <param name="z">The z coordinate of the normal vector.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        public virtual extern void GetPickedPointNormal(out double x, out double y, out double z);

        /// <summary>
        /// Stores the location of the picked point normal
        /// </summary>
        /// <param name="x">The x coordinate of the normal.</param>
        /// <param name="y">The Y coordinate of the normal.</param>
        /// <param name="z">The z coordinate of the normal.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        public virtual extern void SetPickedPointNormalLoc([In()] double x, [In()] double y, [In()] double z);

        /// <summary>
        /// Retrieves the location of the picked point normal
        /// </summary>
        /// <param name="x">The x coordinate of the normal.</param>
        /// <param name="y">The Y coordinate of the normal.</param>
        /// <param name="z">The z coordinate of the normal.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        public virtual extern void GetPickedPointNormalLoc(out double x, out double y, out double z);
        /// <summary>
        /// Uses directly the 3D point and vector to determine the part and topology
        /// </summary>
        /// <param name="hitPnt">X, Y, Z hit-point coordinates</param>
        /// <param name="hitVec">X, Y, Z hit-vector coordinates.</param>
        /// <param name="partId">The part ID details.</param>
        /// <param name="topoId">The topology ID details.</param>
        /// <param name="pPoint">The three-dimensional point.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        public virtual extern void HitDetectPointByCoordinates([In()] ref double hitPnt, [In()] ref double hitVec, out uint partId, out uint topoId, out double pPoint);

        /// <summary>
        /// Adds to the Mesh NElements associated selection info
        /// </summary>
        /// <param name="pInfo">Mesh element selection info.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        public virtual extern void AddToSelectionMeshElements([In()] ref Melmedex.Common.Interop.DSSelect.MeshElementInfo_ pInfo);

        /// <summary>
        /// Clears the IDSSelect object from the current selection topology that is stored.
        /// This will allow us to clear all of the topology information that DSSelect uses so that
        /// we can begin another round of selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(124)]
        public virtual extern void ClearSelectionTopology();

        /// <summary>
        /// Sets the selection info for various entity types from the JavaScript/Skyline side for use
        /// with the Worksheet Control/Tabular Data Source.
        /// </summary>
        /// <param name="esinf">The type of entities to set the selection info for. Can be eBoundingBox, eCenterOfMass, eVolume, eMass, or eParamPnt.</param>
        /// <param name="piVal">The information to set for the entities. Can be true/TRUE to set or false to clear.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(125)]
        public virtual extern void put_Info([In()] Melmedex.Common.Interop.DSSelect.eSelectInfo esinf, [In()] int piVal);
        /// <summary>
        /// Reads back the flag stored by put_Info for the same eSelectInfo value. It returns an int
        /// rather than a bool, matching the int that put_Info takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        public virtual extern int get_Info([In()] Melmedex.Common.Interop.DSSelect.eSelectInfo esinf);

        /// <summary>
        /// Adds a face of an element to be selected
        /// </summary>
        /// <param name="pInfo">Face element selection info.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        public virtual extern void AddToSelectionMeshElementFaces([In()] ref Melmedex.Common.Interop.DSSelect.MeshElementFaceInfo_ pInfo);

        /// <summary>
        /// Clears the finite element selection information
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        public virtual extern void ClearSelectionMeshFE([In()] Melmedex.Common.Interop.GfxStructs.DSSelFEType feType);

        /// <summary>
        /// Replaces the selection list
        /// </summary>
        /// <param name="pList">pList of selected entities.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(129)]
        public virtual extern void ReplaceSelectionList([In(), MarshalAs(UnmanagedType.IUnknown)] object pList);

        /// <summary>
        /// Gets the Smart Selection Tool current selection mode
        /// </summary>
        [DispId(130)]
        public virtual extern Melmedex.Common.Interop.DSGfxControl.SmartSelectEntityPickType SmartEntityPickFilter
        {
            // Read-only. The smart selection mode cannot be changed through this wrapper.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            get;
        }

        /// <summary>
        /// Sets the middle mouse button pan selection state
        /// </summary>
        /// <param name="pVarBool">Middle att button pan selection state.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        public virtual extern void SetMiddleMouseButtonPressState([In()] bool pVarBool);

        /// <summary>
        /// Adds an edge of an element to be selected
        /// </summary>
        /// <param name="pInfo">Edge element selection info.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(132)]
        public virtual extern void AddToSelectionMeshElementEdges([In()] ref Melmedex.Common.Interop.DSSelect.MeshElementEdgeInfo_ pInfo);

        /// <summary>
        /// The variant version of the same function.
        /// </summary>
        /// <param name="x">The x-coordinate of the mouse position in the window.</param>
        /// <param name="y">The y-coordinate of the mouse position in the window.</param>
        /// <param name="ppPoints">An array of all the picked points in 2D/3D space since the cursor casts a ray from a 2D to 3D space.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        public virtual extern void HitPoints2([In()] int x, [In()] int y, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray ppPoints);

        /// <summary>
        /// The pointer to the WbViewPartManager for the tree control containing the graphical assembly displayed in the app.
        /// </summary>
        public virtual extern object PartMgr
        {
            // Marshalled as IDispatch, so the getter returns a late-bound object. Callers cast it
            // or call through dynamic dispatch.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            // The assigned object must expose IDispatch, or marshalling fails before the native
            // side is reached.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// The number of parts in the current selection list.
        /// </summary>
        public virtual extern uint Parts { [MethodImpl(MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// The number of faces in the current selection list.
        /// </summary>
        public virtual extern uint Faces { [MethodImpl(MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// The number of edges in the current selection list.
        /// </summary>
        public virtual extern uint Edges { [MethodImpl(MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// The number of vertices in the current selection list.
        /// </summary>
        public virtual extern uint Vertices { [MethodImpl(MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// The number of cylinders in the current selection list.
        /// </summary>
        public virtual extern uint Cylinders { [MethodImpl(MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// Resets the mode to select nothing, clears the selection manager and the various pick lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// A function that allows the user to "set" a list of IDs to the selection manager and calls FireSelectionChanged
        /// rather than PickOperation.
        /// </summary>
        /// <param name="partId">The variant part id to set.</param>
        /// <param name="topoId">The variant topology id to set.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ForceSelect([In(), MarshalAs(UnmanagedType.Struct)] object partId, [In(), MarshalAs(UnmanagedType.Struct)] object topoId);

        /// <summary>
        /// JavaScript interface only to get the picked part ID for use in Javascript/CML expressions.
        /// </summary>
        /// <param name="index">Returns the indexed selected part for the selection list.</param>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_SelectedPart([In()] int index);
        /// <summary>
        /// JavaScript interface only to get the topology ID for use in Javascript/CML expressions.
        /// </summary>
        /// <param name="index">Returns the indexed selected topology for the selection list.</param>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_SelectedEntity([In()] int index);

        /// <summary>
        /// A JavaScript specific function call, alternately spelled selectAll (note different case pattern) that allows the user to select all
        /// of the nearest unique geometric entity relative to the part that is under the mouse and adjacency angle, which defaults to 15 degrees
        /// but can be set with the AdjacentAngle string constant.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void selectAll();
        /// <summary>
        /// A JavaScript command that picks adjacent faces on cylinders or along fillets and stops when a certain angle
        /// is found, although this is rarely exceeded in practical use.
        /// </summary>
        /// <param name="adjacentAngle">The maximum angle to continue the adjacency check.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void adjacentSelect([In()] double adjacentAngle);
        /// <summary>
        ///  Returns the distance between 2 selected vertix points
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        /// <param name="sigDigits">The number of significant digits to round to in the output. Leave at -1 for no rounding.</param>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_DistanceBetweenVertices([In()] int currentUnits, [In()] int partUnits, [In()] int sigDigits);

        /// <summary>
        /// A JavaScript interface only function call that retrieves a displayed value of the location of a vertex when only
        /// one vertex is selected in the selection list.
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_LocationofVertex([In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// JavaScript interface only to get the volume of the parts selected from Javascript/CML expressions.
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_VolumeofPart([In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// JavaScript interface only to get the surface area of the selected faces from Javascript/CML expressions
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        /// <param name="sigDigits">The number of significant digits to round to in the output. Leave at -1 for no rounding.</param>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_SurfaceAreaofFaces([In()] int currentUnits, [In()] int partUnits, [In()] int sigDigits);

        /// <summary>
        /// JavaScript interface only to get the length of the selected edges from Javascript/CML expressions
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        /// <param name="sigDigits">The number of significant digits to round to in the output. Leave at -1 for no rounding.</param>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_LengthofEdge([In()] int currentUnits, [In()] int partUnits, [In()] int sigDigits);

        /// <summary>
        /// JavaScript interface to retrieve the list of body entities in  the selection vector.
        /// </summary>
        /// <returns>The dispatch object pointer to the list StlList.</returns>
        /// <param name="ulPartId">The part ID for which to retreive the body info. Use 0 or NULL for all parts (special case).</param>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_BodyColl([In()] uint ulPartId);

        /// <summary>
        /// JavaScript interface to retrieve the list of face entities in  the selection vector.
        /// </summary>
        /// <returns>The dispatch object pointer to the list StlList.</returns>
        /// <param name="ulPartId">The part ID for which to retreive the face info. Use 0 or NULL for all parts (special case).</param>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_FaceColl([In()] uint ulPartId);

        /// <summary>
        /// JavaScript interface to retrieve the list of edge entities in  the selection vector.
        /// </summary>
        /// <returns>The dispatch object pointer to the list StlList.</returns>
        /// <param name="ulPartId">The part ID for which to retreive the edge info. Use 0 or NULL for all parts (special case).</param>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_EdgeColl([In()] uint ulPartId);

        /// <summary>
        /// JavaScript interface to retrieve the list of vertex entities in  the selection vector.
        /// </summary>
        /// <returns>The dispatch object pointer to the list StlList.</returns>
        /// <param name="ulPartId">The part ID for which to retreive the vertex info. Use 0 or NULL for all parts (special case).</param>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_VertexColl([In()] uint ulPartId);

        /// <summary>
        /// The number of circles in the current selection list.
        /// </summary>
        public virtual extern uint Circles { [MethodImpl(MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// JavaScript interface only to get the picked part ID for use in Javascript/CML expressions.
        /// </summary>
        /// <param name="index">The index of the part that is selected.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_SelectedPartID([In()] int index);

        /// <summary>
        /// JavaScript interface only to get the topology ID for use in Javascript/CML expressions.
        /// </summary>
        /// <param name="index">The index of the topology that is selected.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_SelectedEntityTopoID([In()] int index);

        /// <summary>
        /// The number of selected entities in the current selection list.
        /// </summary>
        public virtual extern uint SelectedCount
        {
            // Counts every selected entity regardless of type. The per-type counts (Parts, Faces,
            // Edges, Vertices, Cylinders, Circles) break that total down.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// A JavaScript command that allows the user to select all
        /// of the nearest unique group of geometry entity. This allows also the usage of extra partIgnoreList's.
        /// Note: The adjacentAngle default is 15 if NULL.
        /// </summary>
        /// <param name="adjacentAngle">The adjacent angle. Defaults to 15 if NULL.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void floodSelect([In()] double adjacentAngle);
        /// <summary>
        /// bShouldDraw controls whether the addition is drawn immediately. Passing false lets
        /// callers batch several additions and draw once at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddToSelection(uint partId, uint topoId, bool bShouldDraw);
        /// <summary>
        /// This has the same arguments as AddToSelection. It is used when the selection mixes
        /// entity types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddToHeterogeneousSelection(uint partId, uint topoId, bool bShouldDraw);
        /// <summary>
        /// The pair of part ID and topology ID identifies the entity to drop. Both must match the
        /// IDs used when it was added.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveFromSelection(uint partId, uint topoId);
        /// <summary>
        /// The argument is marshalled as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectAnsInformation([In()] [MarshalAs(UnmanagedType.IDispatch)] object piAnsInformationDisp);

        /// <summary>
        /// Returns the reference ID at the given index as a string. get_SelectedEntityRefIDAsInt
        /// returns the same value as an int.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_SelectedEntityRefID([In()] int index);

        /// <summary>
        /// Read-only flag that reports whether an instance is part of the current selection.
        /// </summary>
        public virtual extern bool InstanceSelected
        {
            // Read-only. No setter is exposed.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Command to select all of the solids in the Design Modeler tree and set the tree the be in single selection mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void selectAllSolids();
        /// <summary>
        /// Adds every reference in the collection. RemoveReferencesFromSelection is the
        /// counterpart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddReferencesToSelection([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsReferenceColl pRefs);

        /// <summary>
        /// Removes every reference in the collection from the selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveReferencesFromSelection([In()] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsReferenceColl pRefs);

        /// <summary>
        /// Event for when the selection changes
        /// </summary>
        public virtual extern AnsCoreObjects.IAnsDelegate OnSelectionChanged
        {
            // Returns the delegate object that handlers subscribe to. It is get-only, so the
            // delegate itself cannot be replaced from here.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returns the area as a double, without the rounding argument that get_SurfaceAreaofFaces
        /// takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_SurfaceAreaofFacesAsDouble([In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// Returns the edge length as a double, without the rounding argument that get_LengthofEdge
        /// takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_LengthofEdgeAsDouble([In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// Integer form of get_SelectedEntityRefID for the same index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_SelectedEntityRefIDAsInt([In()] int index);

        /// <summary>
        /// vertexIndex selects one vertex within the current selection. The two unit arguments
        /// follow the same -1 conventions as the other measurement calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_LocationofOneSelectedVertex([In()] int vertexIndex, [In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// Collection form of get_AverageVertexLocation. It returns a collection instead of filling
        /// a caller-supplied array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_AverageLocationofAllSelectedVertices([In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// edgeIndex indexes the selected edges. It does not index the whole selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_TypeofOneSelectedEdge([In()] int edgeIndex);

        /// <summary>
        /// Returns the length of the one edge at edgeIndex, in the requested units.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_LengthofOneSelectedEdge([In()] int edgeIndex, [In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// Returns the centroid of the one edge at edgeIndex as a collection of coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_CentroidofOneSelectedEdge([In()] int edgeIndex, [In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// Gets the centroid of the edge's that are selected
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern AnsCoreObjects.IAnsDoubleColl IWBSelection.get_CentroidofAllSelectedEdges([In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// faceIndex indexes the selected faces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_TypeofOneSelectedFace([In()] int faceIndex);

        /// <summary>
        /// Returns the area of the one face at faceIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_SurfaceAreaofOneSelectedFace([In()] int faceIndex, [In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// Returns the centroid of the one face at faceIndex as a collection of coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_CentroidofOneSelectedFace([In()] int faceIndex, [In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// Gets the centroid of the faces that are selected
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern AnsCoreObjects.IAnsDoubleColl IWBSelection.get_CentroidofAllSelectedFaces([In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// Returns the location set through set_SnappedToNode, converted to the requested units.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_SnappedToNodeLocation([In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// The ID of the node passed to set_SnappedToNode.
        /// </summary>
        public virtual extern int SnappedToNodeID
        {
            // Read-only. Change it through set_SnappedToNode.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns the stored picked point as doubles in the requested units. get_PickedPoint
        /// returns the raw float values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_PickedPointLocation([In()] int currentUnits, [In()] int partUnits);

        // JavaScript specific call only to return a DSSelect interface object for selecting the default way
        // on the screen with the current filter plus SmartSelection filter.
        public virtual extern object DSSelect
        {
            // Marshalled as IDispatch, so callers work with the returned selector through late
            // binding.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Stores a new picked point
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="z">The z coordinate where to place the 3D chart cursor.</param>
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWBSelection.SetPickedPoint([In()] float x, [In()] float y, [In()] float z);

        /// <summary>
        /// Controls whether the point stored by set_SnappedToNode is displayed.
        /// </summary>
        public virtual extern bool DisplaySnappedPoint
        {
            // Reads the display flag for the snapped point.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Set this before DrawSnapPoint for the new value to take effect on that draw.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Queues an index that the next Reselect call will use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddToReselectIndexVector([In()] int nIndex);

        /// <summary>
        /// Acts on the indices queued by AddToReselectIndexVector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reselect();

        /// <summary>
        /// Looks up the reference ID for a pair of part ID and topology ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_EntityRefID([In()] uint partID, [In()] uint topoID);

        /// <summary>
        /// The caller supplies the list, and the body IDs for the given part and topology are
        /// placed in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getBodyIDsFromPartIDandTopoID([In()] uint partID,[In()] uint topoID, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pBodyIDList);

        /// <summary>
        /// Gets the X,Y, and Z distance component's  between two vertices selected in the workbench panel 3D view
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current.</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_XYZDistanceBetweenVertices([In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// edgeIndex comes last here, unlike in the other per-edge calls where the index comes
        /// first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_RadiusofSelectedCircle([In()] int currentUnits, [In()] int partUnits, [In()] int edgeIndex);

        /// <summary>
        /// faceIndex comes last here, as in get_RadiusofSelectedCircle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_RadiusofSelectedCylinder([In()] int currentUnits, [In()] int partUnits, [In()] int faceIndex);

        /// <summary>
        /// Gets the Node info through an index value of selected mesh nodes.
        /// </summary>
        /// <param name="index">Returns the indexed selected topology for the selection list.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSSelect.MeshNodeInfo_ get_SelectedMeshNodes([In()] int index);

        /// <summary>
        /// floodSelect Implementation by Selection Mgr
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void floodConnection([In()] double adjacentAngle, [In()] [MarshalAs(UnmanagedType.IUnknown)] object piConnectionFolder);

        /// <summary>
        /// Event for when the selection is cleared
        /// </summary>
        public virtual extern AnsCoreObjects.IAnsDelegate OnSelectionCleared
        {
            // A separate delegate from OnSelectionChanged, for clear events.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Gets the position of a mesh node
        /// </summary>
        /// <param name="nodeIndex">node Index</param>
        /// <param name="currentUnits">current Units</param>
        /// <param name="partUnits">part units</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_PositionOfOneSelectedMeshNode([In()] int nodeIndex, [In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// Gets the node id of selected mesh node
        /// </summary>
        /// <param name="nodeIndex">node Index</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_NodeIdOfOneSelectedMeshNode([In()] int nodeIndex);

        /// <summary>
        /// Gets the body id of selected mesh node
        /// </summary>
        /// <param name="nodeIndex">node Index</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_BodyIdOfOneSelectedMeshNode([In()] int nodeIndex);

        /// <summary>
        /// Forces the selection of a mesh node
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ForceSelectNode([In()] uint nodeId, [In()] uint selFilter, [In()] uint uiBodyId, [In()] uint uiProtoId, [In()] uint uiNodeIdx);

        /// <summary>
        /// The position of all the mesh nodes that are currently picked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsXYZColl get_PositionOfAllSelectedMeshNodes([In()] int currentUnits, [In()] int partUnits);

        /// <summary>
        /// The node id of all the mesh nodes that are currently picked.
        /// </summary>
        public virtual extern AnsCoreObjects.IAnsDoubleColl NodeIdOfAllSelectedMeshNodes
        {
            // Returns the IDs as a collection of doubles even though they are node IDs.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Whether the selection info should be displayed in the status bar
        /// </summary>
        public virtual extern bool SelectionInfoShown
        {
            // Reads whether selection info is shown in the status bar.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Setting this to false hides the selection info in the status bar.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The maximum allowed number of vertex selection. If the selected edge has more or less the selection will be disabled
        /// </summary>
        public virtual extern int MaxNodeSelectionCount
        {
            // Read-only limit used when deciding whether to disable selection.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// helper function that sets/resets messages when number of network nodes are out of range for proper "ToggleThrough" function
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ShowSelectionInfoWarning([In()] [MarshalAs(UnmanagedType.BStr)] string localizedText, [In()] [MarshalAs(UnmanagedType.BStr)] string localizedCaption);
        /// <summary>
        /// This is a separate COM entry from the public IgnorePickedPoint property. Calls made
        /// through an IWBSelection reference dispatch on DispId 88, and calls made on the class
        /// dispatch on DispId 115. Keep both DispIds as they are, or late-bound callers of either
        /// interface will bind to the wrong member.
        /// </summary>
        [DispId(88)]
        extern bool IWBSelection.IgnorePickedPoint
        {
            // The getter and setter of this explicit implementation repeat DispId 88, so both
            // directions stay on the IWBSelection slot rather than on the class's DispId 115.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(88)]
            get;
            // The setter uses the same DispId 88 as the getter. A mismatch would split reads and
            // writes across two different COM members.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(88)]
            [param: In()]
            set;
        }
        /// <summary>
        /// This is ForceSelectNode with the node's X, Y and Z supplied by the caller. The
        /// coordinates are taken as given, so they must match the node.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ForceSelectNodeWithKnownLocation([In()] uint nodeId, [In()] uint selFilter, [In()] uint uiBodyId, [In()] uint uiProtoId, [In()] uint uiNodeIdx, [In()] double X, [In()] double Y, [In()] double Z);
        /// <summary>
        /// Stores the picked point normal
        /// </summary>
        /// <param name="x">The x coordinate of the normal vector.</param>
        /// <param name="y">The y coordinate of the normal vector.</param>
        /// <param name="z">The z coordinate of the normal vector.</param>
        [DispId(90)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWBSelection.SetPickedPointNormal([In()] double x, [In()] double y, [In()] double z);
        /// <summary>
        /// Retrieves the picked point normal
        /// </summary>
        /// <param name="x">The x coordinate of the normal vector.</param>
        /// <param name="y">The y coordinate of the normal vector.</param>
        /// <param name="z">The z coordinate of the normal vector.</param>
        [DispId(91)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWBSelection.GetPickedPointNormal(out double x, out double y, out double z);

        /// <summary>
        /// Stores the location of the picked point normal
        /// </summary>
        /// <param name="x">The x coordinate of the normal.</param>
        /// <param name="y">The Y coordinate of the normal.</param>
        /// <param name="z">The z coordinate of the normal.</param>
        [DispId(92)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWBSelection.SetPickedPointNormalLoc([In()] double x, [In()] double y, [In()] double z);
        /// <summary>
        /// Retrieves the location of the picked point normal
        /// </summary>
        /// <param name="x">The x coordinate of the normal.</param>
        /// <param name="y">The Y coordinate of the normal.</param>
        /// <param name="z">The z coordinate of the normal.</param>
        [DispId(93)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWBSelection.GetPickedPointNormalLoc(out double x, out double y, out double z);
        /// <summary>
        /// Gets the Mesh NElement affected nodes' information through an index value of selected mesh nodes.
        /// </summary>
        /// <param name="index">Returns the indexed selected topology for the selection list.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSSelect.MeshElementInfo_ get_SelectedMeshElements([In()] int index);

        /// <summary>
        /// The element id of all the mesh elements that are currently picked.
        /// </summary>
        public virtual extern AnsCoreObjects.IAnsDoubleColl ElementIdOfAllSelectedMeshElements
        {
            // Returns element IDs as doubles, one per picked element.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// index selects one picked element, and the result lists that element's node IDs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_NodeIdsOfSelectedElement([In()] int index);

        /// <summary>
        /// The element node count of all the mesh elements that are currently picked.
        /// </summary>
        public virtual extern AnsCoreObjects.IAnsDoubleColl ElementNodeCountOfAllSelectedMeshElements
        {
            // One node count per picked element, in the same order as
            // ElementIdOfAllSelectedMeshElements.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The element type of all the mesh elements that are currently picked.
        /// </summary>
        public virtual extern AnsCoreObjects.IAnsDoubleColl ElementTypeOfAllSelectedMeshElements
        {
            // One element type per picked element, in the same order as the ID list.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Forces the selection of a mesh element
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ForceSelectElement([In()] uint elementId, [In()] uint selFilter, [In()] uint uiBodyId, [In()] uint uiProtoId);

        /// <summary>
        /// Gets the element id of selected mesh element
        /// </summary>
        /// <param name="elementIndex">elementIndex</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_ElementIdOfOneSelectedMeshElement([In()] int elementIndex);

        /// <summary>
        /// Clears the selection without drawing. The caller must trigger a redraw if the view needs
        /// updating.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearSelectionWithoutDrawing();

        /// <summary>
        /// Turns the pick filtering on and off
        /// </summary>
        public virtual extern int PickFilterAuto
        {
            // Reads the pick-filter toggle as an int flag.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Writes the pick-filter toggle. Use 1 to turn it on and 0 to turn it off.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        // Finite Element Related Function calls

        /// <summary>
        /// Gets distance between two finite element mesh nodes
        /// </summary>
        /// <param name="currentUnits">The current length units that the app is measuring with. Leave at -1 for current. Note: No unit conversion currently done</param>
        /// <param name="partUnits">The part-assigned length units for the selected part. Leave at -1 for no transformation. Note: No unit conversion currently done</param>
        /// <param name="sigDigits">The number of significant digits to round to in the output. Leave at -1 for no rounding.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DistanceBetweenNodes([In()] int currentUnits, [In()] int partUnits, [In()] int sigDigits);

        /// <summary>
        /// Batch API function to select nodes.
        /// </summary>
        /// <param name="nNodes">number of nodes to select</param>
        /// <param name="pNodesData">A pointer to a collection of WBGFXMeshNodeData_ struct that contains the attribute information of nodes to select.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectNodesByDataCollection([In()] int nNodes, out Melmedex.Common.Interop.GfxStructs.WBGFXMeshNodeData_ pNodesData);

        /// <summary>
        /// Batch API function to select elements.
        /// </summary>
        /// <param name="nElems">number of elements to select</param>
        /// <param name="pElemsData">A pointer to a collection of WBGFXMeshElemData_ struct that contains the attribute information of elements to select.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectElemsByDataCollection([In()] int nElems, out Melmedex.Common.Interop.GfxStructs.WBGFXMeshElemData_ pElemsData);

        /// <summary>
        /// Measures the angle between two selected faces or two selected edges.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetAngleBetween2SelectedFaceOrEdges();

        /// <summary>
        /// Counts selections of the given finite-element type only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_SelectedCountMeshFE([In()] Melmedex.Common.Interop.GfxStructs.DSSelFEType feType);

        /// <summary>
        /// Gets the mesh element face selection information.
        /// </summary>
        /// <param name="index">Returns the indexed selected face info from the selection list.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSSelect.MeshElementFaceInfo_ get_SelectedMeshElementFaces([In()] int index);

        /// <summary>
        /// Element IDs for the given finite-element type, returned as doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_ElementIdOfAllSelectedMeshFE([In()] Melmedex.Common.Interop.GfxStructs.DSSelFEType feType);

        /// <summary>
        /// index selects an entry within the given finite-element type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_NodeIdsOfSelectedFE([In()] Melmedex.Common.Interop.GfxStructs.DSSelFEType feType, [In()] int index);

        /// <summary>
        /// Node counts for the given type, aligned with get_ElementIdOfAllSelectedMeshFE.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_ElementNodeCountOfAllSelectedMeshFE([In()] Melmedex.Common.Interop.GfxStructs.DSSelFEType feType);

        /// <summary>
        /// Element types for the given type, aligned with the ID list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl get_ElementTypeOfAllSelectedMeshFE([In()] Melmedex.Common.Interop.GfxStructs.DSSelFEType feType);
        /// <summary>
        /// The screen minimum and maximum arrays must each hold at least two doubles, as SizeConst
        /// says. They are In/Out, so the caller sees the values the native side writes into them.
        /// The picking filter chooses which kind of entity contributes to the box.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsBoundingBox GetSelectionBoundingBox([In()] DSGfxControl.PickingFilter pickEnum, [In()] [Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] scrnMins, [In()] [Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] scrnMax);

        /// <summary>
        /// Batch API function to select elements.
        /// </summary>
        /// <param name="nElems">Number of elements to select</param>
        /// <param name="pElemsData">A pointer to a collection of WBGFXMeshElemFaceData_ struct that contains the attribute information of face elements to select.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectElemFacesByDataCollection([In()] int nElems, out Melmedex.Common.Interop.GfxStructs.WBGFXMeshElemFaceData_ pElemsData);

        /// <summary>
        /// Forces the mesh element face selection
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ForceSelectElementFace([In()] uint elementId, [In()] uint faceIdx, [In()] uint selFilter, [In()] uint uiBodyId, [In()] uint uiProtoId);

        /// <summary>
        /// The two IntPtr arguments are passed through without any marshalling. The caller must
        /// supply unmanaged buffers large enough for the count returned in num, and must free them
        /// afterwards. The marshaller neither sizes nor releases them.
        /// GetSelectedElementFaceDataAsColl returns the same data as a collection, with no buffer
        /// handling needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern void GetSelectedElementFaceData(out int num, [Out()] IntPtr elementFaceIds, [Out()] IntPtr elementFaceIndices);
        /// <summary>
        /// Event for when the selection changes
        /// </summary>
        public virtual extern AnsCoreObjects.IAnsDelegate OnFESelectionChanged
        {
            // A separate delegate for finite-element selection changes.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Uses adjacentAngle as the flood limit, starting from the click point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void floodSelectByMouseClick([In()] double adjacentAngle);

        /// <summary>
        /// Reverses the last floodSelectByMouseClick.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void undoFloodSelectByMouseClick();

        /// <summary>
        /// Gets the problematic score locations
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl GetProblematicLocations();

        /// <summary>
        /// Gets the error point's bounding box
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsBoundingBox GetErrorPointBoundingBox([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] scrnMins, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] scrnMax);

        /// <summary>
        /// index selects an entry among the selected mesh faces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_SelectedMeshFaceRegionIds([In()] int index);

        /// <summary>
        /// index selects an entry among the selected mesh edges.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_SelectedMeshEdgeRegionIds([In()] int index);

        /// <summary>
        /// Adds a single face region ID per call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddMeshFaceRegionIds([In()] int pInfo);

        /// <summary>
        /// Adds a single edge region ID per call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddMeshEdgeRegionIds([In()] int pInfo);

        // Imprint Preview APT Calls
        /// <summary>
        /// Gets the Imprint Selected Count
        /// </summary>
        public virtual extern uint SelectedCountIMEntities
        {
            // Reads the imprint entity count, which callers can also overwrite through the setter.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Sets the imprint entity count.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The type code of the selected imprint entities, held as an unsigned value.
        /// </summary>
        public virtual extern uint SelectedIMEntitiesType
        {
            // Reads the stored imprint entity type.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Writes the stored imprint entity type.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Set-only and marshalled as IUnknown, so the value cannot be read back through this
        /// wrapper.
        /// </summary>
        public virtual extern object AssemblyMeshPtr
        {
            // The assigned object must expose IUnknown.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// A function that allows the user to "set" a list of IDs to the selection manager and calls FireSelectionChanged
        /// rather than PickOperation.
        /// </summary>
        /// <param name="pFullTopoList">the full topo and part list to clear and force into the data collection.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ForceSelect2([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pFullTopoList);

        /// <summary>
        /// A shared int array of part IDs. SelectedIMEntitiesPartListJS returns the same data as a
        /// collection for script callers.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray SelectedIMEntitiesPartList
        {
            // Returns the shared array interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // Replaces the shared array instance that the native side holds.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Collection form of SelectedIMEntitiesPartList for script callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsIntColl SelectedIMEntitiesPartListJS();

        /// <summary>
        /// A shared int array of zonelet IDs. The JS method returns it as a collection.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray SelectedIMEntitiesZoneletList
        {
            // Returns the shared zonelet array.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // Replaces the shared zonelet array.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Collection form of SelectedIMEntitiesZoneletList.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsIntColl SelectedIMEntitiesZoneletListJS();

        /// <summary>
        /// A shared double array of zonelet dimensions in raw form. The JS method converts units.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray SelectedIMEntitiesZoneletDimensionList
        {
            // Returns the shared dimension array.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // Replaces the shared dimension array.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Converts from cadUnits to userUnits for the given entity type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsDoubleColl SelectedIMEntitiesZoneletDimensionListJS([In()] int cadUnits, [In()] int userUnits, [In()] uint entityType);

        /// <summary>
        /// Gets the Mesh NElement affected Edges' information through an index value of selected mesh Edges.
        /// </summary>
        /// <param name="index">Returns the indexed selected topology for the selection list.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSSelect.MeshElementEdgeInfo_ get_SelectedMeshElementEdges([In()] int index);

        /// <summary>
        /// The string form of the zonelet dimension. sigUnits sets the rounding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetZoneletDimensionString([In()] int cadUnits, [In()] int userUnits, [In()] uint entityType, [In()] int sigUnits);

        /// <summary>
        /// Gets the ElementIds, ElementFaceIndices and SelectedCount as a UINT collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsUINTColl GetSelectedElementFaceDataAsColl();

        /// <summary>
        /// Returns the count through an out parameter instead of a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectCount(out int pCount);

        /// <summary>
        /// The caller supplies the list object, and the native side fills it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSelectList([In()] [MarshalAs(UnmanagedType.IUnknown)] object pList);

        /// <summary>
        /// Clears the select set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearSelectSet();

        /// <summary>
        /// Passed by reference, so the caller's variable receives the first selected topology ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFirstSelectedTopoId(ref uint pVal);

        /// <summary>
        /// The caller supplies the list, and the native side adds the selected node IDs to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSelectedNodeIdList([In()] [MarshalAs(UnmanagedType.IUnknown)] object pList);

        /// <summary>
        /// The topology ID comes before the part ID here, which is the reverse of most other calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLastTarget(out uint pTopoId, out uint pPartId);
        /// <summary>
        /// Returns whether the body was removed from the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveBodyFromSelectedBodiesList([In()] uint partId, [In()] uint topoId);
        /// <summary>
        /// Adds the body identified by part ID and topology ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddBodyToSelectedBodiesList([In()] uint partId, [In()] uint topoId);

        /// <summary>
        /// The caller supplies the list, which receives the node IDs of the selected element faces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSelectedElementFaceNodeIdList([In()] [MarshalAs(UnmanagedType.IUnknown)] object pList);

        /// <summary>
        /// The caller supplies the list, which receives the node IDs of the selected elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSelectedElementsNodeIdList([In()] [MarshalAs(UnmanagedType.IUnknown)] object pList);
    }

}
