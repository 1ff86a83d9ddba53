/*
 * Definition of a generated part: evaluated per context, carrying the ApplyBlends flag.
 */
namespace OblaLio
{
  public interface IGeneratedPartDef : IDefinition
  {
    IGeneratedPart GetEvaluation(IEvalContext context);

    bool ApplyBlends { get; set; }
  }
}
