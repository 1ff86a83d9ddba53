/*
 * Two members, SizeCallout (0, the default) and DirectedLeader (1).
 */
namespace OblaLio.UserInterface
{
    public enum AttachmentTechnique
    {
        SizeCallout,
        DirectedLeader
    }
}
