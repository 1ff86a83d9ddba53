namespace OblaLio.Api.V23
{
    internal interface ICustomWrapperInternal
    {
        /// <summary>
        /// Internal contract; the copy is returned as the concrete wrapper type.
        /// </summary>
        CustomWrapper Copy();
    }
}
