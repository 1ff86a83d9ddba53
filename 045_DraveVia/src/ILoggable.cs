/*
 * Declares the contracts for logging method calls. ILoggable receives enter, call and leave
 * notifications for a method, each with the ILoggableProduct it belongs to. ILoggableProduct
 * supplies what a log needs, such as its version string, pointer lookups and special-type output
 * to an XmlWriter. Logger passes each notification on to every ILoggable added to it.
 */
using System;
using System.Reflection;

namespace DraveVia
{
    internal interface ILoggable
    {
        void FunctionEnter(ILoggableProduct parent,
                           MethodBase method, params object[] args);

        void FrustumFunctionEnter(ILoggableProduct parent, MethodBase method);

        void FrustumFunctionCall(ILoggableProduct parent,
                                 MethodBase method, params object[] args);
    
        void FunctionLeave(ILoggableProduct parent, MethodBase method,
                           object retVal, params object[] args);

        void FrustumFunctionLeave(ILoggableProduct parent, MethodBase method,
                                  object retVal, params object[] args);
    }

    internal interface ILoggableProduct
    {
        String GetVersion {get;}
        
        bool DebugXmitOpts(string f_name);

        nint GetUnmanagedPointer(Object app_obj);

        nint GetUnmanagedPointerForProduct {get;}

        void LogSpecialTypes(Journaler journaler,
                             System.Xml.XmlWriter writer,
                             System.Reflection.MethodBase method, bool entering,
                             Object retVal, params Object[] args);
    }
}
