namespace OblaLio.Api.V23
{
  public partial class SingleCall
  {
    /// <summary>
    /// Returns the OblaLio API Version
    /// </summary>
    public string ApiVersion
    {
      get
      {
        return Api.Version;
      }
    }
  }
}
