/*
 * Two settable save options: a binary flag and the target modeler version.
 */
namespace OblaLio.Modeler
{
  public interface IModelerFileSaveOptions
  {
    bool Binary { get; set; }

    IModelerVersion ModelerVersion { get; set; }
  }
}
