/*
 * Replaces the default debug trace listener with one shared listener that handles assertion
 * failures itself. It writes the message, the detail and the current stack trace to the trace
 * output and flushes it. It then either breaks into an attached debugger or ends the process with
 * exit code 1. Setup installs the shared instance and Remove detaches it.
 */
using System;
using System.Diagnostics;

namespace OblaLio.TranslatorUtilities
{
    public class TranslatorAssertListener : DefaultTraceListener
    {
        public static readonly TranslatorAssertListener Instance = new TranslatorAssertListener();

        public static void Setup()
        {
            // Removing the listener named "Default" keeps failures from also reaching the base
            // listener.
            Debug.Listeners.Remove("Default");
            Debug.Listeners.Add(Instance);  
        }
        
        public static void Remove()
        {
            Debug.Listeners.Remove(Instance);  
        }

        public override void Fail(string message, string detailMessage) 
        {
            if (!string.IsNullOrEmpty(message))
            {
                Trace.WriteLine(message + "\n");
            }

            if (!string.IsNullOrEmpty(detailMessage))
            {
                Trace.WriteLine(detailMessage + "\n");
            }

            Trace.WriteLine(new StackTrace().ToString());
            
            // A flush failure is swallowed so the break or exit below still runs.
            try
            {
                Trace.Flush();
            }
            catch (Exception) { }

            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
            else
            {
                // Without a debugger, the process ends here with code 1 instead of running on past
                // the failed assertion.
                Environment.Exit(1);
            }
        }
    }
}
