/*
 * Defines an options panel that builds one group headed by the general-options resource text. It
 * also defines three assembly tools that differ only in the integer they pass to the AssemblyTool
 * base constructor: 0 for align, 1 for orient and 2 for tangent.
 */
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;


namespace OblaLio.UserInterface
{
	internal class AssemblyOptionsPanel
	{
		private readonly DynamicToolOptionsPanelGroupBuilder group;

		public AssemblyOptionsPanel(IDynamicToolOptionsPanel panel)
		{
			// The group is built against the panel passed in, and the nested class below supplies
			// its header.
			group = new AssemblyOptionsPanelGroup(panel);
		}

		private sealed class AssemblyOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
		{
			public AssemblyOptionsPanelGroup(IDynamicToolOptionsPanel panel)
				: base(panel)
			{
			}

			protected override string HeaderText
			{
				get { return Properties.Resources.GeneralOptionsGroup; }
			}
			
		}
	}
	
	
	
	
	internal class AlignAssemblyTool : AssemblyTool
	{
	    public AlignAssemblyTool(IInteractionWindow window) : base(window, 0)
        {
        }
	}

	internal class TangentAssemblyTool : AssemblyTool
	{
	    public TangentAssemblyTool(IInteractionWindow window) : base(window, 2)
	    {
	    }
	}

    internal class OrientAssemblyTool : AssemblyTool
    {
        public OrientAssemblyTool(IInteractionWindow window) : base(window, 1)
        {
        }
    }
    
}
