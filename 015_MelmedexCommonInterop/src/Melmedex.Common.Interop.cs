/*
 * Declares managed wrappers for COM classes of a start-page component. Each is bound by its Guid
 * attribute to a COM class ID, so constructing one with new creates the COM object, and each
 * extern member forwards the call to the interface the class implements. The object class is the
 * root: its GUIState, HistoryObject, ErrorHandler and other getters return further COM interfaces.
 * The history class returns file lists, and each file list returns single file entries, so data
 * flows from the object down to individual files. No member has a managed body, so all state lives
 * in the COM objects.
 */
namespace Melmedex.Common.Interop
{
    namespace WBStartPage
    {
        /// <summary>
        /// Wraps one list of file entries. Item, get_File and Find read entries, and the Add,
        /// Remove and Patch members change them. Save and Resume take caller-supplied dispatch
        /// objects. Instances are usually reached through the history class's getters, which return
        /// them typed as the interface. Constructing the class directly instead creates a separate
        /// COM object from its Guid.
        /// </summary>
        [global::System.Runtime.InteropServices.ComImport()]
        [global::System.Runtime.InteropServices.TypeLibType((short)2)]
        [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
        [global::System.Runtime.InteropServices.Guid("95efc33e-4666-4b94-a6b0-afbe33329855")]
        public class _WBStartPageFileListClass : global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFileList
        {
            /// <summary>
            /// DispId 0 makes Item the default member, so late-bound callers can index the list
            /// without naming Item. The index crosses as a VARIANT by pointer. Because it is ref, a
            /// caller must pass a variable even though In marks it as input only. Which kinds of
            /// value the variant may hold, such as a number or a path string, is decided on the COM
            /// side.
            /// </summary>
            [global::System.Runtime.InteropServices.DispId(0)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFile Item([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct), global::System.Runtime.InteropServices.In()] ref object pvntIndex);
            /// <summary>
            /// The full path crosses as a BSTR, and a null C# string is sent as a null BSTR. The
            /// returned entry is a COM interface pointer wrapped for managed use.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFile AddFile([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr), global::System.Runtime.InteropServices.In()] string bsFullFilePath);
            /// <summary>
            /// Read-only count that pairs with get_File for positional iteration. Whether positions
            /// start at zero or one is set by the COM side, so check one call before writing a loop
            /// bound such as index &lt; NumFiles.
            /// </summary>
            public virtual extern int NumFiles
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
            }
            /// <summary>
            /// Positional access takes a plain int, unlike Item, whose index is a VARIANT. It is
            /// declared as a method with an argument, so C# callers write get_File(i) rather than
            /// an indexer.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFile get_File([global::System.Runtime.InteropServices.In()] int index);
            /// <summary>
            /// Both arguments are declared as IDispatch pointers, so each must be a COM object or a
            /// managed object the runtime can expose through IDispatch. The order is fixed: pDom
            /// first, then pNode.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void Save([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch), global::System.Runtime.InteropServices.In()] object pDom, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch), global::System.Runtime.InteropServices.In()] object pNode);
            /// <summary>
            /// Takes a single dispatch object, the same kind Save receives as its second argument.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void Resume([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch), global::System.Runtime.InteropServices.In()] object pNode);
            /// <summary>
            /// Has the same signature as AddFile, so the two can be swapped at a call site without
            /// compile errors. They differ only in which COM member is invoked.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFile AddFileToFront([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr), global::System.Runtime.InteropServices.In()] string bsFullFilePath);
            /// <summary>
            /// Unlike Item, the VARIANT index is passed by value, so a literal or expression can be
            /// passed directly. To remove by a path string as a BSTR, use RemoveFileByPath instead.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void Remove([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct), global::System.Runtime.InteropServices.In()] object vtIndex);
            /// <summary>
            /// The parameter defaults to -1 in the C# signature, so CleanUpNonExistingFiles() with
            /// no argument sends -1 to the COM side. What that value selects is decided there.
            /// Callers that want a limit pass their own int, since nothing here reads
            /// MaxRecentFiles on their behalf.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void CleanUpNonExistingFiles([global::System.Runtime.InteropServices.In()] int maxNumFiles = -1);
            /// <summary>
            /// Takes the full path as a BSTR and returns nothing. The file list wrapper gives no
            /// sign of whether a matching entry was found.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void RemoveFileByPath([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr), global::System.Runtime.InteropServices.In()] string bsFullFilePath);
            /// <summary>
            /// Looks an entry up by full path and returns it as an interface pointer. What comes
            /// back when no entry matches is determined by the COM side.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFile Find([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr), global::System.Runtime.InteropServices.In()] string bsFullPath);
            /// <summary>
            /// The new path comes first and the old path second. Both are strings, so swapping them
            /// at a call site still compiles but sends the paths in the wrong order.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void PatchFilesToDirectory([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr), global::System.Runtime.InteropServices.In()] string bsNewPath, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr), global::System.Runtime.InteropServices.In()] string bsOldPath);
        }
        /// <summary>
        /// Wraps a set of product capability queries. Each member takes no arguments and returns
        /// bool, except IsAppletInstalled, which takes an applet name. The class declares no
        /// setters, so callers can only read these answers. It is normally reached through the
        /// object class's GUIState getter.
        /// </summary>
        [global::System.Runtime.InteropServices.ComImport()]
        [global::System.Runtime.InteropServices.TypeLibType((short)2)]
        [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
        [global::System.Runtime.InteropServices.Guid("d948e6da-9fe0-4434-b3fc-d763c02e04ab")]
        public class _WBStartPageGUIStateClass : global::Melmedex.Common.Interop.WBStartPage.IWBStartPageGUIState
        {
            /// <summary>
            /// Each query is a separate call across the COM boundary. A caller that checks many
            /// flags, for example before building a menu, pays one cross-boundary call per flag
            /// unless it keeps the results itself.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanDoDS();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanViewDS();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanDoDX();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanViewDX();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanDoFEServices();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanViewFEServices();
            /// <summary>
            /// Declared exactly like the other capability queries, with no arguments and a bool
            /// result.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanDoMelmedexGUI();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanDoAGP();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanViewAGP();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanDoAPDLApplet();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanDoDXVT();
            /// <summary>
            /// The Can-Read queries follow the same no-argument bool shape as the Can-Do and
            /// Can-View ones. Each name stands for a separate COM member.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanReadNastran();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanChangeLicense();
            /// <summary>
            /// IsUNIXBuild and IsWindowsBuild are separate calls. Nothing in these declarations
            /// ties one result to the other, so a caller that needs both must make both calls.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool IsUNIXBuild();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool IsWindowsBuild();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanReadEngineeringData();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanDoCFX();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanViewCFX();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanReadAbaqus();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanReadSTL();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanReadMelmedexCDWRITE();
            /// <summary>
            /// The only query that takes an argument. The applet name crosses as a BSTR, and a null
            /// C# string is sent as a null BSTR.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool IsAppletInstalled([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr), global::System.Runtime.InteropServices.In()] string bsAppName);
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanViewMBD();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanDoMBD();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanReadMelmedexResults();
            /// <summary>
            /// Shaped like the other queries. Its result comes entirely from the COM side.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanDoBetaFeature();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanDoAIEnv();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanDoMesh();
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool CanDoBladeModeler();
        }
        /// <summary>
        /// Groups recent-file lists by kind, together with start-up defaults. The fixed lists come
        /// from read-only getters. get_RecentFileList looks a list up by applet name, and
        /// CreateRecentFileList adds one under a key. SaveRecentFileList is a separate explicit
        /// call with no arguments. The class is normally reached through the object class's
        /// HistoryObject getter.
        /// </summary>
        [global::System.Runtime.InteropServices.ComImport()]
        [global::System.Runtime.InteropServices.TypeLibType((short)2)]
        [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
        [global::System.Runtime.InteropServices.Guid("5c610dd8-3438-42b0-8278-5caa47b4f9fd")]
        public class _WBStartPageHistoryClass : global::Melmedex.Common.Interop.WBStartPage.IWBStartPageHistory
        {
            /// <summary>
            /// Read-only: callers cannot replace the list, only change it through its own members
            /// such as AddFile and Remove.
            /// </summary>
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFileList RecentWBDBFileList
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFileList RecentCADFileList
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFileList RecentAGDBFileList
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFileList RecentDSDBFileList
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFileList RecentDXDBFileList
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            /// <summary>
            /// Read-write int. A list's CleanUpNonExistingFiles takes its own maxNumFiles argument,
            /// and nothing here passes this value into it, so callers must supply that limit
            /// themselves.
            /// </summary>
            public virtual extern int MaxRecentFiles
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [param: global::System.Runtime.InteropServices.In()]
                set;
            }
            /// <summary>
            /// Read-write int. The meaning of each value and its valid range are set by the COM
            /// side, so only values read back from this property are known to be accepted.
            /// </summary>
            public virtual extern int DefaultStartOption
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [param: global::System.Runtime.InteropServices.In()]
                set;
            }
            /// <summary>
            /// Read-write bool, marshaled with the same direction attributes as the other setters
            /// in this class.
            /// </summary>
            public virtual extern bool DefaultCreateSubDirectory
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [param: global::System.Runtime.InteropServices.In()]
                set;
            }
            /// <summary>
            /// The name crosses as a BSTR in both directions. Assigning null sends a null BSTR
            /// rather than an empty string.
            /// </summary>
            public virtual extern string DefaultName
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
                get;
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [param: global::System.Runtime.InteropServices.In()]
                [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
                set;
            }
            /// <summary>
            /// Also a BSTR in both directions. As with DefaultName, null and empty strings reach
            /// the COM side as different values.
            /// </summary>
            public virtual extern string DefaultLocation
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
                get;
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [param: global::System.Runtime.InteropServices.In()]
                [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
                set;
            }
            /// <summary>
            /// Takes no arguments and returns nothing. Any error reaches the caller only in the
            /// form the runtime produces for a failed COM call.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void SaveRecentFileList();
            /// <summary>
            /// Read-only string returned as a BSTR. This class gives no way to set it.
            /// </summary>
            public virtual extern string PersonalFolder
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
                get;
            }
            /// <summary>
            /// Another fixed read-only list getter, shaped like RecentWBDBFileList.
            /// </summary>
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFileList RecentCMDBFileList
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFileList RecentFEDBFileList
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            /// <summary>
            /// Read-write bool in the same shape as DefaultCreateSubDirectory.
            /// </summary>
            public virtual extern bool StartPaneMaximized
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [param: global::System.Runtime.InteropServices.In()]
                set;
            }
            /// <summary>
            /// Fixed read-only list getter that returns an IWBStartPageFileList interface pointer.
            /// </summary>
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFileList RecentMBDBFileList
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            /// <summary>
            /// Looks a list up by applet name at call time, unlike the fixed getters above. The
            /// name crosses as a BSTR, and the result is an interface pointer whose value for an
            /// unknown name is decided on the COM side.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFileList get_RecentFileList([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr), global::System.Runtime.InteropServices.In()] string AppletName);
            /// <summary>
            /// Takes a key as a BSTR and returns nothing, so the new list is not handed back. A
            /// caller that needs it must fetch it in a separate call.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void CreateRecentFileList([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr), global::System.Runtime.InteropServices.In()] string bsKey);
            /// <summary>
            /// Fixed read-only list getter, declared like the others.
            /// </summary>
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFileList RecentDXStartupFileList
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            /// <summary>
            /// The last fixed list getter. It returns the same interface type as the others, so
            /// every list exposes the same Add, Remove and Find members.
            /// </summary>
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageFileList RecentExternalModelFileList
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }

        }
        /// <summary>
        /// Root object of the component. Its getters return the GUI-state, history, error-handler,
        /// database, context-driver and project-hook interfaces. Its methods cover saving,
        /// modification checks, working-directory lookup and a wait-and-signal pair of
        /// WaitUntilDone and IAmDoneDone. Other wrappers in this namespace are normally reached
        /// through it rather than created directly.
        /// </summary>
        [global::System.Runtime.InteropServices.ComImport()]
        [global::System.Runtime.InteropServices.TypeLibType((short)2)]
        [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
        [global::System.Runtime.InteropServices.Guid("37434a10-dc6a-46a4-8806-d70f1cf0684b")]
        public class _WBStartPageObjectClass : global::Melmedex.Common.Interop.WBStartPage.IWBStartPageObject
        {
            /// <summary>
            /// Read-write dispatch object. The setter takes the value as an IDispatch pointer, so
            /// any object assigned must be a COM object or be exposable through IDispatch.
            /// </summary>
            public virtual extern object Script
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                get;
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch), global::System.Runtime.InteropServices.In()]
                set;
            }
            /// <summary>
            /// Read-only getter that returns an IWBDB interface pointer.
            /// </summary>
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBDB WBDB
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            /// <summary>
            /// Read-only. It is declared only as IDispatch, so callers use it late-bound, for
            /// example through dynamic, because no typed interface is given.
            /// </summary>
            public virtual extern object StringTable
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
                get;
            }
            /// <summary>
            /// Takes no arguments, unlike the file list's Save, which needs two dispatch objects.
            /// The two are separate COM members despite sharing a name.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void Save();
            /// <summary>
            /// Despite the get_ prefix, this is an ordinary method: it takes a file name as a BSTR
            /// and returns an int. Its signature differs from the file list's Resume, which takes a
            /// dispatch object and returns nothing.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern int get_Resume([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr), global::System.Runtime.InteropServices.In()] string bsFilename);
            /// <summary>
            /// Read-write bool. The getter and setter are separate COM calls, so a value read
            /// earlier can differ from the current one if the COM side changes it.
            /// </summary>
            public virtual extern bool CanExit
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                get;
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [param: global::System.Runtime.InteropServices.In()]
                set;
            }
            /// <summary>
            /// Returns the capability-query interface that _WBStartPageGUIStateClass implements,
            /// typed as the interface.
            /// </summary>
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageGUIState GUIState
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            /// <summary>
            /// Returns the history interface. Its list getters lead on to the file lists and their
            /// entries.
            /// </summary>
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageHistory HistoryObject
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            /// <summary>
            /// Read-only BSTR. The property name is spelled as written, and callers must use that
            /// exact spelling.
            /// </summary>
            public virtual extern string InitalFileFromCommandLine
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
                get;
            }
            /// <summary>
            /// Declared as a method rather than a property, so each call goes to the COM side and
            /// the value is never held on the managed side.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern bool IsModified();
            /// <summary>
            /// Returns a BSTR marshaled as a C# string. Which directory counts as valid is decided
            /// on the COM side.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            public virtual extern string GetValidWorkingDirectory();
            /// <summary>
            /// Takes no arguments and returns an int. IAmDoneDone takes an int too, named retCode.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern int WaitUntilDone();
            /// <summary>
            /// Takes an int named retCode and returns nothing, so the caller gets no confirmation
            /// beyond the call completing.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void IAmDoneDone([global::System.Runtime.InteropServices.In()] int retCode);
            /// <summary>
            /// Read-only getter that returns an IWBContextDriver interface pointer.
            /// </summary>
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBContextDriver WBContextDriver
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            /// <summary>
            /// Read-only getter that returns an IWBProjectSystemHook interface pointer.
            /// </summary>
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBProjectSystemHook WBProjectSystemHook
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            /// <summary>
            /// The argument is declared as IDispatch, so it must be a COM object or be exposable
            /// through IDispatch, like the arguments to the file list's Save.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void LoadTasks([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch), global::System.Runtime.InteropServices.In()] object IWBdisp);
            /// <summary>
            /// Marshaled as a VARIANT in both directions, so it can carry a number, string,
            /// interface or nothing. An empty variant reads back in C# as null.
            /// </summary>
            public virtual extern object SelectedItem
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
                get;
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct), global::System.Runtime.InteropServices.In()]
                set;
            }
            /// <summary>
            /// Read-only getter that returns an IWBStartPageErrorHandler interface pointer.
            /// </summary>
            public virtual extern global::Melmedex.Common.Interop.WBStartPage.IWBStartPageErrorHandler ErrorHandler
            {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
                get;
            }
            /// <summary>
            /// Takes the target file name as a BSTR and returns nothing. Unlike Save, it needs a
            /// name, and a null C# string is sent as a null BSTR.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void FileSaveAs([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr), global::System.Runtime.InteropServices.In()] string bsFileName);
        }
    }
}
