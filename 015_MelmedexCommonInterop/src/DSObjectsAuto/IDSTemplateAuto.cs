/*
 * Declares a dual COM interface through which managed code drives an external template object.
 * Managed code reads the object's identity and settings as BSTR strings and integers, reaches
 * related objects (parent, children, outputs, comments, parameters, images) as IDispatch
 * references typed as object, and calls operations such as Save, Process and AddOutput.
 * Early-bound calls go through a vtable built from the GUID and the declaration order of the
 * members, and late-bound callers use the DispId values through IDispatch. The CS1591 warning for
 * undocumented public members is turned off here and restored at the end of the file.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with InterfaceIsDual makes the CLR call through the vtable in member declaration
    /// order. Moving, inserting or removing a member therefore shifts every later slot and
    /// misroutes early-bound calls, even though each DispId stays attached to its own member.
    /// </summary>
    [ComImport()]
    [Guid("57fb118c-6128-42ef-a9c7-78e05cab9aca")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSTemplateAuto
    {
        /// <summary>
        /// The getter and setter share DispId 1, following the COM convention that a property's get
        /// and put are one dispatch member told apart by invoke kind.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int ID
        {
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Marshaling the return as IDispatch hands back a runtime callable wrapper typed as
        /// object, so callers cast it to a known interface or use late binding to reach its
        /// members.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }

        [DispId(10)]
        object Output
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(10)]
            get;
        }

        [DispId(11)]
        string FileName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(11)]
            get;
        }

        [DispId(12)]
        int FileStatus
        {
            [DispId(12)]
            get;
        }

        [DispId(13)]
        string Text
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(13)]
            get;
            [DispId(13)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// [In] with BStr sends the path one way only, from caller to object, as a BSTR built from
        /// the managed string.
        /// </summary>
        [DispId(15)]
        void LinkTo([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        [DispId(16)]
        void SaveTo([In, MarshalAs(UnmanagedType.BStr)] string filePath);
        [DispId(17)]
        void Save();
        [DispId(18)]
        void Refresh();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(19)]
        object AddComment();
        /// <summary>
        /// C# callers may omit filePath, in which case the compiler inserts the default declared
        /// here; the new object still comes back as an IDispatch wrapper typed as object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(20)]
        object AddOutput([In, MarshalAs(UnmanagedType.BStr)] string filePath = "");

        [DispId(21)]
        string OutputName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(21)]
            get;
        }

        [DispId(22)]
        string InstallDir
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(22)]
            get;
            [DispId(22)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(23)]
        string TemplateName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(23)]
            get;
        }

        [DispId(24)]
        int TemplateSkip
        {
            [DispId(24)]
            get;
        }

        [DispId(25)]
        string TemplateDir
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(25)]
            get;
        }

        [DispId(26)]
        string Target
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(26)]
            get;
        }

        [DispId(27)]
        string TargetComment
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(27)]
            get;
        }

        [DispId(28)]
        string Debug
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(28)]
            get;
        }

        [DispId(29)]
        string ExtractDelimLeft
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(29)]
            get;
        }

        [DispId(30)]
        string ExtractDelimRight
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(30)]
            get;
        }

        [DispId(31)]
        string ScriptDelimLeft
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(31)]
            get;
        }

        [DispId(32)]
        string ScriptDelimRight
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(32)]
            get;
        }

        [DispId(33)]
        int SelectedBranchId
        {
            [DispId(33)]
            get;
        }

        /// <summary>
        /// UnitSystem declares only a setter, as do SetFeedbackCode, SetFeedbackString,
        /// BigItemCount and Locale, so managed code can assign these but reading them does not
        /// compile.
        /// </summary>
        [DispId(34)]
        string UnitSystem
        {
            [DispId(34)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(35)]
        int SetFeedbackCode
        {
            [DispId(35)]
            [param: In]
            set;
        }

        [DispId(36)]
        string SetFeedbackString
        {
            [DispId(36)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// MarshalAs Struct sends the object as a COM VARIANT, so the assigned value must be a type
        /// the interop layer can convert to a VARIANT.
        /// </summary>
        [DispId(37)]
        object BigItemCount
        {
            [DispId(37)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(38)]
        void EndBigItem();

        [DispId(39)]
        string ExpectedSolutionType
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(39)]
            get;
        }

        [DispId(40)]
        string ExpectedSolutionSubType
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(40)]
            get;
        }

        /// <summary>
        /// These flags are declared as int, not bool, so no VARIANT_BOOL conversion takes place and
        /// callers compare the raw integer.
        /// </summary>
        [DispId(41)]
        int IsContactActive
        {
            [DispId(41)]
            get;
        }

        [DispId(42)]
        int IsNonLinear
        {
            [DispId(42)]
            get;
        }

        [DispId(43)]
        int IsThinWalled
        {
            [DispId(43)]
            get;
        }

        [DispId(44)]
        string IntermediateFileName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(44)]
            get;
            [DispId(44)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(45)]
        object Comments
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(45)]
            get;
        }

        /// <summary>
        /// Parameters, State and ParameterSet carry low DispIds but sit late in the declaration,
        /// and their vtable slots follow from this position, not from the numbers.
        /// </summary>
        [DispId(6)]
        object Parameters
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(6)]
            get;
        }

        /// <summary>
        /// The enum from the DSObjectTypes namespace crosses the boundary as its underlying integer
        /// value.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            get;
        }

        [DispId(49)]
        void Finish();
        [DispId(50)]
        void Process();
        /// <summary>
        /// vNum is passed as a VARIANT and numColumns as an unsigned 32-bit integer, and the result
        /// returns as a BSTR converted to a managed string; ConvertNumberByDigits below takes the
        /// same shapes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(51)]
        string ConvertNumberByColumns([In, MarshalAs(UnmanagedType.Struct)] object vNum, [In] uint numColumns);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(52)]
        string ConvertNumberByDigits([In, MarshalAs(UnmanagedType.Struct)] object vNum, [In] uint numDigits);
        /// <summary>
        /// The argument is marshaled as an IDispatch pointer, so the supplied object must expose
        /// IDispatch.
        /// </summary>
        [DispId(100)]
        void AddUserObject([In, MarshalAs(UnmanagedType.IDispatch)] object pUsreObj);
        [DispId(101)]
        void ClearUserObjects();

        [DispId(53)]
        string Locale
        {
            [DispId(53)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(8)]
        object ParameterSet
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(8)]
            get;
        }

        [DispId(98)]
        object Images
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(98)]
            get;
        }

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(99)]
        object AddImage();
    }
}

#pragma warning restore CS1591
