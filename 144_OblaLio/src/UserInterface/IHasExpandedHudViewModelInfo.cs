
/*
 * Extends the HUD info contract with an expanded-options panel call and a settable IsExpanded
 * flag.
 */
namespace OblaLio.UserInterface
{
    public interface IHasExpandedHudViewModelInfo : IHasHudViewModelInfo
    {
        void InitializeExpandedOptions(IDynamicToolOptionsPanel panel, bool enable);
        bool IsExpanded { get; set; }
    }
}
