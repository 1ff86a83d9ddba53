using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;

namespace DraveVia
{
    public partial class DCM2 : IDisposable, ILoggableProduct
    {
        /// <summary>
        /// The two-way map between the application's objects and the handles this instance gives
        /// the solver; every node added is registered here first.
        /// </summary>
        internal readonly UIDTranslator Translator = new UIDTranslator();

        /// <summary>
        /// Fans each call and callback out to the journalers registered with this instance.
        /// </summary>
        internal readonly Logger Logger = new Logger();

        private readonly Journaler journaler;

        /// <summary>
        /// Held in a field so the delegate stays reachable while the solver may call back through
        /// its function pointer.
        /// </summary>
        private readonly LicenseMessageDelegate licenseMessageDelegate;

        /// <summary>
        /// Creates a dimension system of the given linear resolution and model size. The solver's
        /// licence is checked first: when it refuses, the message it gave is thrown as a
        /// LicenseException and no dimension system is made. A journaler, when given, records every
        /// call from here on.
        /// </summary>
        public DCM2(double res_linear, double size, Journaler journaler)
        {
            this.licenseMessageDelegate = (license_ok, message) => this.LicenseMessage = message;
            if (!Cast(DCM2_license(Marshal.GetFunctionPointerForDelegate(this.licenseMessageDelegate))))
            {
                throw new LicenseException(this.LicenseMessage);
            }

            this.journaler = journaler;
            if (journaler != null)
            {
                this.Logger.Add(journaler);
            }

            this.ds = DCM_dimension_system2(res_linear, size);
        }

        /// <summary>
        /// Deletes the dimension system; a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            this.Logger.FunctionEnter(this, DisposeMethod);
            if (this.ds.fvalue != IntPtr.Zero)
            {
                DCM_delete_dimension_system(this.ds);
                this.ds = Container.@null;
            }

            this.Logger.FunctionLeave(this, DisposeMethod, null);
            if (this.journaler != null)
            {
                this.Logger.Remove(this.journaler);
            }
        }

        public void SetOption(Option opt)
        {
            this.Logger.FunctionEnter(this, SetOptionMethod, opt);
            DCM_set_option(this.ds, opt);
            this.Logger.FunctionLeave(this, SetOptionMethod, null, opt);
        }

        /// <summary>
        /// Starts the solver's own journal in the named file; false when the solver could not open
        /// it.
        /// </summary>
        public bool JournalByName(string file_name, JournalOptions options, int p_segs)
        {
            this.Logger.FunctionEnter(this, JournalByNameMethod, file_name, options, p_segs);
            bool result = Cast(DCM_journal_by_name(this.ds, file_name, options, p_segs));
            this.Logger.FunctionLeave(this, JournalByNameMethod, result, file_name, options, p_segs);
            return result;
        }

        public GNodeStatus StatusG(object gn)
        {
            this.Logger.FunctionEnter(this, StatusGMethod, gn);
            GNodeStatus status = DCM_status_g(this.ds, this.Translator.PointerOf(gn));
            this.Logger.FunctionLeave(this, StatusGMethod, status, gn);
            return status;
        }

        /// <summary>
        /// Adds the constraints the solver finds between the geometry the options name. The node
        /// arrays are handed over as unmanaged copies that live until the call returns.
        /// </summary>
        public AutoconResult Autoconstrain2(ref AutoconOptions opts)
        {
            this.Logger.FunctionEnter(this, Autoconstrain2Method, opts);
            AutoconResult result;
            using (var arrays = new DisposableAutoconArrays())
            {
                opts.prepare(arrays, this.Translator);
                result = DCM_autoconstrain2(this.ds, ref opts);
            }

            this.Logger.FunctionLeave(this, Autoconstrain2Method, result, opts);
            return result;
        }

        /// <summary>
        /// Drags the geometry gns by the transforms mat (one 3x3 matrix a node) and the values val,
        /// solving as it goes; res tells whether the drag could be made.
        /// </summary>
        public EvaluationType DynamicEvaluate(object[] gns, double[][] mat, double[] val,
            DraggingTransformation[] dragt, out DraggingResult res, DraggingOption opt, SolvingMode mode)
        {
            this.Logger.FunctionEnter(this, DynamicEvaluateMethod, gns, mat, val, dragt, opt, mode);
            IntPtr[] ourNativeArray = Converters.IntPtrArrayFromObjects(ref gns, this.Translator);
            EvaluationType returnValue;
            using (var disposableMatArray = new DisposableUnmanagedJaggedArray<double>(mat))
            {
                returnValue = DCM_dynamic_evaluateg(this.ds, gns.Length, ourNativeArray, disposableMatArray, val, dragt, out res, opt, mode);
            }

            this.Logger.FunctionLeave(this, DynamicEvaluateMethod, returnValue, gns, mat, val, dragt, res, opt, mode);
            return returnValue;
        }

        /// <summary>
        /// The drag form without options: any drag the solver finds possible, solved as
        /// MoveAndEvaluate solves by default.
        /// </summary>
        public EvaluationType DynamicEvaluate(object[] gns, double[][] mat, double[] val,
            DraggingTransformation[] dragt, out DraggingResult res)
        {
            return DynamicEvaluate(gns, mat, val, dragt, out res, DraggingOption.Possible, SolvingMode.WeightedStandardSolve);
        }

        string ILoggableProduct.GetVersion
        {
            get
            {
                VersionInfo version;
                DCM_get_version(this.ds, out version);
                return version.Major + "." + version.Minor + "." + version.Patch;
            }
        }

        /// <summary>
        /// Writes the solver's state to the named file, flushed, for the journal (20 segments, as the
        /// program asks of the solver's own journal); false when the
        /// solver could not write it.
        /// </summary>
        bool ILoggableProduct.DebugXmitOpts(string f_name)
        {
            return Cast(DCM_debug_xmit_opts(this.ds, f_name, 20, Logical.True));
        }

        IntPtr ILoggableProduct.GetUnmanagedPointerForProduct
        {
            get { return this.ds; }
        }

        /// <summary>
        /// The solver's calls carry no arguments that need more than the journal's own writing.
        /// </summary>
        void ILoggableProduct.LogSpecialTypes(Journaler journaler, XmlWriter writer, MethodBase method,
            bool entering, object retVal, params object[] args)
        {
        }
    }
}
