/*
 * Helpers for importing designs. They decide whether multi-body data may be forced into one part
 * and reject names with broken UTF-16 surrogate pairs, tracing the string in hex. They split '|'
 * or '\' delimited node paths, classify file types for lightweight or featherweight import, and
 * search folders for a referenced file under each suffix. They also read "key=value" lines from a
 * text file, and TryGetUnitsInfo builds unit objects from its "Units" entry through TryGetInfo.
 * The other methods stand alone and need no call order.
 */
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.TranslatorUtilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using B = OblaLio.Modeler;
namespace OblaLio.Commands
{
  /// <summary>
  /// Some helper functions for the ImportDesignCommand class
  /// </summary>
  internal static class ImportDesignHelper
  {
    /// <summary>
    /// These four bounds are the UTF-16 high (lead) and low (trail) surrogate ranges; a valid pair
    /// is one high unit followed directly by one low unit.
    /// </summary>
    private const int HighSurrogateStart = 55296; // 0xD800;
    private const int HighSurrogateEnd = 56319; // 0xDBFF;
    private const int LowSurrogateStart = 56320; // 0xDC00;
    private const int LowSurrogateEnd = 57343; // 0xDFFF

    /// <summary>
    /// Checks to see if an assembly can be imported as a part.
    /// </summary>
    /// <returns>true if the assembly can be forced, false otherwise.</returns>
    internal static bool CanForceAssembly(IList<TranUtil.DataArray> data, FileTypes fileType, ICollection<B.ISolidBody> bodies)
    {
      // count tallies closed bodies, but only when there is exactly one data array and one of the
      // four listed file types; otherwise it stays 0.
      int count = 0;
      if (data.Count == 1 && (fileType == FileTypes.Part || fileType == FileTypes.Drawing || fileType == FileTypes.Model || fileType == FileTypes.Assembly))
      {
        foreach (var solid in bodies)
        {
          // Each body must implement IBodyWithFacesInternal for this cast to succeed.
          var surfBody = (B.IBodyWithFacesInternal)solid;
          if (surfBody.IsClosedBody)
            count++;
        }
      }

      // True needs more than one body, plus either all bodies closed or a Model file. Example:
      // three closed bodies from one Part array give 3 == 3, so true. Two data arrays leave count
      // at 0, so only Model passes. A single body is always false.
      return (count == bodies.Count || fileType == FileTypes.Model) && bodies.Count > 1;
    }

    internal static bool IsValidUnicodeString(string name)
    {
      for (var i = 0; i < name.Length; i++)
      {
        var highSurrogate = name[i];
        if (highSurrogate >= HighSurrogateStart && highSurrogate <= HighSurrogateEnd)
        {
          // This guard keeps a high surrogate in the last position from reading past the end; such
          // a unit falls through to the error below.
          if (i < name.Length - 1)
          {
            var lowSurrogate = name[i + 1];
            if (lowSurrogate >= LowSurrogateStart && lowSurrogate <= LowSurrogateEnd)
            {
              // skip the char that I just used
              i++;
              // With the loop's own increment this steps past both units, so the low half is not
              // flagged later as a low surrogate with no high one.
              continue;
            }
          }

          DumpUnicodeCharacters("Unicode error: Missing low surrogate character",
            name);

          return false;
        }
        else if (name[i] >= LowSurrogateStart && name[i] <= LowSurrogateEnd)
        {
          DumpUnicodeCharacters("Unicode error: The surrogate pair is invalid (low without preceding high)",
            name);

          return false;
        }
      }

      return true;
    }

    private static void DumpUnicodeCharacters(string title, string text)
    {
      // Each code unit becomes four lowercase hex digits, separated by spaces; for example 'A'
      // followed by U+D800 gives "0041 d800".
      var test = string.Join(" ", text.Select(c =>
      {
        // Widening the char to uint makes ToString("x4") format it as a number.
        uint nx = c;
        return nx.ToString("x4");
      }));

      Trace.WriteLine(title + ": " + test);
    }

    /// <summary>
    /// Returns the last node name in a node name, eg shaft1|shaft2, will return shaft2
    /// </summary>
    /// <param name="bodyName">The part name of the component</param>
    /// <returns>The name of the last node</returns>
    internal static string GetLastNodeName(this string bodyName)
    {
      var delimiter = '|';
      // Only the last '|' counts, so "a|b|c" gives "c"; a trailing '|' gives an empty string and
      // no '|' returns the input.
      int pos = bodyName.LastIndexOf(delimiter);
      if (pos > -1)
        return bodyName.Substring(pos + 1);

      return bodyName;
    }

    /// <summary>
    /// Returns the last node alias in a node alias, eg shaft1\shaft2, will return shaft2
    /// </summary>
    /// <param name="bodyAlias">Alias of the component</param>
    /// <returns>The name of the last node</returns>
    internal static string GetLastNodeAlias(string bodyAlias)
    {
      var delimiter = '\\';
      // The same split as GetLastNodeName, but on backslash: "a\b\c" gives "c".
      int pos = bodyAlias.LastIndexOf(delimiter);
      if (pos > -1)
        return bodyAlias.Substring(pos + 1);

      return bodyAlias;
    }

    /// <summary>
    /// Drops everything up to and including the first '|' and turns the remaining '|' into '/':
    /// "root|sub|part" becomes "sub/part"; with no '|' only the replace runs.
    /// </summary>
    internal static string GetCatiaV5NameWithPath(this string bodyName)
    {
      int beg = bodyName.IndexOf(@"|");
      string name = beg > -1 ? bodyName.Substring(beg + 1) : bodyName;
      return name.Replace('|', '/');
    }

    internal static bool CanImportLightweight(TranUtil.SuffixAndType entry)
    {
      // Lightweight import is allowed only for the case labels returning true; Con3D returns false
      // just as the default does.
      switch (entry.Type)
      {
        case FileTypes.CGR:
          return true;

        case FileTypes.Con3D:
          return false;

        case FileTypes.CatiaV5:
          return true;

        case FileTypes.CatiaV6:
          return true;

        case FileTypes.CatiaV5V6Direct:
          return true;

        case FileTypes.ProEPart:
          return true;

        default:
          return false;
      }
    }

    internal static bool CanImportFeatherweight(TranUtil.SuffixAndType entry)
    {
      // Featherweight import covers a wider set than lightweight, including Con3D, which
      // lightweight rejects.
      switch (entry.Type)
      {
        case FileTypes.Parasolid:
          return true;

        case FileTypes.CGR:
        case FileTypes.Con3D:
          return true;

        case FileTypes.MELMEDEX:
          return true;

        case FileTypes.ACIS:
          return true;

        case FileTypes.IGES:
        case FileTypes.STEP:
        case FileTypes.Rhino:
          return true;

        case FileTypes.Inventor:
        case FileTypes.Assembly:
        case FileTypes.Part:
          return true;

        default:
          return false;
      }
    }

    internal static bool CanConvertSurfaceBodiesToMidsurfaceBodies(TranUtil.SuffixAndType entry)
    {
      // Depends only on the entry's executable type, not on its file type.
      if (entry.ExeType == ExeType.CATIA)
        return true;
      return false;
    }

    internal static bool FolderContainsScDocs(string fileName)
    {
      var scExtension = @"*" + FileName.OblaLioFileExtension;
      // Looks only in the top level of the file's own folder, for any name ending in the
      // application's extension.
      var list = Directory.GetFiles(Path.GetDirectoryName(fileName), scExtension, SearchOption.TopDirectoryOnly);
      return list.Length != 0;
    }

    /// <summary>
    /// Tries folders in list order and, in each, the suffixes Walk.Over yields, with '*' removed.
    /// For example, "*.prt" and link "gear" in folder "dir" test "dir\gear.prt". The first existing
    /// file wins; if none exists, fileToLoad is empty and false is returned.
    /// </summary>
    internal static bool SearchFileInFolders(IList<string> filePaths, string refLinkName, TranUtil.SuffixAndType entry, out string fileToLoad)
    {
      foreach (string path in filePaths)
      {
        foreach (string suffix in Walk.Over<string>(entry.Suffixes, entry.PartSuffixes))
        {
          string suffixMod = suffix.Replace(@"*", @"");
          string fileRef = Path.Combine(path, refLinkName) + suffixMod;

          if (File.Exists(fileRef))
          {
            fileToLoad = fileRef;
            return true;
          }
        }
      }
      fileToLoad = string.Empty;
      return false;
    }

    /// <summary>
    /// Null, empty and missing names are ignored, and any exception from the delete is traced, not
    /// rethrown.
    /// </summary>
    internal static void DeleteFile(string fileName)
    {
      try
      {
        if (string.IsNullOrEmpty(fileName) == true)
          return;
        if (File.Exists(fileName) == false)
          return;
        File.Delete(fileName);
      }
      catch (Exception e)
      {
        System.Diagnostics.Trace.WriteLine(e.Message);
      }
    }

    /// <summary>
    /// Reads line by line and returns the rest of the first line starting with infoName and '=';
    /// "Units=Inch" with "Units" gives "Inch". FileShare.ReadWrite lets it open a file that is
    /// already open for writing. Any exception resets the result to false and empty.
    /// </summary>
    internal static bool TryGetInfo(string fileName, string infoName, out string infoValue)
    {
      bool result = false;
      infoValue = string.Empty;
      try
      {
        if (File.Exists(fileName) == true)
        {
          using (FileStream fsRead = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
          {
            TextReader tr = new StreamReader(fsRead);

            string sEntireText = tr.ReadLine();
            while (sEntireText != null)
            {
              if (sEntireText.IndexOf(infoName + @"=") == 0)
              {
                result = true;
                infoValue = sEntireText.Substring(infoName.Length + 1);
                break;
              }
              sEntireText = tr.ReadLine();
            }
          }
        }
      }
      catch
      {
        result = false;
        infoValue = string.Empty;
      }
      return result;
    }

    /// <summary>
    /// Only the five exact, case-sensitive names below are recognized. The primary units come from
    /// CreateLocalCopy of the metric or imperial template, with length type and symbol then set;
    /// the secondary units come from the matching secondary template. A missing key or other value
    /// returns false with both outputs null.
    /// </summary>
    internal static bool TryGetUnitsInfo(string fileName, out Units infoUnits, out Units infoUnitsSecondary)
    {
      infoUnits = null;
      infoUnitsSecondary = null;
      bool result = false;

      string infoValue;
      if (TryGetInfo(fileName, "Units", out infoValue) == false)
        return result;

      switch (infoValue)
      {
        case "Millimeter":
          infoUnits = Units.Metric.CreateLocalCopy();
          infoUnits.LengthProperties.Type = LengthType.Millimeter;
          infoUnits.LengthProperties.Symbol = @"mm";
          infoUnitsSecondary = Units.SecondaryToMetric.CreateLocalCopy();
          result = true;
          break;

        case "Centimeter":
          infoUnits = Units.Metric.CreateLocalCopy();
          infoUnits.LengthProperties.Type = LengthType.Centimeter;
          infoUnits.LengthProperties.Symbol = @"cm";
          infoUnitsSecondary = Units.SecondaryToMetric.CreateLocalCopy();
          result = true;
          break;

        case "Meter":
          infoUnits = Units.Metric.CreateLocalCopy();
          infoUnits.LengthProperties.Type = LengthType.Meter;
          infoUnits.LengthProperties.Symbol = @"m";
          infoUnitsSecondary = Units.SecondaryToMetric.CreateLocalCopy();
          result = true;
          break;

        case "Inch":
          infoUnits = Units.Imperial.CreateLocalCopy();
          infoUnits.LengthProperties.Type = LengthType.Inch;
          infoUnits.LengthProperties.Symbol = @"in";
          infoUnitsSecondary = Units.SecondaryToImperial.CreateLocalCopy();
          result = true;
          break;

        case "Foot":
          infoUnits = Units.Imperial.CreateLocalCopy();
          infoUnits.LengthProperties.Type = LengthType.Foot;
          infoUnits.LengthProperties.Symbol = @"ft";
          infoUnitsSecondary = Units.SecondaryToImperial.CreateLocalCopy();
          result = true;
          break;
      }
      return result;
    }
  }
}
