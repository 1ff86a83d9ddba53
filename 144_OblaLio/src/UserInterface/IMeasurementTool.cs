
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks the tools that measure the selection (the measure tool and the mass properties tool).
    /// </summary>
    internal interface IMeasurementTool
    {
    }
}
