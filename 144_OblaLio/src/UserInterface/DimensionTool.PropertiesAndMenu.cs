/*
 * Supplies the dimension tool's answers for selection categories, tool properties, the context
 * menu, journal validation and status hints. IsSelectionAllowed lets a fixed set of selection
 * categories through and gives no opinion on the rest. Properties wraps the workflow manager's
 * last created dimension presentation in a property proxy while that presentation still exists.
 * FireOnPropertiesChanged raises PropertiesChanged so listeners can read Properties again. The
 * hint follows the selection mode and the workflow manager's current state, and falls back to the
 * hunting hint while no annotation plane and parent can be found.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;
using OblaLio.Annotations;
using System.Windows.Forms;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Journal;

namespace OblaLio.UserInterface
{
    public partial class DimensionTool : DynamicDatumTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, IMiniToolbar, IJournalValidateClassProvider, ICustomSelection, IHasToolProperties, ITool, IToolGuide, IHasToolHints
    {
        #region ICustomSelection Members

        /// <summary>
        /// Returns true for six categories and null, meaning no decision, for every other value, so
        /// this tool never refuses a category outright.
        /// </summary>
        Nullable<bool> ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            switch (customSelectionType)
            {
                case CustomSelectionType.Uncategorized:
                case CustomSelectionType.Custom:
                case CustomSelectionType.Material:
                case CustomSelectionType.Environment:
                case CustomSelectionType.MeshingEnvironment:
                case CustomSelectionType.DynamicDatum:
                    return true;

                case CustomSelectionType.MeshingOperation:
                case CustomSelectionType.Window:
                case CustomSelectionType.Group:
                case CustomSelectionType.Selection:
                case CustomSelectionType.SketchEditor:
                case CustomSelectionType.SketchList:
                case CustomSelectionType.Layer:
                case CustomSelectionType.UnitSystem:
                case CustomSelectionType.Body:
                case CustomSelectionType.Face:
                case CustomSelectionType.Edge:
                case CustomSelectionType.Annotation:
                case CustomSelectionType.SpotWeldBody:
                case CustomSelectionType.Part:
                case CustomSelectionType.CrossSection:
                case CustomSelectionType.ExportableObject:
                case CustomSelectionType.IDimension:
                case CustomSelectionType.IDimensionPresentation:
                case CustomSelectionType.INoteItemBody:
                case CustomSelectionType.Component:
                case CustomSelectionType.Datum:
                case CustomSelectionType.IReadOrWriteComponent:
                case CustomSelectionType.ILimitDynamicDatumTypeUI:
                    return null;
                // Values not listed above also land here, so a category added later gets no
                // decision rather than an allowance.
                default:
                    return null;
            }
        }

        #endregion

        #region IHasToolProperties Members

        public DynamicPropertyList[] Properties
        {
            get
            {
                // The deleted check stops a presentation that has since been removed from being
                // offered for editing.
                if (WorkflowManager.LastCreatedDimensionPresentation != null && !WorkflowManager.LastCreatedDimensionPresentation.IsDeleted)
                {
                    DimensionPropertiesProxy proxy = new DimensionPropertiesProxy(new IDimensionPresentation[] { WorkflowManager.LastCreatedDimensionPresentation }, false, true);

                    return new DynamicPropertyList[] { proxy };
                }
                // With nothing to edit, an empty array is returned rather than null, so callers
                // can loop over the result without a null check.
                return OblaLio.Collections.EmptyArray<DynamicPropertyList>.Default;
            }
        }

        /// <summary>
        /// In our tool properties we always want to honor the currently picked dimension properties.
        /// 
        /// Dimension needs an active part for it to work, ie: the tool properties refresh logic needs to happen.
        /// </summary>
        public bool Ignore 
        { 
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Occurs when a change is made to Properties
        /// </summary>
        public event EventHandler PropertiesChanged;

        protected virtual void OnPropertiesChanged(System.EventArgs e)
        {
            // The handler list is null when nobody has subscribed, and invoking it then would
            // throw.
            if (PropertiesChanged != null)
                PropertiesChanged(this, e);
        }

        public bool HandlePropertiesChanged(IList<Collections.Pair<PropertyData, object>> delegateList)
        {
            // Always returns false, so property edits are never consumed here.
            return false;
        }

        public void FireOnPropertiesChanged()
        {
            OnPropertiesChanged(System.EventArgs.Empty);
        }

        #endregion

        #region override

        public override void MenuOpening(MenuEventArgs e)
        {
            base.MenuOpening(e);

            // Runs after the base call so the extension-line jog entries are added to the menu the
            // base built.
            NoteLeaderTool.AddDimensionExtensionLineJogContextMenu(Window, e);
        }

        public bool TryGetJournalValidateClass(string className, string methodName, out object journalValidateClass)
        {
            journalValidateClass = null;

            // Only the create-dimension command name is resolved, and methodName is ignored. The
            // result is false when the name differs or when the workflow manager holds no recent
            // command.
            if (className == "CreateDimensionCommand")
            {
                journalValidateClass = WorkflowManager.MostRecentCreateDimensionCommand;
            }

            return journalValidateClass != null;
        }

        string IHasToolHints.Hint
        {
            get
            {
                // Checked before the mode, because without an annotation plane and parent the tool
                // is still hunting, whatever mode is set.
                if (!workflowManager.AnnotationPlaneAndParentAvailable)
                {
                    return OblaLio.Properties.HintResources.DynamicDatumHunting;
                }

                // Example: in Normal mode, waiting for the second reference shows the
                // second-reference hint. Any later state shows the placement hint.
                switch ( this.SelectionMode )
                {
                    case DimensionToolSelectionMode.Normal:
                        if( workflowManager.CurrentState is DimensionToolLookForFirstReferenceState )
                        {
                            return OblaLio.Properties.HintResources.DimensionNormalFirstReference;
                        }
                        else if ( workflowManager.CurrentState is DimensionToolLookForSecondReferenceState )
                        {
                            return OblaLio.Properties.HintResources.DimensionNormalSecondReference;
                        }
                        // the first state is a state where there is no animation. any state after that will have dimension tool
                        // moving somehow, so just name this hint and then any user interaction.
                        return OblaLio.Properties.HintResources.DimensionNormalPlaceDim;
                    // Bodies mode differs from Normal only in the two reference hints. Placement
                    // uses the same text as Normal.
                    case DimensionToolSelectionMode.Bodies:
                        if (workflowManager.CurrentState is DimensionToolLookForFirstReferenceState)
                        {
                            return OblaLio.Properties.HintResources.DimensionBodyFirstReference;
                        }
                        else if (workflowManager.CurrentState is DimensionToolLookForSecondReferenceState)
                        {
                            return OblaLio.Properties.HintResources.DimensionBodySecondReference;
                        }
                        // the first state is a state where there is no animation. any state after that will have dimension tool
                        // moving somehow, so just name this hint and then any user interaction.
                        return OblaLio.Properties.HintResources.DimensionNormalPlaceDim;
                    // Any other selection mode shows the hunting hint.
                    default:
                        return OblaLio.Properties.HintResources.DynamicDatumHunting;
                }
            }
        }
        #endregion
    }
}

#pragma warning restore 1591
