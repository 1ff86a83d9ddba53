namespace Microsoft.Office.Interop.Excel {
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// Delegate AppEvents_SheetCalculateEventHandler.
    /// SupportByVersion Excel, 9
    /// </summary>
    /// <param name="Sh">object Sh</param>
    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_SheetCalculateEventHandler")]
    public delegate void AppEvents_SheetCalculateEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Sh);

    /// <summary>
    /// Interface Font.
    /// SupportByVersion Excel, 9
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("0002084D-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface Font {
        /// <summary>
        /// SupportByVersion Excel, 9
        /// </summary>
        [DispId(106)]
        object Underline {[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(106)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(106)][param: In, MarshalAs(UnmanagedType.Struct)]set;}
    }

    /// <summary>
    /// Interface Name.
    /// SupportByVersion Excel, 9
    /// </summary>
    [ComImport()]
    [Guid("000208B9-0000-0000-C000-000000000046")]
    [DefaultMember("_Default")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier()]
    public interface Name {
        /// <summary>
        /// SupportByVersion Excel, 9
        /// </summary>
        [DispId(0)]
        string _Default {[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(0)][return: MarshalAs(UnmanagedType.BStr)]get;}
    }

    /// <summary>
    /// Interface Names
    /// DocString(Contains the collection of NAME objects corresponding to the defined names on a sheet or workbook.)
    /// HelpString(Contains the collection of NAME objects corresponding to the defined names on a sheet or workbook.)
    /// </summary>
    [ComImport()]
    [DefaultMember("_Default")]
    [Guid("000208B8-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier()]
    public interface Names : IEnumerable {
        /// <summary>
        /// SupportByVersion Excel, 9
        /// DocString(Creates a defined name.)
        /// HelpString(Creates a defined name.)
        /// </summary>
        /// <param name="Name">[Optional] object Name</param>
        /// <param name="RefersTo">[Optional] object RefersTo</param>
        /// <param name="Visible">[Optional] object Visible</param>
        /// <param name="MacroType">[Optional] object MacroType</param>
        /// <param name="ShortcutKey">[Optional] object ShortcutKey</param>
        /// <param name="Category">[Optional] object Category</param>
        /// <param name="NameLocal">[Optional] object NameLocal</param>
        /// <param name="RefersToLocal">[Optional] object RefersToLocal</param>
        /// <param name="CategoryLocal">[Optional] object CategoryLocal</param>
        /// <param name="RefersToR1C1">[Optional] object RefersToR1C1</param>
        /// <param name="RefersToR1C1Local">[Optional] object RefersToR1C1Local</param>
        /// <returns>Excel.Name</returns>
        [DispId(181)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Name Add(
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object Name, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object RefersTo, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object Visible, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object MacroType, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object ShortcutKey, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object Category, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object NameLocal, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object RefersToLocal, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object CategoryLocal, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object RefersToR1C1, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object RefersToR1C1Local);
        
        /// <summary>
        /// DISPID: 0
        /// SupportByVersion Excel, 9
        /// DispID(0)
        /// </summary>
        /// <param name="Index">[Optional] object Index</param>
        /// <param name="IndexLocal">[Optional] object IndexLocal</param>
        /// <param name="RefersTo">[Optional] object RefersTo</param>
        /// <returns>Excel.Name</returns>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Name _Default(
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object Index, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object IndexLocal, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object RefersTo);
    }

    /// <summary>
    /// Interface Range.
    /// SupportByVersion Excel, 9
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("00020846-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface Range : IEnumerable {
        /// <summary>
        /// SupportByVersion Excel, 9
        /// </summary>
        /// <returns>System.Object</returns>
        [DispId(237)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object AutoFit();
        
        /// <summary>
        /// SupportByVersion Excel, 9
        /// </summary>
        /// <returns>System.Object</returns>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Clear();
        
        /// <summary>
        /// SupportByVersion Excel, 9
        /// DispID(240)
        /// </summary>
        [DispId(240)]
        int Column {[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(240)]get;}
        
        /// <summary>
        /// SupportByVersion Excel, 9
        /// DispID(241)
        /// </summary>
        [DispId(241)]
        Range Columns {[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(241)][return: MarshalAs(UnmanagedType.Interface)]get;}
        
        /// <summary>
        /// DISPID: 0
        /// SupportByVersion Excel, 9
        /// DispID(0)
        /// </summary>
        [IndexerName("_Default")]
        [DispId(0)]
        object this[[Optional, In, MarshalAs(UnmanagedType.Struct)] object RowIndex, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ColumnIndex] {[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(0)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(0)][param: In, Optional, MarshalAs(UnmanagedType.Struct)]set;}
        
        /// <summary>
        /// SupportByVersion Excel, 9
        /// DispID(146)
        /// </summary>
        [DispId(146)]
        Font Font {[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(146)][return: MarshalAs(UnmanagedType.Interface)]get;}
        
        /// <summary>
        /// SupportByVersion Excel, 9
        /// DispID(269)
        /// </summary>
        [DispId(269)]
        object Locked {[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(269)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(269)][param: In, MarshalAs(UnmanagedType.Struct)]set;}
        
        /// <summary>
        /// SupportByVersion Excel, 9
        /// DispID(257)
        /// </summary>
        [DispId(257)]
        int Row {[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(257)]get;}
        
        /// <summary>
        /// SupportByVersion Excel, 9
        /// DispID(6)
        /// </summary>
        /// <param name="RangeValueDataType">[Optional] object RangeValueDataType</param>
        /// <returns>System.Object</returns>
        [DispId(6)]
        dynamic Value {[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(6)][return: MarshalAs(UnmanagedType.Struct)]get;[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][DispId(6)][param: In, MarshalAs(UnmanagedType.Struct)]set;}
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Value([Optional, In, MarshalAs(UnmanagedType.Struct)] object RangeValueDataType);
        
        /// <summary>
        /// SupportByVersion Excel, 9
        /// DispID(6)
        /// </summary>
        /// <param name="RangeValueDataType">[Optional] object RangeValueDataType</param>
        /// <param name="p1">[Optional] object p1</param>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        void set_Value(
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object RangeValueDataType, 
            [Optional, In, MarshalAs(UnmanagedType.Struct)] object p1);
    }

    /// <summary>
    /// Interface Sheets
    /// DocString(Contains a collection of all the Worksheet objects in the specified or active workbook.)
    /// HelpString(Contains a collection of all the Worksheet objects in the specified or active workbook.)
    /// </summary>
    [ComImport()]
    [Guid("000208D7-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface Sheets : IEnumerable {
        /// <summary>
        /// DISPID: 0
        /// SupportByVersion Excel, 9
        /// DocString(Returns an object from a collection.)
        /// DispID(0), HelpString(Returns a single object from a collection.)
        /// </summary>
        [IndexerName("_Default")]
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] {[MethodImpl(MethodImplOptions.InternalCall)][DispId(0)][return: MarshalAs(UnmanagedType.IDispatch)]get;}
    }

    /// <summary>
    /// Delegate WorkbookEvents_SheetActivateEventHandler.
    /// SupportByVersion Excel, 9
    /// </summary>
    /// <param name="Sh">object Sh</param>
    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.WorkbookEvents_SheetActivateEventHandler")]
    public delegate void WorkbookEvents_SheetActivateEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Sh);

    /// <summary>
    /// Delegate WorkbookEvents_SheetChangeEventHandler.
    /// SupportByVersion Excel, 9
    /// </summary>
    /// <param name="Sh">object Sh</param>
    /// <param name="Target">Range Target</param>
    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.WorkbookEvents_SheetChangeEventHandler")]
    public delegate void WorkbookEvents_SheetChangeEventHandler(
        [In, MarshalAs(UnmanagedType.IDispatch)] object Sh, [In, MarshalAs(UnmanagedType.Interface)] Range Target);
}
