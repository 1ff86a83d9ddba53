/*
 * Exposes the texts an object holds as an enumerable sequence.
 */
namespace OblaLio.Annotations
{
  using System.Collections.Generic;

  public interface IHasTexts
  {
    IEnumerable<IText> Texts { get; }
  }
}
