/*
 * Hides and disables a fixed set of UI commands whenever the special-results condition holds: the
 * SpecialResults or PELRAVEXDiscovery license flag, or GraphicsSceneContext.SpecialResultsActive.
 * The constructor hands the condition and the name set to the base updater. PostUpdate lets the
 * base handle a command first, then switches it off if its name is in the set.
 */
using System.Windows.Forms;

using OblaLio.UICommands;

using System.ComponentModel;
using OblaLio.UserInterface;
namespace OblaLio
{
    class SpecialResultsCommandUpdater : UICommandSetUpdaterForTab
    {
        /// <summary>
        /// PostUpdate tests each command's CommandName against this set through ContainsCommand.
        /// </summary>
        static string[] Commands = new string[]
        {
            "WindowRibbonGroup",
            "Split",
            "NewWindow",
            "SwitchWindows",
            "NewDrawingSheet",
            "NewEmptyDrawingSheet",
            "NewDesignAndDrawingSheet",
            "NewRedline",
            "StartConnectSession",
            "SheetMetalRibbonTab",
            "RSRibbonTab",
            "GetKeyShotRibbonTab",
            "GetAlgoryxAddinRibbonTab",
            "OpenComponent",
            "CaeEditBeamProfile",
            "CaeSaveBeamProfile",
            "CaeBeamsRibbonGroup",
            "CaeIcepakRibbonGroup",
            "CaeSTRibbonGroup",
            "ShareTopoSharedDisplayRibbonGroup",
            "ShareTopoFreeDisplayRibbonGroup",
            "ReplaceComponent",
            "ViewsRibbonGroup",
            "MarkupRibbonGroup",
            "BlockRibbonBar",
            "CreateCosmeticThread",
            "InsertCenterLine",
            "InsertGeometricTolerance",
            "InsertDatumSymbol",
            "InsertDatumTarget",
            "CreateWeldingSymbol",
            "CreateBarcodeLabel",
            "CreateBoltCircle",
            "CreateBillOfMaterials",
            "CreateBalloon",
            "SurfaceFinish",
            "CreateTable",
            "InsertHoleTable",
            "InsertMfgCurveTable",
            "UpdateAnnotationsReadingDirection",
            "DecodeGDT",
            "TrackGdtEncoding",
            "PageFormat",
            "PaperOrientation",
            "PaperSize",
        };
        /// <summary>
        /// This flag is computed once, when the object is built, while IsActive recomputes the same
        /// condition on every read, so PostUpdate follows the current license and scene state.
        /// </summary>
        public SpecialResultsCommandUpdater()
            : base(License.Instance.SpecialResults || License.Instance.PELRAVEXDiscovery || GraphicsSceneContext.SpecialResultsActive, Commands)
        {
        }

        public override bool IsActive
        {
            get { return License.Instance.SpecialResults || License.Instance.PELRAVEXDiscovery || GraphicsSceneContext.SpecialResultsActive; }
        }

        public override void PostUpdate(UICommand command)
        {
            // The base update runs first, so the settings below are applied after whatever state
            // it sets.
            base.PostUpdate(command);
            if (IsActive)
            {
                // Skips a command that is already hidden and disabled; a command that is visible
                // but disabled still gets both turned off.
                if (!command.Visible && !command.Enabled) return;
                if (ContainsCommand(command.CommandName))
                {
                    command.Enabled = false;
                    command.Visible = false;
                }
            }
        }
    }
}
