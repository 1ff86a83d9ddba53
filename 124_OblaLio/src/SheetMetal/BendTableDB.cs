/*
 * Keeps one process-wide cache of bend tables keyed by name, filled from CSV files in the
 * directories of LoadDocumentWorker.BendTableSearchPath. GetBendTable looks a name up and, on a
 * miss, tries each directory in order for a file with that name and a .csv extension, stopping at
 * the first that loads. Reading BendTables while the cache is empty instead scans every directory
 * and loads all its CSV files. Both paths add tables through TryLoad, which locks the dictionary;
 * only the full scan reports failures to the registered reporter.
 */
using System.Diagnostics;
using OblaLio.Properties;

namespace OblaLio.SheetMetal
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Holds a static collection of all recognized bend tables.
    /// </summary>
    public class BendTableDB
    {
        private readonly Dictionary<string, BendTable> bendTables;

        /// <summary>
        /// Stays null until RegisterStatusReporter is called, and errors are only reported while it
        /// is set; registering again replaces the previous reporter.
        /// </summary>
        private static IStatusReporter statusReporter;
        private static BendTableDB instance;

        public static void RegisterStatusReporter(IStatusReporter reporter)
        {
            statusReporter = reporter;
        }

        /// <summary>
        /// Created on first access and then reused, so every static member works on the same
        /// dictionary.
        /// </summary>
        private static BendTableDB Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BendTableDB();
                }

                return instance;
            }
        }

        private BendTableDB()
        {
            bendTables = new Dictionary<string, BendTable>();
        }

        private void LoadAll()
        {
            foreach (var searchDir in LoadDocumentWorker.BendTableSearchPath)
            {
                if (string.IsNullOrEmpty(searchDir))
                {
                    // skip empty search locations
                    continue;
                }

                var files = new string[] { };
                try
                {
                    // Only the top level of the directory is searched; a missing or unreadable
                    // directory throws, and the catch moves on to the next one.
                    files = Directory.GetFiles(searchDir, "*.csv");
                }
                catch (System.Exception)
                {
                    continue;
                }

                Trace.WriteLine("Loading bend tables...");
                foreach (string fileName in files)
                {
                    try
                    {
                        // first, extract the name out of the file path (ex: "abc.csv" gives name "abc")
                        string name = null;
                        try
                        {
                            name = Path.GetFileNameWithoutExtension(fileName);
                        }
                        catch (System.Exception)
                        {
                            Trace.WriteLine("Invalid file name " + fileName);
                        }

                        // Stays null when GetFileNameWithoutExtension threw, so such files are
                        // skipped here.
                        if (string.IsNullOrEmpty(name))
                        {
                            // no name, skip
                            continue;
                        }

                        BendTable table;
                        // Directories are scanned in search-path order, so a name found in an
                        // earlier directory, or already loaded by GetBendTable, hides files of the
                        // same name found later.
                        if (bendTables.TryGetValue(name, out table))
                        {
                            // there was already a table with this name, don't load a duplicate copy
                            Trace.WriteLine(string.Format("   Skipped loading bend table {0} because another with the same name was already loaded", fileName));
                            continue;
                        }

                        // A false result gets the generic resource message with the file path; a
                        // BendTableLoadException thrown during the load is caught below and its
                        // own message reported instead.
                        if (!TryLoad(name, fileName, out table))
                        {
                            if (statusReporter != null)
                            {
                                statusReporter.ReportError(string.Format(Resources.BendTableLoadError, fileName));
                            }
                        }
                    }
                    catch (BendTableLoadException ex)
                    {
                        if (statusReporter != null)
                        {
                            statusReporter.ReportError(ex.Message);
                        }
                    }
                }
                Trace.WriteLine("...Finished loading bend tables.");
            }
        }

        private bool TryLoad(string name, string fileName, out BendTable table)
        {
            table = null;
            // Returns false without touching the dictionary when the name or path is empty or the
            // file does not exist.
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                // GetBendTable already holds this lock when it calls here; Monitor locks are
                // reentrant, so the same thread takes it again.
                lock (bendTables)
                {
                    table = new BendTable();
                    if (!table.Load(name, fileName))
                    {
                        Trace.WriteLine("   Failed to load bend table " + fileName);
                        table = null;
                        return false;
                    }
                    else
                    {
                        // Dictionary.Add throws if the name is already present, so both callers
                        // check for the name first.
                        bendTables.Add(name, table);
                        Trace.WriteLine(string.Format("   Loaded bend table {0}", fileName));
                        return true;
                    }
                }
            }

            return false;
        }

        public static BendTable GetBendTable(string name)
        {
            // Null or empty names return null without creating the cache.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            BendTable table = null;
            lock (Instance.bendTables)
            {
                if (Instance.bendTables.TryGetValue(name, out table))
                {
                    // we've already loaded this bend table
                    return table;
                }

                // lazy-load the bend table

                foreach (var searchDir in LoadDocumentWorker.BendTableSearchPath)
                {
                    if (string.IsNullOrEmpty(searchDir))
                    {
                        // don't consider empty strings
                        continue;
                    }

                    // For example, search directory "tables" and name "steel" give the file
                    // steel.csv inside tables.
                    var fileName = Path.Combine(searchDir, name) + ".csv";
                    if (Instance.TryLoad(name, fileName, out table))
                    {
                        // all done
                        break;
                    }
                }
            }

            // Null when no directory had a loadable file; misses are not cached, so later calls
            // search again.
            return table;
        }

        public static ICollection<BendTable> BendTables
        {
            get
            {
                // The full scan runs only while the cache is empty. Once GetBendTable has loaded
                // any table, only the tables already cached are returned.
                if (Instance.bendTables.Count == 0)
                {
                    // this behavior mostly exists for UI reasons. In the UI, we show
                    // all available bend tables. In API cases, however, we want to provide
                    // lazy loading
                    Instance.LoadAll();
                }

                // Dictionary.Values is a live view of the dictionary, so it also shows tables
                // loaded later.
                return Instance.bendTables.Values;
            }
        }
    }
}
