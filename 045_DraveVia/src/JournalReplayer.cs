namespace DraveVia
{
    public partial class DCM2
    {
        public partial struct FrustumDelegates
        {
            internal sealed partial class JournalReplayer
            {
                /// <summary>
                /// The journal being replayed: each replay method hands it the callback's arguments
                /// and it answers with what the recorded call returned.
                /// </summary>
                private readonly JournalXmlReader reader;

                internal JournalReplayer(JournalXmlReader reader)
                {
                    this.reader = reader;
                }
            }
        }
    }
}
