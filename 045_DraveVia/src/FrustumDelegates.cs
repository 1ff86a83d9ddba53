using System;

namespace DraveVia
{
    public partial class DCM2
    {
        public partial struct FrustumDelegates
        {
            /// <summary>
            /// The journal records only whether each callback was set, so there is nothing to
            /// rebuild the callbacks from: a journal that sets the frustum cannot be replayed, as
            /// an array argument cannot.
            /// </summary>
            void IJournible.ReadXml(JournalXmlReader reader, object returned)
            {
                throw new NotSupportedException();
            }
        }
    }
}
