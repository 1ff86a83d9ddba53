/*
 * IO exception whose message is the future-file resource text, with the product name adjusted for
 * OEM builds.
 */
using System.IO;

namespace OblaLio
{
  public class FutureFileException : IOException
  {
    public FutureFileException ()
      : base ( GetOEMResourceString ( ) )
    {
    }

    private static string GetOEMResourceString ()
    {
      License.Instance.RenameForOEM ( Properties.Resources.FutureFileException );
      return OEMConfig.Instance.AdjustProductName ( Properties.Resources.FutureFileException, true, false );
    }
  }
}
