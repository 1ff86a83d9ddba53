namespace OblaLio.Api.V23
{
    /// <summary>
    /// Exposes the global argument-check switch across the remoting boundary.
    /// </summary>
    internal class ApiStatic : System.MarshalByRefObject
    {
        public bool CheckArguments
        {
            get { return Api.DoCheckArguments; }
            set { Api.DoCheckArguments = value; }
        }
    }
}
