/*
 * Declares a reader that consumes a Stream; IRenderListSerializer creates its instances per
 * document package and document.
 */
using System.IO;

namespace OblaLio.UserInterface
{
  public interface IRenderListReader
  {
    void Read( Stream stream );
  }
}
