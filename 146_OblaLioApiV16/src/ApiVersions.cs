namespace OblaLio.Api.V16
{
    /// <summary>
    /// The number a scripting environment gives as its ApiVersion when it runs this API version
    /// (the move tool records V16 scripts only under it).
    /// </summary>
    public static class ApiVersions
    {
        public const int V16 = 16;
    }
}
