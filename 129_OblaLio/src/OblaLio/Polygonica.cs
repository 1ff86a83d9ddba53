using OblaLio.Modeler;
using System;
using System.Timers;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Exception = System.Exception;
namespace OblaLio
{
    // Overview:
    //     Provides access to the triangle mesh modeler in OblaLio platform. 
    public partial class Polygonica : IMeshModeler, IDisposable
     {
        private ModelerStartArguments m_startArgs;

        private bool m_fatalError;

        private int m_journalCounter;

        public Polygonica()
        {
            // A new modeler starts with FatalError set to true, and it stays true until something
            // assigns the property.
            m_fatalError = true;
            m_journalCounter = 0;
        }

        //
        // Overview:
        //     Releases unmanaged resources and performs other cleanup operations before the
        //     OblaLio.Polygonica is reclaimed by garbage collection.
        ~Polygonica()
        {
            // The finalizer path releases nothing here, and disposal never calls Stop, so the
            // engine keeps running until Stop is called.
            Dispose(false);
        }

        //
        // Overview:
        //     This method is a possible way to release single-threaded Polygonica if it is
        //     not in use or going to be restarted somewhere else, other usage cases may be
        //     implemented.
        public virtual void Stop()
        {
            // The journal handle is read from the engine, so it has to be closed before
            // PFTerminate shuts the engine down.
            CloseCurrentJournalFile();
            Module1.PFTerminate();
        }


        //
        // Overview:
        //     Starts single-threaded Polygonica. The arguments are kept for Restart; when they
        //     name a journal file (ModelerJournalFile), the engine's journal is opened there.
        //
        // Returns:
        //     true if everything is fine.
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Start(ModelerStartArguments startArgs)
        {
            m_startArgs = startArgs;
            // A status other than zero is the engine's error code: it did not start, and
            // FatalError stays as it was.
            if (Module1.PFInitialise(null, null) != 0)
            {
                return false;
            }
            if (startArgs != null && !string.IsNullOrEmpty(startArgs.ModelerJournalFile))
            {
                Journaling = true;
            }
            FatalError = false;
            return true;
        }

        //
        // Overview:
        //     Whether the engine writes a journal: property 5 of entity 0 holds the open journal
        //     stream. Turning it on opens a new journal file named after the start arguments'
        //     ModelerJournalFile, numbered by the journals opened so far, so a restart never
        //     writes over an earlier one; turning it off closes the open one.
        public virtual bool Journaling
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.PFEntityGetEntityProperty(0ul, 5u) != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (!value)
                {
                    CloseCurrentJournalFile();
                    return;
                }
                if (Journaling || m_startArgs == null || string.IsNullOrEmpty(m_startArgs.ModelerJournalFile))
                {
                    return;
                }
                OpenJournalFile(m_startArgs.ModelerJournalFile + "_" + (++m_journalCounter) + ".log");
            }
        }

        private static unsafe void OpenJournalFile(string fileName)
        {
            IntPtr name = Marshal.StringToHGlobalUni(fileName);
            try
            {
                ulong journal = 0;
                // A journal that cannot be opened leaves journaling off.
                if (Module1.PFStreamFileOpen(name.ToPointer(), default(PTFileType), null, &journal) == 0 && journal != 0)
                {
                    Module1.PFEntitySetEntityProperty(0ul, 5u, journal);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(name);
            }
        }

        //
        // Overview:
        //     Restarts single-threaded Polygonica (Stop() - Start()), if it is supposed to be
        //     used elsewhere.
        //
        // Returns:
        //     true if everything is fine.
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Restart()
        {
            Stop();
            // Starts again with whatever m_startArgs holds. If it was never assigned, that value
            // is null.
            return Start(m_startArgs);
        }

        //
        // Overview:
        //     Signal about end of execution of modeling operation, i.e. if it runs too long.
        public virtual void SignalAbort()
        {
            // The abort flag is static in PolygonicaModel, so this signal reaches every model, not
            // just the ones created by this modeler.
            PolygonicaModel.SignalAbort();
        }

        //
        // Remarks:
        //     Set to true if an exception has been thrown within the modeler and the host
        //     side needs to be sure that the modeler did not end up in an invalid state. Once
        //     a modeler is marked as having a fatal exception then the host side should dispose
        //     the modeler instance and create a new one before performing any further operations.
        public virtual bool FatalError
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_fatalError;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_fatalError = value;
            }
        }



        //
        // Overview:
        //     Creates an instance of the modeler representing triangle mesh modeler.
        //
        // Returns:
        //     A new instance of the model.
        public virtual IMeshModel CreateModel()
        {
            return new PolygonicaModel(this);
        }

        private static void CloseCurrentJournalFile()
        {
            // Property 5 of entity 0 holds the open journal stream. Zero means no journal is open,
            // and then nothing is done.
            ulong journal = Module1.PFEntityGetEntityProperty(0ul, 5u);
            if (journal != 0)
            {
                // The property is cleared before the stream is closed. That way it never points at
                // a closed stream, and a repeated call sees zero and returns.
                Module1.PFEntitySetEntityProperty(0ul, 5u, 0ul);
                Module1.PFStreamClose(journal);
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseManaged();
            }
        }

        private void ReleaseManaged()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
