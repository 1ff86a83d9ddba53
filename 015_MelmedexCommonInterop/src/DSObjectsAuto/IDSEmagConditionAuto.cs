using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The Electromagnetic Condition object
    /// </summary>
    [ComImport]
    [Guid("20E25562-F1E0-47B3-9423-6D592452DDEA")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSEmagConditionAuto
    {
        /// <summary>
        /// Access the name of the object
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Access the ID of the object
        /// </summary>
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        
        /// <summary>
        /// Access the class of the object
        /// </summary>
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        
        /// <summary>
        /// Access the parent of the object
        /// </summary>
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Access the children of the object
        /// </summary>
        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Access the state of the object
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        
        /// <summary>
        /// Access the emag condition type attribute of the object
        /// </summary>
        [DispId(10)]
        Melmedex.Common.Interop.DSObjectTypes.DSEmagConditionType EmagConditionType { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }
        
        /// <summary>
        /// Access the uniform heat attribute of the object
        /// </summary>
        [DispId(11)]
        double UniformHeat { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; }
        
        /// <summary>
        /// Access the emag environment attribute of the object
        /// </summary>
        [DispId(12)]
        uint EmagEnvironment { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [param: In] set; }
        
        /// <summary>
        /// Access the emag environment time attribute of the object
        /// </summary>
        [DispId(13)]
        double EmagEnvironmentTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }
        
        /// <summary>
        /// Access the suppressed attribute of the object
        /// </summary>
        [DispId(20)]
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [param: In] set; }
        
        /// <summary>
        /// Access the comments of the object
        /// </summary>
        [DispId(21)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Access the figures of the object
        /// </summary>
        [DispId(22)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Access the number of sequence entries for the attribute.
        /// </summary>
        [DispId(30)]
        uint NumSequenceEntries { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; }
        
        /// <summary>
        /// Access the parameter set of the object
        /// </summary>
        [DispId(8)]
        object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Increment the array by one and add a new value at the end.
        /// </summary>
        /// <param name="newVal">New value</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        void AddSequenceEntry([In] int newVal);
        
        /// <summary>
        /// Add a comment to this document
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        
        /// <summary>
        /// Add a figure node to this drawer
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        
        /// <summary>
        /// Access the images of the object
        /// </summary>
        [DispId(23)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Add an image to this object
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// Indexed access to the attribute unit type by dispid.
        /// </summary>
        /// <param name="dispid">The dispid of the attribute to get the type of.</param>
        /// <returns>Returns the unit type by the dispid.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        int get_UnitTypeByDispid([In] int dispid);
        
        /// <summary>
        /// Indexed access to the attribute unit string by dispid
        /// </summary>
        /// <param name="dispid">The dispid of the attribute to get the string of.</param>
        /// <returns>Returns the attribute unit as a string by the dispid.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In] int dispid);
        
        /// <summary>
        /// Returns the ECData attribute of the Electromagnetic Condition.
        /// </summary>
        [DispId(54)]
        object EmagConditionData { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Decrement the array by one.  Entry at the specified index will be removed.
        /// </summary>
        /// <param name="newVal">Index to remove value at</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        void DeleteSequenceEntry([In] int newVal);
        
        /// <summary>
        /// Indexed access to the emag condition type attribute of the Electromagnetic Condition.
        /// </summary>
        /// <param name="iIndexVal">Attribute index</param>
        /// <returns>Returns the property.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        Melmedex.Common.Interop.DSObjectTypes.DSEmagConditionType get_EmagConditionTypeByIndex([In] int iIndexVal);
        
        /// <summary>
        /// Indexed access to the emag condition type attribute of the Electromagnetic Condition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        void set_EmagConditionTypeByIndex([In] int iIndexVal, [In] Melmedex.Common.Interop.DSObjectTypes.DSEmagConditionType newVal);
        
        /// <summary>
        /// Indexed access to the uniform heat attribute of the Electromagnetic Condition.
        /// </summary>
        /// <param name="iIndexVal">Attribute index</param>
        /// <returns>Returns the property.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        double get_UniformHeatByIndex([In] int iIndexVal);
        
        /// <summary>
        /// Indexed access to the uniform heat attribute of the Electromagnetic Condition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        void set_UniformHeatByIndex([In] int iIndexVal, [In] double newVal);
        
        /// <summary>
        /// Indexed access to the emag environment attribute of the Electromagnetic Condition.
        /// </summary>
        /// <param name="iIndexVal">Attribute index</param>
        /// <returns>Returns the property.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        uint get_EmagEnvironmentByIndex([In] int iIndexVal);
        
        /// <summary>
        /// Indexed access to the emag environment attribute of the Electromagnetic Condition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        void set_EmagEnvironmentByIndex([In] int iIndexVal, [In] uint newVal);
        
        /// <summary>
        /// Indexed access to the emag environment time attribute of the Electromagnetic Condition.
        /// </summary>
        /// <param name="iIndexVal">Attribute index</param>
        /// <returns>Returns the property.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        double get_EmagEnvironmentTimeByIndex([In] int iIndexVal);
        
        /// <summary>
        /// Indexed access to the emag environment time attribute of the Electromagnetic Condition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        void set_EmagEnvironmentTimeByIndex([In] int iIndexVal, [In] double newVal);
        
        /// <summary>
        /// Indexed access to the attribute string by dispid
        /// </summary>
        /// <param name="dispid">The dispid of the attribute to get the string of.</param>
        /// <returns>Returns the attribute name as a string by the dispid.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        
        /// <summary>
        /// Used to get a Tag by its index.
        /// </summary>
        /// <param name="index">Index of the tag to get</param>
        /// <returns>The name of the tag</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        
        /// <summary>
        /// Used to set a Tag by its index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Adds a new Tag.
        /// </summary>
        /// <param name="newVal">The name of the tag.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Used to remove a Tag.
        /// </summary>
        /// <param name="tagToRemove">The name of the tag to remove.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// Indicates whether a tag is already in use.
        /// </summary>
        /// <param name="tagToCheck">The tag to check</param>
        /// <returns>True if the tag is already in use, false if not.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// Returns the number of tags
        /// </summary>
        [DispId(10002)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(10002)] get; }
    }
}
