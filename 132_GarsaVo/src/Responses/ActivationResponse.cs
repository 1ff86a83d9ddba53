namespace GarsaVo.Responses
{
    /// <summary>
    /// The answer to the start call (IApiClient.CallStartAsync); its callers read nothing of it but whether it came.
    /// </summary>
    public class ActivationResponse
    {
    }
}
