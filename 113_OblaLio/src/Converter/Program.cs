/*
 * Reads name=value switches from the process command line into static settings, then opens the
 * converter window, which is built only after parsing so it sees the final values. Known switch
 * names set typed fields. Any other name=value argument is kept, quoted, in argsToBePassed.
 * Arguments without an '=' are dropped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Converter
{
  internal static class Program
  {
    private static string uiCulture;

    /// <summary>
    /// Each entry starts with a space and wraps the whole original argument in double quotes, so
    /// entries can be appended directly to a command line.
    /// </summary>
    public static List<string> argsToBePassed = new List<string>();

    public static string inputFile;

    /// <summary>
    /// Defaults to 8 and is set by the /gbperprocess switch, not by a switch of its own name.
    /// </summary>
    public static int GBPerCore = 8;

    /// <summary>
    /// Stays 0 unless /maxthreads is given.
    /// </summary>
    public static int userMaxThreads = 0;

    /// <summary>
    /// Holds the /oblalioargs value already wrapped in double quotes.
    /// </summary>
    public static string OblaLioArgs;

    public static bool multiThread;

    public static bool enableLog;

    public static bool enableDiscoExport = false;

    public static bool separateOblaLioPerFile;

    [STAThread]
    private static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      GetCommandLineArguments();
      Application.Run(new ConverterForm());
    }

    private static void GetCommandLineArguments()
    {
      if (Environment.GetCommandLineArgs().Length == 0)
      {
        return;
      }

      string[] commandLineArgs = Environment.GetCommandLineArgs();
      // Element 0 is normally the program path; it has no '=', so the length check below skips it.
      for (int i = 0; i < commandLineArgs.Length; i++)
      {
        // Splits at the first '=' only, so a value keeps any further '=' it holds.
        string[] strArray = commandLineArgs[i].Split(new[] { '=' }, 2);
        // An argument with no '=', such as "/log", is skipped entirely rather than forwarded.
        if (strArray.Length >= 2)
        {
          // Only the key is lowered, so "/LOG=true" matches while values keep their case.
          switch (strArray[0].ToLower(CultureInfo.InvariantCulture))
          {
            case "/log":
              {
                // Convert.ToBoolean accepts "true" or "false" in any case and throws
                // FormatException for anything else, such as "1"; nothing here catches it.
                enableLog = Convert.ToBoolean(strArray[1]);
                break;
              }
            case "/gbperprocess":
              {
                // A non-numeric value makes Convert.ToInt32 throw.
                GBPerCore = Convert.ToInt32(strArray[1]);
                break;
              }
            case "/maxthreads":
              {
                userMaxThreads = Convert.ToInt32(strArray[1]);
                break;
              }
            case "/multithread":
              {
                multiThread = Convert.ToBoolean(strArray[1]);
                break;
              }
            case "/separate":
              {
                separateOblaLioPerFile = Convert.ToBoolean(strArray[1]);
                break;
              }
            case "/inputfile":
              {
                inputFile = strArray[1];
                break;
              }
            case "/oblalioargs":
              {
                OblaLioArgs = "\"" + strArray[1] + "\"";
                ConverterForm.Log("OblaLioArgs is " + OblaLioArgs);
                break;
              }
            case "/uiculture":
              {
                uiCulture = strArray[1];
                // The culture is applied at the moment this switch is reached in the argument
                // order, not after parsing ends.
                OblaLio.ApplicationHelper.SetUICulture(uiCulture);
                break;
              }
            case "/discoexport":
              {
                enableDiscoExport = Convert.ToBoolean(strArray[1]);
                break;
              }
            default:
              {
                // Forwards the original text with key and '=' included: "/foo=bar" becomes "
                // \"/foo=bar\"".
                argsToBePassed.Add(" \"" + commandLineArgs[i] + "\"");
                break;
              }
          }
        }
      }
    }
  }
}
