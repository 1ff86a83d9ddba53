/*
 * Provides a dimension tool that delegates its interaction to a
 * ProgressiveDimensionsWorkflowManager. The tool creates the manager on first use. Enabling or
 * disabling the tool switches the manager's handlers through EnableHandler. Escape goes to the
 * manager's ProcessEscape, and the hint text follows the manager's
 * AnnotationPlaneAndParentAvailable flag. The property, toolbar and selection interfaces are
 * mostly fixed answers: there are no tool properties, no mini toolbar, and HandlePropertiesChanged
 * always returns false.
 */
using OblaLio.Collections;
using OblaLio.Properties;
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
	public class ProgressiveDimensionsTool : DynamicDatumTool, IMiniToolbar, ICustomSelection, IHasToolProperties, ITool, IHasToolHints
	{
		private ProgressiveDimensionsWorkflowManager workflowManager;

		public ProgressiveDimensionsTool(IInteractionWindow window)
			: base(window)
		{
		}

		public override ToolSectionRequirement SectionRequirement => ToolSectionRequirement.None;

		/// <summary>
		/// The getter creates the manager lazily with this window and tool, so it never returns
		/// null once called.
		/// </summary>
		public ProgressiveDimensionsWorkflowManager NormalWorkflowManager
		{
			get
			{
				if (workflowManager == null)
				{
					workflowManager = new ProgressiveDimensionsWorkflowManager(base.Window, this);
				}
				return workflowManager;
			}
		}

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				// Acting only when the value changes keeps the manager's handlers from being
				// enabled or disabled twice.
				if (value != base.IsEnabled)
				{
					base.IsEnabled = value;
					EnableHandler(NormalWorkflowManager, value);
				}
			}
		}

		public override bool UndoCancelsInteraction => false;

		public override bool CancelInteraction()
		{
			if (NormalWorkflowManager != null)
			{
				return NormalWorkflowManager.ProcessEscape();
			}
			return false;
		}

		bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
		{
			// None and Hover are refused, while Preselection, First, Second and SelectionGroupKind
			// are allowed. Any other value returns null rather than a yes or a no.
			switch (customSelectionType)
			{
			case CustomSelectionType.None:
			case CustomSelectionType.Hover:
				return false;
			case CustomSelectionType.Preselection:
				return true;
			case CustomSelectionType.First:
				return true;
			case CustomSelectionType.Second:
			case CustomSelectionType.SelectionGroupKind:
				return true;
			default:
				return default(bool?);
			}
		}

		public MiniToolbarBase MiniToolbarInstance => null;

		public bool DisplayedOnSelection(object selectedObject)
		{
			return true;
		}

		public DynamicPropertyList[] Properties => EmptyArray<DynamicPropertyList>.Default;

		public bool Ignore => false;

		public event EventHandler PropertiesChanged;

		protected virtual void OnPropertiesChanged(EventArgs e)
		{
			if (this.PropertiesChanged != null)
			{
				this.PropertiesChanged(this, e);
			}
		}

		public bool HandlePropertiesChanged(IList<Pair<PropertyData, object>> delegateList)
		{
			return false;
		}

		/// <summary>
		/// This public entry raises PropertiesChanged with empty event arguments through the
		/// protected virtual raiser.
		/// </summary>
		public void FireOnPropertiesChanged()
		{
			OnPropertiesChanged(EventArgs.Empty);
		}

		public override void MenuOpening(MenuEventArgs e)
		{
			base.MenuOpening(e);
			// The extension-line jog items are added after the base menu entries.
			NoteLeaderTool.AddDimensionExtensionLineJogContextMenu(base.Window, e);
		}

		string IHasToolHints.Hint
		{
			get
			{
				// Until an annotation plane and a parent are available, the hint asks the user to
				// find a datum.
				if (!NormalWorkflowManager.AnnotationPlaneAndParentAvailable)
				{
					return HintResources.DynamicDatumHunting;
				}
				return HintResources.OrdinateDimensionsBaselineState;
			}
		}
	}
}
