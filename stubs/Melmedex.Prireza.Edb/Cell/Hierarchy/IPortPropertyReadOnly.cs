// Stand-in for the electronics layout database library's IPortPropertyReadOnly: what the port property of a
// component answers.
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public interface IPortPropertyReadOnly
    {
        bool IsNull();

        double GetReferenceHeight();

        Value GetReferenceHeightValue();

        bool GetReferenceSizeAuto();

        bool GetReferenceSizeValue(out Value x, out Value y);
    }
}
