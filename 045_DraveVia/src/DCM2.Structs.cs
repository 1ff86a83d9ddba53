using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Xml;


namespace DraveVia
{
    /// <summary>
    /// A .NET class representing a licensed process to access the DraveVia kernel.
    /// </summary>
    public partial class DCM2 : IDisposable, ILoggableProduct
    {
        /// <summary>
        /// Represents optional parameters passed to autodimension routines. 
        /// To be called as other parameters are in DCM2.Autodimension.
        /// </summary>
        public struct AutodimOptions :  IJournible{
            /// <summary>
            /// Used to distinguish between compatible versions of option structures.
            /// </summary>
            public AutodimVersion    version           ;
            /// <summary>
            /// Makes only one weight for each set of node parameters.
            /// </summary>
            public AutodimBlockSingular block_singular ;
            void IJournible.ReadXml(JournalXmlReader reader, object returned)
            {
                object boxed = this;
                JournalFields.Read(reader, boxed, returned);
                this = (AutodimOptions)boxed;
            }
            /// <summary>
            /// Writes every public field as an element named after the field, with a type attribute
            /// and the value's ToString text. GetFields returns only public instance fields here,
            /// and reflection does not promise any field order, so the fields are sorted to keep
            /// the journal output stable between runs.
            /// </summary>
            void IJournible.WriteXml(System.Xml.XmlWriter writer, Journaler journaler)
            {
                System.Reflection.FieldInfo[] fields = typeof(AutodimOptions).GetFields();
                // Sorting with FieldInfoComparer fixes the element order. Adding or renaming a
                // public field changes the journal layout.
                Array.Sort(fields, new FieldInfoComparer());
                foreach (FieldInfo field in fields)
                {
                    writer.WriteStartElement(field.Name);
                    writer.WriteAttributeString("type", field.FieldType.ToString());
                    writer.WriteValue(field.GetValue(this).ToString());
                    writer.WriteEndElement();
                }
            }
        }
        /// <summary> Represents optional parameters passed to autocon routines.
        /// To be called as other parameters are in DCM2.Autoconstrain. </summary>
        public struct AutoconOptions :  IJournible{
            /// <summary> Used to distinguish between compatible versions of option structures.</summary>
            public AutoconVersion      version                 ;
            /// <summary> Tolerance for what is considered to be coincident. Linear.</summary>
            public double              tol_lin                 ;
            /// <summary> Tolerance for what is considered to be parallel or collinear. Angular.</summary>
            public double              tol_ang                 ;
            /// <summary> Assigns constraints of various types on or off. If a distance measure is in use and there are zero-length measures, line zero constraints will be assigned; if no such constraints can exist in the model, point zero constraints will be assigned.</summary>
            public AutoconMask         constraint_mask         ;
            /// <summary> Assigns symmetry about two, three and four radial axes. If the modules are cross-constrained to these axes they are called radial modules. Symmetry about a single direction constitutes bi-symmetry (also known as mirror symmetry).</summary>
            public AutoconDirectedGeometryMask
                                       directed_geometry_mask  ;
            /// <summary>
            /// The pointer and count pairs are filled only by prepare and hand the unmanaged copies
            /// of the public object arrays to native code. They are private, so GetFields in
            /// WriteXml skips them and they never reach the journal. Their declared position
            /// between the public fields is part of the struct layout, so keep their order.
            /// </summary>
            private nint g_from_internal                       ;
            private int  n_from                                ;
            private nint g_region_internal                     ;
            private int  n_region                              ;
            private nint g_preferred_internal                  ;
            private int  n_preferred                           ;
            private nint g_sym_axes_internal                   ;
            private int  n_sym_axes                            ;
            private nint g_ed_from_internal                    ;
            private int  n_ed_from                             ;
            private nint g_ed_to_internal                      ;
            private int  n_ed_to                               ;
            /// <summary> Used to control numbers of fully constrained solutions.</summary>
            public SolvingMode         solving_mode            ;
            /// <summary> Used to test for significant movement of geometry either side of an implied coincident.</summary>
            public AutoconCheckMovement
                                       check_movement_level    ;
            /// <summary> Linear tolerance for check movement.</summary>
            public double              check_movement_tol_lin  ;
            /// <summary> Angular tolerance for check movement.</summary>
            public double              check_movement_tol_ang  ;
            /// <summary> Mask applied to constraints whose directed geometry is on, to prevent constraints applying to specified part of that directed geometry.</summary>
            public object [ ]          g_from                  ;
            /// <summary> This parameter limits chosen to points in regions specified.</summary>
            public object [ ]          g_region                ;
            /// <summary> Geometry to be assigned high priority in cross-sub-matrix sweeps.</summary>
            public object [ ]          g_preferred             ;
            /// <summary> Symmetry axes.</summary>
            public object [ ]          g_sym_axes              ;
            /// <summary> g_ed_from[i] is a node that must become pair-coincident with g_ed_to[i] (i in 0,1,...).</summary>
            public object [ ]          g_ed_from               ;
            /// <summary> g_ed_to[i] is a node that must become pair-coincident with g_ed_from[i] (i in 0,1,...).</summary>
            public object [ ]          g_ed_to                 ;
            /// <summary>
            /// Fills the private pointer and count fields from the public arrays before a native
            /// call. disposableArrays takes ownership of the unmanaged memory. The pointers stay
            /// valid only until disposableArrays is disposed, so it must outlive the native call
            /// that reads this struct.
            /// </summary>
            internal void prepare(DisposableAutoconArrays disposableArrays, UIDTranslator translator)
            {
                // A null array gives a count of zero. For example, g_from = null gives n_from = 0,
                // and g_region with 4 entries gives n_region = 4.
                n_from      = ( g_from      != null ) ? g_from     .Length : 0;
                n_region    = ( g_region    != null ) ? g_region   .Length : 0;
                n_preferred = ( g_preferred != null ) ? g_preferred.Length : 0;
                n_sym_axes  = ( g_sym_axes  != null ) ? g_sym_axes .Length : 0;
                n_ed_from   = ( g_ed_from   != null ) ? g_ed_from  .Length : 0;
                n_ed_to     = ( g_ed_to     != null ) ? g_ed_to    .Length : 0;

                // An unmanaged array is created for every list, null or not. Each one converts its
                // entries through translator, so every entry must be something the translator
                // accepts.
                disposableArrays.GFrom      = new DisposableUnmanagedArray<object>(g_from     , translator);
                disposableArrays.GRegion    = new DisposableUnmanagedArray<object>(g_region   , translator);
                disposableArrays.GPreferred = new DisposableUnmanagedArray<object>(g_preferred, translator);
                disposableArrays.GSymAxes   = new DisposableUnmanagedArray<object>(g_sym_axes , translator);
                disposableArrays.GEdFrom    = new DisposableUnmanagedArray<object>(g_ed_from  , translator);
                disposableArrays.GEdTo      = new DisposableUnmanagedArray<object>(g_ed_to    , translator);

                // These assignments use the conversion from DisposableUnmanagedArray to nint. They
                // must follow the allocations above, or the fields would hold the pointers of
                // arrays from an earlier call.
                g_from_internal             = disposableArrays.GFrom     ;
                g_region_internal           = disposableArrays.GRegion   ;
                g_preferred_internal        = disposableArrays.GPreferred;
                g_sym_axes_internal         = disposableArrays.GSymAxes  ;
                g_ed_from_internal          = disposableArrays.GEdFrom   ;
                g_ed_to_internal            = disposableArrays.GEdTo     ;
            }
            void IJournible.ReadXml(JournalXmlReader reader, object returned)
            {
                object boxed = this;
                JournalFields.Read(reader, boxed, returned);
                this = (AutoconOptions)boxed;
            }
            /// <summary>
            /// Arrays are journalled element by element through JournalArrayObject, and doubles are
            /// written in "e17" form. Private fields, including the pointers and counts, are never
            /// written.
            /// </summary>
            void IJournible.WriteXml(System.Xml.XmlWriter writer, Journaler journaler)
            {
                System.Reflection.FieldInfo[] fields = typeof(AutoconOptions).GetFields();
                Array.Sort(fields, new FieldInfoComparer());
                foreach (FieldInfo field in fields)
                {
                    writer.WriteStartElement(field.Name);
                    writer.WriteAttributeString("type", field.FieldType.ToString());
                    // The array check comes before the double check, so a double[] field goes
                    // through JournalArrayObject and not the scalar format.
                    if (field.FieldType.IsArray)
                    {
                        ((IJournible)(new JournalArrayObject((Array)field.GetValue(this)))).WriteXml(writer, journaler);
                    }
                    else if( field.FieldType == typeof(double) )
                    {
                        // "e17" keeps 18 significant digits, enough to read the same double back.
                        // For example, 0.1 is written as 1.00000000000000006e-001.
                        writer.WriteValue(((double)field.GetValue(this)).ToString("e17"));
                    }
                    else
                    {
                        writer.WriteValue(field.GetValue(this).ToString());
                    }
                    writer.WriteEndElement();
                }
            }
        }
        /// <summary>
        /// Owns the six unmanaged arrays built by AutoconOptions.prepare. Dispose it only after the
        /// native call that used those pointers has returned.
        /// </summary>
        internal class DisposableAutoconArrays : IDisposable
        {
            public DisposableUnmanagedArray<object> GFrom;
            public DisposableUnmanagedArray<object> GRegion;
            public DisposableUnmanagedArray<object> GPreferred;
            public DisposableUnmanagedArray<object> GSymAxes;
            public DisposableUnmanagedArray<object> GEdFrom;
            public DisposableUnmanagedArray<object> GEdTo;
            private bool disposed = false;
            /// <summary>
            /// Standard dispose pattern. Managed members are released only when disposing is true,
            /// because during finalization they may already have been finalized themselves. The
            /// disposed flag makes repeated calls do nothing.
            /// </summary>
            private void Dispose(bool disposing)
            {
                if( disposed ) return;
                if( disposing )
                {
                    DisposeIfNotNull(GFrom);
                    DisposeIfNotNull(GRegion);
                    DisposeIfNotNull(GPreferred);
                    DisposeIfNotNull(GSymAxes);
                    DisposeIfNotNull(GEdFrom);
                    DisposeIfNotNull(GEdTo);
                }
                disposed = true;
            }
            /// <summary>
            /// A field can still be null if prepare never ran or threw partway, so each one is
            /// checked before it is released.
            /// </summary>
            private static void DisposeIfNotNull(DisposableUnmanagedArray<object> ArrayOfNodes)
            {
                if(ArrayOfNodes != null)
                {
                    ArrayOfNodes.Dispose();
                }
            }
            public void Dispose()
            {
                Dispose(true);
                // Once the arrays are released explicitly, the finalizer has nothing left to do,
                // so it is suppressed.
                GC.SuppressFinalize(this);
            }
            /// <summary>
            /// On the finalizer path only the flag is set. The arrays are left to their own
            /// finalization.
            /// </summary>
            ~DisposableAutoconArrays()
            {
                Dispose(false);
            }
        }
        /// <summary>
        /// Struct holding management information for conics and various options 
        /// which can be set to customise conic behaviour.
        /// </summary>
        public struct ConicData : IJournible
        {
            /// <summary>
            /// Self-evident fields which fill the struct having set data_mask
            /// and calls to dcm_add_conic or dcm_create_complete_conic. Fields
            /// not so filled are set to unknown.
            /// </summary>
            public ConicDataMask      data_mask    ;
            /// <summary>
            /// bad_data_mask is set by the kernel before the conic update callback 
            /// is called and is always equal to zero in all other cases. It is a 
            /// bit mask of all fields of the struct which cannot be updated by the 
            /// update callback (either because they are read-only or because 
            /// they are not set in data_mask) but have been changed by user code. 
            /// It is ignored by calls to dcm_add_conic and dcm_create_complete_conic.
            /// </summary>
            public ConicDataMask      bad_data_mask;
            /// <summary>Conic type requested by user, as opposed to 
            /// type actually in use after implicit conic converted behaviour,
            /// which is in the read-only field shape.</summary>
            public ConicType          type         ;
            /// <summary>
            /// Read-only field, accessible in update callback, containing the
            /// current shape of the conic. May differ from the conic type requested
            /// by the user in the type field.
            /// </summary>
            public ConicShape         shape        ;
            /// <summary>
            /// Reports whether conic endpoints are specified by g_nodes (proper 
            /// node parameters as used prior to v6.0), or as control points, 
            /// specified by cp_g_nodes and cp_vectors.
            /// </summary>
            public ConicRigidity      rigidity     ;
            /// <summary>Map of conic type to tangents at ends.</summary>
            public double             bezier_rho   ;
            /// <summary>
            /// cp_n and the two pointers are private, so they are filled only by the prepare
            /// methods and are left out of the journal. Their declared position is part of the
            /// struct layout passed to native code.
            /// </summary>
            private int               cp_n;
            private nint              cp_g_nodes_internal;
            private nint              cp_vectors_internal;

            /// <summary>
            /// Initialised to a point on the
            /// conic which is consistent with the current parameterisation in the 
            /// case that the constraint is a Dimension, unused in other cases.
            /// As a read-only field, it is only set when calling callbacks, and
            /// user-provided updates (set in the update callback) are ignored.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
            public double [ ]         axis_direction;
            /// <summary>
            /// Eccentricity of the solution. Always one in 2-D, between zero 
            /// and one in 3-D.
            /// </summary>
            public double             eccentricity ;
            /// <summary>
            /// The point on the conic s.t. for an ellipse |near_vertex-near_focus| 
            /// is strictly minimised with respect to line constraints, for a parabola
            /// where the conic symbol is the intersection of the 2-D plane with the 3-D 
            /// parabola, the gradient at near_vertex is parallel with the 2-D plane with 
            /// the 3-D parabola, for a hyperbola where the conic symbol is taken to be 
            /// the intersection of a 2-D plane with one nappe of a 3-D hyperbola, 
            /// |near_vertex-near_focus| is strictly minimised with respect to line constraints.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
            public double [ ]         near_vertex  ;
            /// <summary>
            /// The focus of the conic which is nearest to near_vertex.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
            public double [ ]         near_focus   ;
            /// <summary>
            /// A readonly argument to the update function. An array of node UIDs 
            /// whose length is given by cp_n (currently always 3) representing the 
            /// control points of the bezier (for rigidities ControlPoints and 
            /// ConrolPointSymmetric), or meaningless (rigidity EndPoints). For
            /// rigidity CP_Colinear and CP_Collocated, although the number of
            /// entries relevant to DCM may be smaller than CP_3, the array returned
            /// is always in the form of an array length CP_3, as for other rigidity
            /// types. In callbacks, the array pointer will be nil if flag cp_g_nodes
            /// is not set in data_mask. Control points parameters stored here always 
            /// use nodes not parameters. Tests on whether to get the existing conic 
            /// type from this type should use the enumerate ConicDataMask and flag 
            /// cp_g_nodes rather than testing for cp_g_nodes to be not equal to zero.
            /// </summary>
            public object [ ]         cp_g_nodes   ;
            /// <summary>
            /// A read-only array of freevectors. In callbacks, the array pointer will 
            /// be nil if flag cp_vectors is not set in data_mask. Control points parameters 
            /// stored here always use freevectors not parameters.
            /// </summary>
            public double [ ]         cp_vectors   ;
            /// <summary>
            /// cp_n is always set to 3. Each control-point array is allocated and its pointer
            /// filled only when its flag is set in data_mask. When a flag is clear, that pointer
            /// keeps its current value, which is zero for a default struct.
            /// </summary>
            private void prepare_populated_struct(DisposableConicDataArrays disposableArrays, UIDTranslator translator)
            {
                const int BEZIER_N_VERTEX_PARAMETERS = 3;
                // cp_n is set whatever data_mask holds, so it is 3 even when neither array is
                // passed.
                cp_n = BEZIER_N_VERTEX_PARAMETERS;
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet
                (
                    ref cp_g_nodes_internal                         ,
                    ref disposableArrays.CPGNodes                   ,
                    ConicDataMask.CPGNodes                          ,
                    cp_g_nodes                                      ,
                    translator
                );
                // cp_vectors holds plain doubles, so no translator is passed.
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet
                (
                    ref cp_vectors_internal,
                    ref disposableArrays.CPVectors,
                    ConicDataMask.CPVectors,
                    cp_vectors,
                    null //translation not required
                );
            }
            /// <summary>
            /// Copies managedArray into a new unmanaged array only when flag is set in data_mask.
            /// The new array is stored through the ref parameter so the caller's
            /// DisposableConicDataArrays owns it, and the pointer goes into the struct's private
            /// field.
            /// </summary>
            private void CreateDisposableUnmanagedArrayAndMarshalIfFlagSet<T>
            (
                ref nint marshaledIntPtr, 
                ref DisposableUnmanagedArray<T> disposableArray, 
                ConicDataMask flag,
                T[] managedArray, 
                ITranslator translator = null
            )
            {
                // HasFlag tests every bit of flag, so a combined flag value passes only when all
                // of its bits are set.
                if ( data_mask.HasFlag(flag) )
                {
                    disposableArray = new DisposableUnmanagedArray<T>(managedArray, translator);
                    marshaledIntPtr = disposableArray;
                }
            }
            /// <summary>
            /// Returns false instead of throwing when any exception occurs, such as a translation
            /// failure. Arrays allocated before the failure stay in disposableArrays, so the caller
            /// must still dispose it.
            /// </summary>
            internal bool try_prepare_populated_struct(DisposableConicDataArrays disposableArrays, UIDTranslator translator)
            {
                try
                {
                    prepare_populated_struct(disposableArrays, translator);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            /// <summary>
            /// Same as prepare_populated_struct, but it allocates arrays of fixed size with no
            /// managed contents. The space is there for the values that copy_to_managed later reads
            /// back. Allocation still depends on the flags in data_mask.
            /// </summary>
            private void prepare_empty_struct(DisposableConicDataArrays disposableArrays, UIDTranslator translator)
            {
                const int BEZIER_N_VERTEX_PARAMETERS = 3;
                cp_n = BEZIER_N_VERTEX_PARAMETERS;
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet
                (
                    ref cp_g_nodes_internal                         ,
                    ref disposableArrays.CPGNodes                   ,
                    ConicDataMask.CPGNodes                          ,
                    BEZIER_N_VERTEX_PARAMETERS                      ,
                    translator
                );
                // The vector buffer is allocated with room for six doubles. No translator is
                // needed for doubles.
                CreateDisposableUnmanagedArrayAndMarshalIfFlagSet
                (
                    ref cp_vectors_internal                         ,
                    ref disposableArrays.CPVectors                  ,
                    ConicDataMask.CPVectors                         ,
                    6                                               ,
                    null //translation not required
                );
            }
            /// <summary>
            /// Allocates an unmanaged array of the given length only when flag is set in data_mask.
            /// The array is handed to the caller through the ref parameter, and its pointer goes
            /// into marshaledIntPtr.
            /// </summary>
            private void CreateDisposableUnmanagedArrayAndMarshalIfFlagSet<T>
            (
                ref nint marshaledIntPtr, 
                ref DisposableUnmanagedArray<T> disposableArray, 
                ConicDataMask flag,
                int length, 
                ITranslator translator = null
            )
            {
                if ( data_mask.HasFlag(flag) )
                {
                    disposableArray = new DisposableUnmanagedArray<T>(length, translator);
                    marshaledIntPtr = disposableArray;
                }
            }
            /// <summary>
            /// Any exception gives false. Arrays allocated before the failure remain in
            /// disposableArrays for the caller to dispose.
            /// </summary>
            internal bool try_prepare_empty_struct(DisposableConicDataArrays disposableArrays, UIDTranslator translator)
            {
                try
                {
                    prepare_empty_struct(disposableArrays, translator);
                    return true;
                }
                catch
                {
                    return false;
                }

            }
            /// <summary>
            /// Reads the unmanaged control-point arrays back into the public managed fields. Only
            /// fields whose flag is set in data_mask are replaced; the others keep their current
            /// values. data_mask must match the one used when the arrays were prepared, or a field
            /// may be read from an array that was never allocated.
            /// </summary>
            internal void copy_to_managed(DisposableConicDataArrays disposableArrays)
            {
                CopyToExternalIfFlagSet<object>
                (
                    ref this.cp_g_nodes                             ,
                    disposableArrays.CPGNodes                       ,
                    ConicDataMask.CPGNodes
                )                                                   ;
                CopyToExternalIfFlagSet<double>
                (
                    ref this.cp_vectors                             ,
                    disposableArrays.CPVectors                      ,
                    ConicDataMask.CPVectors
                )                                                   ;
            }
            private void CopyToExternalIfFlagSet<T>
            (
                ref T [ ]    externalField, 
                DisposableUnmanagedArray<T> internalField, 
                ConicDataMask flag
            )
            {
                if ( data_mask.HasFlag(flag) )
                {
                    // The explicit conversion produces a managed array from the unmanaged
                    // contents. The result replaces the field's reference; the old array's
                    // contents are not changed.
                    externalField = (T [ ])internalField;
                }
            }

            void IJournible.ReadXml(JournalXmlReader reader, object returned)
            {
                object boxed = this;
                JournalFields.Read(reader, boxed, returned);
                this = (ConicData)boxed;
            }
            /// <summary>
            /// Uses the same scheme as AutoconOptions: sorted public fields, arrays written through
            /// JournalArrayObject, doubles in "e17". The private cp_n and pointer fields are not
            /// written.
            /// </summary>
            void IJournible.WriteXml(System.Xml.XmlWriter writer, Journaler journaler)
            {
                System.Reflection.FieldInfo[] fields = typeof(ConicData).GetFields();
                Array.Sort(fields, new FieldInfoComparer());
                foreach (FieldInfo field in fields)
                {
                    writer.WriteStartElement(field.Name);
                    writer.WriteAttributeString("type", field.FieldType.ToString());
                    // A null array field, such as axis_direction on a default struct, still goes
                    // to JournalArrayObject. The array branch must come before the double branch
                    // so that double[] fields are written as arrays.
                    if (field.FieldType.IsArray)
                    {
                        ((IJournible)(new JournalArrayObject((Array)field.GetValue(this)))).WriteXml(writer, journaler);
                    }
                    else if( field.FieldType == typeof(double) )
                    {
                        // 18 significant digits, so the journal can be read back to the same
                        // double.
                        writer.WriteValue(((double)field.GetValue(this)).ToString("e17"));
                    }
                    else
                    {
                        writer.WriteValue(field.GetValue(this).ToString());
                    }
                    writer.WriteEndElement();
                }
            }
        }
        /// <summary>
        /// Owns the control-point arrays for a ConicData. It must stay alive until native code has
        /// finished with the pointers and copy_to_managed has read them back.
        /// </summary>
        internal class DisposableConicDataArrays : IDisposable
        {
            public DisposableUnmanagedArray<object> CPGNodes;
            public DisposableUnmanagedArray<double> CPVectors;


            /// <summary>
            /// Both fields start as empty arrays, so Dispose can release them without a null check
            /// even when the flags in data_mask skipped allocation.
            /// </summary>
            public DisposableConicDataArrays()
            {
                this.CPGNodes = new DisposableUnmanagedArray<object>();
                this.CPVectors = new DisposableUnmanagedArray<double>();
            }
            private bool disposed = false;
            /// <summary>
            /// Standard dispose pattern. Managed arrays are released only on the disposing path,
            /// and the flag makes repeated calls do nothing.
            /// </summary>
            private void Dispose(bool disposing)
            {
                if(disposed) return;
                if( disposing )
                {  
                    CPGNodes.Dispose();
                    CPVectors.Dispose();
               }
                disposed = true;
            }
            /// <summary>
            /// Suppressing finalization after an explicit dispose avoids a second, empty pass.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            ~DisposableConicDataArrays()
            {
                Dispose(false);
            }
        }

        /// <summary>
        /// Thrown when a DCM license cannot be acquired.
        /// </summary>
        public class LicenseException : Exception
        {
            public LicenseException(string msg) : base(msg) 
            {
            }
        }
        /// <summary>
        /// Holds the native write and flush function pointers for native code to call back into.
        /// </summary>
        private struct File
        {
            internal nint file_internal;
            internal nint fwrite_function_internal;
            internal nint fflush_function_internal;
            /// <summary>
            /// The delegates are kept in fields so they stay reachable while native code holds
            /// their function pointers. GetFunctionPointerForDelegate does not keep a delegate
            /// alive, and if one were collected, a native call through its pointer would fail. Keep
            /// any copy of this struct alive for as long as native code may call the pointers.
            /// </summary>
            internal DCM2_fwrite_function_internal_delegate fwrite_delegate;
            internal DCM2_fflush_function_internal_delegate fflush_delegate;
            public File(DCM2_fwrite_function_internal_delegate fwrite, 
                        DCM2_fflush_function_internal_delegate fflush)
            {
                fwrite_delegate               = fwrite;
                fflush_delegate               = fflush;
                fwrite_function_internal      = Marshal.GetFunctionPointerForDelegate(fwrite_delegate);
                fflush_function_internal      = Marshal.GetFunctionPointerForDelegate(fflush_delegate);
                // A handle value of 1 is non-zero, so native code sees a non-null file handle.
                file_internal                 = new IntPtr(1);
            }
        }

        /// <summary> Represents the major, minor and patch version numbers in a MMmmPP scheme.
        /// For example, version 8.7.1 has Major=8, Minor=7 and Patch=1.
        /// </summary>
        public struct VersionInfo : IJournible
        {
            /// <summary> Major version number. </summary>
            public int Major;
            /// <summary> Minor version number. </summary>
            public int Minor;
            /// <summary> Patch version number. </summary>
            public int Patch;
            /// <summary>
            /// Renders version number as a string.
            /// </summary>
            /// <returns> A string representation of versio number in MM.mm.PP format.</returns>
            public override string ToString()
            {
                // For example, Major=8, Minor=7, Patch=1 gives "8.7.1". No zero padding is added,
                // so Minor=10 gives "8.10.1".
                return Major.ToString() + "." + Minor.ToString() + "." + Patch.ToString();
            }
            void IJournible.ReadXml(JournalXmlReader reader, object returned)
            {
                object boxed = this;
                JournalFields.Read(reader, boxed, returned);
                this = (VersionInfo)boxed;
            }
            /// <summary>
            /// Writes each public int field in sorted order. Unlike the option structs, it writes
            /// no type attribute, and the int values are written typed rather than as ToString
            /// text.
            /// </summary>
            void IJournible.WriteXml(System.Xml.XmlWriter writer, Journaler journaler)
            {
                System.Reflection.FieldInfo[] fields = typeof(VersionInfo).GetFields();
                Array.Sort(fields, new FieldInfoComparer());
                foreach (FieldInfo field in fields)
                {
                    writer.WriteStartElement(field.Name);
                    writer.WriteValue(field.GetValue(this));
                    writer.WriteEndElement();
                }
            }
        }
        /// <summary>
        /// A collection of user-defined callbacks, which define the frusta behaviour
        /// a plugin.
        /// </summary>
        public partial struct FrustumDelegates : IJournible
        {
            /// <summary> Returns a unique integer to the DCM kernel identifing
            /// a piece of geometry defined in a plugin.
            /// </summary>
            public GIdentifyDelegate                    GIdentify                       ;
            /// <summary> Returns information to DCM pertaining to the behaviour
            /// of the pointpoint constraint
            /// for geometry types specified in the plugin.
            /// </summary>
            public PointPointDelegate                   PointPoint                      ;
            /// <summary> Returns information to DCM pertaining to the behaviour
            /// of the linepoint constraint
            /// for geometry types specified in the plugin and for point in geometry types specified by
            /// pointpoint.
            /// </summary>
            public LinePointDelegate                    LinePoint                       ;
            /// <summary> Returns information to DCM pertaining to the behaviour
            /// of the linedirection constraint
            /// for geometry types specified in the plugin 
            /// for geometry types specified by the frusta.
            /// </summary>
            public LineDirectionDelegate                LineDirection                   ;
            /// <summary> Sets geometry to a circle with given center and radius vectors.
            /// </summary>
            public CircleCenterDelegate                 CircleCenter                    ;
            /// <summary> Returns the radius value of a circle geometry defined by the plugin.
            /// </summary>
            public CircleRadiusDelegate                 CircleRadius                    ;
            /// <summary> Sets geometry to an ellipse with given center and axis vectors.
            /// </summary>
            public EllipseCenterDelegate                EllipseCenter                   ;
            /// <summary> Returns the direction of travel of an ellipse geometry defined by the plugin.
            /// This is stored in DCM form as a freevector where the x and y fields of are components of 
            /// the unit direction vector and z is always one, since the directional information is
            /// embedded in the sign of tilde v.
            /// </summary>
            public EllipseDirectionDelegate             EllipseDirection                ;
            /// <summary> Returns the true major radius vector of an ellipse geometry.
            /// </summary>
            public EllipseMajorRadiusDelegate           EllipseMajorRadius              ;
            /// <summary> Returns the true minor radius vector of an ellipse geometry.
            /// </summary>
            public EllipseMinorRadiusDelegate           EllipseMinorRadius              ;
            /// <summary> Returns true if a zero-radius circle of the geometry specified by the plugin is allowed, false otherwise.
            /// </summary>
            public CircleAllowZeroRadiusDelegate        CircleAllowZeroRadius           ;
            /// <summary> Returns true if a non-zero-radius circle of the geometry specified by the plugin is allowed, false otherwise.
            /// </summary>
            public CircleAllowInversionDelegate         CircleAllowInversion            ;
            /// <summary> Returns information to DCM about how reverberative effects
            /// should be discouraged, according to the gtransformbias constraint.
            /// kernel should apply, specified for the geometry type requested.
            /// </summary>
            public GTransformBiasDelegate               GTransformBias                  ;
            /// <summary> Returns information to DCM about how reverberative effects
            /// should be discouraged, according to the vtransformbias constraint.
            /// kernel should apply, specified for the geometry type requested.
            /// </summary>
            public VTransformBiasDelegate               VTransformBias                  ;
            /// <summary> Returns the centre of geometry scaling being applied to geometry
            /// involved in a scaling constraint.</summary>
            public ScalingCentreDelegate                ScalingCentre                   ;
            /// <summary> Returns the direction of geometry scaling being applied to geometry
            /// involved in a scaling constraint. This is stored in DCM form as a freevector where the x and y fields of are components of 
            /// the unit direction vector and z is always one, since the directional information is
            /// embedded in the sign of tilde v.</summary>
            public ScalingDirectionDelegate             ScalingDirection                ;
            /// <summary> Returns the magnitude of transformation between the two geometries
            /// involved in relativetransform constraints.</summary>
            public RelativeTransformTransformDelegate   RelativeTransformTransform      ;
            /// <summary> Returns the magnitude of transformation between the
            /// geometries involved in a copy
            /// constraint.</summary>
            public CopyTransformDelegate                CopyTransform                   ;
            /// <summary> Returns an extended integer which is used as the locking mechanism
            /// to control the validity of a ParametricValueUpdate call for this geometry.
            /// </summary>
            public PatternStartValueDelegate            PatternStartValue               ;
            /// <summary> Returns an extended integer which is used as the locking mechanism
            /// to control the validity of a ParametricValueUpdate call for this geometry.
            /// </summary>
            public Pattern2DStartValueDelegate          Pattern2DStartValue             ;
            /// <summary> Called by the kernel to determine what type of dimension is being awaited (distance or angle) for geometry specified by the plugin in conjunction with geometry with UID u0.</summary>
            public DimensionTypeDelegate                DimensionType                   ;
            /// <summary> Called by the kernel to get the current state for geometry specified by the plugin in conjunction with geometry with UID u0.</summary>
            public DimensionValueDelegate               DimensionValue                  ;
            /// <summary> Called by the kernel in case of difficulty in satisfying a distance or angular dimension involving geometry specified by the plugin and geometry with UID u0. Provides the maximum and minimum limits of where a directed distance measure can be located in two dimensions.
            /// On entry:
            /// ens_max and ens_min point to ensembles with ng=0, nv=0.
            /// Constructed ensembles always have ensembles_declared set to 0.
            /// Do not set ens_max->ensembles_declared to anything else.
            /// Use ens_max->nT[DCM_nT_JACOBIANT] to return the Jacobian transpose
            /// from the geometric variables to (propagated) measurement.
            /// Use ens_max->MV[DCM_DCM_MV_BETWEEN] to return an estimate of
            /// the position at which the distance measure should be created
            /// in order to maximise the measurement.
            /// Use ens_max->V[DCM_V_VALUE] and ens_min->V[DCM_V_VALUE] to return the
            /// minimum and maximum distances if knowable.
            /// </summary>
            public DimensionPointDelegate               DimensionPoint                  ;
            /// <summary> Called by the kernel to ensure signs are correct for distance values for propagated geometry specified by the plugin and geometry with UID u0.</summary>
            public DimensionPointUpdateDelegate         DimensionPointUpdate            ;
            /// <summary> Called by the kernel in case of difficulty in satisfying a distance or angular dimension involving geometry specified by the plugin and geometry with UID u0. Provides the maximum and minimum  limits of where a directed distance measure can be located in two dimensions.</summary>
            public EqualDistanceDimensionPointDelegate  EqualDistanceDimensionPoint     ;
            /// <summary> Called by the kernel to ensure signs are correct for equaldistance values for propagated geometry specified by the plugin and geometry with UID u0.</summary>
            public EqualDistanceDimensionPointUpdateDelegate
                                                        EqualDistanceDimensionPointUpdate;
            /// <summary> Called by the kernel to determine what the distance
            /// would be if it was to be measured between the geometry specified by the plugin and geometry with UID u0. Measures the distance between the 
            /// points on the geometries based on the parameterisation, for example distance between
            /// (x1, y1) and (x2, y2) which are points on the specified geometries.</summary>
            public DirectedDistanceDelegate             DirectedDistance                ;
            /// <summary> Called by the kernel to determine whether two pieces of geometry specified by the plugin with which this callback is associated and a piece with UID u0 should or should not operate in a defined plane or space.</summary>
            public DDAlignmentDelegate                  DDAlignment                     ;
            /// <summary> Called by the kernel to determine the current multipliers of parameters corresponding to the geometry specified by the plugin.</summary>
            public PatternMultiplierDelegate            PatternMultiplier               ;
            /// <summary> Called by the kernel to determine the current multipliers of parameters corresponding to the geometry specified by the plugin.</summary>
            public Pattern2DMultipliersDelegate         Pattern2DMultipliers            ;
            /// <summary> Called by the kernel to determine what to do with nodes when both the x and y components of their vector lengths are identically zero.</summary>
            public ResolveZeroDiamondDelegate           ResolveZeroDiamond              ;
            /// <summary> Called by the kernel to determine if tangent and curvature alignment is necessary in propagation of dimensions involving the geometry specified by the plugin and geometry with node u0. Specifies which types of circular motion the two geometries may exhibit in order to recover from an underdefined or inconsistent configuration.</summary>
            public EqualDerivativeAlignmentDelegate     EqualDerivativeAlignment        ;
            /// <summary> Called by the kernel to determine present tangent alignment behaviour involving the geometry specified by the plugin and geometry with node u0.</summary>
            public TangentAlignmentDelegate             TangentAlignment                ;
            /// <summary> Called by the kernel to determine present alignment behaviour involving the geometry specified by the plugin and geometry with node u0.Specifies which types of translational and circular motion the two geometries may exhibit in order to recover from an underdefined or inconsistent configuration.</summary>
            public DimensionAlignmentDelegate           DimensionAlignment              ;
            /// <summary> Called by the kernel to determine present behaviour involving the geometry specified by the plugin and geometry with node u0 if it is inconsistent to move them further apart and inward.
            /// </summary>
            public DimensionRigidDelegate               DimensionRigid                  ;
            /// <summary> Called by the kernel to determine half space in which two pieces of geometry operate with respect to two pieces of geometry specified by the plugin and a third with UID u0 and a half space defined by the direction specified by the plugin. This should be the unit outward normal.</summary>
            public DimensionHalfSpaceDelegate           DimensionHalfSpace              ;
            /// <summary> Called by the kernel to determine half space in which two pieces of geometry operate with respect to two pieces of geometry specified by the plugin and a third with UID u0. At present called where the line direction of on line/circle pair itself depends upon a constraint-free degree of freedom, not where the circle in attached via coincidence or pointpoint.
            /// </summary>
            public EqualDistanceHalfSpaceDelegate       EqualDistanceHalfSpace          ;
            /// <summary> Called by the kernel to determine what winding angle rules can be transgressed for geometry specified by the plugin. When rules are transgressed, the solution tries 2Pi before and after where the previous solution was, and with suitable weighting, continues with the one which is nearest.</summary>
            public WindingAngleStartValueDelegate       WindingAngleStartValue          ;
            /// <summary> Called by the kernel to get an extended integer which is used as the locking mechanism to control winding angle is calculated along the parametric curve of geometry specified by the plugin made after the call. Winding numbers are allowed discontinuous jumps of 2Pi within the kernel. </summary>
            public WindingAngleNewValueDelegate         WindingAngleNewValue            ;
            /// <summary> Called by the kernel to get the matrix transformation associated with geometry specified by the plugin. The callback should supply a finite homogeneous vector.
            /// </summary>
            public TransformDelegate                    Transform                       ;
            /// <summary> Called by the kernel to scale the geometry specified by the plugin in "unnatural" ways. The scaling link is used to cross-link radii of arcs or axes of ellipses.
            /// </summary>
            public ScaleTransformDelegate               ScaleTransform                  ;
            /// <summary> Called by the kernel to scale the geometry specified by the plugin in "natural" anisotropic ways, with respect to the centre in the link. The link is used to cross-link the major and minor axes of an ellipse. </summary>
            public BiScaleTransformDelegate             BiScaleTransform                ;
            /// <summary> Called by the kernel to demote degrees of freedom of the geometry specified by the plugin to have no freedom to change its radius.
            /// </summary>
            public SetRadiusDelegate                    SetRadius                       ;
            /// <summary> Called by the kernel to demote degrees of freedom of the geometry specified by the plugin to have no freedom to change the value of its major radius.
            /// </summary>
            public SetMajorRadiusDelegate               SetMajorRadius                  ;
            /// <summary> Called by the kernel to demote degrees of freedom of the geometry specified by the plugin to have no freedom to change the value of its minor radius.
            /// </summary>
            public SetMinorRadiusDelegate               SetMinorRadius                  ;
            /// <summary> Called by the kernel to determine how under-determined an independent piece of geometry specified by the plugin is, with respect to all constraints on it and not including dimensions. Called recursively whenever its base geometry is changed.
            /// </summary>
            public GStatusDelegate                      GStatus                         ;
            /// <summary> Called by the kernel to determine the status of a distance or angle measure involving the geometry specified by the plugin in conjunction with geometry with UID u0. </summary>
            public NewUnderdefinedStatusDelegate        NewUnderdefinedStatus           ;
            /// <summary> Called by the kernel to determine satisfaction status of a distance or angle measure. The right side of the equation is either given by the user in dimension or by plugin in compnodesettrace.</summary>
            public DStatusDelegate                      DStatus                         ;
            /// <summary> Called by the kernel to determine if arc has been inverted.
            /// </summary>
            public CircleInvertedDelegate               CircleInverted                  ;
            /// <summary> Called by the kernel to determine if arc has degenerated to have zero radius.
            /// </summary>
            public CircleJustInvertedDelegate           CircleJustInverted              ;
            /// <summary> Called by the kernel when it detects that the geometry specified by the plugin with which this callback is associated has a changed parameter value.
            /// </summary>
            public PatternValueUpdateDelegate           PatternValueUpdate              ;
            /// <summary> Called by the kernel when it detects that the geometry specified by the plugin with which this callback is associated has a changed parameter value.
            /// </summary>
            public Pattern2DValueUpdateDelegate         Pattern2DValueUpdate            ;
            /// <summary> Called by the kernel to determine if rigidity of two pieces of geometry linked by copy and specified by the plugin is best achieved by updating the transform or the target geometry. Only callback known to the plugin (link cross-linking its radius to the source radius or a similar callback, acting on another surface) calls any other callbacks at all. Callbacks known to the kernel are all called at known points in the algorithm. A plugin can construct a callback to return non-zero if there are changes which need to take place in the geometry involved in the transformation and zero is returned otherwise.
            /// </summary>
            public UpdateCopyTransformDelegate          UpdateCopyTransform             ;
            /// <summary> Called by the kernel to determine if a distance or angle measurement involving the geometry specified by the plugin and a geometry with UID u0 is satisfied.
            /// </summary>
            public DSatisfiedStatusDelegate             DSatisfiedStatus                ;
            /// <summary> Called by the kernel to determine if a distance or angle ratio involving the geometry specified by the plugin and a geometry with UID u0 is satisfied. </summary>
            public RSatisfiedStatusDelegate             RSatisfiedStatus                ;
            /// <summary> Called by the kernel to determine if a distance or angle measurement or a radius ratio involving the geometry specified by the plugin and a geometry with UID u0 is satisfied. </summary>
            public ESatisfiedStatusDelegate             ESatisfiedStatus                ;
            /// <summary> Returns the parameter domain over which geometry defined in the plugin is extensible.
            /// </summary>
            public ParametricLimitsDelegate             ParametricLimits                ;
            /// <summary> Returns the parameter period if any of geometry defined in the plugin.
            /// </summary>
            public ParametricPeriodDelegate             ParametricPeriod                ;
            /// <summary> Returns the parameter direction of geometry defined in the plugin.
            /// </summary>
            public ParametricDirectionDelegate          ParametricDirection             ;
            /// <summary> Performs value parameter modification of geometry defined in the plugin.
            /// </summary>
            public ParametricEvaluatorDelegate          ParametricEvaluator             ;
            /// <summary> Returns the number of discontinuities of geometry defined in the plugin.
            /// </summary>
            public ParametricNDisconsDelegate           ParametricNDiscons              ;
            /// <summary> Returns information about the parameter discontinuities of geometry defined in the plugin.
            /// </summary>
            public ParametricDisconDataDelegate         ParametricDisconData            ;
            /// <summary>Called to obtain information about the nature of parametric discontinuity on a 
            /// particular side of a node associated with parametric geometry. i.e. the radius property
            /// of a constrained node. </summary>
            public PNodeDisconSideDelegate              PNodeDisconSide                 ;
            /// <summary> Returns additional data required to allow a parametric extension to take place for geometry specified by the plugin.
            /// </summary>
            public ParametricExtensionDataDelegate      ParametricExtensionData         ;
            /// <summary> Sets additional data required to allow a parametric extension to take place for geometry specified by the plugin.
            /// </summary>
            public ParametricExtensionParametersDelegate
                                                        ParametricExtensionParameters   ;
            /// <summary> Evaluates a parametric geometry specified by the plugin, using the additional information supplied by the corresponding ParametricExtensionData call, set in the call to ParametricExtensionParameters.
            /// </summary>
            public ParametricExtensionEvaluatorDelegate ParametricExtensionEvaluator    ;
            /// <summary> Regenerates rigid parameters of geometry defined in the plugin.
            /// </summary>
            public ParametricRegenerateDelegate         ParametricRegenerate            ;
            /// <summary> Undoes the regeneration of rigid parameters of geometry defined in the plugin.
            /// </summary>
            public ParametricUndoRegenerateDelegate     ParametricUndoRegenerate        ;
            /// <summary> Called one by one by the kernel to test whether radii, measured distances and angles measured between two pieces of geometry specified by the plugin are in their expected orders.
            /// </summary>
            public DimensionParameterDelegate           DimensionParameter              ;
            /// <summary> Called once by the kernel for radii, measured distances and angles measured between two pieces of geometry specified by the plugin.
            /// </summary>
            public DimensionParametersDelegate          DimensionParameters             ;
            /// <summary> Called one by one by the kernel to test whether same distances involving pieces of geometry specified by the plugin are in their expected orders.
            /// </summary>
            public EqualDistanceDimensionParameterDelegate    
                                                        EqualDistanceDimensionParameter ;
            /// <summary> Called by the kernel to enforce monotonicity for radii, measured distances and angles measured between two pieces of geometry specified by the plugin.
            /// </summary>
            public DimensionParameterUpdateDelegate     DimensionParameterUpdate        ;
            /// <summary> Called by the kernel to enforce monotonicity for radii, measured distances and angles measured between two pieces of geometry specified by the plugin.
            /// </summary>
            public DimensionParametersUpdateDelegate    DimensionParametersUpdate       ;
            /// <summary> Called by the kernel to enforce monotonicity for same distances involving geometry involving the geometry defined by the plugin and geometry with UID u0 involved in the same distance.
            /// </summary>
            public EqualDistanceDimensionParameterUpdateDelegate
                                                        EqualDistanceDimensionParameterUpdate;
            /// <summary> Called by the kernel to determine what the distance between the point at angle angle0 on the ellipse specified by the plugin and the point at anglev1 angle1 on the geometry with UID u0 would be.
            /// </summary>
            public EllipseDimensionParameterDelegate    EllipseDimensionParameter       ;
            /// <summary> Called by the kernel to obtain current scaling factor for converting between longest possible distance and value on the parameter domain.
            /// </summary>
            public PStatusDelegate                      PStatus                         ;
            /// <summary> A callback used internally to communicate certain updates in information available via ...SplineStateAccess. </summary>
            public SplineUpdateDelegate                 SplineUpdate                    ;
            /// <summary> A callback used internally to communicate changes to spline geometry. </summary>
            public SplineChangedDelegate                SplineChanged                   ;
            /// <summary> A callback used internally to set modality, after non-convergence by a Spline update. </summary>
            public SplineStatusDelegate                 SplineStatus                    ;
            /// <summary> A callback used internally to communicate certain updates in information available via ConicStateAccess.</summary>
            public ConicUpdateDelegate                  ConicUpdate                     ;
            /// <summary> A callback used internally to communicate changes to conic geometry. </summary>
            public ConicChangedDelegate                 ConicChanged                    ;
            /// <summary> Called by the kernel when starting from the initial offset with a raw slashed_g_solver, to indicate which of the two available offset directions within the kernel's parametric representation of this especial geometry type will be used by the kernel to supply the desired offset, initialising the special offset to be one in that direction.
            /// </summary>
            public OffsetOrientationDelegate            OffsetOrientation               ;
            /// <summary> Called by the kernel to supply the offset distances required by an offset constraint.
            /// </summary>
            public OffsetDistanceDelegate               OffsetDistance                  ;
            /// <summary> Called by the kernel when an offset geometry has lost its offset constraint which is applied to it, to convert it to become a normal piece of geometry of the basic type.
            /// </summary>
            public UpdateOffsetDataDelegate             UpdateOffsetData                ;
            /// <summary> Called by the kernel on entry to a parametric update in order that a unique lock can be obtained to ensure that this variable calls only back into the kernel with its parametric modifier during a valid update for the geometry. The extended integer this returns must be different from that returned the last time the kernel made this call.</summary>
            public VariableStartValueDelegate           VariableStartValue              ;
            /// <summary> Called by the kernel to determine sign of distance to be supplied, based on whether the given parameter is in the plus or minus direction from the centre of the parameter domain.</summary>
            public VariableDistStartSignDelegate        VariableDistStartSign           ;
            /// <summary> Called by the kernel to determine angle to be supplied.</summary>
            public VariableAngleValueDelegate           VariableAngleValue              ;
            /// <summary> Called by the kernel to return a unique integer used to guard against subsequent calls to this variable by plugin code outside a valid update for this variable.</summary>
            public VariableNewValueDelegate             VariableNewValue                ;
            /// <summary> Called by the kernel to determine the kind of value an equation represents. This should be one of the defined flags:0 = DCM_unsatisfied, ... ,8 = DCM_dependent.</summary>
            public EquationTypeDelegate                 EquationType                    ;
            /// <summary> Called by the kernel to return a nonlinear constant to be used by the kernel in satisfying nonlinear features.</summary>
            public EquationConstantValueDelegate        EquationConstantValue           ;
            /// <summary> Called by the kernel to return a nonlinear coefficient to be used by the kernel in satisfying nonlinear features.</summary>
            public EquationCoefficientValueDelegate     EquationCoefficientValue        ;
            /// <summary> Called by the kernel to return the residual of the equation.
            /// </summary>
            public EquationResidualDelegate             EquationResidual                ;
            /// <summary> Called by the kernel to return the Jacobian derivative in the frame of reference of a node .
            /// </summary>
            public EquationDerivativeValueDelegate      EquationDerivativeValue         ;
            /// <summary> Called by the kernel to return Jacobian derivative where the derivative is not involving derivatives with respect to parameters of plugin geometry. The node u0 is one involved in representing the equation.
            /// </summary>
            public EquationPNodeDerivativeValueDelegate EquationPNodeDerivativeValue    ;
            /// <summary> Called by the kernel to return the minimum limit of a variable.
            /// </summary>
            public InequalityMinimumDelegate            InequalityMinimum               ;
            /// <summary> Called by the kernel to return the maximum limit of a variable.
            /// </summary>
            public InequalityMaximumDelegate            InequalityMaximum               ;
            /// <summary> Called by the kernel to determine the dependency between a variable and a "system" - a component consisting of "variables" only. This callback is used internally by the kernel for the purpose of expressing the status of systems as called recursively, rather than by plugins. If the variable and system are independent, return zero, otherwise a non-zero value should be supplied by the plugin.
            /// </summary>
            public VStatusDelegate                      VStatus                         ;
            /// <summary> Called by the kernel to determine the dependency between an equation and "system" - a component consisting of "variables" only. This callback is used internally by the kernel for the purpose of expressing the status of systems as called recursively, rather than by plugins. If the equation and system are independent, return zero, otherwise a non-zero value should be supplied by the plugin.
            /// </summary>
            public EStatusDelegate                      EStatus                         ;
            /// <summary> Called by the kernel when a node parameter is involved in an autodimension weight to set the weights associated with the parameter of a single node parameter according to the type of the autodimension request.</summary>
            public AutodimWeightDelegate                AutodimWeight                   ;
            /// <summary> Called by the kernel when a vector node parameter is involved in an autodimension weight to set the weights associated with both parameters of a single node parameter according to the type of the autodimension request.</summary>
            public AutodimDirWeightDelegate             AutodimDirWeight                ;
            /// <summary> Called by the kernel to return the found status of autodimensions. The callback returns DCM_newdimension or DCM_newnumericaldimensionpair in each case where the target autodimension is found, without making any modifications to the current model.Adimension or atarget will be updated.
            /// </summary>
            public AutomaticDimensionDelegate           AutomaticDimension              ;
            /// <summary> Called by the kernel to return the found status of autodimensions involving the u frustum of a directed pair of freevectors.
            /// </summary>
            public AutomaticDirDimensionDelegate        AutomaticDirDimension           ;
            /// <summary> Called by the kernel to return weight on a geometry when given an automatic boxed type.
            /// </summary>
            public AutoconWeightDelegate                AutoconWeight                   ;
            /// <summary> Called by the kernel to return weight on a geometry when given an automatic symmetric box geometry type.
            /// </summary>
            public AutoconWeight3Delegate               AutoconWeight3                  ;
            /// <summary> Called by the kernel to return the special intended class of an automatic constraint.
            /// </summary>
            public AutomaticClassDelegate               AutomaticClass                  ;
            /// <summary> Called by the kernel to tell the plugin that a special constraint is going to be assigned between 2 pieces of geometry with UIDs u0 and u1. The callback returns DCM_good if it is ok to make the constraint.
            /// </summary>
            public AutomaticConstraintDelegate          AutomaticConstraint             ;
            /// <summary> Called by the kernel to tell the plugin that a special constraint is going to be assigned between 3 pieces of geometry with UIDs u0 and u1 and u3. The callback returns DCM_good if it is ok to make the constraint.
            /// </summary>
            public AutomaticConstraint3Delegate         AutomaticConstraint3            ;
            /// <summary> Called by the kernel to return the special class of a special constraint when it has been assigned or deleted.
            /// </summary>
            public DeducedClassDelegate                 DeducedClass                    ;
            /// <summary> Called by the kernel to tell the plugin that a special constraint has been assigned between 2 pieces of geometry with UIDs u0 and u1.
            /// </summary>
            public DeducedConstraintDelegate            DeducedConstraint               ;
            /// <summary> Called by the kernel to tell the plugin that a special constraint has been assigned between 4 pieces of geometry with UIDs u0, u1, u2 and u3.
            /// </summary>
            public DeducedConstraint4Delegate           DeducedConstraint4              ;
            /// <summary> Called by the kernel to cancel a call to dcm_solve before within any frustum.
            /// </summary>
            public AbortDCMDelegate                     AbortDCM                        ;
            /// <summary> Called by the kernel when the piece of geometry with node parameter u0 is erased by the kernel.
            /// </summary>
            public ErasedNodeDelegate                   ErasedNode                      ;
            /// <summary> Called by the kernel to specify whether a single task within an integration test or a plugin should run single threadedly at any time.
            /// </summary>
            public RunMultipleTasksDelegate             RunMultipleTasks                ;
            /// <summary> May be called repeatedly by test code to provide debug messages.
            /// </summary>
            public IntegrationDebugMessageDelegate      IntegrationDebugMessage         ;
            /// <summary> Causes integration tests or plugins to stop. This can be useful for stopping during a multi-tasking operation.
            /// </summary>
            public AbortDelegate                        Abort                           ;
            /// <summary> Provides a debug message.
            /// </summary>
            public DebugMessageDelegate                 DebugMessage                    ;
            /// <summary> Produces and independent duplicate of the callback set frusta_delegates.
            /// </summary>
            public FrustumDelegates(FrustumDelegates arg)
            {
                // Copies each field by reference. Delegates are immutable, so reassigning a field
                // in the copy never affects arg. Invocation lists are shared, so both structs call
                // the same targets. A delegate field added to the struct must also be added here,
                // or it stays null in the copy.
                GIdentify                           = arg.GIdentify                           ;
                PointPoint                          = arg.PointPoint                          ;
                LinePoint                           = arg.LinePoint                           ;
                LineDirection                       = arg.LineDirection                       ;
                CircleCenter                        = arg.CircleCenter                        ;
                CircleRadius                        = arg.CircleRadius                        ;
                EllipseCenter                       = arg.EllipseCenter                       ;
                EllipseDirection                    = arg.EllipseDirection                    ;
                EllipseMajorRadius                  = arg.EllipseMajorRadius                  ;
                EllipseMinorRadius                  = arg.EllipseMinorRadius                  ;
                CircleAllowZeroRadius               = arg.CircleAllowZeroRadius               ;
                CircleAllowInversion                = arg.CircleAllowInversion                ;
                GTransformBias                      = arg.GTransformBias                      ;
                VTransformBias                      = arg.VTransformBias                      ;
                ScalingCentre                       = arg.ScalingCentre                       ;
                ScalingDirection                    = arg.ScalingDirection                    ;
                RelativeTransformTransform          = arg.RelativeTransformTransform          ;
                CopyTransform                       = arg.CopyTransform                       ;
                PatternStartValue                   = arg.PatternStartValue                   ;
                Pattern2DStartValue                 = arg.Pattern2DStartValue                 ;
                DimensionType                       = arg.DimensionType                       ;
                DimensionValue                      = arg.DimensionValue                      ;
                DimensionPoint                      = arg.DimensionPoint                      ;
                DimensionPointUpdate                = arg.DimensionPointUpdate                ;
                EqualDistanceDimensionPoint         = arg.EqualDistanceDimensionPoint         ;
                EqualDistanceDimensionPointUpdate   = arg.EqualDistanceDimensionPointUpdate   ;
                DirectedDistance                    = arg.DirectedDistance                    ;
                DDAlignment                         = arg.DDAlignment                         ;
                PatternMultiplier                   = arg.PatternMultiplier                   ;
                Pattern2DMultipliers                = arg.Pattern2DMultipliers                ;
                ResolveZeroDiamond                  = arg.ResolveZeroDiamond                  ;
                EqualDerivativeAlignment            = arg.EqualDerivativeAlignment            ;
                TangentAlignment                    = arg.TangentAlignment                    ;
                DimensionAlignment                  = arg.DimensionAlignment                  ;
                DimensionRigid                      = arg.DimensionRigid                      ;
                DimensionHalfSpace                  = arg.DimensionHalfSpace                  ;
                EqualDistanceHalfSpace              = arg.EqualDistanceHalfSpace              ;
                WindingAngleStartValue              = arg.WindingAngleStartValue              ;
                WindingAngleNewValue                = arg.WindingAngleNewValue                ;
                Transform                           = arg.Transform                           ;
                ScaleTransform                      = arg.ScaleTransform                      ;
                BiScaleTransform                    = arg.BiScaleTransform                    ;
                SetRadius                           = arg.SetRadius                           ;
                SetMajorRadius                      = arg.SetMajorRadius                      ;
                SetMinorRadius                      = arg.SetMinorRadius                      ;
                GStatus                             = arg.GStatus                             ;
                NewUnderdefinedStatus               = arg.NewUnderdefinedStatus               ;
                DStatus                             = arg.DStatus                             ;
                CircleInverted                      = arg.CircleInverted                      ;
                CircleJustInverted                  = arg.CircleJustInverted                  ;
                PatternValueUpdate                  = arg.PatternValueUpdate                  ;
                Pattern2DValueUpdate                = arg.Pattern2DValueUpdate                ;
                UpdateCopyTransform                 = arg.UpdateCopyTransform                 ;
                DSatisfiedStatus                    = arg.DSatisfiedStatus                    ;
                RSatisfiedStatus                    = arg.RSatisfiedStatus                    ;
                ESatisfiedStatus                    = arg.ESatisfiedStatus                    ;
                ParametricLimits                    = arg.ParametricLimits                    ;
                ParametricPeriod                    = arg.ParametricPeriod                    ;
                ParametricDirection                 = arg.ParametricDirection                 ;
                ParametricEvaluator                 = arg.ParametricEvaluator                 ;
                ParametricNDiscons                  = arg.ParametricNDiscons                  ;
                ParametricDisconData                = arg.ParametricDisconData                ;
                PNodeDisconSide                     = arg.PNodeDisconSide                     ;
                ParametricExtensionData             = arg.ParametricExtensionData             ;
                ParametricExtensionParameters       = arg.ParametricExtensionParameters       ;
                ParametricExtensionEvaluator        = arg.ParametricExtensionEvaluator        ;
                ParametricRegenerate                = arg.ParametricRegenerate                ;
                ParametricUndoRegenerate            = arg.ParametricUndoRegenerate            ;
                DimensionParameter                  = arg.DimensionParameter                  ;
                DimensionParameters                 = arg.DimensionParameters                 ;
                EqualDistanceDimensionParameter     = arg.EqualDistanceDimensionParameter     ;
                DimensionParameterUpdate            = arg.DimensionParameterUpdate            ;
                DimensionParametersUpdate           = arg.DimensionParametersUpdate           ;
                EqualDistanceDimensionParameterUpdate = arg.EqualDistanceDimensionParameterUpdate;
                EllipseDimensionParameter           = arg.EllipseDimensionParameter           ;
                PStatus                             = arg.PStatus                             ;
                SplineUpdate                        = arg.SplineUpdate                        ;
                SplineChanged                       = arg.SplineChanged                       ;
                SplineStatus                        = arg.SplineStatus                        ;
                ConicUpdate                         = arg.ConicUpdate                         ;
                ConicChanged                        = arg.ConicChanged                        ;
                OffsetOrientation                   = arg.OffsetOrientation                   ;
                OffsetDistance                      = arg.OffsetDistance                      ;
                UpdateOffsetData                    = arg.UpdateOffsetData                    ;
                VariableStartValue                  = arg.VariableStartValue                  ;
                VariableDistStartSign               = arg.VariableDistStartSign               ;
                VariableAngleValue                  = arg.VariableAngleValue                  ;
                VariableNewValue                    = arg.VariableNewValue                    ;
                EquationType                        = arg.EquationType                        ;
                EquationConstantValue               = arg.EquationConstantValue               ;
                EquationCoefficientValue            = arg.EquationCoefficientValue            ;
                EquationResidual                    = arg.EquationResidual                    ;
                EquationDerivativeValue             = arg.EquationDerivativeValue             ;
                EquationPNodeDerivativeValue        = arg.EquationPNodeDerivativeValue        ;
                InequalityMinimum                   = arg.InequalityMinimum                   ;
                InequalityMaximum                   = arg.InequalityMaximum                   ;
                VStatus                             = arg.VStatus                             ;
                EStatus                             = arg.EStatus                             ;
                AutodimWeight                       = arg.AutodimWeight                       ;
                AutodimDirWeight                    = arg.AutodimDirWeight                    ;
                AutomaticDimension                  = arg.AutomaticDimension                  ;
                AutomaticDirDimension               = arg.AutomaticDirDimension               ;
                AutoconWeight                       = arg.AutoconWeight                       ;
                AutoconWeight3                      = arg.AutoconWeight3                      ;
                AutomaticClass                      = arg.AutomaticClass                      ;
                AutomaticConstraint                 = arg.AutomaticConstraint                 ;
                AutomaticConstraint3                = arg.AutomaticConstraint3                ;
                DeducedClass                        = arg.DeducedClass                        ;
                DeducedConstraint                   = arg.DeducedConstraint                   ;
                DeducedConstraint4                  = arg.DeducedConstraint4                  ;
                AbortDCM                            = arg.AbortDCM                            ;
                ErasedNode                          = arg.ErasedNode                          ;
                RunMultipleTasks                    = arg.RunMultipleTasks                    ;
                IntegrationDebugMessage             = arg.IntegrationDebugMessage             ;
                Abort                               = arg.Abort                               ;
                DebugMessage                        = arg.DebugMessage                        ;
            }

            /// <summary>
            /// Delegates cannot be written as values, so the journal records only whether each
            /// callback is set ("true") or null ("false"), in sorted field order.
            /// </summary>
            void IJournible.WriteXml(System.Xml.XmlWriter writer, Journaler journaler)
            {
                System.Reflection.FieldInfo[] fields = typeof(FrustumDelegates).GetFields();
                Array.Sort(fields, new FieldInfoComparer());
                foreach (FieldInfo field in fields)
                {
                    writer.WriteStartElement(field.Name);
                    // Only presence is recorded. Two delegate sets with the same fields set
                    // produce the same journal, even when they call different methods.
                    writer.WriteValue((field.GetValue(this) != null) ? "true" : "false");
                    writer.WriteEndElement();
                }
            }
        }
    }
}
