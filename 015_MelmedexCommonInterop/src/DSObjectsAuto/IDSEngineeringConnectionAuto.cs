using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Access the Engineering Connection container 
    /// </summary>
    [ComImport]
    [Guid("EADED8D4-7079-49A1-8790-094E9D9CE37E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSEngineeringConnectionAuto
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
        /// Access the GeometryDefineBy attribute of the object
        /// </summary>
        [DispId(10)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }
        
        /// <summary>
        /// Access the GeometrySelection attribute of the object
        /// </summary>
        [DispId(11)]
        object GeometrySelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        
        /// <summary>
        /// Add a comment to this document
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        
        /// <summary>
        /// Add a figure node to this drawer
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        
        /// <summary>
        /// Access the comments of the object
        /// </summary>
        [DispId(24)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Access the figures of the object
        /// </summary>
        [DispId(25)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Access the images of the object
        /// </summary>
        [DispId(26)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// Add an image to this object
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        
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
        
        /// <summary>
        /// Generate Connection Group
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void GenerateConnection();
        
        /// <summary>
        /// Access the ScaffoldConstantSize attribute of the object
        /// </summary>
        [DispId(29)]
        double ScaffoldConstantSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(29)] [param: In] set; }
        
        /// <summary>
        /// Access the ScaffoldAbsoluteDistanceTol attribute of the object
        /// </summary>
        [DispId(30)]
        double ScaffoldAbsoluteDistanceTol { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [param: In] set; }
        
        /// <summary>
        /// Access the ScaffoldRelativeDistanceTol attribute of the object
        /// </summary>
        [DispId(31)]
        double ScaffoldRelativeDistanceTol { [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] [param: In] set; }
        
        /// <summary>
        /// Access the ScaffoldWingRelativeTol attribute of the object
        /// </summary>
        [DispId(32)]
        double ScaffoldWingRelativeTol { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] [param: In] set; }
    }
}
