/*
 * Starts the geometry engines at startup and stops them on dispose. PreInitialize calls
 * StartModelers, which starts the solid modeler chosen from the command line or the user settings,
 * then the mesh modeler, the FM kernel and OpenVDB, in that order. It then adds a Disposed handler
 * that stops the default modeler and the mesh modeler. Starting the solid modeler first puts
 * library folders, found four directory levels above the executable folder, on PATH and checks
 * that the library files exist. Dispose also disposes the IThreadedUIContext from the root IoC
 * container.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RalvoLio.ViewModels.Generic;
using Unity;
using OblaLio.FMKernel;
using OblaLio.IoC;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    class ModelerStarter : DisposableWithNotify
    {
        void StartModelers()
        {
            Program.TraceStartup("Mainform.StartModelers 1");
            StartModeler();
            Program.TraceStartup("Mainform.StartModelers 2");
            StartPolygonica();
            Program.TraceStartup("Mainform.StartModelers 3");
            StartFMKernel();
            Program.TraceStartup("Mainform.StartModelers 4");
            StartOpenVDB();
            Program.TraceStartup("Mainform.StartModelers 5");
            // Added only after all four starts return; an exception rethrown from StartModeler
            // leaves before this handler is added.
            Disposed += (a, b) =>
            {
                DefaultModeler.StopModeler();
                StopPolygonica();
            };
        }

        /// <summary>
        /// An empty argument falls back to the saved user setting. Names are compared
        /// case-insensitively, so PARASOLID gives Parasolid. Any other text is traced and reported
        /// to the journal as an error, and Acis is returned instead of throwing.
        /// </summary>
        public static ModelerImplementation GetCurrentModeler(string modelerArg)
        {
            if (string.IsNullOrEmpty(modelerArg))
            {
                return UserSettings.Default.Modeler;
            }
            if (String.Compare(modelerArg, "parasolid", true) == 0)
            {
                return ModelerImplementation.Parasolid;
            }
            if (String.Compare(modelerArg, "acis", true) == 0)
            {
                return ModelerImplementation.Acis;
            }
            var message = "Invalid argument ('" + modelerArg + "') to '/M' or '/MODELER' command line option. Please specify 'parasolid' or 'acis'";
            Trace.WriteLine(message);
            JournalManager.Instance.OnReplayOutcome(ReplayOutcome.Error);
            JournalManager.Instance.SetLastError(ReplayOutcome.Error, message);
            return ModelerImplementation.Acis;
        }

        static void StartModeler()
        {
            try
            {
                var currentModeler = GetCurrentModeler(CommandLine.Instance.ModelerArguments);
                // With the CatiaExchange license, no solid modeler is started at all.
                if (!License.Instance.CatiaExchange)
                {
                    StartModeler(currentModeler);
                }
            }
            catch (Exception ex)
            {
                // The error is traced and shown, then rethrown so it reaches the caller of
                // StartModelers.
                Trace.WriteLine(ex);
                MessageBox.Show("Could not start modeler. Error: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Works out the exe directory, finds the library folders, extends PATH, checks for the
        /// chosen modeler's files and then starts its session. Missing files only show a message,
        /// and the session start is still attempted.
        /// </summary>
        public static void StartModeler(ModelerImplementation currentModeler)
        {
            // Make sure the setting hasn't been corrupted in a newer version
            if (currentModeler != ModelerImplementation.Acis && currentModeler != ModelerImplementation.Parasolid)
            {
                Trace.WriteLine("Invalid Modeler in User Settings - defaulting to Acis.");
                currentModeler = ModelerImplementation.Acis;
            }
            // Set up environment variables for SpacialLib
            var exeDirectory = ApplicationHelper.Instance.ExeDirectory;
            // When embedded outside the same folder, the embedded path replaces the exe directory.
            // If it is empty, this is only traced; the DirectoryInfo below then throws, and the
            // catch handles it.
            if (ApplicationHelper.Instance.IsEmbedded
                && !ApplicationHelper.Instance.IsEmbeddedSameFolder)
            {
                exeDirectory = ApplicationHelper.Instance.EmbeddedExeFilePath;
                if (string.IsNullOrEmpty(exeDirectory))
                {
                    Trace.WriteLine(ApplicationHelper.SCRegKeyLocationKey + " registry key or SC_EXE_DIR variable not set");
                }
            }

            // These will fail if the directory is not deep enough.
            DirectoryInfo binaryDirectory = null;
            string parasolidDirectory, acisDirectory;
            string startupDirectory;
            try
            {
                // Example: for the exe directory R\a\b\c\d the fourth Parent is R, giving
                // R\Library\PSx64 and R\Library\ACISx64\Release. If the chain reaches past the
                // root, binaryDirectory is null; if it runs out sooner, Parent is read on null and
                // the catch sets every folder to null.
                binaryDirectory = new DirectoryInfo(exeDirectory).Parent.Parent.Parent.Parent;
                if (binaryDirectory == null)
                {
                    startupDirectory = null;
                    acisDirectory = null;
                    parasolidDirectory = null;
                }
                else
                {
                    var libraryFolder = binaryDirectory.FullName + "\\Library";
                    parasolidDirectory = libraryFolder + "\\PSx64";
                    acisDirectory = libraryFolder + "\\ACISx64\\Release";
                    startupDirectory = acisDirectory;
                }
            }
            catch
            {
                acisDirectory = null;
                parasolidDirectory = null;
                startupDirectory = null;
            }

            // verify that the non binary version directory structure is used
            if (string.IsNullOrEmpty(acisDirectory) || !Directory.Exists(acisDirectory))
            {
                // Without the library layout, every folder is the exe directory and PATH is left
                // unchanged.
                var startupPath = exeDirectory;
                parasolidDirectory = startupPath;
                startupDirectory = startupPath;
                acisDirectory = startupPath;
            }
            else
            {
                var releaseDirectory = binaryDirectory.FullName + "\\release";
                var autoDeskDirectory = binaryDirectory.FullName + "\\Library\\AutoDeskx64";
                var jtOpenDirectory = binaryDirectory.FullName + "\\Library\\JTOpen\\win_64_VS2017";
                var pdf3dDirectory = binaryDirectory.FullName + "\\Library\\Pdf3d";
                var skp3dDirectory = binaryDirectory.FullName + "\\Library\\SketchUp\\x64";
                var tgLibDirectory = binaryDirectory.FullName + "\\Library\\TGLIB\\bin;";
                var oldPath = System.Environment.GetEnvironmentVariable("PATH");

                if (currentModeler == ModelerImplementation.Parasolid)
                {
                    // For Parasolid its folder goes ahead of the ACIS folder. The new folders come
                    // before the old PATH, and tgLibDirectory already ends in the semicolon that
                    // separates them from it.
                    System.Environment.SetEnvironmentVariable("PATH", parasolidDirectory + ";" + acisDirectory + ";" + releaseDirectory + ";" + autoDeskDirectory + ";" + jtOpenDirectory + ";" + pdf3dDirectory + ";" + skp3dDirectory + ";" + tgLibDirectory + oldPath);
                }
                else
                {
                    System.Environment.SetEnvironmentVariable("PATH", acisDirectory + ";" + releaseDirectory + ";" + autoDeskDirectory + ";" + jtOpenDirectory + ";" + pdf3dDirectory + ";" + skp3dDirectory + ";" + tgLibDirectory + oldPath);
                }
            }

            var acisDll = "SpaACIS.dll";
            var acisDllRel = "SpaACIS.dll";

            // These checks only show an error message and do not stop the session start below.
            if (currentModeler == ModelerImplementation.Acis)
            {
                if (!File.Exists(acisDirectory + "\\" + acisDllRel) && !File.Exists(startupDirectory + "\\" + acisDll))
                {
                    UIMessageBox.Show(string.Format(Resources.LibraryAcisNotFound, acisDirectory), MessageBoxIcon.Error);
                }
            }
            else if (currentModeler == ModelerImplementation.Parasolid)
            {
                // Parasolid needs the kernel DLL and one of the two schema files in its Schema
                // subfolder; the schema is checked only when the DLL is present.
                if (!File.Exists(parasolidDirectory + "\\PSKERNEL.DLL"))
                {
                    UIMessageBox.Show(string.Format(Resources.LibraryParasolidNotFound, parasolidDirectory), MessageBoxIcon.Error);
                }
                else if (!File.Exists(parasolidDirectory + "\\Schema\\SCH_0_15.SCH_TXT") && !File.Exists(parasolidDirectory + "\\Schema\\SCH_0_15.s_t"))
                {
                    UIMessageBox.Show(string.Format(Resources.LibraryParasolidSchemaFilesNotFound, parasolidDirectory + "\\Schema"), MessageBoxIcon.Error);
                }
            }
            Trace.WriteLine("Modeler = " + currentModeler);
            Trace.WriteLine("Environment variable: PATH = " + System.Environment.GetEnvironmentVariable("PATH"));

            // Only one session is started, since any other value was replaced by Acis at the top
            // of this method.
            if (currentModeler == ModelerImplementation.Parasolid)
            {
                Session.Current.StartParasolid(exeDirectory, parasolidDirectory);
            }

            if (currentModeler == ModelerImplementation.Acis)
            {
                Session.Current.StartAcis(exeDirectory);
            }

            // The version is traced only when a default modeler is registered after the start.
            var defaultModeler = DefaultModeler.Modeler;
            if (defaultModeler != null)
            {
                Trace.WriteLine(string.Format("{0} version {1}", defaultModeler.Type, defaultModeler.Version));
            }
        }

        public static void StartPolygonica()
        {
            var startArgs = new ModelerStartArguments();
            // make sure we always have a folder available for the journals.
            var baseDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // For an exe named App, this is the ApplicationData folder, then App, then
            // PolygonicaJournals; the journal file path is that folder plus "Polygonica".
            var dataRoot = Path.Combine(baseDataPath + Path.DirectorySeparatorChar + ApplicationHelper.Instance.ExeNameWithoutExtension, "PolygonicaJournals");
            if (!Directory.Exists(dataRoot))
            {
                try
                {
                    Directory.CreateDirectory(dataRoot);
                }
                catch (Exception)
                {
                    // don't do anything.... confuses the end user
                }
            }
            startArgs.ModelerJournalFile = Path.Combine(dataRoot, "Polygonica");
            var polygonica = new Polygonica();
            // On a failed start MeshModeler stays unset, and StopPolygonica then skips the Stop
            // call during dispose.
            if (polygonica.Start(startArgs))
                DefaultModeler.MeshModeler = polygonica;
        }

        static void StopPolygonica()
        {
            // Setting MeshModeler to null makes a second call do nothing.
            DefaultModeler.MeshModeler?.Stop();
            DefaultModeler.MeshModeler = null;
        }

        public static void StartFMKernel()
        {
            Kernel.SetACISOwnership(false);
            Kernel.Start();
            Kernel.Unlock();
        }

        static void StopFMKernel()
        {
            Kernel.Stop();
        }

        // MethodImplOptions.NoInlining is added so that the .NET framework will call the
        // variant of this method that takes a function parameter only when OpenVDB is licensed.
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void StartOpenVDB()
        {
            ConnectedMesh.StartOpenVDB();
        }

        /// <summary>
        /// StartModelers has no guard, so each call starts the engines again and adds another
        /// Disposed handler.
        /// </summary>
        public void PreInitialize()
        {
            Program.TraceStartup("Starter.PreInitialize: 3");
            StartModelers();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // The context is resolved only when disposing; base.Dispose runs in the
                    // finally block, so it is reached even if resolving or disposing the context
                    // throws.
                    var resolver = IoC.ContainerRepository.RootContainer.Resolve<IThreadedUIContext>();
                    ((IDisposable)resolver)?.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
