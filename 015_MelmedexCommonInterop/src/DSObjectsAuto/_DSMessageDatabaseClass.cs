/*
 * Wraps a COM message-store class: constructing it has COM create the object registered under the
 * Guid's CLSID, and each extern member forwards to IDSMessageDatabase by its DispId. Messages
 * enter as IDSMessage interface pointers or as BSTR strings. They come back from Query and
 * GetMessage as late-bound IDispatch objects. Several calls sit in families, such as QuietAdd with
 * FinishedQuietAdd, QuietRemoveMessage with FinishedQuietRemoval, and the pause and resume redraw
 * calls. The wrapper imposes no order on them.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
  using System.Runtime.InteropServices;

  [ComImport()]
  [Guid("4c2f2af4-c7ef-463b-a747-29690eef7251")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ClassInterface(ClassInterfaceType.None)]
  public class _DSMessageDatabaseClass : IDSMessageDatabase
  {
    [DispId(10)]
    extern public virtual int NumMessages
    {
      [DispId(10)]
      get;
    }

    /// <summary>
    /// Passing a wrapped message hands the COM object its underlying interface pointer, so both
    /// sides refer to the same object.
    /// </summary>
    [DispId(11)]
    extern public virtual void AddMessage([In()][MarshalAs(UnmanagedType.Interface)] IDSMessage msgObj);

    /// <summary>
    /// The result is typed object and marshalled through IDispatch, so callers must cast it. A cast
    /// to an interface the object does not support throws InvalidCastException.
    /// </summary>
    [DispId(12)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    extern public virtual object Query([In()][MarshalAs(UnmanagedType.Interface)] IDSMessageFilter selObj);

    /// <summary>
    /// iMsg is a signed index. The COM object decides which values are in range and how a bad one
    /// fails.
    /// </summary>
    [DispId(14)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    extern public virtual object GetMessage([In()] int iMsg);

    [DispId(15)]
    extern public virtual void Clear();

    [DispId(16)]
    extern public virtual void RemoveMessage([In()] int lRemMsg);

    [DispId(17)]
    [return: MarshalAs(UnmanagedType.BStr)]
    extern public virtual string WriteToXML();

    [DispId(18)]
    extern public virtual void ReadFromXML([In()][MarshalAs(UnmanagedType.BStr)] string bsXMLMessageDatabase);

    [DispId(19)]
    extern public virtual void AddResumedMessage([In()][MarshalAs(UnmanagedType.Interface)] IDSMessage msgObj);

    [DispId(20)]
    extern public virtual void fireEvent([In()] int dispid);

    [DispId(21)]
    extern public virtual void ClearOnResume();

    [DispId(22)]
    extern public virtual void AddMessageString([In()][MarshalAs(UnmanagedType.BStr)] string bstrMessage);

    [DispId(23)]
    extern public virtual void PrepareForRedraw();

    [DispId(24)]
    extern public virtual void QuietAdd([In()][MarshalAs(UnmanagedType.Interface)] IDSMessage msgObj);

    [DispId(25)]
    extern public virtual void FinishedQuietAdd();

    /// <summary>
    /// Only a getter exists, so callers can read the IAnsDelegate interface pointer but cannot
    /// replace it through this wrapper.
    /// </summary>
    [DispId(26)]
    extern public virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAddMessageToDatabase
    {
      [DispId(26)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    [DispId(27)]
    extern public virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRedrawNeeded
    {
      [DispId(27)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// A ref parameter with no [In] or [Out] is marshalled both ways. For example, after IDSMessage
    /// m = null; db.CreateMessage(ref m); the variable m holds whatever pointer the COM object
    /// wrote back.
    /// </summary>
    [DispId(28)]
    extern public virtual void CreateMessage([MarshalAs(UnmanagedType.Interface)] ref IDSMessage ppNewMessage);

    [DispId(29)]
    extern public virtual void QuietRemoveMessage([In()] int lRemMsg);

    [DispId(30)]
    extern public virtual void RemoveLicenseMessageForTime();

    [DispId(31)]
    extern public virtual void RemoveMessageByString([In()][MarshalAs(UnmanagedType.BStr)] string bsMessage);

    [DispId(32)]
    extern public virtual void RemoveMessageOfGivenId([In()] uint id);

    /// <summary>
    /// The result is an int rather than a bool, so callers should not assume only 0 and 1 are
    /// returned.
    /// </summary>
    [DispId(33)]
    extern public virtual int HasMessage([In()][MarshalAs(UnmanagedType.BStr)] string bsMessage);

    [DispId(34)]
    extern public virtual void RemoveAllMessagesByString([In()][MarshalAs(UnmanagedType.BStr)] string bsMessage);

    [DispId(35)]
    extern public virtual int FindMatchingMessageObject([In()][MarshalAs(UnmanagedType.Interface)] IDSMessage msgObj);

    [DispId(36)]
    extern public virtual bool LoadingDatabase
    {
      [DispId(36)]
      get;
    }

    [DispId(37)]
    extern public virtual void PauseMessageWindowRedraw();

    [DispId(38)]
    extern public virtual void ResumeMessageWindowRedraw();

    /// <summary>
    /// objectId is a signed int here, unlike the uint id taken by RemoveMessageOfGivenId.
    /// </summary>
    [DispId(39)]
    extern public virtual void RemoveObjectMessageByString([In()] int objectId, [In()][MarshalAs(UnmanagedType.BStr)] string bsMessage);

    [DispId(40)]
    extern public virtual int HasMessageOnObject([In()] int objectId, [In()][MarshalAs(UnmanagedType.BStr)] string bsMessage);

    [DispId(41)]
    extern public virtual void FinishedQuietRemoval();

  }
}
