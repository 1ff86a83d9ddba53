/*
 * Helper reporting whether it is enabled and which document it belongs to.
 */
namespace OblaLio{
    public partial interface IGenericDCMProxy{
        bool IsEnabled { get; }
        IDocument Document { get; }
    }
}
