using OblaLio.Api.V23;

namespace OblaLio.Api.V23.Unsupported.Internal
{
    /// <summary>
    /// Use of this class is unsupported and may lead to loss of data, premature obsolescence,
    /// or customer mystification. Side effects include nausea, headaches,
    /// allergic reactions, a ticking noise right behind your ear, a bad taste in your
    /// mouth and a secret love of tables with odd numbers of legs.
    /// </summary>
    public class DsmInfo
    {
        static DsmInfoStatic factory;
        static DsmInfoStatic Static
        {
            // Created on first use and then reused for every later call.
            get { return factory ??
                (factory = SingleCall.Create<DsmInfoStatic>()); }
        }


        /// <summary>
        /// Use of this property is unsupported and may lead to loss of data, premature obsolescence,
        /// or customer mystification. Side effects include nausea, headaches,
        /// allergic reactions, a ticking noise right behind your ear, a bad taste in your
        /// mouth and a secret love of tables with odd numbers of legs.
        /// </summary>
        public static string Locale { get { return Static.Locale; } }


        /// <summary>
        /// Use of this property is unsupported and may lead to loss of data, premature obsolescence,
        /// or customer mystification. Side effects include nausea, headaches,
        /// allergic reactions, a ticking noise right behind your ear, a bad taste in your
        /// mouth and a secret love of tables with odd numbers of legs.
        /// </summary>
        public static string UserId { get { return Static.UserId; } }


    }
}
