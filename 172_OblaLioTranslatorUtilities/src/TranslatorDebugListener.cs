/*
 * Ties assertion handling and an appending log file to this object's lifetime. The constructor
 * installs the assertion listener and, for a non-empty file name, a trace listener writing to that
 * file. Dispose detaches and closes them, but only when the file listener was added.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace OblaLio.TranslatorUtilities
{
    public class TranslatorDebugListener : IDisposable
    {
        /// <summary>
        /// True only when the file listener was added; with an empty name or a setup error, Dispose
        /// does nothing.
        /// </summary>
        private readonly bool listenersActive;
        private TextWriterTraceListener traceListner;
        private StreamWriter streamWriter;
        private Stream traceStream;

        public TranslatorDebugListener(string logFileName)
        {
            listenersActive = AddDebugListners( logFileName );
        }

        public void Dispose()
        {
            if(listenersActive)
            {
                RemoveDebugListners();
            }
        }

        private bool AddDebugListners(string logFile)
        {
            try 
            {   
                TranslatorAssertListener.Setup();
               
                if (!string.IsNullOrEmpty(logFile))
                {
                    // Append mode keeps earlier log content, and FileShare.ReadWrite lets other
                    // handles read or write the file while it is open.
                    traceStream = new FileStream(logFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                    streamWriter = new StreamWriter(traceStream);
                    traceListner = new OblaLioTextWriterTraceListener(streamWriter);
                    Trace.Listeners.Add(traceListner);
                
                    return true;
                }
            }
            catch (Exception err)
            {
                // Any error, such as a file that cannot be opened, is written to the trace, and
                // the method returns false.
                Trace.WriteLine(err.Message);
            }

            return false;
        }

        private void RemoveDebugListners()
        {
            try 
            {                
                // The listener, writer and stream are closed in that order, the reverse of their
                // creation; an exception at any step is only traced.
                TranslatorAssertListener.Remove();
                Trace.Listeners.Remove(traceListner);
                traceListner.Close();
                streamWriter.Close();
                traceStream.Close();
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }
    }
}
