using ScriptingContext.Api;

namespace OblaLio
{
    /// <summary>
    /// The script environment that parameter scripts run in (ParameterScriptHelper.ParameterEnvironment): no
    /// console of its own, so messages are dropped; what it records is taken by the ScriptRecordManager, which
    /// knows it by reference (IsParameterRecord). CurrentParameterDocument is the document whose parameters
    /// are being scripted, swapped in and out by ParameterScriptLock.
    /// </summary>
    public class ParameterScriptEnvironment : Melmedex.HistoryTracking.Scripting.ScriptEnvironment
    {
        public ParameterScriptEnvironment(IApiContext api)
        {
            CreateNewInterpreter(api);
        }

        public IDocument CurrentParameterDocument { get; set; }

        public override void ClearOutput()
        {
        }

        public override void ErrorMessage(string message)
        {
        }

        public override void InformationMessage(string message)
        {
        }

        public override void WarningMessage(string message)
        {
        }

        public override void OnRecord(IScripter scripter)
        {
        }

        public override void OnEscape()
        {
        }
    }
}
