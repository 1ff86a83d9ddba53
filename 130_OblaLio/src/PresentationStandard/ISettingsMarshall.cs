/*
 * Declares one contract that turns a font name and flag into a settings string.
 */
using Numeric = OblaLio.Numeric;
using OblaLio.Annotations;


namespace PresentationStandard
{
  public interface ISettingsMarshall
  {
    string MarshallSettings(string gtolFont, bool wasFirst);
  }
}
