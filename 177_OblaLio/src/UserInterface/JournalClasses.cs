/*
 * Defines value holders used when a journal is recorded and replayed, most with a ToString that
 * writes a text form and a static FromString that parses it back. The matrix-bearing types write
 * every double with the round-trip R format under the invariant culture and parse with the same
 * culture, so parsed values match written ones. Parsers read fields by position and give missing
 * trailing booleans defaults, so shorter strings still load. JournalAnalysisInfo instead uses XML,
 * reports parse failures and returns null, and JournalAnalysisImageInfo carries a TypeConverter
 * that reads its name,DiffPixelCountLimit:n form.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;


using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.Xml.Serialization;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Bundles one journal step's command, baseline id and name with two success flags that stay
  /// writable after construction; as a value type, setting a flag on a copy, such as one read from
  /// a collection, leaves the stored step unchanged.
  /// </summary>
  public struct JournalStep
  {
    private readonly ICommand command;
    private readonly int baselineId;
    private bool applySuccess;
    private readonly string stepName;
    private bool optionSuccessFound;

    public JournalStep(ICommand command, int baselineId, bool applySuccess, string stepName, bool optionSuccessFound)
    {
      this.command = command;
      this.baselineId = baselineId;
      this.applySuccess = applySuccess;
      this.stepName = stepName;
      this.optionSuccessFound = optionSuccessFound;
    }

    public ICommand Command
    {
      get
      {
        return command;
      }
    }

    public int BaselineId
    {
      get
      {
        return baselineId;
      }
    }

    public bool ApplySuccess
    {
      get
      {
        return applySuccess;
      }
      set
      {
        applySuccess = value;
      }
    }

    public string StepName
    {
      get { return stepName; }
    }

    public bool OptionSuccessFound
    {
      get { return optionSuccessFound; }
      set { optionSuccessFound = value; }
    }
  }


  /// <summary>
  /// Captures a scene id, its 4x4 matrix and whether the scene was complete, in a text form that
  /// FromString reads back.
  /// </summary>
  public class JournalAutoScaleInfo
  {
    readonly uint sceneId;
    readonly Matrix sceneMatrix;
    readonly bool sceneIsComplete;

    public JournalAutoScaleInfo(uint sceneId, bool sceneIsComplete, Matrix sceneMatrix)
    {
      this.sceneId = sceneId;
      this.sceneIsComplete = sceneIsComplete;
      this.sceneMatrix = sceneMatrix;
    }
    /// <summary>
    /// Private, so within this class only FromString calls it, passing the sixteen parsed entries
    /// row by row.
    /// </summary>
    private JournalAutoScaleInfo(uint sceneId, bool sceneIsComplete,
                      double a00, double a01, double a02, double a03,
                      double a10, double a11, double a12, double a13,
                      double a20, double a21, double a22, double a23,
                      double a30, double a31, double a32, double a33)
    {

      this.sceneId = sceneId;
      this.sceneIsComplete = sceneIsComplete;
      this.sceneMatrix = new Matrix(
        a00, a01, a02, a03,
        a10, a11, a12, a13,
        a20, a21, a22, a23,
        a30, a31, a32, a33);
    }

    public Matrix SceneMatrix
    {
      get
      {
        return this.sceneMatrix;
      }
    }

    public uint SceneId
    {
      get
      {
        return sceneId;
      }
    }

    public bool SceneIsComplete
    {
      get
      {
        return sceneIsComplete;
      }
    }

    /// <summary>
    /// Compares all three fields, using Matrix's own == operator for the matrix; both arguments
    /// must be non-null, since their fields are read directly.
    /// </summary>
    public static bool Equals(JournalAutoScaleInfo first, JournalAutoScaleInfo second)
    {
      return first.sceneIsComplete == second.sceneIsComplete &&
             first.sceneId == second.sceneId &&
             first.sceneMatrix == second.sceneMatrix;
    }

    /// <summary>
    /// Writes the id, then the four matrix rows in parentheses, then the completeness flag, all
    /// joined by ", ", for example 5, (1, 0, 0, 0), (0, 1, 0, 0), (0, 0, 1, 0), (0, 0, 0, 1), True;
    /// R keeps enough digits for each double to parse back to the same value.
    /// </summary>
    public override string ToString()
    {
      double a00, a01, a02, a03, a10, a11, a12, a13, a20, a21, a22, a23, a30, a31, a32, a33;
      a00 = sceneMatrix[0, 0];
      a01 = sceneMatrix[0, 1];
      a02 = sceneMatrix[0, 2];
      a03 = sceneMatrix[0, 3];
      a10 = sceneMatrix[1, 0];
      a11 = sceneMatrix[1, 1];
      a12 = sceneMatrix[1, 2];
      a13 = sceneMatrix[1, 3];
      a20 = sceneMatrix[2, 0];
      a21 = sceneMatrix[2, 1];
      a22 = sceneMatrix[2, 2];
      a23 = sceneMatrix[2, 3];
      a30 = sceneMatrix[3, 0];
      a31 = sceneMatrix[3, 1];
      a32 = sceneMatrix[3, 2];
      a33 = sceneMatrix[3, 3];
      return string.Format(CultureInfo.InvariantCulture, "{0}, ({1:R}, {2:R}, {3:R}, {4:R}), ({5:R}, {6:R}, {7:R}, {8:R}), " +
        "({9:R}, {10:R}, {11:R}, {12:R}), ({13:R}, {14:R}, {15:R}, {16:R}), {17}",
        sceneId, a00, a01, a02, a03, a10, a11, a12, a13, a20, a21, a22, a23, a30, a31, a32, a33, sceneIsComplete);
    }

    /// <summary>
    /// Reverses ToString by turning parentheses into spaces and splitting on ", ", which yields 17
    /// or 18 fields in id, row-major matrix, flag order; fewer than 17 throws
    /// IndexOutOfRangeException and a malformed number throws from Parse.
    /// </summary>
    public static JournalAutoScaleInfo FromString(string s)
    {
      // Spaces left where parentheses stood remain inside fields such as " 1" or "0 "; the Parse
      // calls below accept leading and trailing whitespace, so these still read.
      s = s.Replace('(', ' ');
      s = s.Replace(')', ' ');
      s = s.Trim();

      string[] splitString = s.Split(new string[] { ", " }, StringSplitOptions.None);
      int i = 0;
      UInt32 sceneId = UInt32.Parse(splitString[i++]);
      double a00 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a01 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a02 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a03 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a10 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a11 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a12 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a13 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a20 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a21 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a22 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a23 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a30 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a31 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a32 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a33 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      // With only 17 fields, as in 5, (1, 0, 0, 0), ..., (0, 0, 0, 1), i ends at 17, equal to the
      // length, so the flag becomes true.
      bool sceneIsComplete = (i < splitString.Length) ? bool.Parse(splitString[i]) : true; // for backwards compatibility

      return new JournalAutoScaleInfo(sceneId, sceneIsComplete, a00, a01, a02, a03, a10, a11, a12, a13, a20, a21, a22, a23, a30, a31, a32, a33);
    }


  }

  /// <summary>
  /// Records a UV grid's scene id, its own id and its U and V counts.
  /// </summary>
  public class JournalUVGridInfo
  {
    readonly uint sceneId;
    readonly uint id;
    readonly int uCount;
    readonly int vCount;

    public JournalUVGridInfo(uint sceneId, uint id, int uCount, int vCount)
    {
      this.sceneId = sceneId;
      this.id = id;
      this.uCount = uCount;
      this.vCount = vCount;
    }

    public uint SceneId
    {
      get
      {
        return sceneId;
      }
    }

    public uint Id
    {
      get
      {
        return id;
      }
    }

    public int UCount
    {
      get
      {
        return uCount;
      }
    }

    public int VCount
    {
      get
      {
        return vCount;
      }
    }

    public static bool Equals(JournalUVGridInfo first, JournalUVGridInfo second)
    {
      return first.sceneId == second.sceneId &&
             first.id == second.id &&
             first.uCount == second.uCount &&
             first.vCount == second.vCount;
    }

    /// <summary>
    /// Produces sceneId,(id,uCount,vCount) with no spaces, for example 3,(12,4,5), formatted under
    /// the current culture.
    /// </summary>
    public override string ToString()
    {
      return string.Format("{0},({1},{2},{3})", sceneId, id, uCount, vCount);
    }

    /// <summary>
    /// Strips parentheses and spaces and turns colons into commas before splitting on commas, so
    /// 3,(12,4,5), 3:12,4,5 and 3, ( 12, 4, 5 ) all give scene 3, id 12, U 4, V 5; fields past the
    /// fourth are ignored and fewer than four throw.
    /// </summary>
    public static JournalUVGridInfo FromString(string s)
    {
      s = s.Replace("(", "");
      s = s.Replace(")", "");
      s = s.Replace(":", ",");
      s = s.Replace(" ", "");

      string[] splitString = s.Split(new string[] { "," }, StringSplitOptions.None);
      int i = 0;
      UInt32 sceneId = UInt32.Parse(splitString[i++]);
      UInt32 id = UInt32.Parse(splitString[i++]);
      int uCount = int.Parse(splitString[i++]);
      int vCount = int.Parse(splitString[i++]);
      return new JournalUVGridInfo(sceneId, id, uCount, vCount);
    }
  }

  /// <summary>
  /// Holds the expected number of child points of a leader; its text form is just the integer,
  /// parsed with int.Parse under the current culture.
  /// </summary>
  public class LeaderValidationInfo
  {
    readonly int numChildPoints;

    public int NumChildPoints
    {
      get { return numChildPoints; }
    }



    public LeaderValidationInfo(int numChildPoints)
    {
      this.numChildPoints = numChildPoints;
    }

    public static bool Equals(LeaderValidationInfo first, LeaderValidationInfo second)
    {
      return first.numChildPoints == second.numChildPoints;
    }

    public override string ToString()
    {
      return string.Format("{0}", numChildPoints);
    }

    public static LeaderValidationInfo FromString(string s)
    {
      return new LeaderValidationInfo(int.Parse(s));
    }
  }

  /// <summary>
  /// Captures a rotation center, the scene matrix and two flags; the text form is the center, the
  /// four matrix rows, then sceneIsComplete and useJournal.
  /// </summary>
  public class JournalRotateInfo
  {
    private Point3D rotationCenter;
    readonly Matrix sceneMatrix;
    readonly bool sceneIsComplete;
    readonly bool useJournal;

    public JournalRotateInfo(bool sceneIsComplete, bool useJournal, Point3D rotationCenter, Matrix sceneMatrix)
    {
      this.sceneIsComplete = sceneIsComplete;
      this.rotationCenter = rotationCenter;
      this.sceneMatrix = sceneMatrix;
      this.useJournal = useJournal;
    }

    /// <summary>
    /// Builds the center from x, y, z and the matrix from sixteen row-major entries; FromString
    /// depends on this parameter order.
    /// </summary>
    public JournalRotateInfo(bool sceneIsComplete, bool useJournal,
                             double x, double y, double z,
                             double a00, double a01, double a02, double a03,
                             double a10, double a11, double a12, double a13,
                             double a20, double a21, double a22, double a23,
                             double a30, double a31, double a32, double a33)
    {
      this.sceneIsComplete = sceneIsComplete;
      this.useJournal = useJournal;
      this.rotationCenter = new Point3D(x, y, z);
      this.sceneMatrix = new Matrix(
        a00, a01, a02, a03,
        a10, a11, a12, a13,
        a20, a21, a22, a23,
        a30, a31, a32, a33);
    }

    public Matrix SceneMatrix
    {
      get
      {
        return this.sceneMatrix;
      }
    }

    public Point3D RotationCenter
    {
      get
      {
        return this.rotationCenter;
      }
    }

    public bool SceneIsComplete
    {
      get
      {
        return sceneIsComplete;
      }
    }

    public bool UseJournal
    {
      get
      {
        return useJournal;
      }
    }

    /// <summary>
    /// Compares flags, center and matrix with their == operators; both arguments must be non-null.
    /// </summary>
    public static bool Equals(JournalRotateInfo first, JournalRotateInfo second)
    {
      return first.sceneIsComplete == second.sceneIsComplete &&
             first.useJournal == second.useJournal &&
             first.rotationCenter == second.rotationCenter &&
             first.sceneMatrix == second.sceneMatrix;
    }

    /// <summary>
    /// Formats like JournalAutoScaleInfo but with the parenthesized x, y, z center first and two
    /// trailing flags, for example (0, 0, 1), (1, 0, 0, 0), ..., (0, 0, 0, 1), True, False.
    /// </summary>
    public override string ToString()
    {
      double x, y, z;
      x = rotationCenter.X;
      y = rotationCenter.Y;
      z = rotationCenter.Z;
      double a00, a01, a02, a03, a10, a11, a12, a13, a20, a21, a22, a23, a30, a31, a32, a33;
      a00 = sceneMatrix[0, 0];
      a01 = sceneMatrix[0, 1];
      a02 = sceneMatrix[0, 2];
      a03 = sceneMatrix[0, 3];
      a10 = sceneMatrix[1, 0];
      a11 = sceneMatrix[1, 1];
      a12 = sceneMatrix[1, 2];
      a13 = sceneMatrix[1, 3];
      a20 = sceneMatrix[2, 0];
      a21 = sceneMatrix[2, 1];
      a22 = sceneMatrix[2, 2];
      a23 = sceneMatrix[2, 3];
      a30 = sceneMatrix[3, 0];
      a31 = sceneMatrix[3, 1];
      a32 = sceneMatrix[3, 2];
      a33 = sceneMatrix[3, 3];
      return string.Format(CultureInfo.InvariantCulture, "({0:R}, {1:R}, {2:R}), ({3:R}, {4:R}, {5:R}, {6:R}), ({7:R}, {8:R}, {9:R}, {10:R}), ({11:R}, {12:R}, {13:R}, {14:R}), ({15:R}, {16:R}, {17:R}, {18:R}), {19}, {20}",
      x, y, z, a00, a01, a02, a03, a10, a11, a12, a13, a20, a21, a22, a23, a30, a31, a32, a33, sceneIsComplete, useJournal);
    }

    /// <summary>
    /// Reads 19 numbers, the center and then the row-major matrix, followed by up to two optional
    /// flags; fewer than 19 fields throws IndexOutOfRangeException.
    /// </summary>
    public static JournalRotateInfo FromString(string s)
    {
      s = s.Replace('(', ' ');
      s = s.Replace(')', ' ');
      s = s.Trim();

      string[] splitString = s.Split(new string[] { ", " }, StringSplitOptions.None);
      int i = 0;
      double x = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double y = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double z = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a00 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a01 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a02 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a03 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a10 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a11 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a12 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a13 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a20 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a21 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a22 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a23 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a30 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a31 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a32 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      double a33 = double.Parse(splitString[i++], CultureInfo.InvariantCulture);
      // Each missing flag keeps its default: 19 fields give true and false, 20 fields read
      // sceneIsComplete and keep useJournal false, 21 fields read both.
      bool sceneIsComplete = true;
      if (i < splitString.Length)
      {
        sceneIsComplete = bool.Parse(splitString[i++]);
      }
      bool useJournal = false;
      if (i < splitString.Length)
      {
        useJournal = bool.Parse(splitString[i]);
      }
      return new JournalRotateInfo(sceneIsComplete, useJournal, x, y, z, a00, a01, a02, a03, a10, a11, a12, a13, a20, a21, a22, a23, a30, a31, a32, a33);
    }
  }

  /// <summary>
  /// Wraps an image name whose text form is the name itself, unchanged in both directions.
  /// </summary>
  public class JournalImageInfo
  {
    /// <summary>
    /// Protected so the derived analysis type can include the name in its own text form.
    /// </summary>
    protected string imageName;
    public JournalImageInfo(string imageName)
    {
      this.imageName = imageName;
    }

    public string ImageName
    {
      get { return imageName; }
    }

    public override string ToString()
    {
      return imageName;
    }

    public static JournalImageInfo FromString(string s)
    {
      return new JournalImageInfo(s);
    }
  }

  /// <summary>
  /// XmlRootAttribute names the root element of this type's XML form SolveValidation.
  /// </summary>
  [XmlRootAttribute(ElementName = "SolveValidation")]
  public class JournalAnalysisInfo
  {
    private int numnodes;
    private double validationtolerance;

    public int NumNodes
    {
      get { return numnodes; }
      set { numnodes = value; }
    }

    public double ValidationTolerance
    {
      get { return validationtolerance; }
      set { validationtolerance = value; }
    }

    public override string ToString()
    {
      return XmlNoNamespaceWriter.ToXmlString<JournalAnalysisInfo>(this, null);
    }

    /// <summary>
    /// Deserializes the XML form; any exception is reported and turned into a null result, so
    /// callers must check for null rather than catch.
    /// </summary>
    public static JournalAnalysisInfo FromString(string s)
    {
      try
      {
        XmlSerializer<JournalAnalysisInfo> serializer = new XmlSerializer<JournalAnalysisInfo>();
        return XmlNoNamespaceWriter.FromXmlString(s, serializer);
      }
      catch (Exception ex)
      {
        // The title names the journal step being replayed, read from JournalManager at the moment
        // of the failure.
        string title = "An error occurred while reading validation data from the journal file at line " +
            JournalManager.Instance.JournalReplayingStepNumber;
        string message = ex.Message;
        // The inner exception's message is appended after a blank line so a wrapped cause is shown
        // along with the outer one.
        if (ex.InnerException != null)
        {
          message += "\n\n";
          message += ex.InnerException.Message;
        }
        // During regression test runs only the title is logged as a validation error; outside them
        // the title and full message go to a dialog.
        if (!JournalHelper.IsJournalRunningRegressionTests)
        {
          UITaskDialog.MessageBox(null, "Validation Error", title, message, TaskDialogButtons.OK, TaskDialogIcon.Error);
        }
        else
        {
          JournalManager.LogValidationError(title);
        }

        return null;
      }
    }
  }


  /// <summary>
  /// Converts JournalAnalysisImageInfo to and from strings; the attribute on that type binds it to
  /// this converter.
  /// </summary>
  public class JournalAnalysisImageInfoConverter : TypeConverter
  {
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      if (TypeHelper.IsString(sourceType))
      {
        return true;
      }
      return base.CanConvertFrom(context, sourceType);
    }

    /// <summary>
    /// Only a JournalAnalysisImageInfo bound for a string uses its own ToString; every other case
    /// goes to the base converter.
    /// </summary>
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (TypeHelper.IsString(destinationType))
      {
        if (value is JournalAnalysisImageInfo)
        {
          return ((JournalAnalysisImageInfo)value).ToString();
        }
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }

    /// <summary>
    /// Accepts a bare name, giving limit 0, or name,DiffPixelCountLimit:number; for example "a.png,
    /// DiffPixelCountLimit: 25" trims to name a.png and limit 25.
    /// </summary>
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      if (value is string)
      {
        // Splitting on every comma means a name that itself contains a comma yields extra parts
        // and is rejected below.
        string[] splitString = ((string)value).Split(new[] { ',' });
        if (splitString.Length == 1)
        {
          return new JournalAnalysisImageInfo(splitString[0].Trim());
        }
        else if (splitString.Length == 2)
        {
          string imageName = splitString[0].Trim();
          splitString = splitString[1].Split(new[] { ':' });
          if (splitString.Length == 2 && splitString[0].Trim() == "DiffPixelCountLimit")
          {
            // Parses with the invariant culture, and ToString formats with the invariant culture
            // too. Both therefore round-trip under any current culture.
            double diffPixelCountLimit = double.Parse(splitString[1].Trim(), CultureInfo.InvariantCulture);
            return new JournalAnalysisImageInfo(imageName, diffPixelCountLimit);
          }
        }
        // Reached for three or more parts, or a second part that is not DiffPixelCountLimit:value,
        // such as "a.png,Limit:5".
        throw new ArgumentException();
      }
      return base.ConvertFrom(context, culture, value);
    }
  }

  /// <summary>
  /// Adds a pixel-difference limit to an image name, with string conversion handled by the
  /// converter above.
  /// </summary>
  [TypeConverter(typeof(JournalAnalysisImageInfoConverter))]
  public class JournalAnalysisImageInfo : JournalImageInfo
  {
    private double diffPixelCountLimit;

    /// <summary>
    /// A name alone means a limit of 0.
    /// </summary>
    public JournalAnalysisImageInfo(string imageName)
        : base(imageName)
    {
      this.diffPixelCountLimit = 0;
    }

    public JournalAnalysisImageInfo(string imageName, double errorPixelCountLimit)
        : base(imageName)
    {
      this.diffPixelCountLimit = errorPixelCountLimit;
    }

    public double DiffPixelCountLimit
    {
      get { return diffPixelCountLimit; }
    }

    /// <summary>
    /// Always writes the limit, for example a.png,DiffPixelCountLimit:0, which the converter's
    /// two-part branch reads back.
    /// </summary>
    public override string ToString()
    {
      return string.Format(CultureInfo.InvariantCulture, "{0},{1}:{2}",
        imageName,
        "DiffPixelCountLimit",
        diffPixelCountLimit);
    }

    /// <summary>
    /// Hides the inherited FromString so that calls through this type return a
    /// JournalAnalysisImageInfo, parsed from invariant-culture text by StringHelper.
    /// </summary>
    public new static JournalAnalysisImageInfo FromString(string s)
    {
      return StringHelper.ConvertFromInvariantStringTo<JournalAnalysisImageInfo>(s);
    }
  }
}
