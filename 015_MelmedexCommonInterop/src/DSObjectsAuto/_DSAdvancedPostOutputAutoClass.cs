/*
 * Binds a COM class to .NET with no managed logic: every member is an InternalCall extern, so the
 * runtime dispatches each access to the COM object through IDSAdvancedPostOutputAuto, created by
 * this Guid when the class is instantiated with new. The members fall into groups: identity and
 * tree links (Name, ID, Class, Parent, Children, State), parameters, comments and images returned
 * as IDispatch objects, HTML content and its generation, a tag list reached by index or by value,
 * and image-plane display settings. Each DispId binds a member to its dispatch number, and
 * MarshalAs chooses VARIANT, BSTR or IDispatch for each value that crosses.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    [ComImport, Guid("d86616d2-7343-4913-b41d-1e75888f27ab")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSAdvancedPostOutputAutoClass : IDSAdvancedPostOutputAuto
    {
        /// <summary>
        /// Name is the only identity member with a setter; ID, Class, Parent, Children and State
        /// are read-only.
        /// </summary>
        [DispId(0x00000001)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x00000001)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000001)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x00000002)]
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000002)]
            get;
        }

        [DispId(0x00000003)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000003)]
            get;
        }

        /// <summary>
        /// Parent and Children return IDispatch objects typed as object, so navigating the tree
        /// needs late binding or a cast.
        /// </summary>
        [DispId(0x00000004)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(0x00000004)]
            get;
        }

        [DispId(0x00000005)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(0x00000005)]
            get;
        }

        [DispId(0x00000006)]
        public virtual extern object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(0x00000006)]
            get;
        }

        /// <summary>
        /// State is returned as the eObjectState enum, which crosses as its underlying integer
        /// value.
        /// </summary>
        [DispId(0x00000007)]
        public virtual extern eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000007)]
            get;
        }

        /// <summary>
        /// AddComment takes no input and returns an IDispatch object typed as object; Comments
        /// below returns another IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x00000032)]
        public virtual extern object AddComment();

        [DispId(0x00000033)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(0x00000033)]
            get;
        }

        /// <summary>
        /// SourceType crosses as a VARIANT in both directions, so a boxed value of any type the COM
        /// object accepts can be assigned.
        /// </summary>
        [DispId(0x0000000C)]
        public virtual extern object SourceType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(0x0000000C)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0000000C)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// HTML and ImagePath are BSTR strings both ways; a null managed string is passed as a null
        /// BSTR.
        /// </summary>
        [DispId(0x0000000D)]
        public virtual extern string HTML
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x0000000D)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0000000D)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x0000000E)]
        public virtual extern string ImagePath
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x0000000E)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0000000E)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// GenerateHTML takes a file path as a BSTR and returns an IDispatch object rather than a
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x0000000F)]
        public virtual extern object GenerateHTML([In][MarshalAs(UnmanagedType.BStr)] string bsFile);

        /// <summary>
        /// ParameterSet is read-only and returns an IDispatch, separate from Parameters, which has
        /// its own DispId.
        /// </summary>
        [DispId(0x00000008)]
        public virtual extern object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(0x00000008)]
            get;
        }

        [DispId(0x00000034)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(0x00000034)]
            get;
        }

        /// <summary>
        /// AddImage, like AddComment, takes no input and returns an IDispatch object typed as
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x00000035)]
        public virtual extern object AddImage();

        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716, so together they form one indexed property on
        /// the COM side: a read and a write of the tag at a given index. The index is unsigned, so
        /// it cannot be negative, and no check against TagCount is made here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x00002716)]
        public virtual extern string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x00002716)]
        public virtual extern void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse identify a tag by its string value rather than by
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x00002713)]
        public virtual extern void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x00002714)]
        public virtual extern void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The bool return has no MarshalAs, so it uses the default COM interop bool marshalling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x00002715)]
        public virtual extern bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(0x00002712)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00002712)]
            get;
        }

        /// <summary>
        /// RefreshImageFromFile takes no arguments and returns nothing; a failing HRESULT surfaces
        /// as an exception thrown by the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x00000043)]
        public virtual extern void RefreshImageFromFile();

        /// <summary>
        /// TextureFilePath has only a getter, so it cannot be set from .NET through this class.
        /// </summary>
        [DispId(0x00000037)]
        public virtual extern string TextureFilePath
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0x00000037)]
            get;
        }

        /// <summary>
        /// ImagePlaneCoordSystemSelection is an unsigned number passed through unchanged in both
        /// directions.
        /// </summary>
        [DispId(0x00000036)]
        public virtual extern uint ImagePlaneCoordSystemSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000036)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000036)]
            [param: In]
            set;
        }

        [DispId(0x00000038)]
        public virtual extern bool ImagePlaneFlipHorizontally
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000038)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000038)]
            [param: In]
            set;
        }

        [DispId(0x00000039)]
        public virtual extern bool ImagePlaneFlipVertically
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000039)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000039)]
            [param: In]
            set;
        }

        /// <summary>
        /// ImagePlaneHeight and ImagePlaneWidth are settable doubles, while ImagePlanePixelWidth
        /// and ImagePlanePixelHeight below are read-only ints. The plane size can therefore be set,
        /// but the pixel size can only be read.
        /// </summary>
        [DispId(0x0000003A)]
        public virtual extern double ImagePlaneHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0000003A)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0000003A)]
            [param: In]
            set;
        }

        [DispId(0x0000003B)]
        public virtual extern double ImagePlaneWidth
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0000003B)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0000003B)]
            [param: In]
            set;
        }

        [DispId(0x0000003C)]
        public virtual extern bool ShowImagePlaneCSYS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0000003C)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0000003C)]
            [param: In]
            set;
        }

        [DispId(0x0000003E)]
        public virtual extern bool ShowImagePlaneAlways
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0000003E)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x0000003E)]
            [param: In]
            set;
        }

        /// <summary>
        /// ImagePlaneTranslucencyPercentage is a signed int with no range enforced here, so values
        /// below 0 or above 100 are passed through unchanged.
        /// </summary>
        [DispId(0x00000040)]
        public virtual extern int ImagePlaneTranslucencyPercentage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000040)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000040)]
            [param: In]
            set;
        }

        [DispId(0x00000041)]
        public virtual extern int ImagePlanePixelWidth
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000041)]
            get;
        }

        [DispId(0x00000042)]
        public virtual extern int ImagePlanePixelHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0x00000042)]
            get;
        }
    }
}
