using System;
using System.IO;
using OblaLio.Modeler;

namespace OblaLio.TranslatorUtilities
{
    public class ModelerUtilities
    {
        internal static string GetAcisJournalDir(bool runningFromJournal )
        {
            string roamingPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string oblaLioPath = roamingPath + Path.DirectorySeparatorChar + "OblaLio";

            string acisJournalDir;
            if (runningFromJournal)
            {
                System.Diagnostics.Process curProcess = System.Diagnostics.Process.GetCurrentProcess();
                // The process id gives each journal-run process its own folder, so concurrent runs
                // do not delete each other's journals.
                acisJournalDir = Path.Combine(oblaLioPath, "AcisJournals" + curProcess.Id);
            }
            else
            {
                acisJournalDir = Path.Combine(oblaLioPath, "AcisJournals");
            }
            return acisJournalDir;
        }

        /// <summary>
        /// Starts the Parasolid or Acis Modeler used for translation
        /// </summary>
        /// <param name="modelerImplementation">The modeler to start</param>
        /// <param name="journalFilePrefix">The journal file prefix</param>
        /// <param name="runningFromJournal">true if the translator running from the journal</param>
        /// <param name="folderToLoadFrom">The folder to load the translator from. 
        /// Use an absolute path or a path different to the translator's location.
        /// You should also specify a baseFolder.</param>
        /// <param name="baseFolder">The base folder where the child x64 folder is located. See also the 
        /// comments for the parameter folderToLoadFrom</param>
        /// <returns>model asm, or null</returns>
        public static ModelerAssembly StartTranslationModeler(ModelerImplementation modelerImplementation, string journalFilePrefix,
            bool runningFromJournal, string folderToLoadFrom, string baseFolder)
        {
            ModelerAssembly modeler = null;

            // Any other implementation returns null and skips undo setup.
            if (modelerImplementation == ModelerImplementation.Acis)
                modeler = StartAcisModeler(journalFilePrefix, runningFromJournal, folderToLoadFrom);
            else if (modelerImplementation == ModelerImplementation.Parasolid)
                modeler = StartParasolidModeler(journalFilePrefix, runningFromJournal, folderToLoadFrom, baseFolder);

            if (modeler != null)
                (DefaultModeler.Modeler as MixedModeler).InitializeUndo();
            return modeler;
        }


        /// <summary>
        /// Stops the current modeler.
        /// </summary>
        /// <param name="runningFromJournal"></param>
        public static void StopTranslationModeler(ModelerAssembly modelerAssembly, bool runningFromJournal)
        {
            //Modeler Clean up
            if (modelerAssembly == null)
                return;

            ModelerImplementation modelerImplementation = modelerAssembly.Modeler.Type;
            if (modelerImplementation == ModelerImplementation.Acis)
                StopAcisModeler(modelerAssembly, runningFromJournal);
            else if (modelerImplementation == ModelerImplementation.Parasolid)
                StopParasolidModeler(modelerAssembly, runningFromJournal);
        }

        /// <summary>
        /// Starts the Acis modeler, fixes the journal directory location, and 
        /// clears it out if it already exists
        /// </summary>
        /// <param name="journalFilePrefix">The journal file prefix</param>
        /// <param name="runningFromJournal">true if the translator running from the journal</param>
        /// <returns>Model Asm ref</returns>
        internal  static ModelerAssembly StartAcisModeler(string journalFilePrefix, bool runningFromJournal, string folderToLoadFrom)
        {
            ModelerStartArguments args = new ModelerStartArguments();
            args.ModelerJournalFile = string.Empty;

            string acisJournalDir = GetAcisJournalDir(runningFromJournal);
            // A per-process folder left behind by an earlier process with the same id is removed,
            // so the journal starts empty. When deletion fails because files are in use, the old
            // folder is kept and reused.
            if (runningFromJournal && Directory.Exists(acisJournalDir))
            {
                try { Directory.Delete(acisJournalDir, true); }
                catch (System.Exception) { } //Directory or one of its files may be in use
            }

            // When the folder still cannot be created, the journal file name stays empty, which
            // disables journaling instead of stopping start-up.
            if (!Directory.Exists(acisJournalDir))
            {
                try { Directory.CreateDirectory(acisJournalDir); }
                catch (Exception) { } //On Vista it can fail
                if (Directory.Exists(acisJournalDir))
                    args.ModelerJournalFile = Path.Combine(acisJournalDir, journalFilePrefix);
                else
                    System.Diagnostics.Trace.WriteLine("Warning: Acis Journaling is disabled. Directory not found: " + acisJournalDir);
            }
            else
            {
                args.ModelerJournalFile = Path.Combine(acisJournalDir, journalFilePrefix);
            }

            //Start the Acis modeler
            ModelerAssembly modelerAssembly = ModelerAssembly.LoadModelerAssembly(ModelerImplementation.Acis, folderToLoadFrom);
            DefaultModeler.StartPrimaryModeler(modelerAssembly, args);

            // Set modeler settings
            modelerAssembly.Modeler.Settings.CheckArguments = false;
            // Call journaling and argument checks are switched off after start-up; the journal
            // file path was already passed in args.
            modelerAssembly.Modeler.Settings.JournalCalls = false;
            modelerAssembly.Modeler.Settings.ModelerInternalChecksLevel = (int)ModelerInternalCheckLevels.Off;
            return modelerAssembly;
        }



        /// <summary>
        /// Stops the Acis modeler, and clears out the journal dir if runningFromJournal
        /// </summary>
        /// <param name="runningFromJournal">true if the translator running from the journal</param>
        internal static void StopAcisModeler(ModelerAssembly modelerAssembly, bool runningFromJournal)
        {
            // The modeler is stopped before the folder is deleted so its journal files are no
            // longer held open.
            DefaultModeler.StopModeler();

            // The shared, non-per-process folder is kept between runs; only the per-process folder
            // is removed.
            if (!runningFromJournal)
                return;
            string acisJournalDir = GetAcisJournalDir(runningFromJournal);
            if (Directory.Exists(acisJournalDir))
            {
                try { Directory.Delete(acisJournalDir, true); }
                catch (System.Exception) { } //Directory or one of its files may be in use
            }
        }

        internal static string GetParasolidJournalDir(bool runningFromJournal)
        {
            string roamingPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string oblaLioPath = roamingPath + Path.DirectorySeparatorChar + "OblaLio";

            string parasolidJournalDir;
            if (runningFromJournal)
            {
                System.Diagnostics.Process curProcess = System.Diagnostics.Process.GetCurrentProcess();
                parasolidJournalDir = Path.Combine(oblaLioPath, "ParasolidJournals" + curProcess.Id);
            }
            else
            {
                parasolidJournalDir = Path.Combine(oblaLioPath, "ParasolidJournals");
            }
            return parasolidJournalDir;
        }

        /// <summary>
        /// Finds the folder where the translators are stored.
        /// This is usually stored in the same folder as the executable.
        /// If that not the case (as in the translator testdriver), it can be passed
        /// explicitly.
        /// </summary>
        /// <returns></returns>
        public static string LocateTranslatorDirectory()
        {
            string exePath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

            // The presence of this icon two levels above the executable is what selects the PELRAVEX
            // lookup.
            bool isPELRAVEX = System.IO.File.Exists(System.IO.Path.Combine(exePath, "..\\..\\melmedex120.ico"));
            
            return LocateTranslatorDirectory(exePath, isPELRAVEX);
        }

        public static string LocateTranslatorDirectory(string exePath, bool isPELRAVEX)
        {
            // Add support for the OBLALIO_TRANSLATORS env setting
            // to allow substituting in a custom set of translators.
            try
            {
                string overrideTranslatorsDir =
                  System.Environment.GetEnvironmentVariable("OBLALIO_TRANSLATORS");
                // A non-empty OBLALIO_TRANSLATORS takes priority over every other lookup, and the
                // folder is not checked for existence.
                if (!string.IsNullOrEmpty(overrideTranslatorsDir))
                {
                    System.Diagnostics.Trace.WriteLine
                  ("Overriding translator directory with: " + overrideTranslatorsDir);
                    return overrideTranslatorsDir;
                }

                else
                    if (isPELRAVEX)
                {
                    //Use the spatial dir instead:
                    string awpRoot = BuildVersion.Instance.AWPRoot;
                    if (string.IsNullOrEmpty(awpRoot))
                    {
                        System.Diagnostics.Trace.WriteLine
                    ("ERROR: No AWPRoot - PELRAVEX translators will not work!");
                        // Without AWPRoot the executable folder is returned directly, skipping the
                        // Translators search.
                        return exePath;
                    }

                    string SPATIAL_DIR = System.IO.Path.Combine(awpRoot, @"commonfiles\CAD\Spatial");
                    // If the Spatial folder is missing, the search falls through to the
                    // Translators lookup below.
                    if (System.IO.Directory.Exists(SPATIAL_DIR))
                    {
                        System.Diagnostics.Trace.WriteLine
                    ("PELRAVEX Translator directory is set to:" + SPATIAL_DIR);
                        return SPATIAL_DIR;
                    }
                }

                //Check current dir first:
                if (System.IO.Directory.Exists(exePath + @"\Translators"))
                    return exePath + @"\Translators";
                //Go back one dir at a time
                string curDir = exePath;
                // GetDirectoryName returns null at the root, which ends the walk. Example: C:\a\b
                // checks C:\a\b, C:\a and then C:\.
                while (!String.IsNullOrEmpty(curDir))
                {
                    if (System.IO.Directory.Exists(curDir + @"\Translators"))
                    {
                        System.Diagnostics.Trace.WriteLine
                    ("Translator directory is set to:" + curDir + @"\Translators");
                        return curDir + @"\Translators";
                    }
                    curDir = System.IO.Path.GetDirectoryName(curDir);
                }
            }
            catch (Exception ex)
            {
                // Any failure during the lookup, such as a bad environment value, falls back to
                // the executable folder below.
                System.Diagnostics.Trace.WriteLine(ex.Message); 
            }


            System.Diagnostics.Trace.WriteLine
                ("WARNING: Could not get translator x64\\schema folder - trying with:" + exePath);
            return exePath;
        }


        /// <summary>
        /// Starts the Parasolid modeler, fixes the journal directory location, and 
        /// clears it out if it already exists
        /// </summary>
        /// <param name="journalFilePrefix">The journal file prefix</param>
        /// <param name="runningFromJournal">true if the translator running from the journal</param>
        /// <param name="folderToLoadFrom">The folder to load the translator from. 
        /// Use an absolute path or a path different to the translator's location.
        /// You should also specify a baseFolder.</param>
        /// <param name="baseFolder">The base folder where the child x64 folder is located. See also the 
        /// comments for the parameter folderToLoadFrom</param>
        /// <returns></returns>
        internal static ModelerAssembly StartParasolidModeler(string journalFilePrefix, bool runningFromJournal, string folderToLoadFrom, string baseFolder)
        {
            ModelerStartArguments args = new ModelerStartArguments();
            args.ModelerJournalFile = string.Empty;

            string parasolidJournalDir = GetParasolidJournalDir(runningFromJournal);
            if (runningFromJournal && Directory.Exists(parasolidJournalDir))
            {
                try { Directory.Delete(parasolidJournalDir, true); }
                catch (System.Exception) { } //Directory or one of its files may be in use
            }

            if (!Directory.Exists(parasolidJournalDir))
            {
                try { Directory.CreateDirectory(parasolidJournalDir); }
                catch (Exception) { } //On Vista it can fail
                if (Directory.Exists(parasolidJournalDir))
                    args.ModelerJournalFile = Path.Combine(parasolidJournalDir, journalFilePrefix);
                else
                    System.Diagnostics.Trace.WriteLine("Warning: Parasolid Journaling is disabled. Directory not found: " + parasolidJournalDir);
            }
            else
            {
                args.ModelerJournalFile = Path.Combine(parasolidJournalDir, journalFilePrefix);
            }

            //This search path overrides the installed PS and can disable all fastec paths.
            args.ModelerBaseFolder = baseFolder;

            //Start the Parasolid modeler
            //Important for the translator, use the correct path where the executable is located, to load plexus.dll adjacent to the executable.
            //This function will also start the Plus.
            ModelerAssembly modelerAssembly = ModelerAssembly.LoadModelerAssembly(ModelerImplementation.Parasolid, folderToLoadFrom);
            DefaultModeler.StartPrimaryModeler(modelerAssembly, args);
 
            return modelerAssembly;
        }


        /// <summary>
        /// Stops the Parasolid modeler, and clears out the journal dir if runningFromJournal
        /// </summary>
        /// <param name="runningFromJournal">true if the translator running from the journal</param>
        internal static void StopParasolidModeler(ModelerAssembly modelerAssembly, bool runningFromJournal)
        {
            DefaultModeler.StopModeler();

            if (!runningFromJournal)
                return;
            string parasolidJournalDir = GetParasolidJournalDir(runningFromJournal);
            if (Directory.Exists(parasolidJournalDir))
            {
                try { Directory.Delete(parasolidJournalDir, true); }
                catch (System.Exception) { } //Directory or one of its files may be in use
            }
        }
    }
}
