/*
 * Builds an ISmartVariableWrapper from a script smart variable plus its script environment.
 */
namespace OblaLio.UserInterface
{
    using Scripting;
    using OblaLio.Scripting;

    public interface ISmartVariableWrapperFactory
    {
        ISmartVariableWrapper Create(IScriptSmartVariable smartVariable, IScriptEnvironment scriptEnvironment);
    }
}
