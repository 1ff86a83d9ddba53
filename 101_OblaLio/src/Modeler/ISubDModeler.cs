/*
 * Modeler that loads a solid body from either a file name or a stream.
 */
namespace OblaLio.Modeler
{
using System.IO;

	public interface  ISubDModeler : IModelerBase
	{
		ISolidBody LoadBodyFromFile(string filename);

		ISolidBody LoadBodyFromStream(Stream stream);
	}
}
