namespace OblaLio.Properties {
    internal partial class Resources {
        internal static string SaveAllDesignsCommandName
        {
            get
            {
                return ResourceManager.GetString("SaveAllDesignsCommandName", resourceCulture);
            }
        }
        internal static string SaveAsNameWhenEmbedded
        {
            get
            {
                return ResourceManager.GetString("SaveAsNameWhenEmbedded", resourceCulture);
            }
        }
        internal static string SaveBeforeArchiving
        {
            get
            {
                return ResourceManager.GetString("SaveBeforeArchiving", resourceCulture);
            }
        }
        internal static string SaveDesignCommandName
        {
            get
            {
                return ResourceManager.GetString("SaveDesignCommandName", resourceCulture);
            }
        }
        internal static string SaveDesignLossOfData
        {
            get
            {
                return ResourceManager.GetString("SaveDesignLossOfData", resourceCulture);
            }
        }
        internal static string SaveDocumentCommandName
        {
            get
            {
                return ResourceManager.GetString("SaveDocumentCommandName", resourceCulture);
            }
        }
        internal static string SaveFile
        {
            get
            {
                return ResourceManager.GetString("SaveFile", resourceCulture);
            }
        }
        internal static string SaveJournalFileDialogTitle
        {
            get
            {
                return ResourceManager.GetString("SaveJournalFileDialogTitle", resourceCulture);
            }
        }
        internal static string SaveModifiedAsNewVersion
        {
            get
            {
                return ResourceManager.GetString("SaveModifiedAsNewVersion", resourceCulture);
            }
        }
        internal static string SaveModifiedCommandName
        {
            get
            {
                return ResourceManager.GetString("SaveModifiedCommandName", resourceCulture);
            }
        }
        internal static string SaveScriptChanges
        {
            get
            {
                return ResourceManager.GetString("SaveScriptChanges", resourceCulture);
            }
        }
        internal static string SaveScriptChangesCaption
        {
            get
            {
                return ResourceManager.GetString("SaveScriptChangesCaption", resourceCulture);
            }
        }
        internal static string SaveTableCommandName
        {
            get
            {
                return ResourceManager.GetString("SaveTableCommandName", resourceCulture);
            }
        }
        internal static string SaveViewAsBitmapDialogTitle
        {
            get
            {
                return ResourceManager.GetString("SaveViewAsBitmapDialogTitle", resourceCulture);
            }
        }
        internal static string SaveViewBitmapCommandName
        {
            get
            {
                return ResourceManager.GetString("SaveViewBitmapCommandName", resourceCulture);
            }
        }
        internal static string Scale
        {
            get
            {
                return ResourceManager.GetString("Scale", resourceCulture);
            }
        }
        internal static string ScaleBoxToolOptionsGroup
        {
            get
            {
                return ResourceManager.GetString("ScaleBoxToolOptionsGroup", resourceCulture);
            }
        }
        internal static string ScenicRibbonStyle
        {
            get
            {
                return ResourceManager.GetString("ScenicRibbonStyle", resourceCulture);
            }
        }
        internal static string ScriptApiVersionPrompt
        {
            get
            {
                return ResourceManager.GetString("ScriptApiVersionPrompt", resourceCulture);
            }
        }
        internal static string ScriptButtonDockItemTitle
        {
            get
            {
                return ResourceManager.GetString("ScriptButtonDockItemTitle", resourceCulture);
            }
        }
        internal static string ScriptEditor
        {
            get
            {
                return ResourceManager.GetString("ScriptEditor", resourceCulture);
            }
        }
        internal static string ScriptEditorDockItemTitle
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorDockItemTitle", resourceCulture);
            }
        }
        internal static string ScriptEditorEditTabHeader
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorEditTabHeader", resourceCulture);
            }
        }
        internal static string ScriptEditorReadOnlyMessage
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorReadOnlyMessage", resourceCulture);
            }
        }
        internal static string ScriptEditorReplayBlockChangePendingMessage
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorReplayBlockChangePendingMessage", resourceCulture);
            }
        }
        internal static string ScriptEditorReplayBlockDeletedMessage
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorReplayBlockDeletedMessage", resourceCulture);
            }
        }
        internal static string ScriptEditorReplayBlockHasErrorMessage
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorReplayBlockHasErrorMessage", resourceCulture);
            }
        }
        internal static string ScriptEditorReplayBlockLoadedMessage
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorReplayBlockLoadedMessage", resourceCulture);
            }
        }
        internal static string ScriptEditorReplayBlockScriptIncompleteMessage
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorReplayBlockScriptIncompleteMessage", resourceCulture);
            }
        }
        internal static string ScriptEditorReplayBlockSuppressedMessage
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorReplayBlockSuppressedMessage", resourceCulture);
            }
        }
        internal static string ScriptEditorReplayTabHeader
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorReplayTabHeader", resourceCulture);
            }
        }
        internal static string ScriptEditorSaveDirtyMessageBoxMessage
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorSaveDirtyMessageBoxMessage", resourceCulture);
            }
        }
        internal static string ScriptEditorSaveDirtyMessageBoxTitle
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorSaveDirtyMessageBoxTitle", resourceCulture);
            }
        }
        internal static string ScriptEditorSaveFile
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorSaveFile", resourceCulture);
            }
        }
        internal static string ScriptEditorSaveScriptGroup
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorSaveScriptGroup", resourceCulture);
            }
        }
        internal static string ScriptEditorScriptGroupSaveDirtyMessageBoxMessage
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorScriptGroupSaveDirtyMessageBoxMessage", resourceCulture);
            }
        }
        internal static string ScriptEditorSmartVariableCriteriaDescription
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorSmartVariableCriteriaDescription", resourceCulture);
            }
        }
        internal static string ScriptEditorSmartVariableParent
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorSmartVariableParent", resourceCulture);
            }
        }
        internal static string ScriptEditorSmartVariableParentHint
        {
            get
            {
                return ResourceManager.GetString("ScriptEditorSmartVariableParentHint", resourceCulture);
            }
        }
        internal static string ScriptGroupCreateParameterUndoLabel
        {
            get
            {
                return ResourceManager.GetString("ScriptGroupCreateParameterUndoLabel", resourceCulture);
            }
        }
        internal static string ScriptGroupCreateUndoLabel
        {
            get
            {
                return ResourceManager.GetString("ScriptGroupCreateUndoLabel", resourceCulture);
            }
        }
        internal static string ScriptGroupDockItemTitle
        {
            get
            {
                return ResourceManager.GetString("ScriptGroupDockItemTitle", resourceCulture);
            }
        }
        internal static string ScriptGroupParameterSetUnitTypeUndoLabel
        {
            get
            {
                return ResourceManager.GetString("ScriptGroupParameterSetUnitTypeUndoLabel", resourceCulture);
            }
        }
        internal static string ScriptGroupStateChangeUndoLabel
        {
            get
            {
                return ResourceManager.GetString("ScriptGroupStateChangeUndoLabel", resourceCulture);
            }
        }
        internal static string ScriptInterpreter
        {
            get
            {
                return ResourceManager.GetString("ScriptInterpreter", resourceCulture);
            }
        }
        internal static string ScriptObjectConflictCaption
        {
            get
            {
                return ResourceManager.GetString("ScriptObjectConflictCaption", resourceCulture);
            }
        }
        internal static string ScriptObjectConflictFile
        {
            get
            {
                return ResourceManager.GetString("ScriptObjectConflictFile", resourceCulture);
            }
        }
        internal static string ScriptObjectConflictPaste
        {
            get
            {
                return ResourceManager.GetString("ScriptObjectConflictPaste", resourceCulture);
            }
        }
        internal static string ScriptObjectConflictSetInterpreter
        {
            get
            {
                return ResourceManager.GetString("ScriptObjectConflictSetInterpreter", resourceCulture);
            }
        }
        internal static string ScriptOpenFilterName
        {
            get
            {
                return ResourceManager.GetString("ScriptOpenFilterName", resourceCulture);
            }
        }
        internal static string SearchContacts
        {
            get
            {
                return ResourceManager.GetString("SearchContacts", resourceCulture);
            }
        }
        internal static string SecondaryDatumFeature
        {
            get
            {
                return ResourceManager.GetString("SecondaryDatumFeature", resourceCulture);
            }
        }
        internal static string SecondarySelection
        {
            get
            {
                return ResourceManager.GetString("SecondarySelection", resourceCulture);
            }
        }
        internal static string SelectAnotherPrimaryDatumFeatureReferenceHint
        {
            get
            {
                return ResourceManager.GetString("SelectAnotherPrimaryDatumFeatureReferenceHint", resourceCulture);
            }
        }
        internal static string SelectAnotherSecondaryDatumFeatureReferenceHint
        {
            get
            {
                return ResourceManager.GetString("SelectAnotherSecondaryDatumFeatureReferenceHint", resourceCulture);
            }
        }
        internal static string SelectAnotherTertiaryDatumFeatureReferenceHint
        {
            get
            {
                return ResourceManager.GetString("SelectAnotherTertiaryDatumFeatureReferenceHint", resourceCulture);
            }
        }
        internal static string SelectCompositeFeatureFaceHint
        {
            get
            {
                return ResourceManager.GetString("SelectCompositeFeatureFaceHint", resourceCulture);
            }
        }
        internal static string SelectCompositeFeatureFaceText
        {
            get
            {
                return ResourceManager.GetString("SelectCompositeFeatureFaceText", resourceCulture);
            }
        }
        internal static string SelectCoordSystem
        {
            get
            {
                return ResourceManager.GetString("SelectCoordSystem", resourceCulture);
            }
        }
        internal static string SelectCoordSystemOrAxis
        {
            get
            {
                return ResourceManager.GetString("SelectCoordSystemOrAxis", resourceCulture);
            }
        }
        internal static string SelectCylinderOrConeForAxisHint
        {
            get
            {
                return ResourceManager.GetString("SelectCylinderOrConeForAxisHint", resourceCulture);
            }
        }
        internal static string SelectDatumTargetsSetMemberHint
        {
            get
            {
                return ResourceManager.GetString("SelectDatumTargetsSetMemberHint", resourceCulture);
            }
        }
        internal static string SelectDatumTargetsSetMemberText
        {
            get
            {
                return ResourceManager.GetString("SelectDatumTargetsSetMemberText", resourceCulture);
            }
        }
        internal static string SelectDrawingToInsert
        {
            get
            {
                return ResourceManager.GetString("SelectDrawingToInsert", resourceCulture);
            }
        }
        internal static string SelectedCategory
        {
            get
            {
                return ResourceManager.GetString("SelectedCategory", resourceCulture);
            }
        }
        internal static string SelectEdgeToSpecifyLimitedGroupDirectionHint
        {
            get
            {
                return ResourceManager.GetString("SelectEdgeToSpecifyLimitedGroupDirectionHint", resourceCulture);
            }
        }
        internal static string SelectEdgeToSpecifyLimitedGroupDirectionText
        {
            get
            {
                return ResourceManager.GetString("SelectEdgeToSpecifyLimitedGroupDirectionText", resourceCulture);
            }
        }
        internal static string SelectedLabel
        {
            get
            {
                return ResourceManager.GetString("SelectedLabel", resourceCulture);
            }
        }
        internal static string SelectedObject
        {
            get
            {
                return ResourceManager.GetString("SelectedObject", resourceCulture);
            }
        }
        internal static string SelectedObjectCannotBeExploded
        {
            get
            {
                return ResourceManager.GetString("SelectedObjectCannotBeExploded", resourceCulture);
            }
        }
        internal static string SelectExistingDatumTargetHint
        {
            get
            {
                return ResourceManager.GetString("SelectExistingDatumTargetHint", resourceCulture);
            }
        }
        internal static string SelectFirstAnchorGeom
        {
            get
            {
                return ResourceManager.GetString("SelectFirstAnchorGeom", resourceCulture);
            }
        }
        internal static string SelectFirstFaceInLimitedGroupHint
        {
            get
            {
                return ResourceManager.GetString("SelectFirstFaceInLimitedGroupHint", resourceCulture);
            }
        }
        internal static string SelectFirstFaceInLimitedGroupText
        {
            get
            {
                return ResourceManager.GetString("SelectFirstFaceInLimitedGroupText", resourceCulture);
            }
        }
        internal static string SelectFirstTargetGeom
        {
            get
            {
                return ResourceManager.GetString("SelectFirstTargetGeom", resourceCulture);
            }
        }
        internal static string SelectFolderForExternalComponent
        {
            get
            {
                return ResourceManager.GetString("SelectFolderForExternalComponent", resourceCulture);
            }
        }
        internal static string SelectHow
        {
            get
            {
                return ResourceManager.GetString("SelectHow", resourceCulture);
            }
        }
        internal static string SelectingAnchors
        {
            get
            {
                return ResourceManager.GetString("SelectingAnchors", resourceCulture);
            }
        }
        internal static string SelectingTargets
        {
            get
            {
                return ResourceManager.GetString("SelectingTargets", resourceCulture);
            }
        }
        internal static string Selection
        {
            get
            {
                return ResourceManager.GetString("Selection", resourceCulture);
            }
        }
        internal static string SelectionFilterHeader
        {
            get
            {
                return ResourceManager.GetString("SelectionFilterHeader", resourceCulture);
            }
        }
        internal static string SelectionFitCurvesOptionsGroup
        {
            get
            {
                return ResourceManager.GetString("SelectionFitCurvesOptionsGroup", resourceCulture);
            }
        }
        internal static string SelectionGeneralOptionsGroup
        {
            get
            {
                return ResourceManager.GetString("SelectionGeneralOptionsGroup", resourceCulture);
            }
        }
        internal static string SelectionOptionsTitle
        {
            get
            {
                return ResourceManager.GetString("SelectionOptionsTitle", resourceCulture);
            }
        }
        internal static string SelectionSectionOptionsGroup
        {
            get
            {
                return ResourceManager.GetString("SelectionSectionOptionsGroup", resourceCulture);
            }
        }
        internal static string SelectionSettingsHeader
        {
            get
            {
                return ResourceManager.GetString("SelectionSettingsHeader", resourceCulture);
            }
        }
        internal static string SelectionValidationClose
        {
            get
            {
                return ResourceManager.GetString("SelectionValidationClose", resourceCulture);
            }
        }
        internal static string SelectionValidationInstruction
        {
            get
            {
                return ResourceManager.GetString("SelectionValidationInstruction", resourceCulture);
            }
        }
        internal static string SelectionValidationMoreDetails
        {
            get
            {
                return ResourceManager.GetString("SelectionValidationMoreDetails", resourceCulture);
            }
        }
        internal static string SelectionValidationTitle
        {
            get
            {
                return ResourceManager.GetString("SelectionValidationTitle", resourceCulture);
            }
        }
        internal static string SelectLastFaceInLimitedGroupHint
        {
            get
            {
                return ResourceManager.GetString("SelectLastFaceInLimitedGroupHint", resourceCulture);
            }
        }
        internal static string SelectLastFaceInLimitedGroupText
        {
            get
            {
                return ResourceManager.GetString("SelectLastFaceInLimitedGroupText", resourceCulture);
            }
        }
        internal static string SelectPatternMemberHint
        {
            get
            {
                return ResourceManager.GetString("SelectPatternMemberHint", resourceCulture);
            }
        }
        internal static string SelectPatternMemberText
        {
            get
            {
                return ResourceManager.GetString("SelectPatternMemberText", resourceCulture);
            }
        }
        internal static string SelectPlanarSurfaceForTargetCircle
        {
            get
            {
                return ResourceManager.GetString("SelectPlanarSurfaceForTargetCircle", resourceCulture);
            }
        }
        internal static string SelectPlanarSurfaceForTargetLine
        {
            get
            {
                return ResourceManager.GetString("SelectPlanarSurfaceForTargetLine", resourceCulture);
            }
        }
        internal static string SelectPlanarSurfaceForTargetPoint
        {
            get
            {
                return ResourceManager.GetString("SelectPlanarSurfaceForTargetPoint", resourceCulture);
            }
        }
        internal static string SelectPlanarSurfaceForTargetRectangle
        {
            get
            {
                return ResourceManager.GetString("SelectPlanarSurfaceForTargetRectangle", resourceCulture);
            }
        }
        internal static string SelectPrimaryDatumFeatureReferenceHint
        {
            get
            {
                return ResourceManager.GetString("SelectPrimaryDatumFeatureReferenceHint", resourceCulture);
            }
        }
        internal static string SelectPrimaryDatumFeatureReferenceText
        {
            get
            {
                return ResourceManager.GetString("SelectPrimaryDatumFeatureReferenceText", resourceCulture);
            }
        }
        internal static string SelectSecondAnchorGeom
        {
            get
            {
                return ResourceManager.GetString("SelectSecondAnchorGeom", resourceCulture);
            }
        }
        internal static string SelectSecondaryDatumFeatureReferenceHint
        {
            get
            {
                return ResourceManager.GetString("SelectSecondaryDatumFeatureReferenceHint", resourceCulture);
            }
        }
        internal static string SelectSecondaryDatumFeatureReferenceText
        {
            get
            {
                return ResourceManager.GetString("SelectSecondaryDatumFeatureReferenceText", resourceCulture);
            }
        }
        internal static string SelectSecondTargetGeom
        {
            get
            {
                return ResourceManager.GetString("SelectSecondTargetGeom", resourceCulture);
            }
        }
        internal static string SelectTertiaryDatumFeatureReferenceHint
        {
            get
            {
                return ResourceManager.GetString("SelectTertiaryDatumFeatureReferenceHint", resourceCulture);
            }
        }
        internal static string SelectTertiaryDatumFeatureReferenceText
        {
            get
            {
                return ResourceManager.GetString("SelectTertiaryDatumFeatureReferenceText", resourceCulture);
            }
        }
        internal static string SendOutlookError
        {
            get
            {
                return ResourceManager.GetString("SendOutlookError", resourceCulture);
            }
        }
        internal static string SendOutlookSubject
        {
            get
            {
                return ResourceManager.GetString("SendOutlookSubject", resourceCulture);
            }
        }
        internal static string SendOutlookSucceeded
        {
            get
            {
                return ResourceManager.GetString("SendOutlookSucceeded", resourceCulture);
            }
        }
        internal static string SeparateRequirementsCommand
        {
            get
            {
                return ResourceManager.GetString("SeparateRequirementsCommand", resourceCulture);
            }
        }
        internal static string SetActiveLoadCase
        {
            get
            {
                return ResourceManager.GetString("SetActiveLoadCase", resourceCulture);
            }
        }
        internal static string SetCharacterSpacingCommandName
        {
            get
            {
                return ResourceManager.GetString("SetCharacterSpacingCommandName", resourceCulture);
            }
        }
        internal static string SetCircularUnitArea
        {
            get
            {
                return ResourceManager.GetString("SetCircularUnitArea", resourceCulture);
            }
        }
        internal static string SetCylindricalToleranceZone
        {
            get
            {
                return ResourceManager.GetString("SetCylindricalToleranceZone", resourceCulture);
            }
        }
        internal static string SetFontBoldCommandName
        {
            get
            {
                return ResourceManager.GetString("SetFontBoldCommandName", resourceCulture);
            }
        }
        internal static string SetFontFaceCommandName
        {
            get
            {
                return ResourceManager.GetString("SetFontFaceCommandName", resourceCulture);
            }
        }
        internal static string SetHorizontalAlignmentCommandName
        {
            get
            {
                return ResourceManager.GetString("SetHorizontalAlignmentCommandName", resourceCulture);
            }
        }
        internal static string SetLimitedRegionOrGroupOfFeaturesCommand
        {
            get
            {
                return ResourceManager.GetString("SetLimitedRegionOrGroupOfFeaturesCommand", resourceCulture);
            }
        }
        internal static string SetLineSpacingScaleFactorCommandName
        {
            get
            {
                return ResourceManager.GetString("SetLineSpacingScaleFactorCommandName", resourceCulture);
            }
        }
        internal static string SetNonCylindricalToleranceZone
        {
            get
            {
                return ResourceManager.GetString("SetNonCylindricalToleranceZone", resourceCulture);
            }
        }
        internal static string SetPullDirConstraintFromSelectionCommandDisabledHint
        {
            get
            {
                return ResourceManager.GetString("SetPullDirConstraintFromSelectionCommandDisabledHint", resourceCulture);
            }
        }
        internal static string SetPullDirConstraintFromSelectionCommandHint
        {
            get
            {
                return ResourceManager.GetString("SetPullDirConstraintFromSelectionCommandHint", resourceCulture);
            }
        }
        internal static string SetPullDirConstraintFromSelectionCommandText
        {
            get
            {
                return ResourceManager.GetString("SetPullDirConstraintFromSelectionCommandText", resourceCulture);
            }
        }
        internal static string SetSeparateRequirements
        {
            get
            {
                return ResourceManager.GetString("SetSeparateRequirements", resourceCulture);
            }
        }
        internal static string SetSimultaneousRequirements
        {
            get
            {
                return ResourceManager.GetString("SetSimultaneousRequirements", resourceCulture);
            }
        }
        internal static string SetSketchDimension
        {
            get
            {
                return ResourceManager.GetString("SetSketchDimension", resourceCulture);
            }
        }
        internal static string SetSketchDimensionFailure
        {
            get
            {
                return ResourceManager.GetString("SetSketchDimensionFailure", resourceCulture);
            }
        }
        internal static string SetSquareUnitArea
        {
            get
            {
                return ResourceManager.GetString("SetSquareUnitArea", resourceCulture);
            }
        }
        internal static string SetTextDirectionCommandName
        {
            get
            {
                return ResourceManager.GetString("SetTextDirectionCommandName", resourceCulture);
            }
        }
        internal static string SetTextVerticalOffsetCommandName
        {
            get
            {
                return ResourceManager.GetString("SetTextVerticalOffsetCommandName", resourceCulture);
            }
        }
        internal static string SettingsScope_Default
        {
            get
            {
                return ResourceManager.GetString("SettingsScope_Default", resourceCulture);
            }
        }
        internal static string SettingsScope_Document
        {
            get
            {
                return ResourceManager.GetString("SettingsScope_Document", resourceCulture);
            }
        }
        internal static string SettingsScope_Sheet
        {
            get
            {
                return ResourceManager.GetString("SettingsScope_Sheet", resourceCulture);
            }
        }
        internal static string SetToolCommandName
        {
            get
            {
                return ResourceManager.GetString("SetToolCommandName", resourceCulture);
            }
        }
        internal static string ShadedAdvanced
        {
            get
            {
                return ResourceManager.GetString("ShadedAdvanced", resourceCulture);
            }
        }
        internal static string ShadedDefault
        {
            get
            {
                return ResourceManager.GetString("ShadedDefault", resourceCulture);
            }
        }
        internal static string ShadedEnhanced
        {
            get
            {
                return ResourceManager.GetString("ShadedEnhanced", resourceCulture);
            }
        }
        internal static string ShareBafflePlural
        {
            get
            {
                return ResourceManager.GetString("ShareBafflePlural", resourceCulture);
            }
        }
        internal static string ShareBaffleSingular
        {
            get
            {
                return ResourceManager.GetString("ShareBaffleSingular", resourceCulture);
            }
        }
        internal static string SharedConstraintsDropDownLabel
        {
            get
            {
                return ResourceManager.GetString("SharedConstraintsDropDownLabel", resourceCulture);
            }
        }
        internal static string SharedConstraintsEndpointsDropDownLabel
        {
            get
            {
                return ResourceManager.GetString("SharedConstraintsEndpointsDropDownLabel", resourceCulture);
            }
        }
        internal static string SharedMultipleContacts
        {
            get
            {
                return ResourceManager.GetString("SharedMultipleContacts", resourceCulture);
            }
        }
        internal static string SharedSingleContact
        {
            get
            {
                return ResourceManager.GetString("SharedSingleContact", resourceCulture);
            }
        }
        internal static string ShareEdgePlural
        {
            get
            {
                return ResourceManager.GetString("ShareEdgePlural", resourceCulture);
            }
        }
        internal static string ShareEdgeSingular
        {
            get
            {
                return ResourceManager.GetString("ShareEdgeSingular", resourceCulture);
            }
        }
        internal static string ShareFacePlural
        {
            get
            {
                return ResourceManager.GetString("ShareFacePlural", resourceCulture);
            }
        }
        internal static string ShareFaceSingular
        {
            get
            {
                return ResourceManager.GetString("ShareFaceSingular", resourceCulture);
            }
        }
        internal static string ShareFailureText
        {
            get
            {
                return ResourceManager.GetString("ShareFailureText", resourceCulture);
            }
        }
        internal static string SharePrepHint
        {
            get
            {
                return ResourceManager.GetString("SharePrepHint", resourceCulture);
            }
        }
        internal static string SharePrepLegacyHint
        {
            get
            {
                return ResourceManager.GetString("SharePrepLegacyHint", resourceCulture);
            }
        }
        internal static string SharePrepOptionsGroup
        {
            get
            {
                return ResourceManager.GetString("SharePrepOptionsGroup", resourceCulture);
            }
        }
        internal static string ShareText
        {
            get
            {
                return ResourceManager.GetString("ShareText", resourceCulture);
            }
        }
        internal static string ShareToleranceLabel
        {
            get
            {
                return ResourceManager.GetString("ShareToleranceLabel", resourceCulture);
            }
        }
        internal static string ShareTopoColorSchemeCustom
        {
            get
            {
                return ResourceManager.GetString("ShareTopoColorSchemeCustom", resourceCulture);
            }
        }
        internal static string ShareTopoColorSchemeDefault
        {
            get
            {
                return ResourceManager.GetString("ShareTopoColorSchemeDefault", resourceCulture);
            }
        }
        internal static string ShareTopologyReapplyMessage
        {
            get
            {
                return ResourceManager.GetString("ShareTopologyReapplyMessage", resourceCulture);
            }
        }
        internal static string ShareTopoToolOptionsTitle
        {
            get
            {
                return ResourceManager.GetString("ShareTopoToolOptionsTitle", resourceCulture);
            }
        }
        internal static string ShareVertexPlural
        {
            get
            {
                return ResourceManager.GetString("ShareVertexPlural", resourceCulture);
            }
        }
        internal static string ShareVertexSingular
        {
            get
            {
                return ResourceManager.GetString("ShareVertexSingular", resourceCulture);
            }
        }
        internal static string SharingRibbon
        {
            get
            {
                return ResourceManager.GetString("SharingRibbon", resourceCulture);
            }
        }
        internal static string Sheet
        {
            get
            {
                return ResourceManager.GetString("Sheet", resourceCulture);
            }
        }
        internal static string SheetMetalBendBehaviorLabel
        {
            get
            {
                return ResourceManager.GetString("SheetMetalBendBehaviorLabel", resourceCulture);
            }
        }
        internal static string SheetMetalBendReliefTypeLabel
        {
            get
            {
                return ResourceManager.GetString("SheetMetalBendReliefTypeLabel", resourceCulture);
            }
        }
        internal static string SheetMetalJointTypeLabel
        {
            get
            {
                return ResourceManager.GetString("SheetMetalJointTypeLabel", resourceCulture);
            }
        }
        internal static string SheetMetalJunctionTypeLabel
        {
            get
            {
                return ResourceManager.GetString("SheetMetalJunctionTypeLabel", resourceCulture);
            }
        }
        internal static string SheetMetalOptionsGroup
        {
            get
            {
                return ResourceManager.GetString("SheetMetalOptionsGroup", resourceCulture);
            }
        }
        internal static string SheetMetalPropertiesHaveBeenRemoved
        {
            get
            {
                return ResourceManager.GetString("SheetMetalPropertiesHaveBeenRemoved", resourceCulture);
            }
        }
        internal static string SheetMetalPullSideAutomatic
        {
            get
            {
                return ResourceManager.GetString("SheetMetalPullSideAutomatic", resourceCulture);
            }
        }
        internal static string SheetMetalPullSideAutomaticInside
        {
            get
            {
                return ResourceManager.GetString("SheetMetalPullSideAutomaticInside", resourceCulture);
            }
        }
        internal static string SheetMetalPullSideAutomaticOutside
        {
            get
            {
                return ResourceManager.GetString("SheetMetalPullSideAutomaticOutside", resourceCulture);
            }
        }
        internal static string SheetMetalPullSideInside
        {
            get
            {
                return ResourceManager.GetString("SheetMetalPullSideInside", resourceCulture);
            }
        }
        internal static string SheetMetalPullSideOffset
        {
            get
            {
                return ResourceManager.GetString("SheetMetalPullSideOffset", resourceCulture);
            }
        }
        internal static string SheetMetalPullSideOutside
        {
            get
            {
                return ResourceManager.GetString("SheetMetalPullSideOutside", resourceCulture);
            }
        }
        internal static string SheetMetalPullUpToNoHandleSelectedMessage
        {
            get
            {
                return ResourceManager.GetString("SheetMetalPullUpToNoHandleSelectedMessage", resourceCulture);
            }
        }
        internal static string SheetMetalRibbon
        {
            get
            {
                return ResourceManager.GetString("SheetMetalRibbon", resourceCulture);
            }
        }
        internal static string SheetMetalSettingsAbsoluteValue
        {
            get
            {
                return ResourceManager.GetString("SheetMetalSettingsAbsoluteValue", resourceCulture);
            }
        }
        internal static string SheetMetalSettingsBendAnnotationNone
        {
            get
            {
                return ResourceManager.GetString("SheetMetalSettingsBendAnnotationNone", resourceCulture);
            }
        }
        internal static string SheetMetalSettingsBendAnnotationPlusMinusAngle
        {
            get
            {
                return ResourceManager.GetString("SheetMetalSettingsBendAnnotationPlusMinusAngle", resourceCulture);
            }
        }
        internal static string SheetMetalSettingsBendAnnotationPlusMinusAngleAndRadius
        {
            get
            {
                return ResourceManager.GetString("SheetMetalSettingsBendAnnotationPlusMinusAngleAndRadius", resourceCulture);
            }
        }
        internal static string SheetMetalSettingsBendAnnotationUpDownAngle
        {
            get
            {
                return ResourceManager.GetString("SheetMetalSettingsBendAnnotationUpDownAngle", resourceCulture);
            }
        }
        internal static string SheetMetalSettingsBendAnnotationUpDownAngleAndRadius
        {
            get
            {
                return ResourceManager.GetString("SheetMetalSettingsBendAnnotationUpDownAngleAndRadius", resourceCulture);
            }
        }
        internal static string SheetMetalSettingsKFactorConstant
        {
            get
            {
                return ResourceManager.GetString("SheetMetalSettingsKFactorConstant", resourceCulture);
            }
        }
        internal static string SheetMetalSettingsKFactorVariable
        {
            get
            {
                return ResourceManager.GetString("SheetMetalSettingsKFactorVariable", resourceCulture);
            }
        }
        internal static string SheetMetalSettingsThicknessRatio
        {
            get
            {
                return ResourceManager.GetString("SheetMetalSettingsThicknessRatio", resourceCulture);
            }
        }
        internal static string ShortEdgesFindFixStatus
        {
            get
            {
                return ResourceManager.GetString("ShortEdgesFindFixStatus", resourceCulture);
            }
        }
        internal static string ShowAllDimensions
        {
            get
            {
                return ResourceManager.GetString("ShowAllDimensions", resourceCulture);
            }
        }
        internal static string ShowCarGrid
        {
            get
            {
                return ResourceManager.GetString("ShowCarGrid", resourceCulture);
            }
        }
        internal static string ShowDeformationCommandName
        {
            get
            {
                return ResourceManager.GetString("ShowDeformationCommandName", resourceCulture);
            }
        }
        internal static string ShowDimensions
        {
            get
            {
                return ResourceManager.GetString("ShowDimensions", resourceCulture);
            }
        }
        internal static string ShowLICCommandName
        {
            get
            {
                return ResourceManager.GetString("ShowLICCommandName", resourceCulture);
            }
        }
        internal static string ShowNotes
        {
            get
            {
                return ResourceManager.GetString("ShowNotes", resourceCulture);
            }
        }
        internal static string ShowParticlesCommandName
        {
            get
            {
                return ResourceManager.GetString("ShowParticlesCommandName", resourceCulture);
            }
        }
        internal static string ShowReflection
        {
            get
            {
                return ResourceManager.GetString("ShowReflection", resourceCulture);
            }
        }
        internal static string ShowResultsCommandName
        {
            get
            {
                return ResourceManager.GetString("ShowResultsCommandName", resourceCulture);
            }
        }
        internal static string ShowSketchReference
        {
            get
            {
                return ResourceManager.GetString("ShowSketchReference", resourceCulture);
            }
        }
        internal static string ShowStreamlinesCommandName
        {
            get
            {
                return ResourceManager.GetString("ShowStreamlinesCommandName", resourceCulture);
            }
        }
    }
}
