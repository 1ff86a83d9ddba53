/*
 * Values for selecting two references and for completion.
 */
namespace OblaLio.UserInterface
{
    internal enum TracelinesToolStep
    {
        Select1stReference,
        Select2stReference,
        Complete
    }
}
