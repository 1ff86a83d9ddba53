/*
 * Declares a button option with a header and a list of label-value pairs.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
	public interface IExpanderOption : IButtonOption, IOption
	{
		string Header { get; set; }

		IList<Tuple<string, object>> Values { get; set; }
	}
}
