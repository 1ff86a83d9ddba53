/*
 * Declares a dropdown button option whose popup can be expanded, closed, or expanded automatically
 * on click.
 */
namespace OblaLio.UserInterface
{
	public interface IDropdownButtonOption : IButtonOption, IOption, IOptionGroup
	{
		bool Expanded { get; set; }
		void ClosePopup();

		bool AutoExpandOnClick { get; set; }
	}
}
