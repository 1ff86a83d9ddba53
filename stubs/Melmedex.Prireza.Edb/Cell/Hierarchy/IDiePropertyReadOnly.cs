// Stand-in for the electronics layout database library's IDiePropertyReadOnly: what the die property of an IC
// component answers.
using Melmedex.Prireza.Edb.Definition;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public interface IDiePropertyReadOnly
    {
        bool IsNull();

        DieOrientation GetOrientation();

        /// <summary>
        /// How the die is attached (the callers call it GetType).
        /// </summary>
        new DieType GetType();

        Value GetHeightValue();

        DieProperty Clone();
    }
}
