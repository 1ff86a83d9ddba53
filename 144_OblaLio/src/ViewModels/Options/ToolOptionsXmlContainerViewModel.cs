using System;
using System.Collections.Generic;
using System.Linq;
using RalvoLio.ViewModels.Options;
using OblaLio.Xsd;

namespace OblaLio.ViewModels.Options
{
	/// <summary>
	/// View Model for an ItemsControl that contains a collection of Tool Options
	/// </summary>
	internal class ToolOptionsXmlContainerViewModel : ToolOptionsContainerViewModel
	{
		/// <summary>
		/// Each XSD element is converted to its option view model by ToolOptionsXmlHelper.Convert,
		/// in the order given.
		/// </summary>
		public ToolOptionsXmlContainerViewModel(CT_ItemContainer xsd)
			: this(xsd.Items ?? new object[0])
		{
		}

		public ToolOptionsXmlContainerViewModel(IEnumerable<object> xsd)
			: base(xsd.Select(c => ToolOptionsXmlHelper.Convert(c)))
		{
		}
	}
}
