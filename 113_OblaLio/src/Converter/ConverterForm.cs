using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Properties;

namespace Converter
{
  /// <summary>
  /// The converter's window: the folder of files to convert (or the one file of /inputfile=), the folder the
  /// converted files go to, the batch settings, and the list of files with their outcome. Each file is converted
  /// by a run of OblaLio.exe that reports on its output "Status1:n:file" as it starts a file, "Status2:n:file" as
  /// it finishes one and "Error1:n:text"/"Error2:n:text" for an error (read by <see cref="ThreadWorker"/>).
  /// Started with /inputfile= it converts that file at once and closes when done.
  /// </summary>
  internal class ConverterForm : Form
  {
    private const string OblaLioExecutableName = "OblaLio.exe";

    private const string ConvertedFolderName = "Converted";

    private static readonly object logLock = new object();

    private static readonly string logFile = Path.Combine(Path.GetTempPath(), "OblaLioConverter.log");

    private readonly ConversionProperties properties;

    private readonly List<FileToConvert> files = new List<FileToConvert>();

    private readonly ManualResetEvent notPaused = new ManualResetEvent(true);

    private Thread conversionThread;

    private int succeeded;

    private int failed;

    private TextBox inputDirectoryTextBox;

    private TextBox outputDirectoryTextBox;

    private PropertyGrid settingsGrid;

    private ListView fileListView;

    private TextBox messagesTextBox;

    private Button convertButton;

    private Button pauseButton;

    private Button saveSettingsButton;

    private Button exitButton;

    private Label statusLabel;

    public ConverterForm()
    {
      InitializeComponent();
      properties = LoadSettings();
      settingsGrid.SelectedObject = properties;
      if (Program.inputFile != null)
      {
        string folder = Path.GetDirectoryName(Path.GetFullPath(Program.inputFile));
        inputDirectoryTextBox.Text = folder;
        outputDirectoryTextBox.Text = Path.Combine(folder, ConvertedFolderName);
      }
      if (Program.enableLog)
      {
        Report(string.Format(Resources.CONVERSION_FORM_LOG_FILE_LOCATION, logFile));
      }
    }

    /// <summary>
    /// Writes one line to the standard output and, with /log=true, to the log file in the temp folder.
    /// </summary>
    public static void Log(string message)
    {
      lock (logLock)
      {
        Console.WriteLine(message);
        if (!Program.enableLog)
        {
          return;
        }
        try
        {
          File.AppendAllText(logFile, DateTime.Now + " " + message + Environment.NewLine);
        }
        catch (IOException)
        {
        }
      }
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      if (Program.inputFile != null)
      {
        StartConversion();
      }
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      notPaused.Set();
      base.OnFormClosing(e);
    }

    /// <summary>
    /// The saved settings (CONVERSION_FORM_SETTINGS_XML_NAME in the settings location); without them, OblaLio
    /// beside this program, one conversion at a time per processor, ten minutes a file, to OblaLio documents.
    /// The command line's /multithread, /separate and /maxthreads override what is saved.
    /// </summary>
    private static ConversionProperties LoadSettings()
    {
      var defaults = new ConversionProperties();
      string file = Path.Combine(defaults.SettingsLocation, Resources.CONVERSION_FORM_SETTINGS_XML_NAME);
      ConversionProperties properties = defaults;
      try
      {
        if (File.Exists(file))
        {
          properties = ConversionProperties.Deserialize(file);
        }
      }
      catch (Exception e)
      {
        Log(string.Format(Resources.CONVERSION_FORM_EXCEPTION_OCCURED, e.Message));
      }
      if (properties == defaults)
      {
        properties.OblaLioLocation = Application.StartupPath;
        properties.OutputFormat = "scdoc";
        properties.Timeout = 600;
        properties.NumThreads = Environment.ProcessorCount;
      }
      properties.MultiThread |= Program.multiThread;
      properties.SeparateOblaLioPerDesign |= Program.separateOblaLioPerFile;
      if (Program.userMaxThreads > 0)
      {
        properties.NumThreads = Program.userMaxThreads;
      }
      return properties;
    }

    private void SaveSettings()
    {
      string file = Path.Combine(properties.SettingsLocation, Resources.CONVERSION_FORM_SETTINGS_XML_NAME);
      try
      {
        ConversionProperties.Serialize(file, properties);
      }
      catch (Exception e)
      {
        Report(string.Format(Resources.CONVERSION_FORM_EXCEPTION_OCCURED, e.Message));
      }
    }

    /// <summary>Shows a message in the window's message box and logs it; callable from any thread.</summary>
    private void Report(string message)
    {
      Log(message);
      UI(() => messagesTextBox.AppendText(message + Environment.NewLine));
    }

    private void UI(Action action)
    {
      if (IsDisposed)
      {
        return;
      }
      if (InvokeRequired)
      {
        BeginInvoke(action);
      }
      else
      {
        action();
      }
    }

    private void StartConversion()
    {
      if (conversionThread != null && conversionThread.IsAlive)
      {
        return;
      }
      files.Clear();
      fileListView.Items.Clear();
      succeeded = failed = 0;
      foreach (string path in FindFiles())
      {
        var item = new ListViewItem(new[] { Path.GetFileName(path), Resources.CONVERSION_FORM_NOT_CONVERTED, string.Empty });
        fileListView.Items.Add(item);
        files.Add(new FileToConvert(Path.GetFileName(path), Path.GetDirectoryName(path), StatusOfConversion.Unknown, string.Empty, item));
      }
      if (files.Count == 0)
      {
        Report(string.Format(Resources.ConversionAborted, DateTime.Now));
        Finish();
        return;
      }
      string outputDirectory = outputDirectoryTextBox.Text;
      if (string.IsNullOrEmpty(outputDirectory))
      {
        Report(Resources.OutputDirectoryMustExist);
        Finish();
        return;
      }
      convertButton.Enabled = false;
      conversionThread = new Thread(() => ConvertFiles(outputDirectory)) { IsBackground = true };
      conversionThread.Start();
    }

    /// <summary>
    /// The file of /inputfile=, or the files of the input folder that the filter takes (with its subfolders
    /// when the settings say so). What is not there is told and left out.
    /// </summary>
    private IEnumerable<string> FindFiles()
    {
      if (Program.inputFile != null)
      {
        if (File.Exists(Program.inputFile))
        {
          return new[] { Path.GetFullPath(Program.inputFile) };
        }
        Report(string.Format(Resources.CONVERSION_FORM_CANNOT_FIND_FILE, Program.inputFile));
        return new string[0];
      }
      string folder = inputDirectoryTextBox.Text;
      if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
      {
        Report(string.Format(Resources.CONVERSION_FORM_CANNOT_FIND_FILE, folder));
        return new string[0];
      }
      string[] extensions = Extensions(properties.FileFilter);
      var option = properties.RecurseDirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
      return Directory.GetFiles(folder, "*", option)
        .Where(f => extensions.Contains(Path.GetExtension(f).TrimStart('.'), StringComparer.OrdinalIgnoreCase))
        .OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
        .ToList();
    }

    /// <summary>The extensions of a filter: a format family names its formats' extensions, the others are one.</summary>
    private static string[] Extensions(ConversionFileFilters filter)
    {
      switch (filter)
      {
        case ConversionFileFilters.All:
          return Enum.GetValues(typeof(ConversionFileFilters)).Cast<ConversionFileFilters>()
            .Where(f => f != ConversionFileFilters.All).SelectMany(Extensions).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
        case ConversionFileFilters.ProE: return new[] { "prt", "asm" };
        case ConversionFileFilters.SolidWorks: return new[] { "sldprt", "sldasm" };
        case ConversionFileFilters.Inventor: return new[] { "ipt", "iam" };
        case ConversionFileFilters.Unigraphics: return new[] { "prt" };
        case ConversionFileFilters.CatiaV5: return new[] { "CATPart", "CATProduct" };
        case ConversionFileFilters.CatiaV4: return new[] { "model", "exp" };
        case ConversionFileFilters.JTOpen: return new[] { "jt" };
        case ConversionFileFilters.PlmXml: return new[] { "plmxml" };
        case ConversionFileFilters.Rhino: return new[] { "3dm" };
        case ConversionFileFilters.Parasolid: return new[] { "x_t", "x_b" };
        case ConversionFileFilters.ACIS: return new[] { "sat", "sab" };
        case ConversionFileFilters.STEP: return new[] { "stp", "step" };
        case ConversionFileFilters.IGES: return new[] { "igs", "iges" };
        case ConversionFileFilters.AutoCAD: return new[] { "dwg", "dxf" };
        case ConversionFileFilters.Pdf3D: return new[] { "pdf" };
        case ConversionFileFilters.SketchUp: return new[] { "skp" };
        case ConversionFileFilters.STL: return new[] { "stl" };
        case ConversionFileFilters.SolidEdge: return new[] { "par", "psm", "asm" };
        case ConversionFileFilters.vrml: return new[] { "wrl", "vrml" };
        default: return new[] { filter.ToString() };
      }
    }

    /// <summary>
    /// Converts the list: several runs of OblaLio side by side when the settings say multi-thread (no more than
    /// the memory holds at /gbperprocess= each), each run taking one file, or with separate off a share of them.
    /// </summary>
    private void ConvertFiles(string outputDirectory)
    {
      try
      {
        if (!Directory.Exists(outputDirectory))
        {
          Directory.CreateDirectory(outputDirectory);
        }
      }
      catch (Exception)
      {
        Report(string.Format(Resources.CouldNotCreateDirectory, DateTime.Now, outputDirectory));
      }
      int threads = properties.MultiThread ? Math.Max(1, Math.Min(properties.NumThreads, MemoryLimitedThreads())) : 1;
      List<List<FileToConvert>> batches = properties.SeparateOblaLioPerDesign
        ? files.Select(f => new List<FileToConvert> { f }).ToList()
        : files.Select((f, i) => new { f, i }).GroupBy(x => x.i % threads).Select(g => g.Select(x => x.f).ToList()).ToList();
      Parallel.ForEach(batches, new ParallelOptions { MaxDegreeOfParallelism = threads }, batch => ConvertBatch(batch, outputDirectory));
      Report(Resources.CONVERSION_FORM_CONVERSION_COMPLETE + ": " + string.Format(Resources.CONVERSION_FORM_SUCCESS_FAILURE_COUNT, succeeded, failed));
      UI(Finish);
    }

    private static int MemoryLimitedThreads()
    {
      try
      {
        ulong bytes = new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory;
        return Math.Max(1, (int)(bytes / (1024UL * 1024 * 1024) / (ulong)Math.Max(1, Program.GBPerCore)));
      }
      catch (Exception)
      {
        return int.MaxValue;
      }
    }

    /// <summary>
    /// Runs OblaLio on the files of a batch; when a run crashes or hangs on a file, that file fails and a new run
    /// takes the rest.
    /// </summary>
    private void ConvertBatch(List<FileToConvert> batch, string outputDirectory)
    {
      var left = new List<FileToConvert>(batch);
      while (left.Count > 0)
      {
        notPaused.WaitOne();
        if (IsDisposed)
        {
          return;
        }
        string oblaLio = Path.Combine(properties.OblaLioLocation ?? string.Empty, OblaLioExecutableName);
        if (!File.Exists(oblaLio))
        {
          foreach (FileToConvert file in left)
          {
            Done(file, StatusOfConversion.Failure, string.Format(Resources.CONVERSION_FORM_OBLALIO_NOT_FOUND, oblaLio));
          }
          return;
        }
        var start = new ConversionProcessToStart(properties.OblaLioLocation, OblaLioExecutableName,
          CommandLine(left, outputDirectory), properties.Timeout, left[0]);
        Run(start, left, outputDirectory);
      }
    }

    /// <summary>
    /// OblaLio's command line for the files: the /oblalioargs= value and the unknown options passed on, no splash
    /// or welcome screen, the input files and the output folder and format as the script arguments, and the
    /// input files to open.
    /// </summary>
    private string CommandLine(List<FileToConvert> batch, string outputDirectory)
    {
      IEnumerable<string> paths = batch.Select(f => Path.Combine(f.PathOfFile, f.FileName));
      string line = (Program.OblaLioArgs ?? string.Empty) + string.Concat(Program.argsToBePassed)
        + " /Splash=False /Welcome=False /ScriptArgs=\"" + string.Join(",", paths.Concat(new[] { outputDirectory, properties.OutputFormat })) + "\"";
      return paths.Aggregate(line, (l, p) => l + " \"" + p + "\"");
    }

    /// <summary>
    /// Starts one run and follows it: a file counts from its start line, or from the run's start, and is given up
    /// as hung after the time-out; a file is converted when its converted file is in the output folder.
    /// </summary>
    private void Run(ConversionProcessToStart start, List<FileToConvert> left, string outputDirectory)
    {
      Report(Resources.CONVERSION_FORM_STARTING_OBLALIO);
      var info = new ProcessStartInfo(Path.Combine(start.OblaLioLocation, start.OblaLioName), start.CommandLine)
      {
        UseShellExecute = false,
        RedirectStandardOutput = true,
        CreateNoWindow = true,
        WorkingDirectory = start.OblaLioLocation
      };
      Process process;
      try
      {
        process = Process.Start(info);
      }
      catch (Exception e)
      {
        Done(left[0], StatusOfConversion.Failure, Resources.CONVERSION_FORM_FINISH_OBLALIO + ": " + e.Message);
        left.RemoveAt(0);
        return;
      }
      start.Started = true;
      using (process)
      using (var worker = new ThreadWorker(process, process.StandardOutput))
      {
        worker.Start();
        string current = left[0].FileName;
        string finished = string.Empty;
        DateTime fileStart = DateTime.Now;
        bool hung = false;
        while (!process.WaitForExit(250))
        {
          if (worker.CurrentStart.Length > 0 && !SameFile(worker.CurrentStart, current))
          {
            current = Path.GetFileName(worker.CurrentStart);
            fileStart = DateTime.Now;
          }
          if (worker.CurrentFinish.Length > 0 && worker.CurrentFinish != finished)
          {
            finished = worker.CurrentFinish;
            Finished(left, finished, worker.CurrentError, outputDirectory);
          }
          UI(() => statusLabel.Text = string.Format(Resources.CONVERSION_FORM_STATUS_NORMAL, current));
          if (start.TimeOut > 0 && (DateTime.Now - fileStart).TotalSeconds > start.TimeOut)
          {
            hung = true;
            UI(() => statusLabel.Text = string.Format(Resources.CONVERSION_FORM_STATUS_HUNG, current));
            try
            {
              process.Kill();
            }
            catch (InvalidOperationException)
            {
            }
            process.WaitForExit();
            break;
          }
        }
        // The reader thread ends at the end of the output, which closes with the exit: a moment is left for it
        // to take the last lines before they are read (the worker drains the rest when disposed).
        Thread.Sleep(500);
        start.ExitCode = process.ExitCode;
        if (worker.CurrentFinish.Length > 0 && worker.CurrentFinish != finished)
        {
          Finished(left, worker.CurrentFinish, worker.CurrentError, outputDirectory);
        }
        FileToConvert stopped = left.FirstOrDefault(f => SameFile(f.FileName, current)) ?? left.FirstOrDefault();
        if (stopped == null)
        {
          return;
        }
        if (hung)
        {
          Done(stopped, StatusOfConversion.Failure, string.Format(Resources.CONVERSION_FORM_FILE_HUNG, stopped.FileName));
        }
        else if (start.ExitCode != 0)
        {
          Done(stopped, StatusOfConversion.Failure, worker.CurrentError.Length > 0 ? worker.CurrentError : string.Format(Resources.CONVERSION_FORM_FILE_CRASH, stopped.FileName));
        }
        else
        {
          // The run ended well without telling which files it finished: each is judged by its converted file.
          foreach (FileToConvert file in left.ToList())
          {
            Finished(left, file.FileName, worker.CurrentError, outputDirectory);
          }
          return;
        }
        left.Remove(stopped);
        if (left.Count > 0)
        {
          Report(hung ? Resources.CONVERSION_FORM_RESTARTING_AFTER_HANG : Resources.CONVERSION_FORM_RESTARTING_AFTER_CRASH);
        }
      }
    }

    private static bool SameFile(string a, string b)
    {
      return string.Equals(Path.GetFileName(a), Path.GetFileName(b), StringComparison.OrdinalIgnoreCase);
    }

    private void Finished(List<FileToConvert> left, string fileName, string error, string outputDirectory)
    {
      FileToConvert file = left.FirstOrDefault(f => SameFile(f.FileName, fileName));
      if (file == null)
      {
        return;
      }
      left.Remove(file);
      string converted = Path.Combine(outputDirectory, Path.GetFileNameWithoutExtension(file.FileName) + "." + properties.OutputFormat);
      if (File.Exists(converted))
      {
        Done(file, StatusOfConversion.Success, string.Format(Resources.CONVERSION_FORM_FILE_SUCCEEDED, file.FileName));
      }
      else
      {
        Done(file, StatusOfConversion.Failure, error.Length > 0 ? error : string.Format(Resources.CONVERSION_FORM_CANNOT_FIND_CONVERTED_FILE, converted));
      }
    }

    /// <summary>Records a file's outcome; a failed file is copied to the failures folder.</summary>
    private void Done(FileToConvert file, StatusOfConversion status, string results)
    {
      file.ConvertStatus = status;
      file.Results = results;
      Report(results);
      if (status == StatusOfConversion.Success)
      {
        Interlocked.Increment(ref succeeded);
      }
      else
      {
        Interlocked.Increment(ref failed);
        CopyToFailures(file);
      }
      int done = succeeded + failed;
      UI(() =>
      {
        file.ItemInListView.SubItems[1].Text = status.ToString();
        file.ItemInListView.SubItems[2].Text = results;
        statusLabel.Text = string.Format(Resources.CONVERSION_FORM_COUNT_OF_COUNT_FILES_CONVERTED, done, files.Count);
      });
    }

    private void CopyToFailures(FileToConvert file)
    {
      string source = Path.Combine(file.PathOfFile, file.FileName);
      try
      {
        Directory.CreateDirectory(properties.FailuresDirectory);
        File.Copy(source, Path.Combine(properties.FailuresDirectory, file.FileName), true);
      }
      catch (Exception)
      {
        Log(string.Format(Resources.CONVERSION_FORM_CANNOT_CREATE_FAILURES_DIRECTORY, properties.FailuresDirectory));
      }
    }

    /// <summary>Ends a run: started with /inputfile= the window closes, else it waits for the next.</summary>
    private void Finish()
    {
      convertButton.Enabled = true;
      if (Program.inputFile != null)
      {
        Close();
      }
    }

    private void PauseOrContinue()
    {
      if (notPaused.WaitOne(0))
      {
        notPaused.Reset();
        pauseButton.Text = Resources.CONVERSION_FORM_CONTINUE;
        statusLabel.Text = Resources.CONVERSION_FORM_STATUS_PAUSED;
        Log(Resources.CONVERSION_FORM_STATUS_PAUSED);
      }
      else
      {
        notPaused.Set();
        pauseButton.Text = "Pause";
      }
    }

    private void InitializeComponent()
    {
      inputDirectoryTextBox = new TextBox { Dock = DockStyle.Top };
      outputDirectoryTextBox = new TextBox { Dock = DockStyle.Top };
      settingsGrid = new PropertyGrid { Dock = DockStyle.Left, Width = 320 };
      fileListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
      fileListView.Columns.Add("File", 200);
      fileListView.Columns.Add("Status", 120);
      fileListView.Columns.Add("Result", 400);
      messagesTextBox = new TextBox { Dock = DockStyle.Bottom, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Height = 120 };
      statusLabel = new Label { Dock = DockStyle.Bottom, Height = 20 };
      convertButton = new Button { Text = Resources.CONVERSION_FORM_CONVERT_BUTTON, AutoSize = true };
      pauseButton = new Button { Text = "Pause", AutoSize = true };
      saveSettingsButton = new Button { Text = Resources.CONVERSION_FORM_SAVESETTINGS, AutoSize = true };
      exitButton = new Button { Text = Resources.ExitLabel, AutoSize = true };
      convertButton.Click += (s, e) => StartConversion();
      pauseButton.Click += (s, e) => PauseOrContinue();
      saveSettingsButton.Click += (s, e) => SaveSettings();
      exitButton.Click += (s, e) => Close();
      var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
      buttons.Controls.AddRange(new Control[] { convertButton, pauseButton, saveSettingsButton, exitButton });
      Controls.Add(fileListView);
      Controls.Add(settingsGrid);
      Controls.Add(outputDirectoryTextBox);
      Controls.Add(inputDirectoryTextBox);
      Controls.Add(statusLabel);
      Controls.Add(messagesTextBox);
      Controls.Add(buttons);
      Text = "OblaLio Converter";
      ClientSize = new System.Drawing.Size(960, 600);
    }
  }
}
