/*
 * Declares a runtime-callable wrapper for a COM class. Constructing it has COM create the object
 * registered under the CLSID in the Guid attribute, and every extern member, which has no managed
 * body, forwards its call to that object. Each DispId ties a member or accessor to a dispatch ID
 * of IDSMessage, so these numbers must match the COM type. A failing HRESULT from any call
 * surfaces as a COMException or a mapped .NET exception.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
  using System.Runtime.InteropServices;

  [ComImport()]
  [Guid("4483D0FC-5956-43C5-B27F-2D6D1EED4F76")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ClassInterface(ClassInterfaceType.None)]
  public class _DSMessageClass : IDSMessage
  {
    /// <summary>
    /// The getter and setter share DispId 10 and take iPos, so on the COM side they form one
    /// indexed property. C# cannot declare named indexed properties, so they appear here as get_
    /// and set_ methods.
    /// </summary>
    [DispId(10)]
    extern public virtual int get_FormatEntry([In()] int iPos);
    [DispId(10)]
    extern public virtual void set_FormatEntry([In()] int iPos, [In()] int iNewVal);
    /// <summary>
    /// The setter's value carries [In], so it is copied to the COM object only and nothing is
    /// marshalled back.
    /// </summary>
    [DispId(11)]
    extern public virtual int FormatLength
    {
      [DispId(11)]
      get;
      [DispId(11)]
      [param: In()]
      set;
    }
    [DispId(12)]
    extern public virtual int FormatType
    {
      [DispId(12)]
      get;
      [DispId(12)]
      [param: In()]
      set;
    }
    [DispId(13)]
    extern public virtual int Source
    {
      [DispId(13)]
      get;
      [DispId(13)]
      [param: In()]
      set;
    }
    /// <summary>
    /// On set, the managed string is copied into a new BSTR. On get, the returned BSTR is converted
    /// to a new managed string and then freed by the marshaller.
    /// </summary>
    [DispId(14)]
    extern public virtual string DisplayString
    {
      [DispId(14)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(14)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    /// <summary>
    /// On COM interface members, bool is marshalled by default as a VARIANT_BOOL, where true is -1
    /// and false is 0, not as a 4-byte Win32 BOOL.
    /// </summary>
    [DispId(15)]
    extern public virtual bool ReadyToDisplay
    {
      [DispId(15)]
      get;
      [DispId(15)]
      [param: In()]
      set;
    }
    /// <summary>
    /// This uses the same indexed-property pattern as FormatEntry under DispId 17, with the entry
    /// passed as a BSTR in both directions.
    /// </summary>
    [DispId(17)]
    [return: MarshalAs(UnmanagedType.BStr)]
    extern public virtual string get_StringEntry([In()] int iPos);
    [DispId(17)]
    extern public virtual void set_StringEntry([In()] int iPos, [In()][MarshalAs(UnmanagedType.BStr)] string NewBstr);
    [DispId(18)]
    extern public virtual int StringListLength
    {
      [DispId(18)]
      get;
      [DispId(18)]
      [param: In()]
      set;
    }
    /// <summary>
    /// This is also an indexed property: get_DoubleEntry(2) dispatches to ID 19 with 2 as the index
    /// argument.
    /// </summary>
    [DispId(19)]
    extern public virtual double get_DoubleEntry([In()] int iPos);
    [DispId(19)]
    extern public virtual void set_DoubleEntry([In()] int iPos, [In()] double dNewVal);
    [DispId(20)]
    extern public virtual int DoubleLength
    {
      [DispId(20)]
      get;
      [DispId(20)]
      [param: In()]
      set;
    }
    [DispId(21)]
    extern public virtual int PathId
    {
      [DispId(21)]
      get;
      [DispId(21)]
      [param: In()]
      set;
    }
    /// <summary>
    /// The serialized result comes back as one BSTR. ReadFromXML takes a string plus an int
    /// version, and the COM object defines what versions it accepts.
    /// </summary>
    [DispId(22)]
    [return: MarshalAs(UnmanagedType.BStr)]
    extern public virtual string WriteToXML();
    [DispId(23)]
    extern public virtual void ReadFromXML([In()][MarshalAs(UnmanagedType.BStr)] string bsXMLMessage, [In()] int iVersion);
    [DispId(24)]
    extern public virtual int SourceOperation
    {
      [DispId(24)]
      get;
      [DispId(24)]
      [param: In()]
      set;
    }
    /// <summary>
    /// Only a getter is declared, so assigning TimeStamp, or any of Year through Milliseconds
    /// below, fails to compile.
    /// </summary>
    [DispId(25)]
    extern public virtual string TimeStamp
    {
      [DispId(25)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }
    [DispId(26)]
    extern public virtual int Year
    {
      [DispId(26)]
      get;
    }
    [DispId(27)]
    extern public virtual int Month
    {
      [DispId(27)]
      get;
    }
    [DispId(28)]
    extern public virtual int Day
    {
      [DispId(28)]
      get;
    }
    [DispId(29)]
    extern public virtual int Hour
    {
      [DispId(29)]
      get;
    }
    [DispId(30)]
    extern public virtual int Minute
    {
      [DispId(30)]
      get;
    }
    [DispId(31)]
    extern public virtual int Second
    {
      [DispId(31)]
      get;
    }
    [DispId(32)]
    extern public virtual int Milliseconds
    {
      [DispId(32)]
      get;
    }
    [DispId(33)]
    extern public virtual string DisplayPath
    {
      [DispId(33)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(33)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    [DispId(34)]
    extern public virtual bool HasDisplayPath
    {
      [DispId(34)]
      get;
    }
    /// <summary>
    /// AddTopoId takes a pair of unsigned values, while GetTopoId and GetPartId each take a signed
    /// int index. The COM object sets which indexes are valid.
    /// </summary>
    [DispId(35)]
    extern public virtual void AddTopoId([In()] uint iPart, [In()] uint iTopo);
    [DispId(36)]
    extern public virtual uint GetTopoId([In()] int iIndex);
    [DispId(37)]
    extern public virtual uint GetPartId([In()] int iIndex);
    [DispId(38)]
    extern public virtual int NumTopoId();
    /// <summary>
    /// The result is marshalled as an interface pointer and wrapped in a runtime-callable wrapper.
    /// Whether it refers to a separate copy depends on the COM object.
    /// </summary>
    [DispId(39)]
    [return: MarshalAs(UnmanagedType.Interface)]
    extern public virtual IDSMessage Clone();
    [DispId(40)]
    extern public virtual string DisplayStringCode
    {
      [DispId(40)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(40)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    [DispId(41)]
    extern public virtual string TimeStampEN_US
    {
      [DispId(41)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }
    /// <summary>
    /// As with the topo pair, values go in as uint but are read back by a signed int index.
    /// </summary>
    [DispId(42)]
    extern public virtual void AddRelatedObjId([In()] uint iVal);
    [DispId(43)]
    extern public virtual uint GetRelatedObjId([In()] int iIndex);
    [DispId(44)]
    extern public virtual int NumRelatedObjId();
    [DispId(45)]
    extern public virtual bool ShouldSaveInDatabase
    {
      [DispId(45)]
      get;
      [DispId(45)]
      [param: In()]
      set;
    }
  }
}
