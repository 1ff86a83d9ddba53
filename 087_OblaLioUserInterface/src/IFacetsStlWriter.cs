/*
 * Write takes only a length factor; WriteMsh and WriteOpenVDB also take a file name. Name can be
 * read and set.
 */
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public interface IFacetsStlWriter
    {        

        int FacetCount { get; }
        bool Write(double lengthFactor);

        bool WriteMsh(double lengthFactor,string filename);
        
        bool WriteOpenVDB(double lengthFactor,string filename);

        string Name { get; set; }
    }
}
