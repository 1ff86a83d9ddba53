namespace OblaLio.Api.V19.Unsupported.Internal
{
    using System.Linq;
    using Melmedex.Common.Interop.IcemGateway;
    using OblaLio.Api.V19;
    using OblaLio.Api.V19.Extensibility;
    using OblaLio.Api.V20.Scripting;

    /// <summary>
    /// A class containing some static IcemBlocking functions.
    /// </summary>
    public class IcemBlockingMethods
    {
        private static IcemBlockingMethodsStatic factory;

        private static IcemBlockingMethodsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<IcemBlockingMethodsStatic>()); }
        }

        /// <summary>
        /// Gets the Hexa <see cref="IIcemHexaBlocking"/> associated with the specified object.
        /// </summary>
        /// <param name="obj">The <see cref="IDocObject"/> containing the blocking construct, e.g. the part, block or body.</param>
        /// <returns>The <see cref="IIcemHexaBlocking"/> associated with the specified object or <c>null</c> if it does not exist.</returns>
        public static IIcemHexaBlocking GetIcemHexaBlocking(IDocObject obj)
        {
            return Static.GetIcemHexaBlocking(obj);
        }
    }

    internal class IcemBlockingMethodsStatic : RemoteStatic
    {
        public IIcemHexaBlocking GetIcemHexaBlocking(IDocObject obj)
        {
            var parent = DocObjectGeneral.Unwrap("obj", obj);
            // Only the first IBlocking child is used. Returns null when there is none.
            var blocking = parent.GetChildren<OblaLio.IBlocking>().FirstOrDefault();

            if (blocking == null)
            {
                return null;
            }

            var hexaBlocking = blocking.GetHexaBlocking();
            // The return value is not used. This call runs before GetIcemHexaBlocking.
            hexaBlocking.GetPreMeshInfo();
            return hexaBlocking.GetIcemHexaBlocking();
        }
    }
}
