namespace DraveVia
{
    /// <summary>
    /// Called by the solver as it enters one of its functions. Nothing here calls DCM_set_log, so
    /// no caller shows its arguments.
    /// </summary>
    internal delegate void FunctionLogEnterCallback();
}
