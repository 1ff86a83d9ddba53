/*
 * Holds two sources of translator settings. OblaLioTranslatorOptionsFile keeps string options in a
 * dictionary and loads and saves them as UTF-8 key=value lines; its AddOption and TryGet*Option
 * overloads convert numbers, flags, colors, number arrays and ModelView values to and from that
 * text, and its static fields name the keys. TranslatorCommandLine keeps the raw argument list,
 * checks for flags, reads the argument after a flag, and builds the per-job options, log and
 * session file names inside a temp folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Xml.Serialization;

namespace OblaLio.TranslatorUtilities
{
    public class OblaLioTranslatorOptionsFile
    {
        /// <summary>
        /// Encoding.UTF8 writes a byte-order mark in Write, which the StreamReader in Read skips.
        /// </summary>
        private static readonly Encoding fileEncoding = Encoding.UTF8;
        
        /// <summary>
        /// These string values, not the field names, are what appear before the '=' in the file.
        /// </summary>
        public static readonly string ImproveDataOnExport = "improveDataOnExport";
        public static readonly string ExportComponentsAsLayers = "convertComponentsToRhinoLayersOnExport";
        public static readonly string ImportComonentsAsLayers = "convertRhinoLayersToComponentsOnImport";
        public static readonly string ImportHiddenComponents = "allowImportHiddenComponents";
        public static readonly string ExportHiddenComponents = "allowExportHiddenComponents";
        public static readonly string Method = "method";
        public static readonly string Facets = "facets";
        public static readonly string NoBrep = "noBrep";
        public static readonly string BrepOrFacets = "BrepOrFacets";
        public static readonly string KeepOld = "keepOld";
        public static readonly string LoadComponent = "loadComponent";
        public static readonly string OblaLioJournaling = "oblaLioJournaling";
        public static readonly string TranslatorDirectory = "translatorDirectory";
        public static readonly string ImproveOnImport = "improveImportedBodies";
        public static readonly string TopologyRoute = "topologyRoute";
        public static readonly string UseParasolidModeler = "useParasolidModeler";
        public static readonly string TessDeviation = "tessDeviation";
        public static readonly string TessAngle = "tessAngle";
        public static readonly string JtkConfigFile = "jtkConfigFile";
        public static readonly string FlattenAssembly = "flattenAssembly";
        public static readonly string SrcUnits = "srcUnits";
        public static readonly string DestUnits = "destUnits";
        public static readonly string PdfDataStorage = "pdfDataStorage";
        public static readonly string EnablePmiImport = "enablePMIImport";
        public static readonly string EnablePolylinePmiImport = "enablePolylinePMIImport";
        public static readonly string ImportPolylines = "allowImportPolylines";
        public static readonly string PaperPortrait = "paperPortrait";
        public static readonly string BackgroundColor = "backgroundColor";
        public static readonly string ViewCount = "viewCount";
        public static readonly string View = "view";
        public static readonly string MultiThreadedTranslation = "multiThreadedTranslation";
        public static readonly string FixFaceNormals = "fixFaceNormals";
        public static readonly string SewParasolidBodiesAsSolids = "sewParasolidBodiesAsSolids";
        public static readonly string ReadWriteMode = "readWriteMode";

        /// <summary>
        /// Keys use the default case-sensitive ordinal string comparer, so "TessAngle" and
        /// "tessAngle" are different options.
        /// </summary>
        private readonly IDictionary<string, string> options = new Dictionary<string, string>();

        /// <summary>
        /// Merges the file into the current options rather than replacing them: a key seen again,
        /// in the file or already set, takes the newest value. Returns false for an empty path or
        /// any read error, and options read before the error are kept.
        /// </summary>
        public bool Read(string optionsFile)
        {
            if (string.IsNullOrEmpty(optionsFile))
            {
                return false;
            }
            try
            {
                using (var reader = new StreamReader(optionsFile, fileEncoding))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Lines with no '=' are skipped. The key ends at the first '=', so a value
                        // may contain '=', as ModelView XML holding attributes does.
                        var pair = line.Split(new[] { '=' }, 2);
                        if (pair.Length != 2)
                        {
                            continue;
                        }
                        // Both sides are trimmed and pairs with an empty side are dropped: "
                        // tessAngle = 15 " stores "15" under "tessAngle", while "keepOld=" is
                        // ignored.
                        var key = pair[0].Trim();
                        var val = pair[1].Trim();
                        if (string.IsNullOrEmpty(key) ||
                            string.IsNullOrEmpty(val))
                        {
                            continue;
                        }
                        string existingValue;
                        if (this.options.TryGetValue(key, out existingValue))
                        {
                            this.options[key] = val;
                        }
                        else
                        {
                            this.options.Add(key, val);
                        }
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("ERROR: Unable to read options file:" + optionsFile);
                Trace.WriteLine(e.Message);
            }
            return false;
        }

        /// <summary>
        /// Overwrites the file with one Key=Value line per option, in the dictionary's enumeration
        /// order, which is not defined. An empty value, surrounding spaces or a line break inside a
        /// value do not survive a Write followed by a Read.
        /// </summary>
        public bool Write(string optionsFile)
        {
            if (string.IsNullOrEmpty(optionsFile))
            {
                return false;
            }
            try
            {

                using (var stream = File.Create(optionsFile))
                {
                    using (var writer = new StreamWriter(stream, fileEncoding))
                    {
                        foreach (var option in this.options)
                        {
                            writer.WriteLine(option.Key + "=" + option.Value);
                        }
                        // The return happens inside the using blocks, so the writer is flushed and
                        // closed afterwards; an error there is still caught below and yields
                        // false.
                        return true;
                    }
                }

            }
            catch (Exception e)
            {
                Trace.WriteLine("ERROR: Unable to write options file:" + optionsFile);
                Trace.WriteLine(e.Message);
            }
            return false;
        }

        /// <summary>
        /// Adds the option or replaces its value; a null key makes the dictionary throw.
        /// </summary>
        public void AddOption(string key, string val)
        {
            if (this.options.ContainsKey(key))
            {
                this.options[key] = val;
            }
            else
            {
                this.options.Add(key, val);
            }
        }

        public void AddOption(string key, double val)
        {
            // The invariant culture keeps "." as the decimal separator, matching the parse in
            // TryGetDoubleOption, so 0.5 is stored as "0.5" on any machine.
            AddOption(key, val.ToString(CultureInfo.InvariantCulture));
        }

        public void AddOption(string key, bool val)
        {
            // Stored as "True" or "False"; Convert.ToBoolean in TryGetBooleanOption accepts these
            // in any letter case.
            AddOption(key, val.ToString());
        }

        public void AddOption(string key, Color val)
        {
            AddOption(key, StringHelper.ConvertToInvariantString(val));
        }

        public void AddOption(string key, double[] val)
        {
            // The array must be non-null and non-empty, since val[0] is written first; {1.5, 2}
            // becomes "1.5 2", the form TryGetDoubleArrayOption splits on spaces.
            var s = new StringBuilder();
            s.AppendFormat(CultureInfo.InvariantCulture, "{0}", val[0]);
            for (var i = 1; i < val.Length; i++)
            {
                s.AppendFormat(CultureInfo.InvariantCulture, " {0}", val[i]);
            }
            AddOption(key, s.ToString());
        }

        public void AddOption(string key, ModelView val)
        {
            AddOption(key, XmlNoNamespaceWriter.ToXmlString(val));
        }

        public bool TryGetStringOption(string key, out string val)
        {
            return this.options.TryGetValue(key, out val);
        }

        public bool TryGetIntOption(string key, out int val)
        {
            // val stays -1 on failure; Convert.ToInt32 parses with the current culture, and "3.0",
            // non-numeric or out-of-range text gives false.
            val = -1;
            string optionString;
            if (this.TryGetStringOption(key, out optionString))
            {
                try
                {
                    val = Convert.ToInt32(optionString);
                    return true;
                }
                catch (Exception) {}
            }
            return false;
        }

        public bool TryGetDoubleOption(string key, out double val)
        {
            val = -1;
            string optionString;
            if (TryGetStringOption(key, out optionString))
            {
                try
                {
                    val = Convert.ToDouble(optionString, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception) {}
            }
            return false;
        }

        public bool TryGetBooleanOption(string key, out bool val)
        {
            val = false;
            string optionString;
            if (this.TryGetStringOption(key, out optionString))
            {
                try
                {
                    val = Convert.ToBoolean(optionString);
                    return true;
                }
                catch (Exception) {}
            }
            return false;
        }

        public bool TryGetColorOption(string key, out Color val)
        {
            // Color.Empty is left on any failure, because val is assigned only after the
            // conversion returns.
            val = Color.Empty;
            string optionString;
            if (TryGetStringOption(key, out optionString))
            {
                try
                {
                    val = StringHelper.ConvertFromInvariantStringTo<Color>(optionString);
                    return true;
                }
                catch (Exception) {}
            }
            return false;
        }

        public bool TryGetDoubleArrayOption(string key, out double[] value)
        {
            // If an entry fails to parse, the method returns false with value already replaced by
            // the new, partly filled array, not the empty default; doubled spaces produce such a
            // failing empty entry.
            value = EmptyArray<double>.Default;
            string optionString;
            if (TryGetStringOption(key, out optionString))
            {
                try
                {
                    var doubleStrings = optionString.Split(' ');
                    value = new double[doubleStrings.Length];
                    for (var j = 0; j < doubleStrings.Length; j++)
                    {
                        value[j] = double.Parse(doubleStrings[j], CultureInfo.InvariantCulture);
                    }
                    return true;
                }
                catch (Exception) {}
            }
            return false;
        }

        public bool TryGetModelViewOption(string key, out ModelView value)
        {
            // Any exception from XmlNoNamespaceWriter.FromXmlString gives false and the default
            // ModelView, whose Matrix is null.
            value = default(ModelView);
            string optionString;
            if (TryGetStringOption(key, out optionString))
            {
                try
                {
                    value = XmlNoNamespaceWriter.FromXmlString<ModelView>(optionString);
                    return true;
                }
                catch (Exception) {}
            }
            return false;
        }
    }

    /// <summary>
    /// Reads settings from a raw argument array in which a flag such as "-i" is followed by its
    /// value; a null array gives an empty list.
    /// </summary>
    public class TranslatorCommandLine
    {
        public static readonly string InputFile = "-i";
        public static readonly string InputFileFormat = "-iformat";
        public static readonly string OutputFile = "-o";
        public static readonly string OutputFileFormat = "-oformat";
        public static readonly string JobId = "-jobId";
        public static readonly string TempFilesFolder = "-tempFilesFolder";
        public static readonly string Heartbeat = "-heartbeat";
        public static readonly string CancelEvent = "-event";
        public static readonly string InputFileUnits = "-iunits";
        public static readonly string OutputFileUnits = "-ounits";
        public static readonly string SPAresabs = "-resabs";
        public static readonly string SPAresfit = "-resfit";
        public static readonly string OutputFileVersion = "-oversion";
        public static readonly string UseScPmiImporter = "-useScPmiImporter";
        public static readonly string TranslateViewNameAll = "-translateViewNameAll";

        private readonly List<string> arguments = new List<string>();
        
        public TranslatorCommandLine(string[] args)
        {
            if (args != null)
            {
                this.arguments.AddRange(args);
            }
        }

        /// <summary>
        /// Each job's files go in the temp folder and are named from the job ID: folder "tmp" and
        /// job "42" give Options_42.txt inside tmp.
        /// </summary>
        public static string CreateOptionsFileName(string tempFilesFolder, string jobId)
        {
            return Path.Combine(tempFilesFolder, "Options_" + jobId + ".txt");
        }

        public static string CreateLogFileName(string tempFilesFolder, string jobId)
        {
            return Path.Combine(tempFilesFolder, "Log_" + jobId + ".txt");
        }

        public static string CreateSessionFileName(string tempFilesFolder, string jobId)
        {
            return Path.Combine(tempFilesFolder, "Session_" + jobId + ".txt");
        }

        public bool TryGetOption(string key)
        {
            // Matches a whole argument exactly and case-sensitively, so "-I" does not find "-i".
            return this.arguments.IndexOf(key) >= 0;
        }

        /// <summary>
        /// Returns the argument right after the first occurrence of key. With {"-i", "in.dat",
        /// "-o"}, "-i" gives "in.dat", while "-o" is last, fails the index &gt; Count - 2 check and
        /// returns false with an empty string. The next argument is taken as it is, even if it is
        /// another flag.
        /// </summary>
        public bool TryGetStringOption(string key, out string val)
        {
            val = string.Empty;
            var index = this.arguments.IndexOf(key);
            if (index < 0 || index > this.arguments.Count - 2)
            {
                return false;
            }
            val = this.arguments[++index];
            return true;
        }

        public bool TryGetIntOption(string key, out int val)
        {
            val = -1;
            string optionString;
            if (TryGetStringOption(key, out optionString))
            {
                try
                {
                    val = Convert.ToInt32(optionString);
                    return true;
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        public bool TryGetDoubleOption(string key, out double val)
        {
            val = -1;
            string optionString;
            if (TryGetStringOption(key, out optionString))
            {
                try
                {
                    // Unlike the options file, this parse uses the current culture, so whether
                    // "2.5" parses depends on the machine's decimal separator.
                    val = Convert.ToDouble(optionString);
                    return true;
                }
                catch (Exception)
                {
                }
            }
            return false;
        }
    }
}
