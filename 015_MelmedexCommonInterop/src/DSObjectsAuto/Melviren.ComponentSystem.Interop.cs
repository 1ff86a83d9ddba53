using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// Declaration order must match the native dual interface's vtable, because early-bound calls
	/// go by slot rather than DispId. Do not reorder, insert or remove members; append only if the
	/// native side appends too.
	/// </summary>
	[ComImport()]
	[Guid("c0a6c4f8-00da-414d-b6e8-2337ab0b7e05")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSScriptDefinedResultAuto
	{
		// Methods:

		/// <summary>
		/// Adds an image to this object.
		/// </summary>
		/// <returns>An image object</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(206)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();
		
		/// <summary>
		/// Adds a new comment to this object.
		/// </summary>
		/// <returns>The comment object that was created</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(204)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();
		
		/// <summary>
		/// Adds a new figure object to this result object. 
		/// </summary>
		/// <returns>The new figure object</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(205)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();
		
		// Properties:
		
		/// <summary>
		/// Name of this object's instance.
		/// </summary>
		[DispId(1)]
		string Name {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set;}
		
		/// <summary>
		/// DispIds 1 to 5 and 7 are the same on all three interfaces. Late-bound scripts can read
		/// Name, ID, Class, Parent, Children and State without knowing the concrete type, so keep
		/// these ids aligned.
		/// </summary>
		[DispId(2)]
		int ID {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		
		/// <summary>
		/// This is read-only. The value is an int class id and is not one of the DSObjectTypes
		/// enums.
		/// </summary>
		[DispId(3)]
		int Class {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		
		/// <summary>
		/// Returns the Parent object of this object.
		/// </summary>
		[DispId(4)]
		object Parent {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;}
		
		/// <summary>
		/// Gets the collection of child objects associated with this instance.
		/// </summary>
		[DispId(5)]
		object Children {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;}
		
		/// <summary>
		/// This is read-only. Its DispId 7 matches the folder and pin, and 6 is not used here.
		/// </summary>
		[DispId(7)]
		DSObjectTypes.eObjectState State {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		
		/// <summary>
		/// Retrieves the Images object.
		/// </summary>
		/// <value>The Images object</value>
		[DispId(201)]
		object Images {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;}
		
		/// <summary>
		/// Gets the collection of comments.
		/// </summary>
		/// <value>The comments collection</value>
		[DispId(202)]
		object Comments {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;}
		
		/// <summary>
		/// Gets the collection of figures to be shown on this object.
		/// </summary>
		/// <value>The figures collection</value>
		[DispId(203)]
		object Figures {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;}
		
		/// <param name="piProgress">Progress indicator</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(213)]
		void Evaluate([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
		
		/// <summary>
		/// This is readable and writable. The folder uses DispId 19 and the pin 11 for the same
		/// meaning, so late-bound callers cannot share one id across types.
		/// </summary>
		[DispId(214)]
		bool Suppressed {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In]  set;}
		
		/// <summary>
		/// This is read-only. Evaluate and retrieveWithoutEvaluate are the members in this
		/// interface that can change it from the caller's side.
		/// </summary>
		[DispId(217)]
		bool IsSolved {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		
		/// <summary>
		/// There is no DispId, so this is reached only through its vtable slot, and its position
		/// after IsSolved must be kept. Unlike Evaluate, it takes no progress indicator.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void retrieveWithoutEvaluate();
		
		/// <summary>
		/// Gets or sets the free text field of the result object.
		/// </summary>
		/// <value>Free text</value>
		[DispId(200)]
		string Text {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In]  set;}
		
		[DispId(207)]
		DSObjectTypes.DSGeometryDefineByType GeometryDefineBy {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In]  set;}
		
		/// <summary>
		/// This is write-only, so the current selection cannot be read back through this interface.
		/// Callers must keep their own reference if they need it later.
		/// </summary>
		[DispId(209)]
		object GeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.IDispatch), In]  set;}
		
		/// <summary>
		/// As a uint, it cannot carry a negative value. Passing one from a signed source wraps to a
		/// large positive number rather than failing in .NET.
		/// </summary>
		[DispId(208)]
		uint ComponentSelection {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In]  set;}
		
		[DispId(210)]
		DSObjectTypes.DSSetDriverStyle SetDriver {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In]  set;}
		
		/// <summary>
		/// This is a double, so NaN and infinities cross the boundary unchanged. Any range check
		/// happens on the native side.
		/// </summary>
		[DispId(211)]
		double DisplayTime {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In]  set;}
		
		/// <summary>
		/// This is also a uint, so the same wrap-around applies to negative inputs.
		/// </summary>
		[DispId(212)]
		uint SetNumber {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In]  set;}
		
		/// <summary>
		/// Retrieves the evaluation text for this object.
		/// </summary>
		/// <value>Evaluation text</value>
		[DispId(215)]
		string EvaluationText {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;}
		
		/// <summary>
		/// This is a signed int, unlike the uint selection and set fields beside it.
		/// </summary>
		[DispId(216)]
		int WorkflowId {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In]  set;}
	}

	/// <summary>
	/// This uses the same dual-interface layout rule as the result interface. Here the add methods
	/// and collections use DispIds 11 to 19, while on the result they use the 200 range.
	/// </summary>
	[ComImport()]
	[Guid("b8c3720c-f5ef-451d-b9e4-4b858a19260a")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSScriptResultFolderAuto
	{
		// Methods:
		
		/// <summary>
		/// Adds an image to this object.
		/// </summary>
		/// <returns>An image object</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();
		
		/// <summary>
		/// Adds a new comment to this object.
		/// </summary>
		/// <returns>The comment object that was created</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();
		
		/// <summary>
		/// Adds a new figure object to this result object. 
		/// </summary>
		/// <returns>The new figure object</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();
		
		/// <summary>
		/// Creates a new calculation object that is a child to this folder.
		/// </summary>
		/// <returns>A new calculation object</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddScriptDefinedResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
		
		/// <param name="piProgress">Progress indicator</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		void CalculateScriptableResults([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

		// Properties:
		
		/// <summary>
		/// Name of this object's instance.
		/// </summary>
		[DispId(1)]
		string Name {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set;}
		
		/// <summary>
		/// This is read-only and shares DispId 2 with the other interfaces here.
		/// </summary>
		[DispId(2)]
		int ID {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		
		/// <summary>
		/// This is read-only, with an int class id as on the result interface.
		/// </summary>
		[DispId(3)]
		int Class {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		
		/// <summary>
		/// Returns the Parent object of this object.
		/// </summary>
		[DispId(4)]
		object Parent {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;}
		
		/// <summary>
		/// Gets the collection of child objects associated with this instance.
		/// </summary>
		[DispId(5)]
		object Children {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;}
		
		/// <summary>
		/// DispId 7 follows the shared numbering, so the folder's own members start at 11.
		/// </summary>
		[DispId(7)]
		DSObjectTypes.eObjectState State {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		
		/// <summary>
		/// Retrieves the Images object.
		/// </summary>
		/// <value>The Images object</value>
		[DispId(11)]
		object Images {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;}
		
		/// <summary>
		/// Gets the collection of comments.
		/// </summary>
		/// <value>The comments collection</value>
		[DispId(12)]
		object Comments {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;}
		
		/// <summary>
		/// Gets the collection of figures to be shown on this object.
		/// </summary>
		/// <value>The figures collection</value>
		[DispId(13)]
		object Figures {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;}
		
		/// <summary>
		/// This uses DispId 19, the highest id in this interface, and comes after Figures.
		/// </summary>
		[DispId(19)]
		bool Suppressed {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
	}
	
	[ComImport()]
	[Guid("b4458646-469c-482e-bd14-8ba0a92aad08")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSSimplorerPinAuto
	{
		// Methods:
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool get_CanAddId([In] int lDSId);
		
		/// <summary>
		/// Retrieve the specified tag
		/// </summary>
		/// <param name="index">Tag index</param>
		/// <returns>String stored in the tag</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Tag([In] uint index);
		
		/// <summary>
		/// Set the specified tag
		/// </summary>
		/// <param name="index">Tag index</param>
		/// <param name="newVal">String stored in the tag</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		void set_Tag([In] uint index, [MarshalAs(UnmanagedType.BStr), In] string newVal);
		
		/// <summary>
		/// Add a tag
		/// </summary>
		/// <param name="newVal">Tag to add</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10003)]
		void AddTag([MarshalAs(UnmanagedType.BStr), In] string newVal);
		
		/// <summary>
		/// Remove the specified tag
		/// </summary>
		/// <param name="tagToRemove">Tag to remove</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10004)]
		void RemoveTag([MarshalAs(UnmanagedType.BStr), In] string tagToRemove);
		
		/// <summary>
		/// Whether the specified tag is in use
		/// </summary>
		/// <param name="tagToCheck">Tag to search</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10005)]
		bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);

		// Properties:
		
		/// <summary>
		/// Name of this object's instance.
		/// </summary>
		/// <value>Name of the instance</value>
		[DispId(1)]
		string Name {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set;}
		
		/// <summary>
		/// This is read-only and has a signed int, the same type as lDSId in get_CanAddId.
		/// </summary>
		[DispId(2)]
		int ID {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		
		/// <summary>
		/// Returns the <c>ClassId</c> of this data object.
		/// </summary>
		[DispId(3)]
		int Class {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		
		/// <summary>
		/// Returns the Parent object of this component.
		/// </summary>
		/// <value>The parent object.</value>
		[DispId(4)]
		object Parent {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;}
		
		/// <summary>
		/// Gets the collection of child objects associated with this instance.
		/// </summary>
		/// <value>The children collection</value>
		[DispId(5)]
		object Children {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;}
		
		/// <summary>
		/// Gets the parameters associated with this object.
		/// </summary>
		/// <value>Parameters collection</value>
		[DispId(6)]
		object Parameters {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;}
		
		/// <summary>
		/// Gets the collection of parameter values.
		/// </summary>
		/// <value>Parameter Set</value>
		[DispId(8)]
		object ParameterSet {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get;}
		
		/// <summary>
		/// Returns the state information associated with this object.
		/// </summary>
		[DispId(7)]
		DSObjectTypes.eObjectState State {[MethodImpl(MethodImplOptions.InternalCall)] get;}
		
		/// <summary>
		/// Gets or sets the joint type.
		/// </summary>
		/// <value>The joint type</value>
		[DispId(10)]
		DSObjectTypes.DSJointType JointType {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		
		/// <summary>
		/// Gets or sets whether this Pin is suppressed.
		/// </summary>
		[DispId(11)]
		bool Suppressed {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		
		/// <summary>
		/// Gets or sets the scope of this Pin.
		/// </summary>
		[DispId(12)]
		uint Scope {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		
		/// <summary>
		/// Gets the name of the joint.
		/// </summary>
		/// <value>The name of the joint</value>
		[DispId(13)]
		string JointName {[MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get;}
		
		/// <summary>
		/// Gets or sets the pin behavior.
		/// </summary>
		/// <value>The pin behavior</value>
		[DispId(14)]
		DSObjectTypes.DSSimplorerPinBehavior PinBehavior {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		
		/// <summary>
		/// This is a bool, so only two directions can be expressed. Which value means input is
		/// defined natively.
		/// </summary>
		[DispId(15)]
		bool PinInputOrOutput {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		
		/// <summary>
		/// Gets or sets the degrees of freedom (DOF).
		/// </summary>
		/// <value>Degrees of Freedom</value>
		[DispId(16)]
		DSObjectTypes.DSKinematicDOF DOF {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		
		/// <summary>
		/// Gets or sets the location method.
		/// </summary>
		/// <value>The object's location definition method</value>
		[DispId(17)]
		DSObjectTypes.DSLocationDefinitionMethod LocationMethod {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		
		/// <summary>
		/// This is write-only, as on the script-defined result, so no getter exists to read the
		/// selection back.
		/// </summary>
		[DispId(18)]
		object GeometrySelection {[MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set;}
		
		/// <summary>
		/// This is a uint and, unlike GeometrySelection, it can be read back.
		/// </summary>
		[DispId(19)]
		uint RemotePointSelection {[MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		/// <summary>
		/// This is read-only and sits in the 10000 tag range with AddTag, RemoveTag, get_IsTagInUse
		/// and Tag. Keep new tag members in that range.
		/// </summary>
		[DispId(10002)]
		uint TagCount {[MethodImpl(MethodImplOptions.InternalCall)] get;}
	}
}
