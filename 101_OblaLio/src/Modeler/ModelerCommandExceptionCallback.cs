/*
 * Parameterless callback type with no result, for handling modeler command exceptions.
 */
namespace OblaLio.Modeler
{
    public delegate void ModelerCommandExceptionCallback();
}
