/*
 * Contract for a limit that exposes its servers as a v4 UriCollection.
 */
using ZaltaVex.Licensing.v4;
namespace ZaltaVex.Licensing.v3
{
    internal interface IServerLimit
    {
        UriCollection Servers { get; }
    }
}
