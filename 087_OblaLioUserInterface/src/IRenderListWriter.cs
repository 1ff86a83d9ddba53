/*
 * Declares a writer that writes to a Stream; IRenderListSerializer creates its instances per
 * document package and document.
 */
using System.IO;

namespace OblaLio.UserInterface
{
  public interface IRenderListWriter
  {
    void Write( Stream stream );
  }
}
