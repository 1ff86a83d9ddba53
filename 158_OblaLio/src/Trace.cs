using System.Diagnostics;

namespace OblaLio
{
    /// <summary>
    /// Contain methods for writing trace information to the trace listeners in the System.Diagnostics.Trace.Listeners collection.
    /// </summary>
    /// <remarks>
    /// This is a wrapper for System.Diagnostics.Trace.
    /// </remarks>
    public class TraceIndent : Disposable
    {
        public TraceIndent()
        {
            // Each instance adds one indent level, and Dispose removes it; nested scopes must be
            // disposed in reverse order.
            Trace.Indent();
        }

        public TraceIndent( string title )
        {
            // The title is written at the outer level, and only the lines after it are indented.
            Trace.WriteLine( title );
            Trace.Indent();
        }

        protected override void Dispose( bool disposing )
        {
            try
            {
                // Unindents only on explicit Dispose, matching the Indent done in the constructor.
                if( disposing )
                {
                    Trace.Unindent();
                }
            }
            finally
            {
                base.Dispose( disposing );
            }
        }
    }

    /// <summary>
    /// In debug builds, emits indentation to the Output window in Visual Studio.
    /// </summary>
    /// <remarks>
    /// This is a nop in non-debug builds.
    /// </remarks>
    public class DebugIndent : Disposable
    {
        public DebugIndent()
        {
            System.Diagnostics.Debug.Indent();
        }

        public DebugIndent( string title )
        {
            System.Diagnostics.Debug.WriteLine( title );
            System.Diagnostics.Debug.Indent();
        }

        protected override void Dispose( bool disposing )
        {
            try
            {
                // Unindents whatever the value of disposing.
                System.Diagnostics.Debug.Unindent();
            }
            finally
            {
                base.Dispose( disposing );
            }
        }
    }
}
