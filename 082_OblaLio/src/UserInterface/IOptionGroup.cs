using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Interface to support containers of gathered dynamic tool option items
	/// </summary>
	public interface IOptionGroup : IOption
	{
		/// <summary>
		/// contains IOptions or IOptionGroups
		/// i.e. : Create layout=(IValueOption<Enum>), constraint combo = (IComboOption<string>), tangency from constraint option = (IInputOption<double>) 
		/// </summary>
		ICollection<IOption> SubItems { get; }
	}
}
