using System;
using System.Reflection;

namespace OblaLio
{
    using Properties;

    /// <summary>
    /// Contains properties for generating exceptions relating to improper usage of an OblaLio API method or property or derived type.
    /// </summary>
    public static class Error
    {
        /// <summary>
        /// GetMethodName(2) skips GetMethodName and this helper, so the message names the method
        /// that called this helper. Calling through another wrapper would name the wrapper instead.
        /// </summary>
        public static InvalidOperationException InvalidMethodOnEmptyObjectException( System.Type type )
        {
            return new InvalidOperationException( string.Format( "The operation {0} is invalid because the current {1} is empty.",
                GetMethodName( 2 ), type == null ? "Unknown" : type.FullName ) );
        }
        public static Exception AbstractMemberException( object derivedObject )
        {
            return new NotImplementedException( string.Format( Resources.AbstractMemberCalledException, 
                GetMethodName( 2 ),
                derivedObject == null ? "null object" : derivedObject.GetType().Name ) );
        }

        /// <summary>
        /// Settable at runtime; set it to false to keep DumpException from stopping in an attached
        /// debugger.
        /// </summary>
        public static bool DoTheDebuggerBreak = true;

        /// <summary>
        /// Gets an InvalidOperationException with a description indicating the property
        /// on which this property was called is declared to be read-only.
        /// </summary>
        public static Exception ReadOnly
        {
            get
            {
                return new InvalidOperationException( string.Format( Resources.ReadOnlyMemberCalledException,
                    GetMethodName( 2 )
                    ) );
            }
        }

        /// <summary>
        /// Gets an NotSupportedException with a description indicating the method can't be supported at the time of calling.
        /// </summary>
        public static Exception UnexpectedCaseException(string message)
        {
            // A null message selects the resource text that has no message placeholder.
            if (null == message)
            {
                return new NotSupportedException(string.Format(Resources.UnexpectedCaseException, GetMethodName(2)));
            }
            else
            {
                return new NotSupportedException(string.Format(Resources.UnexpectedCaseExceptionFormatString, 
                    GetMethodName(2), 
                    message));
            }
        }

        /// <summary>
        /// Gets a NotImplementedException with a description indicating the derived
        /// object has not provided an implementation for the base class member on
        /// which this member was called.
        /// </summary>
        public static Exception NotImplementedException( object derivedObject )
        {
            return new NotImplementedException( string.Format( Resources.NotImplementedException,
                GetMethodName( 2 ),
                derivedObject == null ? "null object" : derivedObject.GetType().Name ) );
        }

        public static Exception NotSupportedException( object derivedObject )
        {
            string name = GetMethodName( 2 );
            
            return new NotSupportedException( string.Format( Resources.NotSupportedException,
                GetMethodName( 2 ),
                derivedObject == null ? "null object" : derivedObject.GetType().Name ) );
        }

        /// <summary>
        /// Gets the method description of the call before this call.
        /// </summary>
        /// <param name="stackFrameIndex">The stack frame index that defines how many frames to cross to get the
        /// name of the method.</param>
        /// <remarks>
        /// The parameters of the methods are not included in the info.
        /// </remarks>
        /// The string is of the form "DeclaringType.MethodName".
        static string GetMethodName( int stackFrameIndex )
        {
            // Frame 0 is this method and frame 1 is the Error member, so index 2 is the member's
            // caller. Only the type name and method name are used, without parameters.
            var method = new System.Diagnostics.StackTrace( false ).GetFrame( stackFrameIndex ).GetMethod();
            return method.DeclaringType.Name + "." + method.Name;
        }

        public static void DumpException( System.Exception e, string message )
        {
            System.Diagnostics.Trace.WriteLine( Debug.FormatExceptionDebugOutput( e, message, string.Empty ) );
            // Breaks only when the flag is set and a debugger is attached; otherwise the exception
            // is only written to the trace.
            if( DoTheDebuggerBreak && System.Diagnostics.Debugger.IsAttached )
            {
                System.Diagnostics.Debugger.Break();
            }
        }
    }
}
