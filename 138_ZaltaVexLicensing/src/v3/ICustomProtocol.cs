/*
 * Contract for a URI scheme handler: it reports whether it can serve a Uri and returns that
 * resource as a Stream.
 */
namespace ZaltaVex.Licensing.v3
{
    using System;
    using System.IO;

    internal interface ICustomProtocol
    {
        bool CanProcessUri(Uri uri);
        Stream GetResourceStream(Uri uri);

        bool Navigate { get; }
        string Scheme { get; }
    }
}
