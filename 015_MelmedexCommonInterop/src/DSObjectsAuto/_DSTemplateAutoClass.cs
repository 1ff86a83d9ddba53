/*
 * Declares a managed wrapper for a COM class identified by the GUID below, so constructing it asks
 * COM to create that object and every member call is forwarded to it through IDSTemplateAuto. No
 * member has a managed body: each is extern with InternalCall, and the runtime does all
 * marshaling, passing strings as BSTRs, arguments marked Struct as VARIANTs and IDispatch results
 * as COM object references. Each member carries a DispId, the number late-bound IDispatch callers
 * use to reach it. The class declares no fields, so all state lives in the COM object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// ComImport with the Guid makes the GUID the class ID used for COM activation when the class
    /// is constructed; if no such class is registered, construction throws a COMException instead
    /// of returning an object.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("739e0eec-7e63-4b7f-bc42-855717fa10e4")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSTemplateAutoClass : IDSTemplateAuto
    {
        /// <summary>
        /// Both accessors share DispId 1, the usual IDispatch pairing of get and put; Text,
        /// InstallDir and IntermediateFileName follow the same pattern, and In on the setter means
        /// the string is only sent to COM.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name {[MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        public virtual extern int ID {[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]  get; }

        [DispId(3)]
        public virtual extern int Class {[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]  get; }

        /// <summary>
        /// The result arrives as a COM object typed as object, so callers must cast it to a known
        /// interface or use it late-bound; Children, Output, Comments, Parameters, ParameterSet,
        /// Images and the Add methods return the same way.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent {[MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children {[MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(10)]
        public virtual extern object Output {[MethodImpl(MethodImplOptions.InternalCall), DispId(10)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(11)]
        public virtual extern string FileName {[MethodImpl(MethodImplOptions.InternalCall), DispId(11)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(12)]
        public virtual extern int FileStatus {[MethodImpl(MethodImplOptions.InternalCall), DispId(12)]  get; }

        [DispId(13)]
        public virtual extern string Text {[MethodImpl(MethodImplOptions.InternalCall), DispId(13)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// DispIds 15, 0x10 to 0x13 (16 to 19) and AddOutput's 20 form one unbroken run, even
        /// though hex and decimal are mixed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void LinkTo([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void SaveTo([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save();
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh();
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        /// <summary>
        /// When the argument is omitted, the C# compiler inserts the declared default at the call
        /// site; the wrapper itself never fills it in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddOutput([In, MarshalAs(UnmanagedType.BStr)] string filePath = "");

        [DispId(21)]
        public virtual extern string OutputName {[MethodImpl(MethodImplOptions.InternalCall), DispId(21)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(22)]
        public virtual extern string InstallDir {[MethodImpl(MethodImplOptions.InternalCall), DispId(22)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(22)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(23)]
        public virtual extern string TemplateName {[MethodImpl(MethodImplOptions.InternalCall), DispId(23)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(24)]
        public virtual extern int TemplateSkip {[MethodImpl(MethodImplOptions.InternalCall), DispId(24)]  get; }

        [DispId(25)]
        public virtual extern string TemplateDir {[MethodImpl(MethodImplOptions.InternalCall), DispId(25)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(26)]
        public virtual extern string Target {[MethodImpl(MethodImplOptions.InternalCall), DispId(26)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(27)]
        public virtual extern string TargetComment {[MethodImpl(MethodImplOptions.InternalCall), DispId(27)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(28)]
        public virtual extern string Debug {[MethodImpl(MethodImplOptions.InternalCall), DispId(28)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(29)]
        public virtual extern string ExtractDelimLeft {[MethodImpl(MethodImplOptions.InternalCall), DispId(29)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(30)]
        public virtual extern string ExtractDelimRight {[MethodImpl(MethodImplOptions.InternalCall), DispId(30)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(31)]
        public virtual extern string ScriptDelimLeft {[MethodImpl(MethodImplOptions.InternalCall), DispId(31)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(32)]
        public virtual extern string ScriptDelimRight {[MethodImpl(MethodImplOptions.InternalCall), DispId(32)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(33)]
        public virtual extern int SelectedBranchId {[MethodImpl(MethodImplOptions.InternalCall), DispId(33)]  get; }

        /// <summary>
        /// UnitSystem has a setter only, so reading it does not compile; SetFeedbackCode,
        /// SetFeedbackString, BigItemCount and Locale are write-only in the same way.
        /// </summary>
        [DispId(34)]
        public virtual extern string UnitSystem {[MethodImpl(MethodImplOptions.InternalCall), DispId(34)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(35)]
        public virtual extern int SetFeedbackCode {[MethodImpl(MethodImplOptions.InternalCall), DispId(35)][param: In] set; }

        [DispId(36)]
        public virtual extern string SetFeedbackString {[MethodImpl(MethodImplOptions.InternalCall), DispId(36)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The value goes out as a VARIANT, so any boxed value the marshaler can convert may be
        /// assigned; for example, assigning 5 sends a VT_I4 VARIANT.
        /// </summary>
        [DispId(37)]
        public virtual extern object BigItemCount {[MethodImpl(MethodImplOptions.InternalCall), DispId(37)][param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// 0x26 is 38, which places EndBigItem between BigItemCount's 37 and ExpectedSolutionType's
        /// 39.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        public virtual extern void EndBigItem();

        [DispId(39)]
        public virtual extern string ExpectedSolutionType {[MethodImpl(MethodImplOptions.InternalCall), DispId(39)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(40)]
        public virtual extern string ExpectedSolutionSubType {[MethodImpl(MethodImplOptions.InternalCall), DispId(40)][return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The int is passed through unchanged, with no conversion to bool; IsNonLinear and
        /// IsThinWalled behave the same way.
        /// </summary>
        [DispId(41)]
        public virtual extern int IsContactActive {[MethodImpl(MethodImplOptions.InternalCall), DispId(41)]  get; }

        [DispId(42)]
        public virtual extern int IsNonLinear {[MethodImpl(MethodImplOptions.InternalCall), DispId(42)]  get; }

        [DispId(43)]
        public virtual extern int IsThinWalled {[MethodImpl(MethodImplOptions.InternalCall), DispId(43)]  get; }

        [DispId(44)]
        public virtual extern string IntermediateFileName {[MethodImpl(MethodImplOptions.InternalCall), DispId(44)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(44)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(45)]
        public virtual extern object Comments {[MethodImpl(MethodImplOptions.InternalCall), DispId(45)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Parameters, State and ParameterSet use DispIds 6 to 8 although they are declared after
        /// 45; the DispId, not the position in the class, identifies the member.
        /// </summary>
        [DispId(6)]
        public virtual extern object Parameters {[MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The enum is marshaled as its underlying integer, so a value with no named member still
        /// arrives as a cast eObjectState rather than failing.
        /// </summary>
        [DispId(7)]
        public virtual extern eObjectState State {[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]  get; }

        [DispId(49), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Finish();
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Process();
        /// <summary>
        /// vNum is sent as a VARIANT and numColumns as an unsigned 32-bit integer; for example,
        /// passing 3.5 boxes a double that travels as VT_R8, and the BSTR result comes back as a
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ConvertNumberByColumns([In, MarshalAs(UnmanagedType.Struct)] object vNum, [In] uint numColumns);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ConvertNumberByDigits([In, MarshalAs(UnmanagedType.Struct)] object vNum, [In] uint numDigits);
        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so a managed object passed here is
        /// exposed to COM through a COM callable wrapper; ClearUserObjects follows at 0x65, which
        /// is 101.
        /// </summary>
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddUserObject([In, MarshalAs(UnmanagedType.IDispatch)] object pUsreObj);
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearUserObjects();

        [DispId(53)]
        public virtual extern string Locale {[MethodImpl(MethodImplOptions.InternalCall), DispId(53)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(8)]
        public virtual extern object ParameterSet {[MethodImpl(MethodImplOptions.InternalCall), DispId(8)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// 0x62 is 98, pairing Images with AddImage at 99.
        /// </summary>
        [DispId(0x62)]
        public virtual extern object Images {[MethodImpl(MethodImplOptions.InternalCall), DispId(0x62)][return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(99)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
    }
}
