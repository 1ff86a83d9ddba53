/*
 * Declares managed views of three COM interfaces whose implementations live outside this code, so
 * each call here goes through the runtime's COM marshaling. The interfaces are linked only through
 * their signatures: the collection hands out, accepts and creates objects typed by the first
 * interface. Both the first interface and the collection expose parameterless Save/Resume
 * alongside stream-based Save2/Resume2. The second interface is dual, so it can be reached through
 * IDispatch by DispId as well as through its vtable.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace Melmedex.Common.Interop.VelmeLia
{
    /// <summary>
    /// Because this interface is IUnknown-based, each method maps to a vtable slot by declaration
    /// order, so inserting, removing or reordering members would make calls land on the wrong
    /// native method.
    /// </summary>
    [ComImport, Guid("29ac5d6f-7523-47d8-a6b1-e396f30807da"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsInformation
    {
        /// <summary>
        /// BStr marshaling converts between managed strings and BSTRs for the call, so the native
        /// side never sees a managed string.
        /// </summary>
        void PutID([In, MarshalAs(UnmanagedType.BStr)] string ID);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetID();
        void PutSecondaryID([In, MarshalAs(UnmanagedType.BStr)] string ID);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSecondaryID();
        void PutSeverity([In]int severity);
        int GetSeverity();
        void PutLineNumber([In]int lineNumber);
        int GetLineNumber();
        void PutFileName([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();
        void PutPartId([In]int partId);
        int GetPartId();
        /// <summary>
        /// Only a pointer to one uint crosses the boundary, so callers pass a reference to the
        /// first element of contiguous storage holding at least iNumTopos values.
        /// </summary>
        void PutTopoIds([In]int iNumTopos, [In] ref uint pulTopos);
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetTopoIds(out int plNumTopos, [Out] IntPtr pplulTopos);
        /// <summary>
        /// Here the pointer comes before the count, the reverse of PutTopoIds, so argument order
        /// must be kept when calling.
        /// </summary>
        void PutCoordinates([In] ref double pCoords, [In] int numPoints);
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetCoordinates([Out] IntPtr pCoords, out int numPoints);
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Save();
        [EditorBrowsable(EditorBrowsableState.Never)]
        void Resume();
        void Copy([In, MarshalAs(UnmanagedType.Interface)] IAnsInformation piSource);
        UInt32 CalculateMemoryUsage();
        /// <summary>
        /// The flag is an integer here, while the dual interface exposes the same setting as a bool
        /// property.
        /// </summary>
        void SetLocalizedFlag([In]int bLocalized);
        int GetLocalizedFlag();
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetShallowID([Out] IntPtr ppID);
        void AddTopoId([In]uint ulTopoId);
        void Save2([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream piStream);
        void Resume2([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream piStream);
        _DrawType GetDrawType();
        void PutDrawType([In]_DrawType type);
        void PutObjectId([In]UInt32 objectId);
        UInt32 GetObjectId();
        void PutSecondaryObjectId([In]UInt32 objectId);
        UInt32 GetSecondaryObjectId();
        void PutUseRefIdsFlag([In]int bUseRefIds);
        int GetUseRefIdsFlag();
    }

    /// <summary>
    /// Members are bound by vtable order for early binding and by DispId for late binding, so both
    /// must stay unchanged; each property's getter and setter share the property's DispId.
    /// </summary>
    [ComImport, Guid("bc378cb2-a648-449f-a534-189862e6ac87"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsInformationAuto
    {
        [DispId(1)]
        string ID
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
        }

        [DispId(2)]
        int Severity
        {
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int LineNumber
        {
            [DispId(3)]
            get;
        }

        [DispId(4)]
        string FileName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        int PartId
        {
            [DispId(5)]
            get;
            [DispId(5)]
            [param: In]
            set;
        }

        [DispId(6)]
        int NumTopoIds
        {
            [DispId(6)]
            get;
        }

        [DispId(7)]
        UInt32 GetTopoIdByIndex([In] int lIndex);

        [DispId(8)]
        bool LocalizedFlag
        {
            [DispId(8)]
            get;
            [DispId(8)]
            [param: In]
            set;
        }

        [DispId(9)]
        void AddTopoId2([In] UInt32 topoId);

        /// <summary>
        /// Coordinates arrive as a collection object instead of the raw pointer and count that
        /// PutCoordinates takes.
        /// </summary>
        [DispId(10)]
        void PutCoordinates2([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl iAnsDblColl);

        /// <summary>
        /// The draw type is passed as a plain int here rather than the _DrawType enum.
        /// </summary>
        [DispId(11)]
        void PutDrawType2([In] int drawType);

        [DispId(12)]
        bool UseRefIdsFlag
        {
            [DispId(12)]
            get;
            [DispId(12)]
            [param: In]
            set;
        }
    }

    [ComImport, Guid("e632f7e1-ffbf-4a46-b584-574f3c2c309a"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsInformationCollection
    {
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            get;
        }

        /// <summary>
        /// Exposed as a method rather than an indexer, so callers invoke get_Item directly with the
        /// position.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsInformation get_Item([In] int lNum);

        [DispId(3)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IAnsInformation piMesh);

        [DispId(4)]
        void Remove([In] int lNum);

        [DispId(5)]
        void Clear();

        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsInformation Create();

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(7)]
        void Save();

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(8)]
        void Resume();

        [DispId(9)]
        void Copy([In, MarshalAs(UnmanagedType.Interface)] IAnsInformationCollection piSource);

        [DispId(10)]
        void Append([In, MarshalAs(UnmanagedType.Interface)] IAnsInformationCollection piSource);

        /// <summary>
        /// Memory usage is a read-only property here, whereas the item interface exposes it as a
        /// method.
        /// </summary>
        [DispId(11)]
        UInt32 CalculateMemoryUsage
        {
            [DispId(11)]
            get;
        }

        [DispId(12)]
        void ClearByPart(int iPartId);
        
        [DispId(13)]
        void Save2([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream piStream);
        
        [DispId(14)]
        void Resume2([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream piStream);
    }
}
