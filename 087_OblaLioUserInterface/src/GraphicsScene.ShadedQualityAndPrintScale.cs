using System;

namespace OblaLio.UserInterface
{
 /// <summary>
 /// Object to hold a representation of shaded quality without fixing on
 ///   a specific encoding, e.g. ppi, dpi, display pixels, etc.
 /// </summary>
 [Serializable]
 public class ShadedQuality
 {
  private int dpi = 0;

  private ShadedQuality()
  {
  }

  public ShadedQuality(int dpi)
  {
   // A dpi outside 20 to 2400 is ignored, and the object stays at 0, which IsDefault reports as
   // true.
   if (IsValidQuality(dpi))
    this.dpi = dpi;
  }

  public ShadedQuality(ShadedQuality other)
  {
   dpi = other.dpi;
  }

  public bool IsDefault
  {
   // Any zero or negative dpi counts as default, not only the initial 0.
   get { return dpi <= 0; }
  }

  /// <summary>
  /// Get and set the representation as Dots Per Inch.
  /// </summary>
  public int Dpi
  {
   get { return dpi; }
   // The setter does not apply the 20 to 2400 range check that the constructor uses.
   set { dpi = value; }
  }

  /// <summary>
  /// Equal comparison for shaded quality.
  /// </summary>
  public static bool Equal(ShadedQuality first, ShadedQuality second)
  {
   return first.dpi == second.dpi;
  }

  public static bool IsValidQuality(int dpi)
  {
   return (dpi >= 20) && (dpi <= 2400);
  }


 }

 /// <summary>
 /// Object to hold the scale of a print representation.
 /// </summary>         
 /// <remarks>
 /// The ScaleText holds the text for displaying the print scale.  It can 
 /// be specified in a variety of ways isometric scale, feet to inch, scale
 /// to fit.  The scale double value holds the numeric value of the scale for 
 /// calculating values and sizes.  The display text should also update the
 /// scale value when it changes.  With scale to fit, the scale value may be zero to
 /// indicate that the isScaleToFit flag needs to be set(or cleared).
 /// </remarks>
 [Serializable]
 public class PrintScale
 {
  bool isScaleToFit = false;
  string scaleText = null;
  double scale = 0.0;
  /// <summary>
  /// Stays 0.0 until Scale is first set to a value other than the current one. A fresh object whose
  /// Scale is set to 0.0 therefore keeps a WeightScale of 0.0.
  /// </summary>
  double weightScale;
  private PrintScale()
  {
  }

  /// <summary>
  /// Set and get the scale to fit flag for this scale.
  ///  When true the other values of scale are not used.
  /// </summary>
  public bool IsScaleToFit
  {
   get { return isScaleToFit; }
   set { isScaleToFit = value; }
  }

  /// <summary>
  /// Set and get the descriptive scale string of this scale.  Unlike
  /// the numeric scale value, this text will represent the scale as
  /// the user expects to see it.  Scales can also be indicated with scale
  /// to fit, in which case the user wants the model mathematically scaled
  /// so that all of it appears on the page.
  /// </summary>
  public string ScaleText
  {
   get { return scaleText; }
   set { scaleText = value; }
  }

  /// <summary>
  /// Get and set the scale as a single numeric value.  This value can be
  /// compared to other PrintScale objects and used to draw objects to the page.
  /// While the string values have traditionally been used by QA to check the scale,
  /// this value is much easier to calculate values for and is what the
  /// app will use to dertermine the final print size of the page.
  /// The numeric value of the scale is used in all calculations if IsScaleToFit
  /// is false.  IsScaleToFit is true a value of 0.0 will be assigned to the scale.
  /// A non zero value will be returned as soon as scale to fit is calculated, but
  /// the value is not stored in the print scale object.
  /// </summary>
  public double Scale
  {
   get { return scale; }
   // Setting the same value again is skipped, so the stored WeightScale is left as it was.
   set
   {
    if (scale != value)
    {
     scale = value;
     // Zero marks scale to fit, so the flag is turned on. A non-zero value never clears the flag.
     if (scale == 0.0)
      isScaleToFit = true;

     weightScale = scale;  // this is for scaling linewidths so reduced drawings stay true
     // Zero or negative scales give a line-weight factor of 1.0, so line widths keep their normal
     // size. For example, -2.0 gives 1.0 and 0.5 gives 0.5.
     if (weightScale <= 0.0)
     {
      weightScale = 1.0;
     }

    }  // scale != value
   } // set
  } // double property

  /// <summary>
  /// Get and set the weight scale as a single numeric value.  This value can be
  /// compared to other PrintScale objects and used to draw line weights to the page.
  /// </summary>
  public double WeightScale
  {
   get { return weightScale; }
  }
  /// <summary>
  /// Equal comparison for print scales.
  /// </summary>
  public static bool Equal(PrintScale first, PrintScale second)
  {
   // Compares only the flag and the numeric scale. ScaleText and WeightScale do not take part.
   return first.IsScaleToFit == second.IsScaleToFit && first.scale == second.scale;
  }


 }

}
