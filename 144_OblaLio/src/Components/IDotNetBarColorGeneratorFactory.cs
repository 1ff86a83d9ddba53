/*
 * Factory that returns the parameter set for the ribbon library's metro color generator.
 */
using DevComponents.DotNetBar.Metro.ColorTables;

namespace OblaLio.Components
{
    public interface IDotNetBarColorGeneratorFactory
    {
        MetroColorGeneratorParameters Create();
    }
}
