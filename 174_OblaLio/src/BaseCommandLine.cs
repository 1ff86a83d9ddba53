/*
 * Parses command-line arguments into properties of a derived class and can write an HTML page
 * describing the available options. On construction, each property from TypeHelper.GetProperties
 * that carries a CommandLineOptionAttribute is recorded as an Option and given its declared
 * default. The arguments after element 0 are then walked: a bare first token may name a file to
 * open, and name=value tokens are matched by option name and converted through the property's
 * TypeConverter. When no option accepts a pair, it goes to the virtual SetArgument. CheckForUsage
 * is called separately; on a lone "/?" it writes the report file and opens it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// The constructor is protected, so options come from properties declared on a subclass, with
    /// the derived instance passed to reflection as this.
    /// </summary>
    public class BaseCommandLine
    {
        public string OpenFileName { get; protected set; }

        /// <summary>
        /// Source of the raw argument array; Initialize, CheckForUsage and EffectiveCommandLineArgs
        /// each read Arguments from it on their own.
        /// </summary>
        private readonly ICommandLineArgumentProvider _argProvider;

        /// <summary>
        /// Filled once by InitializeOptions; both the name lookup in TrySetArgumentUsingReflection
        /// and the usage report read it, so it must be complete before Initialize runs.
        /// </summary>
        private List<Option> options = new List<Option>();

        /// <summary>
        /// Order matters: defaults are applied before parsing so explicit arguments overwrite them,
        /// and the options list must exist before any name lookup. Because this runs in the base
        /// constructor, an overriding SetArgument executes before the derived constructor body.
        /// </summary>
        protected BaseCommandLine(ICommandLineArgumentProvider argProvider)
        {
            _argProvider = argProvider;
            InitializeOptions();
            Initialize();
        }

        private void InitializeOptions()
        {
            // Properties without the attribute are skipped entirely, so they can neither be set
            // from the command line nor appear in the report.
            foreach (PropertyInfo prop in TypeHelper.GetProperties(this))
            {
                CommandLineOptionAttribute commandLineOption = Attribute.GetCustomAttribute(prop, typeof (CommandLineOptionAttribute)) as CommandLineOptionAttribute;
                if (commandLineOption != null)
                {
                    options.Add(new Option
                    {
                        OptionName = commandLineOption.OptionName,
                        SecondaryOptionName = commandLineOption.SecondaryOptionName,
                        PropertyInfo = prop,
                        Description = commandLineOption.Description,
                        Type = commandLineOption.Type
                    });


                    // DefaultValueSet separates "no default" from an explicit null default; only
                    // the latter writes to the property.
                    if (commandLineOption.DefaultValueSet == true)
                    {
                        try
                        {
                            // A default whose type doesn't fit the property throws here; the
                            // exception is swallowed and the property keeps the value it already
                            // had.
                            prop.SetValue(this, commandLineOption.DefaultValue, null);
                        }
                        catch (Exception) { }
                    }
                }
            }
        }

        public bool CheckForUsage()
        {
            string[] arguments = _argProvider.Arguments;
            // Matches only when exactly one token follows element 0 and it is "/?"; "/?" alongside
            // other arguments is not a usage request here. Returns true after the report has been
            // written and launched.
            if (arguments.Length == 2 && arguments[1] == "/?")
            {
                WriteCommandLineReportFile(options);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Exposes the provider's current array unchanged, element 0 included.
        /// </summary>
        public string[] EffectiveCommandLineArgs
        {
            get { return _argProvider.Arguments; }
        }



        private void Initialize()
        {
            var arguments = _argProvider.Arguments;
            // A single element means nothing follows element 0, so all properties keep their
            // defaults and OpenFileName stays null.
            if (arguments.Length == 1)
                return;

            // When element 1 is "-i" and there are more than six elements, the whole command line
            // is left unparsed.
            if (IsJTOpenCommandLine(arguments))
                return;
            // Parsing starts at index 1; element 0 is never interpreted.
            for (int i = 1; i < arguments.Length; i++)
            {
                // The count of 2 splits only at the first '=', so "/Path=a=b" yields "/Path" and
                // "a=b"; a token without '=' yields one element.
                string[] argElements = arguments[i].Split(new[] {'='}, 2);
                if (argElements.Length == 1)
                {
                    // Only the first token may be bare: it is skipped if it is "/?", taken as
                    // OpenFileName if that file exists, and otherwise reported as not found. A
                    // bare token in any later position falls through and is ignored, because the
                    // check below needs two elements.
                    if (i == 1)
                    {
                        if (argElements[0] == "/?")
                            continue;

                        if (File.Exists(argElements[0]))
                        {
                            OpenFileName = argElements[0];
                            continue;
                        }

                        // The not-found message box is suppressed when ApplicationHelper reports
                        // an embedded run; either way parsing continues with the next token.
                        if (!ApplicationHelper.Instance.IsEmbedded)
                            UIMessageBox.Show(string.Format(Resources.FileNotFound, argElements[0]));
                        continue;
                    }
                }
                else if (argElements.Length != 2)
                {
                    Trace.WriteLine("Incorrect command line argument format");
                    continue;
                }

                // Named arguments go to the attribute-driven setter first; SetArgument sees only
                // pairs that no option accepted, either by name or by a successful conversion.
                if ((argElements.Length > 1 && !TrySetArgumentUsingReflection(argElements[0],argElements[1])))
                {
                    SetArgument(argElements[0], argElements[1]);
                }
            }
        }

        /// <summary>
        /// Returns true once a matching option's property has been set. A conversion or SetValue
        /// failure is swallowed and the search goes on to later options, so two options sharing a
        /// name act as fallbacks for each other.
        /// </summary>
        private bool TrySetArgumentUsingReflection(string argName, string argValue)
        {
            // At most one leading slash is removed, so "/Mode" and "Mode" both match an option
            // named Mode, while "//Mode" becomes "/Mode" and does not.
            if (argName.StartsWith("/"))
            {
                argName = argName.Substring(1, argName.Length - 1);
            }

            foreach (var option in options)
            {
                // Matching is ordinal and case-insensitive against either name; a null
                // SecondaryOptionName compares unequal to any name string.
                if (string.Compare(option.OptionName, argName, StringComparison.OrdinalIgnoreCase) == 0
                    || string.Compare(option.SecondaryOptionName, argName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    try
                    {
                        // Nullable properties are converted with the converter of their underlying
                        // type; for example, an int? property parses "5" with the int converter.
                        var propertyType = Nullable.GetUnderlyingType(option.PropertyInfo.PropertyType) ?? option.PropertyInfo.PropertyType;
                        // string[] properties bypass conversion: "a,b,,c" becomes four elements,
                        // including an empty one, and no trimming is done.
                        if (propertyType.IsArray && propertyType.GetElementType() == typeof(string))
                        {
                            option.PropertyInfo.SetValue(this, argValue.Split(','), null);
                            return true;
                        }

                        var converter = TypeDescriptor.GetConverter(propertyType);
                        if (converter == null)
                        {
                            continue;
                        }

                        // ConvertFrom without a culture uses the current culture, so numeric and
                        // date formats follow the machine settings; an unparsable value throws and
                        // is caught below.
                        object argValueConverted = argValue == null ? null : converter.ConvertFrom(argValue);
                        option.PropertyInfo.SetValue(this, argValueConverted, null);
                        return true;
                    }
                    catch (Exception) { }
                }
            }

            return false;
        }

        /// <summary>
        /// Hook for derived classes to handle name/value pairs that no attributed property
        /// accepted. The name arrives with its leading slash still present, because the stripping
        /// in TrySetArgumentUsingReflection works on its own copy.
        /// </summary>
        protected virtual void SetArgument(string argumentName, string argumentValue)
        { }

        /// <summary>
        /// Detects one argument shape: "-i" as element 1 with at least seven elements in total. An
        /// index failure is logged through Trace, and the result is false.
        /// </summary>
        private static bool IsJTOpenCommandLine(string[] arguments)
        {
            try
            {
                if (arguments[1] == "-i" && arguments.Length > 6)
                    return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Exception checking command line argument: '" + arguments[1] + "'\n\n" + ex.Message);
            }
            return false;
        }

        #region Generate Command Line Report

        /// <summary>
        /// Builds the usage page: the head comes from CreateCommandLineReportFile and the table
        /// rows are appended here. The file is closed before Process.Start opens it with the
        /// shell's handler for .html files.
        /// </summary>
        private static void WriteCommandLineReportFile(List<Option> options)
        {
            string path;
            TextWriter writer = CreateCommandLineReportFile("CommandLineOptions.html", out path);

            writer.WriteLine("<body>");
            writer.WriteLine("<!-- Start of Command-Line Options Table -->");
            writer.WriteLine("<h1>OblaLio Command-Line Options</h1>");
            writer.WriteLine("Usage: OblaLio.exe /<b>[option name]</b>=[value]<br><br>");
            WriteCommandLineReportTableHeaderRow(writer);

            // Rows are sorted by primary name and only External options are listed; options of
            // other types still parse but stay out of the page.
            foreach (Option option in options.OrderBy(o => o.OptionName))
            {
                if (option.Type == OptionType.External)
                   WriteCommandLineRow(writer, option);
            }
            writer.WriteLine("</table>");
            writer.WriteLine("<!-- End of Command-Line Options Table -->\n\n\n");

            // The "F" pattern is the culture's full date and long time format.
            writer.WriteLine("<br>Generated: {0}\n", DateTime.Now.ToString("F"));

            writer.WriteLine("</body>");
            writer.WriteLine("</html>");

            writer.Close();
            Process.Start(path);
        }

        /// <summary>
        /// The Option record doesn't keep the default, so the attribute is read again from the
        /// property; a null default renders as an empty cell.
        /// </summary>
        private static void WriteCommandLineRow(TextWriter writer, Option option)
        {
            string defaultValue = string.Empty;
            var commandLineOption = Attribute.GetCustomAttribute(option.PropertyInfo, typeof(CommandLineOptionAttribute)) as CommandLineOptionAttribute;
            if (commandLineOption != null && commandLineOption.DefaultValueSet == true)
            {
                defaultValue = commandLineOption.DefaultValue?.ToString();
            }

            string optionName = option.OptionName;
            if (!string.IsNullOrEmpty(option.SecondaryOptionName))
            {
                optionName += " /" + option.SecondaryOptionName;
            }

            string optionDesc = option.Description;
            // Columns follow the header order: slash-prefixed primary name, default value text,
            // description.
            var strarray = new[] {"/" + option.OptionName, defaultValue, optionDesc};
            BaseCommandLine.AddCommandLineReportTableRow(writer, strarray);
        }

        /// <summary>
        /// Opens the table and writes its header row; the caller closes the table after the data
        /// rows.
        /// </summary>
        private static void WriteCommandLineReportTableHeaderRow(TextWriter writer, bool isIncubator = false)
        {
            var strarray = new[] {"Option Name", "Default Value", "Description"};
            writer.WriteLine("<table border=\"1\" cellpadding=\"4\" cellspacing=\"2\" width=\"100%\">");

            writer.WriteLine("\t<tr class=\"tab-header-columns\">");
            foreach (string header in strarray)
            {
                writer.WriteLine("\t\t<td>{0}</td>", header);
            }
            writer.WriteLine("\t</tr>");
        }

        /// <summary>
        /// Writes one row; the first cell gets the option class and every other cell gets desc.
        /// When bgColors is given it must have at least as many entries as columnValues, and empty
        /// entries add no attribute.
        /// </summary>
        private static void AddCommandLineReportTableRow(TextWriter writer, string[] columnValues, string[] bgColors = null)
        {
            writer.WriteLine("\t<tr>");
            for (int i = 0; i < columnValues.Length; i++)
            {
                // Add HTML background color attribute to the TD tag, if applicable
                string bgColor = string.Empty;
                if (bgColors != null && !string.IsNullOrEmpty(bgColors[i]))
                {
                    bgColor = string.Format("bgcolor=\"{0}\" ", bgColors[i]);
                }

                // CSS class
                string tdClass = i == 0 ? "\"option\"" : "\"desc\"";

                // The trailing &nbsp; gives every cell visible content, so a cell with an empty
                // value still renders with its border.
                writer.WriteLine("\t\t<td class=" + tdClass + " " + bgColor + "align=\"left\">" + columnValues[i] + "&nbsp;</td>");
            }
            writer.WriteLine("\t</tr>");
        }

        /// <summary>
        /// Returns an open writer with the page head already written; the caller writes the body
        /// and must close it. path receives the full file location.
        /// </summary>
        private static TextWriter CreateCommandLineReportFile(string filename, out string path)
        {
            // Reports go to a OblaLioReports folder under the user's Documents folder. An
            // existing report with the same name is overwritten.
            string parent = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar
                            + "OblaLioReports" + Path.DirectorySeparatorChar;

            if (!Directory.Exists(parent))
            {
                Directory.CreateDirectory(parent);
            }

            path = parent;
            path = Path.Combine(path, filename);

            // append is false, so an existing file is truncated; StreamWriter's default UTF-8
            // encoding matches the charset declared below.
            var writer = new StreamWriter(path, false);

            // Stylesheet placed in the page head; option, desc and tab-header-columns are the
            // classes the table writers use.
            const string CmdLineReportColorConstants = @"
body {
	font-family: sans-serif;
	font-size: 15px;
}
h1 {
	font-size: 20px;
	color: midnightblue;
	font-weight: bold;
}
h2 {
	color: midnightblue;
	font-size: 18px;
	font-weight: bold;
	margin-left: 20px;
}
table {
	font-family: sans-serif;
	border-collapse: collapse;
	color: black;
	background-color: white;
}
tr {
}
.option {
	font-size: 15px;
	color: midnightblue;
}
.desc {
	font-size: 15px;
}
.tab-header-columns {
	font-size: 15px;
	font-weight: bold;
	color: black;
	background-color: gainsboro;
}
.tab-header {
	color: white;
	background-color: #3c3c59;
	font-size: 15px;
}
.group-row-header {
	color: black;
	background-color: gainsboro;
	font-weight: bold;
}
";

            var packageOptionStyles = new StringBuilder();
            packageOptionStyles.AppendLine("\n<STYLE TYPE=\"text/css\">\n");
            packageOptionStyles.AppendLine(CmdLineReportColorConstants);
            packageOptionStyles.AppendLine("</STYLE>\n");

            writer.WriteLine("<META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html; charset=UTF-8\">");
            writer.WriteLine("<html>");
            writer.WriteLine("<head>");
            writer.Write(packageOptionStyles.ToString());
            writer.WriteLine("</head>\n");

            return writer;
        }

        #endregion

        /// <summary>
        /// One entry per attributed property, holding the names, description and type copied from
        /// the attribute plus the PropertyInfo used to set and inspect it.
        /// </summary>
        protected class Option
        {
            public string OptionName { get; set; }
            public string SecondaryOptionName { get; set; }
            public PropertyInfo PropertyInfo { get; set; }
            public string Description { get; set; }
            public OptionType Type { get; set; }
        }
    }
}
