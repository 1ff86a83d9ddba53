/*
 * Holds three named line weights, two flags and a scale, and maps a DefaultLineWeightUsed choice
 * to the matching weight.
 */
namespace OblaLio.UserInterface
{
  public struct LineWeightInfo
  {
    public double ThinLineWeight;
    public double ThickLineWeight;
    public double MediumLineWeight;
    public bool UseLineWeight;
    public bool UseLineCaps;
    public double Scale;
    public static LineWeightInfo Default;

    public double GetLineWeight(DefaultLineWeightUsed lw)
    {
      switch (lw)
      {
        case DefaultLineWeightUsed.Thin:
          return this.ThinLineWeight;
        case DefaultLineWeightUsed.Thick:
          return this.ThickLineWeight;
        case DefaultLineWeightUsed.Medium:
          return this.MediumLineWeight;
        // Any value other than Thin, Thick or Medium, including an undefined cast integer, gets a
        // fixed weight of 1.0 instead of a field value.
        default:
          return 1.0;
      }
    }
  }
}
