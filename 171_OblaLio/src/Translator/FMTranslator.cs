/*
 * Drives an external converter process for three conversions, chosen by file extension: .xml to
 * .tgf, .xml to .fmd, and .tin to .sab or .sat. Run reads user and incubator settings, appends
 * them as flag/value pairs to the caller's process arguments, writes the same values to a readable
 * options file, echoes that file to the trace, and then hands the arguments to a TranslationWorker
 * that is created once and reused. The static fmdFile path is set inside Run and read later by
 * WriteTranslatorOptions and CaptureTranslatorData, so Run must assign it before calling either.
 * After the process returns, an optional capture step copies the inputs and referenced files to a
 * folder, and temporary files are deleted unless the user chose to keep them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.TranslatorUtilities;
using static OblaLio.TranslatorUtilities.TranUtil;

namespace OblaLio.Translator
{
  /// <summary>
  ///   FMF translators
  /// 
  /// -surfaceTolerance typical value 0.1f
  /// -normalTolerance typical value 30.0f
  /// -maxAspectRatio typical value 2.5f
  /// -maxEdgeLength typical value 0.0f
  /// </summary>
  class FMTranslator : Translator
  {
    /// <summary>
    /// Passes every argument straight to the base translator and adds no state of its own.
    /// </summary>
    public FMTranslator(TranUtil.SuffixAndType suffixAndType, 
        ModelerImplementation modeler, 
        string translatorDirectory, 
        bool interactive) : base(suffixAndType, modeler, translatorDirectory, interactive)
    { }

    #region Class properties

    /// <summary>
    /// Unit code for imports, matched exactly and case-sensitively by TranslatorImportUnits; it
    /// starts as "M".
    /// </summary>
    public string FMTranslatorImportUnits
    {
      get { return fmTranslatorImportUnits; }
      set { fmTranslatorImportUnits = value; }
    }

    /// <summary>
    /// Unit code for exports, matched exactly and case-sensitively by TranslatorExportUnits; it
    /// starts as "M".
    /// </summary>
    public string FMTranslatorExportUnits
    {
      get { return fmTranslatorExportUnits; }
      set { fmTranslatorExportUnits = value; }
    }

    private string fmTranslatorImportUnits = "M";

    private string fmTranslatorExportUnits = "M";

    /// <summary>
    /// Static, so it is shared by every instance; Run clears it on entry and sets it only for .fmd
    /// output, and the options file, the capture step and the cleanup all read whatever Run left in
    /// it.
    /// </summary>
    private static string fmdFile = string.Empty;

    #endregion

    /// <summary>
    /// Get the absolute scale factor that the translator performs to convert in user units.
    /// </summary>
    public override double TranslatorImportUnits
    {
      // Factors are relative to "MM", which is 1.0; for example "CM" gives 10.0 and "M" gives
      // 1000.0. Any other code, including lower-case "mm", falls through to the base value.
      get
      {
        if (FMTranslatorImportUnits == "MM")
          return 1.0;
        if (FMTranslatorImportUnits == "CM")
          return 10.0;
        if (FMTranslatorImportUnits == "M")
          return 1000.0;
        if (FMTranslatorImportUnits == "FEET")
          return 304.79999999999995;
        if (FMTranslatorImportUnits == "INCHES")
          return 25.4;

        return base.TranslatorImportUnits;
      }
    }

    /// <summary>
    /// Get the absolute scale factor that the translator performs to convert in user units.
    /// </summary>
    public override double TranslatorExportUnits
    {
      // Same mapping as the import getter, written as a switch; the two tables must be changed
      // together or imports and exports will scale differently.
      get
      {
        switch (FMTranslatorExportUnits)
        {
          case "MM":
            return 1.0;
          case "CM":
            return 10.0;
          case "M":
            return 1000.0;
          case "FEET":
            return 304.79999999999995;
          case "INCHES":
            return 25.4;
        }

        return base.TranslatorExportUnits;
      }
    }

    #region Run method

    /// <summary>
    /// Steps run in a fixed order: build the extra arguments, write the options file, trace it, run
    /// the converter, optionally capture data, then delete temporary files. The return value is
    /// whatever exit code the converter process produced.
    /// </summary>
    public override TranslatorExitCode Run(TranslatorArguments transArgs)
    {
      // Starts from the caller's arguments. Every option below is appended with a leading space,
      // so the flags stay separate from each other and from that existing text.
      string extraOptions = transArgs.ProcessArguments;
      string inputExt = Path.GetExtension(transArgs.InputFile);
      string outputExt = Path.GetExtension(transArgs.OutputFile);
      // Cleared first so a path left over from an earlier .fmd run on any instance is not passed,
      // logged, copied or deleted by this run.
      fmdFile = string.Empty;

      // TGF export
      if (inputExt.Equals(".xml", StringComparison.CurrentCultureIgnoreCase) &&
          outputExt.Equals(".tgf", StringComparison.CurrentCultureIgnoreCase))
      {
        // options for tfg export...
        TGFFileSettings tgfSettings = UserSettings.Default.FileSettings.Tgf;
        double surfaceTolerance = tgfSettings.Deviation;
        double normalTolerance = tgfSettings.Angle;
        // Zero or negative settings are sent as 0; for example -1 becomes 0, while 2.5 is passed
        // through unchanged.
        double aspectRatio = tgfSettings.AspectRatio > 0 ? tgfSettings.AspectRatio : 0;
        double maxEdgeLength = (tgfSettings.MaxEdgeLength > 0) ? tgfSettings.MaxEdgeLength : 0;

        // The default value is the negation of the value chosen by the user with the menu option
        // 'Incubator -> Use Single-threaded Faceter for Export'.
        bool useMultiThreaderFacter = !IncubatorOptions.UseSingleThreadedFaceterForExport;
        // Only the .tgf export sends a scale factor; the .fmd block has no equivalent.
        double scaleFactor = Units.Default.LengthFactor;
        bool extractFeatureEdges = tgfSettings.ExtractFeatureEdges;
        double featureAngle = tgfSettings.FeatureAngle;
        // Fixed ratio, not taken from the settings.
        double featureMinLengthRatio = 0.1;
        string objectGranularityLevel = tgfSettings.GetTGFObjectGranularityLevelAsString();

        // These three are constants for every .tgf export; only separateRegionsPerBody can change
        // below.
        string objectType = "geom";
        bool mergeBodiesPerGroup = false;
        bool separateRegionsPerBody = false;

        // SPCLMCAE-9715 reports a crash trying to open the generated .tgf file when the export is done
        // at the body level (1 body per object).
        // The crash seems to be related to the mesh header seen in the .tgf file.
        if (objectGranularityLevel.Equals("Part") || objectGranularityLevel.Equals("Body"))
          separateRegionsPerBody = true;

        // Empty unless validation is on and a file name is set, yet the flag below is still sent,
        // as a quoted empty value.
        string meshReportFileName = DoValidate && !string.IsNullOrEmpty(ValidationDataFileName) ? ValidationDataFileName : string.Empty;

        // InvariantCulture keeps '.' as the decimal separator whatever the user's locale, so 0.1
        // is never written as "0,1" and the converter parses every number the same way.
        extraOptions += " -surfaceTolerance " +
                        surfaceTolerance.ToString(CultureInfo.InvariantCulture);
        extraOptions += " -normalTolerance " +
                        normalTolerance.ToString(CultureInfo.InvariantCulture);
        extraOptions += " -maxAspectRatio " +
                        aspectRatio.ToString(CultureInfo.InvariantCulture);
        extraOptions += " -maxEdgeLength " +
                        maxEdgeLength.ToString(CultureInfo.InvariantCulture);
        // bool.ToString produces "True" or "False", which is the form every boolean flag in this
        // method uses.
        extraOptions += " -useMultithreadedFaceter " +
                        useMultiThreaderFacter.ToString();
        extraOptions += " -scaleFactor " + scaleFactor.ToString(CultureInfo.InvariantCulture);

        extraOptions += " -extractFeatureEdges " + extractFeatureEdges.ToString();
        extraOptions += " -featureAngle " + featureAngle.ToString(CultureInfo.InvariantCulture);
        extraOptions += " -featureMinLengthRatio " + featureMinLengthRatio.ToString(CultureInfo.InvariantCulture);
        extraOptions += " -objectGranularity " + objectGranularityLevel;

        extraOptions += " -objectType " + objectType;
        extraOptions += " -mergeBodiesPerGroup " + mergeBodiesPerGroup.ToString();
        extraOptions += " -separateRegionsPerBody " + separateRegionsPerBody.ToString();
        // Quoting keeps a path that contains spaces together as a single argument.
        extraOptions += " -meshReportFile " + StringHelper.Quote(meshReportFileName);
      } // TGF export

      // FMD export
      if (inputExt.Equals(".xml", StringComparison.CurrentCultureIgnoreCase) &&
          outputExt.Equals(".fmd", StringComparison.CurrentCultureIgnoreCase))
      {
        // options for fmd export...
        FMDFileSettings fmdSettings = UserSettings.Default.FileSettings.Fmd;
        // The .fmd export takes its values from its own settings group and sends only the five
        // faceting flags: no scale factor, feature-edge or granularity options.
        double surfaceTolerance = fmdSettings.Deviation;
        double normalTolerance = fmdSettings.Angle;
        double aspectRatio = (fmdSettings.AspectRatio > 0) ? fmdSettings.AspectRatio : 0;
        double maxEdgeLength = (fmdSettings.MaxEdgeLength > 0) ? fmdSettings.MaxEdgeLength : 0;

        // The default value is the negation of the value chosen by the user with the menu option
        // 'Incubator -> Use Single-threaded Faceter for Export'.
        bool useMultiThreaderFacter = !IncubatorOptions.UseSingleThreadedFaceterForExport;

        // fmdFile is cleared at the start of each run, so only this .fmd export passes it as
        // -fmdFile, logs it and copies it.
        fmdFile = transArgs.OutputFile;

        extraOptions += " -surfaceTolerance " +
                        surfaceTolerance.ToString(CultureInfo.InvariantCulture);
        extraOptions += " -normalTolerance " +
                        normalTolerance.ToString(CultureInfo.InvariantCulture);
        extraOptions += " -maxAspectRatio " +
                        aspectRatio.ToString(CultureInfo.InvariantCulture);
        extraOptions += " -maxEdgeLength " +
                        maxEdgeLength.ToString(CultureInfo.InvariantCulture);
        extraOptions += " -useMultithreadedFaceter " +
                        useMultiThreaderFacter.ToString();
      } // FMD export

      // ICEMCFD export
      if (inputExt.Equals(".tin", StringComparison.CurrentCultureIgnoreCase) &&
          (outputExt.Equals(".sab", StringComparison.CurrentCultureIgnoreCase) ||
           outputExt.Equals(".sat", StringComparison.CurrentCultureIgnoreCase)))
      {
        // Runs only for .tin input; the settings supply just the separate-entities choice, and the
        // improve-bodies choice comes from the import-processing settings.
        IcemcfdFileSettings icemcfdSettings = UserSettings.Default.FileSettings.Icemcfd;

        // Both are fixed true for every conversion of this kind.
        bool createRootComponent = true;
        bool ignoreProjTopology = true;

        // Properties of the PROJ_FITTING function
        bool ignoreProjTessellation = false;
        int nProjFittingIterations = 0;

        // Accepted range [0, 1], use 0 for default tolerance
        double triangulationTolerance = 0.0;

        // Supplementary operations - Import Processing
        bool makeEntitiesTolerant = UserSettings.Default.FileSettings.ImportProcessing.ImproveImportedBodies;
        // Decides whether the leftover entities are split out, as the
        // -separateOutRemainingEntities flag below.
        bool separateRemainingEntities = icemcfdSettings.ImportAsIndividualSurfaceBodies;

        extraOptions += " -createRootComponent " + createRootComponent.ToString();
        extraOptions += " -ignoreProjTopology " + ignoreProjTopology.ToString();
        extraOptions += " -ignoreProjTessellation " + ignoreProjTessellation.ToString();
        extraOptions += " -separateOutRemainingEntities " + separateRemainingEntities.ToString();
        // The int is concatenated directly; integers contain no decimal separator, so the culture
        // does not change the text.
        extraOptions += " -nProjFittingIterations " + nProjFittingIterations;
        extraOptions += " -triangulationTolerance " + triangulationTolerance.ToString(CultureInfo.InvariantCulture);
        extraOptions += " -makeEntitiesTolerant " + makeEntitiesTolerant.ToString();
      } // ICEMCFD export

      // add transient .fmd to command line
      if (!string.IsNullOrEmpty(fmdFile))
      {
        // Reached only after the .fmd block set fmdFile; the save-version flag is added only when
        // version text is present.
        extraOptions += " -fmdFile " + StringHelper.Quote(fmdFile);
        if (!string.IsNullOrEmpty(transArgs.OblaLioVersionInfo))
        {
          extraOptions += " -fmdFileSaveVersion " + StringHelper.Quote(transArgs.OblaLioVersionInfo);
        }
      }

      // Written before the process starts, using the same settings as the argument blocks above.
      // The bool it returns is not used.
      WriteTranslatorOptions(transArgs, transArgs.OptionsFile);

      // Reads the file only after the writer's using block has closed it, then copies the whole
      // text to the trace output.
      using (var sr = new StreamReader(transArgs.OptionsFile))
      {
        Trace.WriteLine(sr.ReadToEnd());
      }

      // Created on the first Run only. Later runs reuse it, so the FileType and modeler flags
      // captured here stay fixed for that instance.
      if (TranslationWorker == null)
      {
        TranslationWorker = new TranslationWorker(TranslatorDirectory, string.Empty, false, ExeType.FMConverter, FileType, Interactive, false, IsModelerParasolid());
      }

      TranslatorExitCode returnCode = TranslationWorker.RunTranslatorProcess(transArgs, extraOptions, false);

      // Capture runs after the process so that the output and log files already exist to be
      // copied.
      if (IncubatorOptions.GenIOPTranslatorTempFiles)
      {
        CaptureTranslatorData(transArgs);
      }

      if (!IncubatorOptions.PreserveTemporaryTranslatorFiles)
      {
        // When the output is .fmd, fmdFile is the output itself and must be kept.
        if (!outputExt.Equals(".fmd", StringComparison.CurrentCultureIgnoreCase))
          DeleteFile(fmdFile);
        DeleteFile(transArgs.LogFile);
        DeleteFile(transArgs.SessionFile);
        DeleteFile(transArgs.OptionsFile);
      }

      return returnCode;
    }

    #endregion Run method

    #region SplashFormStatus

    /// <summary>
    /// TGF output or an Acis modeler selects the _SCA build; otherwise a Parasolid modeler selects
    /// _SCP. If neither holds, the name stays empty.
    /// </summary>
    public override string GetTranslatorExeName()
    {
      string exeDirectory = ApplicationHelper.Instance.ExeDirectory;

      string fmConverterFile = string.Empty;
      if (FileType == FileTypes.TGF || DefaultModeler.IsAcis)
      {
        fmConverterFile = "FMConverter_SCA.exe";
      }
      else if (DefaultModeler.IsParasolid)
      {
        fmConverterFile = "FMConverter_SCP.exe";
      }

      // Returns the full path when the executable sits next to the application, otherwise only the
      // bare file name.
      if (File.Exists(exeDirectory + "\\" + fmConverterFile))
      {
        return exeDirectory + "\\" + fmConverterFile;
      }
      return fmConverterFile;
    }
    #endregion

    #region Translator capture methods

    /// <summary>
    /// Copies the run's files into a folder named after the input file without its extension. Any
    /// exception ends the capture silently, so a failed capture never changes the translation
    /// result.
    /// </summary>
    private static void CaptureTranslatorData(TranslatorArguments transArgs)
    {
      try
      {
        string basePath = "C:/TranslatorIssues/";
        string inputFileWithoutExtension =
          Path.GetFileNameWithoutExtension(transArgs.InputFile);

        // create folder to store translator data
        string tempFolder = basePath + inputFileWithoutExtension;
        // A folder left from an earlier capture is deleted first; if that fails the error is
        // ignored and the folder is created or reused anyway.
        if (Directory.Exists(tempFolder))
        {
          try
          {
            Directory.Delete(tempFolder, true);
          }
          catch (Exception)
          {
          }
        }

        // create a folder
        Directory.CreateDirectory(tempFolder);

        // copy input file etc. to folder
        TranslatorBase.CopyFile(transArgs.InputFile, tempFolder);
        TranslatorBase.CopyFile(transArgs.OutputFile, tempFolder);
        // Uses the static path left by Run, so this method must be called after Run has set it.
        TranslatorBase.CopyFile(fmdFile, tempFolder);
        TranslatorBase.CopyFile(transArgs.LogFile, tempFolder);
        TranslatorBase.CopyFile(transArgs.SessionFile, tempFolder);
        TranslatorBase.CopyFile(transArgs.OptionsFile, tempFolder);

        // Adds the external files referenced by an .xml input, so the captured folder holds
        // everything the conversion read.
        ICollection<string> assemblyFiles =
          CaptureAssemblyFiles(transArgs);

        foreach (string file in assemblyFiles)
        {
          TranslatorBase.CopyFile(file, tempFolder);
        }


      }
      catch (Exception)
      {
        // Swallows the error; the caller gets no signal that the capture failed.
        return;
      }
    }

    /// <summary>
    /// Returns an empty list for any input other than .xml. For .xml it lists the existing
    /// referenced file paths, each path at most once.
    /// </summary>
    private static ICollection<string> CaptureAssemblyFiles(TranslatorArguments transArgs)
    {
      string transientXmlFile = null;
      string inputFile = transArgs.InputFile;
      string inputFileExtension = Path.GetExtension(inputFile);
      bool isXmlInputFile = false;

      if (TranslatorBase.StringsEqual(inputFileExtension, ".xml"))
      {
        isXmlInputFile = true;
        transientXmlFile = inputFile;
      }

      List<string> fileNamesToCopy = new List<string>();

      // Non-.xml inputs have no referenced-file list to read, so the empty list is returned as it
      // stands.
      if (!isXmlInputFile)
      {
        return fileNamesToCopy;
      }

      TranslatorXml xml = new TranslatorXml();
      // Each pair's Value is used as the file path; the Keys are ignored.
      IEnumerable<KeyValuePair<string, string>> files = xml.GetReferencedFilesForTGFExport(transientXmlFile);

      foreach (KeyValuePair<string, string> pair in files)
      {
        // Paths that do not exist are skipped, and a path referenced twice is added only once.
        if (File.Exists(pair.Value) && !fileNamesToCopy.Contains(pair.Value))
        {
          fileNamesToCopy.Add(pair.Value);
        }
      }

      return fileNamesToCopy;
    }

    #endregion

    /// <summary>
    /// Records the same option values that Run puts on the command line, as readable "Name = value"
    /// lines, so that the trace and the captured files show what the converter received.
    /// </summary>
    private bool WriteTranslatorOptions(TranslatorArguments transArgs, string optFileName)

    // write options and values to options file
    {
      // The false argument overwrites any existing file instead of appending to it.
      using (StreamWriter sw = new StreamWriter(optFileName, false, Encoding.UTF8))
      {
        string inputExt = Path.GetExtension(transArgs.InputFile);
        string outputExt = Path.GetExtension(transArgs.OutputFile);

        sw.WriteLine("Input Filename = " + transArgs.InputFile);
        sw.WriteLine("Output Filename = " + transArgs.OutputFile);
        // Empty unless this run is an .fmd export, because Run sets fmdFile before calling this
        // method.
        sw.WriteLine("FMD Filename = " + fmdFile);

        // Written on every run, even when the version text is empty.
        sw.WriteLine("FMD File Save Version = " + transArgs.OblaLioVersionInfo);

        // TGF export
        if (inputExt.Equals(".xml", StringComparison.CurrentCultureIgnoreCase) &&
            outputExt.Equals(".tgf", StringComparison.CurrentCultureIgnoreCase))
        {
          // options for tfg export...
          TGFFileSettings tgfSettings = UserSettings.Default.FileSettings.Tgf;
          // These values must match the ones Run computes for the same export, or the options file
          // will disagree with the arguments the converter actually received.
          double surfaceTolerance = tgfSettings.Deviation;
          double normalTolerance = tgfSettings.Angle;
          double aspectRatio = tgfSettings.AspectRatio > 0 ? tgfSettings.AspectRatio : 0;
          double maxEdgeLength = (tgfSettings.MaxEdgeLength > 0) ? tgfSettings.MaxEdgeLength : 0;

          // The default value is the negation of the value chosen by the user with the menu option
          // 'Incubator -> Use Single-threaded Faceter for Export'.
          bool useMultiThreaderFacter = !IncubatorOptions.UseSingleThreadedFaceterForExport;
          double scaleFactor = Units.Default.LengthFactor;
          bool extractFeatureEdges = tgfSettings.ExtractFeatureEdges;
          double featureAngle = tgfSettings.FeatureAngle;
          double featureMinLengthRatio = 0.1;
          string objectGranularityLevel = tgfSettings.GetTGFObjectGranularityLevelAsString();

          string objectType = "geom";
          bool mergeBodiesPerGroup = false;
          bool separateRegionsPerBody = false;

          // SPCLMCAE-9715 reports a crash trying to open the generated .tgf file when the export is done
          // at the body level (1 body per object).
          // The crash seems to be related to the mesh header seen in the .tgf file.
          if (objectGranularityLevel.Equals("Part") || objectGranularityLevel.Equals("Body"))
            separateRegionsPerBody = true;

          // Same rule as in Run: empty unless validation is on and a file name is set.
          string meshReportFileName = DoValidate && !string.IsNullOrEmpty(ValidationDataFileName) ? ValidationDataFileName : string.Empty;

          sw.WriteLine("Surface Tolerance = " + surfaceTolerance.ToString(CultureInfo.InvariantCulture));
          sw.WriteLine("Normal Tolerance = " + normalTolerance.ToString(CultureInfo.InvariantCulture));
          sw.WriteLine("Max Aspect Ratio = " + aspectRatio.ToString(CultureInfo.InvariantCulture));
          sw.WriteLine("Max Edge Length = " + maxEdgeLength.ToString(CultureInfo.InvariantCulture));
          sw.WriteLine("Use Multi-threaded Faceter = " + useMultiThreaderFacter.ToString());
          sw.WriteLine("Scale Factor = " + scaleFactor.ToString(CultureInfo.InvariantCulture));

          sw.WriteLine("Extract Feature Edges = " + extractFeatureEdges.ToString());
          sw.WriteLine("Feature Angle = " + featureAngle.ToString(CultureInfo.InvariantCulture));
          sw.WriteLine("Feature Min Length Ratio = " + featureMinLengthRatio.ToString(CultureInfo.InvariantCulture));

          sw.WriteLine("Object Type = " + objectType);
          sw.WriteLine("Object Granularity = " + objectGranularityLevel);
          sw.WriteLine("Merge Bodies Per Group = " + mergeBodiesPerGroup.ToString());
          sw.WriteLine("Separate Regions Per Body = " + separateRegionsPerBody.ToString());
          sw.WriteLine("Mesh Report Filename = " + meshReportFileName.ToString());
        } // TGF export

        // FMD export
        if (inputExt.Equals(".xml", StringComparison.CurrentCultureIgnoreCase) &&
            outputExt.Equals(".fmd", StringComparison.CurrentCultureIgnoreCase))
        {
          // options for fmd export...
          FMDFileSettings fmdSettings = UserSettings.Default.FileSettings.Fmd;
          // Mirrors Run's .fmd block: the five faceting values, with non-positive ratio and edge
          // length written as 0.
          double surfaceTolerance = fmdSettings.Deviation;
          double normalTolerance = fmdSettings.Angle;
          double aspectRatio = (fmdSettings.AspectRatio > 0) ? fmdSettings.AspectRatio : 0;
          double maxEdgeLength = (fmdSettings.MaxEdgeLength > 0) ? fmdSettings.MaxEdgeLength : 0;

          // The default value is the negation of the value chosen by the user with the menu option
          // 'Incubator -> Use Single-threaded Faceter for Export'.
          bool useMultiThreaderFacter = !IncubatorOptions.UseSingleThreadedFaceterForExport;

          sw.WriteLine("Surface Tolerance = " + surfaceTolerance.ToString(CultureInfo.InvariantCulture));
          sw.WriteLine("Normal Tolerance = " + normalTolerance.ToString(CultureInfo.InvariantCulture));
          sw.WriteLine("Max Aspect Ratio = " + aspectRatio.ToString(CultureInfo.InvariantCulture));
          sw.WriteLine("Max Edge Length = " + maxEdgeLength.ToString(CultureInfo.InvariantCulture));
          sw.WriteLine("Use Multi-threaded Faceter = " + useMultiThreaderFacter.ToString());
        } // FMD export

        // ICEMCFD export
        if (inputExt.Equals(".tin", StringComparison.CurrentCultureIgnoreCase) &&
            (outputExt.Equals(".sab", StringComparison.CurrentCultureIgnoreCase) ||
             outputExt.Equals(".sat", StringComparison.CurrentCultureIgnoreCase)))
        {
          // Mirrors Run's block for .tin input, with the same fixed constants and settings-based
          // choices.
          IcemcfdFileSettings icemcfdSettings = UserSettings.Default.FileSettings.Icemcfd;

          // options for ICEMCFD export
          bool createRootComponent = true;
          bool ignoreProjTopology = true;

          // Properties of the PROJ_FITTING function
          bool ignoreProjTessellation = false;
          int nProjFittingIterations = 0;

          // Accepted range [0, 1], use 0 for default tolerance
          double triangulationTolerance = 0.0;

          // Supplementary operations - Import Processing
          bool makeEntitiesTolerant = UserSettings.Default.FileSettings.ImportProcessing.ImproveImportedBodies;
          bool separateRemainingEntities = icemcfdSettings.ImportAsIndividualSurfaceBodies;

          sw.WriteLine("Create Root Component = " + createRootComponent.ToString());
          sw.WriteLine("Ignore Proj Topology = " + ignoreProjTopology.ToString());
          sw.WriteLine("Ignore Proj Tessellation = " + ignoreProjTessellation.ToString());
          sw.WriteLine("Separate out Remaining Entities = " + separateRemainingEntities.ToString());
          sw.WriteLine("No. of Proj Fitting Iterations = " + nProjFittingIterations.ToString());
          sw.WriteLine("Triangulation Tolerance = " + triangulationTolerance.ToString(CultureInfo.InvariantCulture));
          sw.WriteLine("Make Entities Tolerant = " + makeEntitiesTolerant.ToString());
        } // ICEMCFD export

        sw.Close();
      }

      // Returns true on every path that does not throw; an I/O error surfaces as an exception
      // rather than as false.
      return true;
    }
  }
}
