/*
 * Builds a popup toolbar for editing one weld of a welding symbol: its weld symbol, secondary
 * fillet, no-side-significance, removable backing, contour and finishing. The AWS or ISO button
 * set is chosen from the welding symbol's detail settings. The static constructor loads shared
 * images, builds the symbol tables and registers global UI commands. Each instance binds its
 * buttons to those commands by name, creating any that are still missing. The handlers are static:
 * they read the active window's single selected weld handle, build a new Weld and ReferenceLine
 * inside a ModifyWeldingSymbolCommand task, write it back into the welding symbol and reselect the
 * new handle. Static fields carry the popup location across that reselection and let a handler
 * close the open toolbar.
 */
using DevComponents.DotNetBar;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using static OblaLio.Annotations.WeldingExtensions;

namespace OblaLio
{
    /// <summary>
    /// Instances share static state: the command registry entries, the remembered location and
    /// flag, and a reference to the toolbar most recently constructed. That reference is cleared by
    /// the Closed handler of any toolbar.
    /// </summary>
    internal class WeldSymbolMiniToolbar : MiniToolbar
    {
        #region Members
        /// <summary>
        /// Side-dependent images are kept in top and bottom pairs; each toolbar picks one from
        /// whether its weld is drawn above the reference line.
        /// </summary>
        static readonly Image weldSymbolTop;
        static readonly Image weldSymbolBottom;
        static readonly Image noSideSignificanceSpot;
        static readonly Image noSideSignificanceSeam;
        static readonly Image removableBackingTop;
        static readonly Image removableBackingBottom;
        static readonly Image contourSymbol;
        static readonly Image awsFinishingSymbol;
        /// <summary>
        /// Keyed only by the four AWS groove-with-secondary-fillet symbols. InitAwsContainer maps a
        /// plain groove symbol to one of these keys before looking up the button image.
        /// </summary>
        static Dictionary<WeldSymbol, Image> grooveWithSecondaryFilletTops;
        static Dictionary<WeldSymbol, Image> grooveWithSecondaryFilletBottoms;
        /// <summary>
        /// The same name registers the command in SetUICommand and finds it again in
        /// WeldSymbol_Execute. There its Visible and Checked state decide whether a newly picked
        /// groove gets a secondary fillet.
        /// </summary>
        const string grooveWithSecondaryFilletCommandName = "GrooveWithSecondaryFillet";
        static readonly Image noWeldImage;
        /// <summary>
        /// These images are shared by the AWS and ISO tables, so the AWS V weld and the ISO V butt
        /// weld buttons show the same picture.
        /// </summary>
        static readonly Image vWeldImage;
        static readonly Image bevelWeldImage;
        static readonly Image uWeldImage;
        static readonly Image jWeldImage;
        static readonly Image filletWeldImage;
        static readonly Image slotWeldImage;
        static readonly Image spotWeldImage;
        static readonly Image seamWeldImage;
        static readonly Image backWeldImage;
        /// <summary>
        /// Source tables for the palette buttons. Entry 0 of each is NoWeld, whose image size also
        /// sets the toolbar size when only the palette is shown.
        /// </summary>
        static readonly List<WeldSymbolCommand> awsWeldSymbolCommands;
        static readonly List<WeldSymbolCommand> isoWeldSymbolCommands;
        /// <summary>
        /// Shared by both standards: AWS toolbars skip the IsoSmoothBlendedContour entry, and ISO
        /// toolbars use all five entries.
        /// </summary>
        static readonly List<ContourSymbolCommand> contourSymbolCommands;
        /// <summary>
        /// Screen position of the last toolbar placed without reuse. OnLoad restores it for the
        /// next toolbar when usePreviousLocation is set.
        /// </summary>
        static Point location;
        /// <summary>
        /// Set by SelectNewWeldHandle after each edit and cleared by the next OnLoad. This makes
        /// the next toolbar that loads after an edit take the stored position instead of its own.
        /// </summary>
        static bool usePreviousLocation;
        /// <summary>
        /// A prefix joined with an enum name forms a command name. For example, "ContourSymbol"
        /// plus "AwsConvexContour" gives "ContourSymbolAwsConvexContour". The bare prefix names the
        /// parent dropdown command.
        /// </summary>
        const string finishingSymbolString = "FinishingSymbol";
        const string contourSymbolString = "ContourSymbol";
        /// <summary>
        /// True when the edited weld has no symbol yet. The toolbar then shows just the symbol
        /// palette, without a NoWeld entry, and is resized and shifted to fit.
        /// </summary>
        readonly bool noWeldSymbol;
        /// <summary>
        /// Lets the static WeldSymbol_Execute close the palette-only toolbar once a symbol is
        /// chosen. Set by the constructor and cleared in the Closed handler.
        /// </summary>
        static WeldSymbolMiniToolbar currentWeldSymbolMiniToolbar;
        IContainer components = null;
        private ItemPanel itemPanel1;
        private ItemContainer awsItemContainer;
        private ItemContainer isoItemContainer;
        private ButtonItem awsWeldButtonItem;
        private ButtonItem awsSecondaryFilletButtonItem;
        private ButtonItem awsNoSideSignificanceButtonItem;
        private ButtonItem awsRemovableButtonItem;
        private ButtonItem awsContourButtonItem;
        private GalleryContainer awsContoursGalleryContainer;
        private ButtonItem awsFinishingButtonItem;
        private ButtonItem isoWeldButtonItem;
        private ButtonItem isoNoSideSignificanceButtonItem;
        private ButtonItem isoRemovableButtonItem;
        private ButtonItem isoContourButtonItem;
        private GalleryContainer isoContoursGalleryContainer;
        #endregion Members

        #region Constructors
        /// <summary>
        /// Runs once, before first use. The commands it registers are never recreated, because
        /// SetUICommand finds them by name. Their image, text, tag and handlers therefore come from
        /// here for every toolbar.
        /// </summary>
        static WeldSymbolMiniToolbar()
        {
            // weld symbols
            weldSymbolTop = OblaLio.Properties.ImageResources.WeldSymbolTop;
            weldSymbolBottom = OblaLio.Properties.ImageResources.WeldSymbolBottom;
            noSideSignificanceSpot = OblaLio.Properties.ImageResources.NoSideSignificanceSpot16;
            noSideSignificanceSeam = OblaLio.Properties.ImageResources.NoSideSignificanceSeam16;
            removableBackingTop = OblaLio.Properties.ImageResources.RemovableBackingTop16;
            removableBackingBottom = OblaLio.Properties.ImageResources.RemovableBackingBottom16;
            contourSymbol = OblaLio.Properties.ImageResources.AwsContourSymbol16;
            awsFinishingSymbol = OblaLio.Properties.ImageResources.AwsFinishingSymbol16;

            // AWS groove with secondary fillet symbols
            grooveWithSecondaryFilletTops = new Dictionary<WeldSymbol, Image>();
            // Each plain AWS groove that can take a secondary fillet has a variant here with
            // separate top and bottom images. Both dictionaries hold the same four keys.
            grooveWithSecondaryFilletTops[WeldSymbol.AwsSquareGrooveWithSecondaryFillet] = OblaLio.Properties.ImageResources.GrooveSquareWithSecondaryFilletTop16;
            grooveWithSecondaryFilletTops[WeldSymbol.AwsBevelGrooveWithSecondaryFillet] = OblaLio.Properties.ImageResources.GrooveBevelWithSecondaryFilletTop16;
            grooveWithSecondaryFilletTops[WeldSymbol.AwsJGrooveWithSecondaryFillet] = OblaLio.Properties.ImageResources.GrooveJWithSecondaryFilletTop16;
            grooveWithSecondaryFilletTops[WeldSymbol.AwsFlareBevelGrooveWithSecondaryFillet] = OblaLio.Properties.ImageResources.GrooveFlareBevelWithSecondaryFilletTop16;
            grooveWithSecondaryFilletBottoms = new Dictionary<WeldSymbol, Image>();
            grooveWithSecondaryFilletBottoms[WeldSymbol.AwsSquareGrooveWithSecondaryFillet] = OblaLio.Properties.ImageResources.GrooveSquareWithSecondaryFilletBottom16;
            grooveWithSecondaryFilletBottoms[WeldSymbol.AwsBevelGrooveWithSecondaryFillet] = OblaLio.Properties.ImageResources.GrooveBevelWithSecondaryFilletBottom16;
            grooveWithSecondaryFilletBottoms[WeldSymbol.AwsJGrooveWithSecondaryFillet] = OblaLio.Properties.ImageResources.GrooveJWithSecondaryFilletBottom16;
            grooveWithSecondaryFilletBottoms[WeldSymbol.AwsFlareBevelGrooveWithSecondaryFillet] = OblaLio.Properties.ImageResources.GrooveFlareBevelWithSecondaryFilletBottom16;

            // prepare weld symbols
            noWeldImage = OblaLio.Properties.ImageResources.AwsNoWeldSymbol56;
            vWeldImage = OblaLio.Properties.ImageResources.AwsVWeldSymbol56;
            bevelWeldImage = OblaLio.Properties.ImageResources.AwsBevelWeldSymbol56;
            uWeldImage = OblaLio.Properties.ImageResources.AwsUWeldSymbol56;
            jWeldImage = OblaLio.Properties.ImageResources.AwsJWeldSymbol56;
            filletWeldImage = OblaLio.Properties.ImageResources.AwsFilletWeldSymbol56;
            slotWeldImage = OblaLio.Properties.ImageResources.AwsSlotWeldSymbol56;
            spotWeldImage = OblaLio.Properties.ImageResources.AwsSpotOrProjectionWeldSymbol56;
            seamWeldImage = OblaLio.Properties.ImageResources.AwsSeamWeldSymbol56;
            backWeldImage = OblaLio.Properties.ImageResources.AwsBackOrBackingWeldSymbol56;
            awsWeldSymbolCommands = new List<WeldSymbolCommand>();
            // NoWeld:
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.NoWeld, noWeldImage, OblaLio.Properties.Resources.AwsNoWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsSquareWeld, OblaLio.Properties.ImageResources.AwsSquareWeldSymbol56, OblaLio.Properties.Resources.AwsSquareWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsScarfWeld, OblaLio.Properties.ImageResources.AwsScarfWeldSymbol56, OblaLio.Properties.Resources.AwsScarfWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsVWeld, vWeldImage, OblaLio.Properties.Resources.AwsVWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsBevelWeld, bevelWeldImage, OblaLio.Properties.Resources.AwsBevelWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsUWeld, uWeldImage, OblaLio.Properties.Resources.AwsUWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsJWeld, jWeldImage, OblaLio.Properties.Resources.AwsJWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsFlareVWeld, OblaLio.Properties.ImageResources.AwsFlareVWeldSymbol56, OblaLio.Properties.Resources.AwsFlareVWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsFlareBevelWeld, OblaLio.Properties.ImageResources.AwsFlareBevelWeldSymbol56, OblaLio.Properties.Resources.AwsFlareBevelWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsFilletWeld, filletWeldImage, OblaLio.Properties.Resources.AwsFilletWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsPlugWeld, OblaLio.Properties.ImageResources.AwsPlugWeldSymbol56, OblaLio.Properties.Resources.AwsPlugWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsSlotWeld, slotWeldImage, OblaLio.Properties.Resources.AwsSlotWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsStudWeld, OblaLio.Properties.ImageResources.AwsStudWeldSymbol56, OblaLio.Properties.Resources.AwsStudWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsSpotOrProjectionWeld, spotWeldImage, OblaLio.Properties.Resources.AwsSpotOrProjectionWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsSeamWeld, seamWeldImage, OblaLio.Properties.Resources.AwsSeamWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsBackOrBackingWeld, backWeldImage, OblaLio.Properties.Resources.AwsBackOrBackingWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsSurfacingWeld, OblaLio.Properties.ImageResources.AwsSurfacingWeldSymbol56, OblaLio.Properties.Resources.AwsSurfacingWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsEdgeWeld, OblaLio.Properties.ImageResources.AwsEdgeWeldSymbol56, OblaLio.Properties.Resources.AwsEdgeWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsJointGeometryNotSpecified, OblaLio.Properties.ImageResources.AwsJointGeometryNotSpecifiedWeldSymbol56, OblaLio.Properties.Resources.AwsJointGeometryNotSpecifiedWeldSymbol));

            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsMeltThrough, OblaLio.Properties.ImageResources.AwsMeltThroughWeldSymbol56, OblaLio.Properties.Resources.AwsMeltThroughWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsConsumableInsert, OblaLio.Properties.ImageResources.AwsConsumableInsertWeldSymbol56, OblaLio.Properties.Resources.AwsConsumableInsertWeldSymbol));
            awsWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.AwsBacking, OblaLio.Properties.ImageResources.AwsBackingWeldSymbol56, OblaLio.Properties.Resources.AwsBackingWeldSymbol));

            // array of possible contour symbols:
            contourSymbolCommands = new List<ContourSymbolCommand>()
            {
                new ContourSymbolCommand(ContourSymbol.AwsNoContour, OblaLio.Properties.ImageResources.AwsNoContourSymbol56, OblaLio.Properties.Resources.AwsNoContourSymbol),
                new ContourSymbolCommand(ContourSymbol.AwsFlushOrFlatContour, OblaLio.Properties.ImageResources.AwsFlushOrFlatContourSymbol56, OblaLio.Properties.Resources.AwsFlushOrFlatContourSymbol),
                new ContourSymbolCommand(ContourSymbol.AwsConvexContour, OblaLio.Properties.ImageResources.AwsConvexContourSymbol56, OblaLio.Properties.Resources.AwsConvexContourSymbol),
                new ContourSymbolCommand(ContourSymbol.AwsConcaveContour, OblaLio.Properties.ImageResources.AwsConcaveContourSymbol56, OblaLio.Properties.Resources.AwsConcaveContourSymbol),
                new ContourSymbolCommand(ContourSymbol.IsoSmoothBlendedContour, OblaLio.Properties.ImageResources.IsoSmoothBlendedContourSymbol56, OblaLio.Properties.Resources.IsoSmoothBlendedContourSymbol),
            };

            // prepare weld symbols
            isoWeldSymbolCommands = new List<WeldSymbolCommand>();
            // NoWeld
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.NoWeld, noWeldImage, awsWeldSymbolCommands[0].Text));
            // ISO entries reuse several AWS images loaded above. IsoPlugWeld shows the slot weld
            // image and IsoBackingRun the back weld image.
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoButtWeld, OblaLio.Properties.ImageResources.IsoButtWeldSymbol56, OblaLio.Properties.Resources.IsoButtWeldSymbol));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoSquareButtWeld, OblaLio.Properties.ImageResources.IsoSquareButtWeldSymbol56, OblaLio.Properties.Resources.IsoSquareButtWeldSymbol));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoVButtWeld, vWeldImage, OblaLio.Properties.Resources.IsoVButtWeldSymbol));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoBevelButtWeld, bevelWeldImage, OblaLio.Properties.Resources.IsoBevelButtWeldSymbol));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoVButtWeldWithBroadRootFace, OblaLio.Properties.ImageResources.IsoSingleVButtWeldWithBroadRootFaceSymbol56, OblaLio.Properties.Resources.IsoVButtWeldWithBroadRootFace));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoBevelButtWeldWithBroadRootFace, OblaLio.Properties.ImageResources.IsoSingleBevelButtWeldWithBroadRootFaceSymbol56, OblaLio.Properties.Resources.IsoBevelButtWeldWithBroadRootFace));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoUButtWeld, uWeldImage, OblaLio.Properties.Resources.IsoUButtWeld));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoJButtWeld, jWeldImage, OblaLio.Properties.Resources.IsoJButtWeld));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoBackingRun, backWeldImage, OblaLio.Properties.Resources.IsoBackingRun));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoFilletWeld, filletWeldImage, OblaLio.Properties.Resources.IsoFilletWeld));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoPlugWeld, slotWeldImage, OblaLio.Properties.Resources.IsoPlugWeld));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoSpotWeld, spotWeldImage, OblaLio.Properties.Resources.IsoSpotWeld));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoSeamWeld, seamWeldImage, OblaLio.Properties.Resources.IsoSeamWeld));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoSteepFlankedSingleVButtWeld, OblaLio.Properties.ImageResources.IsoSteepFlankedSingleVButtWeldSymbol56, OblaLio.Properties.Resources.IsoSteepFlankedSingleVButtWeldSymbol));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoSteepFlankedSingleBevelButtWeld, OblaLio.Properties.ImageResources.IsoSteepFlankedSingleBevelButtWeldSymbol56, OblaLio.Properties.Resources.IsoSteepFlankedSingleBevelButtWeldSymbol));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoEdgeWeld, OblaLio.Properties.ImageResources.IsoEdgeWeldSymbol56, OblaLio.Properties.Resources.IsoEdgeWeldSymbol));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoSurfacingWeld, OblaLio.Properties.ImageResources.IsoSurfacingWeldSymbol56, OblaLio.Properties.Resources.IsoSurfacingWeldSymbol));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoSurfaceJoint, OblaLio.Properties.ImageResources.IsoSurfaceJointSymbol56, OblaLio.Properties.Resources.IsoSurfaceJointSymbol));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoInclinedJoint, OblaLio.Properties.ImageResources.IsoInclinedJointSymbol56, OblaLio.Properties.Resources.IsoInclinedJointSymbol));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoFoldJoint, OblaLio.Properties.ImageResources.IsoFoldJointSymbol56, OblaLio.Properties.Resources.IsoFoldJointSymbol));
            isoWeldSymbolCommands.Add(new WeldSymbolCommand(WeldSymbol.IsoBackingStripUsed, OblaLio.Properties.ImageResources.IsoBackingStripUsedWeldSymbol56, OblaLio.Properties.Resources.IsoBackingStripUsedWeldSymbol));

            // create contour commands for each AWS contour symbol
            foreach (var command in contourSymbolCommands)
            {
                // exclude the ISO one
                if (command.Symbol == ContourSymbol.IsoSmoothBlendedContour)
                    continue;

                // Enum names keep command names unique. For example, AwsFlushOrFlatContour gives
                // "ContourSymbolAwsFlushOrFlatContour", the same name InitAwsContainer and
                // InitIsoContainer later look up.
                var name = Enum.GetName(typeof(ContourSymbol), command.Symbol);

                // Registered without a button. Per-toolbar gallery buttons are bound to it later.
                // The skipped ISO-only contour is instead created on demand by SetUICommand in
                // InitIsoContainer.
                CreateUICommand(contourSymbolString + name, command.Image, command.Text,
                    ContourSymbol_Execute, ContourSymbol_Update,
                    contourSymbol: command.Symbol);
            }

            // create finishing commands
            CreateUICommand(finishingSymbolString + Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.None),
                image: null, OblaLio.Properties.Resources.NoFinishing,
                FinishingSymbol_Execute, FinishingSymbol_Update,
                finishingSymbol: FinishingSymbol.None);

            // Each finishing command has no image and carries its FinishingSymbol as Tag. Buttons
            // bound to these commands are only built in InitAwsContainer, and only when a contour
            // is set.
            CreateUICommand(finishingSymbolString + Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.AwsChipped),
                image: null, OblaLio.Properties.Resources.FinishingChipping,
                FinishingSymbol_Execute, FinishingSymbol_Update,
                finishingSymbol: FinishingSymbol.AwsChipped);

            CreateUICommand(finishingSymbolString + Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.AwsGround),
                image: null, OblaLio.Properties.Resources.FinishingGrinding,
                FinishingSymbol_Execute, FinishingSymbol_Update,
                finishingSymbol: FinishingSymbol.AwsGround);

            CreateUICommand(finishingSymbolString + Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.AwsHammered),
                image: null, OblaLio.Properties.Resources.FinishingHammering,
                FinishingSymbol_Execute, FinishingSymbol_Update,
                finishingSymbol: FinishingSymbol.AwsHammered);

            CreateUICommand(finishingSymbolString + Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.AwsMachined),
                image: null, OblaLio.Properties.Resources.FinishingMachining,
                FinishingSymbol_Execute, FinishingSymbol_Update,
                finishingSymbol: FinishingSymbol.AwsMachined);

            CreateUICommand(finishingSymbolString + Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.AwsPlanished),
                image: null, OblaLio.Properties.Resources.FinishingPlanishing,
                FinishingSymbol_Execute, FinishingSymbol_Update,
                finishingSymbol: FinishingSymbol.AwsPlanished);

            CreateUICommand(finishingSymbolString + Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.AwsRolled),
                image: null, OblaLio.Properties.Resources.FinishingRolling,
                FinishingSymbol_Execute, FinishingSymbol_Update,
                finishingSymbol: FinishingSymbol.AwsRolled);

            CreateUICommand(finishingSymbolString + Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.AwsUnspecified),
                image: null, OblaLio.Properties.Resources.FinishingUnspecified,
                FinishingSymbol_Execute, FinishingSymbol_Update,
                finishingSymbol: FinishingSymbol.AwsUnspecified);

            // other common AWS and ISO commands
            CreateUICommand("NoSideSignificance",
                image: null, OblaLio.Properties.Resources.NoSideSignificance,
                NoSideSignificance_Execute, NoSideSignificance_Update);
        }

        /// <summary>
        /// The toolbar of the weld the handle stands for, with the AWS or ISO buttons as the
        /// welding symbol's detail settings say. A weld with no symbol yet gets only the palette.
        /// The weld is drawn on top when it is the other side and the other side is above, the
        /// arrow side and the other side is not above, or the no-side-significance weld.
        /// </summary>
        public WeldSymbolMiniToolbar(IWeldHandle weldHandle)
        {
            // Must run first: it creates the containers and button items that the Init methods
            // fill, hide or replace.
            InitializeComponent();

            IReferenceLine referenceLine = weldHandle.ReferenceLine;
            IWeld weld = weldHandle.Weld;
            noWeldSymbol = weld.WeldSymbol == WeldSymbol.NoWeld;
            // Example: with OtherSideAbove true, the other-side weld gets top true and the
            // arrow-side weld gets top false. The no-side-significance weld is treated as top
            // regardless of OtherSideAbove.
            bool top = weld == referenceLine.NoSideSignificance || (weld == referenceLine.OtherSide ? referenceLine.OtherSideAbove : !referenceLine.OtherSideAbove);

            // The standard is read from the welding symbol that owns the handle. Any value other
            // than AWS gets the ISO layout.
            if (DetailSettingsHelper.GetSettings(weldHandle.Parent).WeldingSymbolStandard.Value == WeldingSymbolStandard.AWS)
                InitAwsContainer(referenceLine, weld, top);
            else
                InitIsoContainer(referenceLine, weld, top);

            // Overwrites any earlier toolbar's reference, so WeldSymbol_Execute closes only the
            // latest one.
            currentWeldSymbolMiniToolbar = this;
            // The handler removes itself when it runs, so the subscription lasts for exactly one
            // close.
            this.Closed += new EventHandler(WeldSymbolMiniToolbar_Closed);
        }

        /// <summary>
        /// The base MiniToolbar works with this panel. In the no-symbol case its designer items are
        /// replaced by the palette alone.
        /// </summary>
        public override ItemPanel ItemPanel
        {
            get { return itemPanel1; }
        }

        #endregion Constructors

        #region Event handling
        void WeldSymbolMiniToolbar_Closed(object sender, EventArgs e)
        {
            // Cleared so WeldSymbol_Execute does not call Close on a toolbar that has already
            // closed.
            currentWeldSymbolMiniToolbar = null;
            this.Closed -= new EventHandler(WeldSymbolMiniToolbar_Closed);
        }

        /// <summary>
        /// Builds the AWS layout. Each button is bound to a named global command and is shown only
        /// when it applies to the weld's current symbol.
        /// </summary>
        void InitAwsContainer(IReferenceLine referenceLine, IWeld weld, bool top)
        {
            // hide the ISO container
            isoItemContainer.Visible = false;

            // "WeldSymbol" is registered once, with whichever image the first toolbar passes. The
            // button image is therefore set directly afterwards to match this weld's side.
            Image weldSymbolImage = top ? weldSymbolTop : weldSymbolBottom;
            SetUICommand("WeldSymbol", weldSymbolImage, OblaLio.Properties.Resources.WeldSymbol,
                Dummy_Execute, Dummy_Update,
                awsWeldButtonItem);
            awsWeldButtonItem.Image = weldSymbolImage;

            var weldSymbolButtonItems = new List<ButtonItem>();
            ButtonItem noWeldSymbolButtonItem = null;
            // There are three filters. On the top side, stud and surfacing symbols are omitted. On
            // a spacer line, only NoWeld, V, bevel, U and J remain. When the weld has no symbol,
            // NoWeld itself is omitted. Example: a spacer line, bottom side and an existing V weld
            // leave five buttons, with NoWeld moved last, in one palette row.
            foreach (var command in awsWeldSymbolCommands)
            {
                if (top && (command.Symbol == WeldSymbol.AwsStudWeld || command.Symbol == WeldSymbol.AwsSurfacingWeld))
                    continue;

                if (referenceLine.Spacer && command.Symbol != WeldSymbol.NoWeld && command.Symbol != WeldSymbol.AwsVWeld && command.Symbol != WeldSymbol.AwsBevelWeld && command.Symbol != WeldSymbol.AwsUWeld && command.Symbol != WeldSymbol.AwsJWeld)
                    continue;

                if (noWeldSymbol && command.Symbol == WeldSymbol.NoWeld)
                    continue;

                // The enum name serves as both the button Text and part of the command name, e.g.
                // AwsVWeld gives the command "WeldSymbolAwsVWeld" and the button
                // "awsWeldSymbolAwsVWeldButtonItem".
                var name = Enum.GetName(typeof(WeldSymbol), command.Symbol);
                ButtonItem buttonItem = new ButtonItem();
                buttonItem.Name = "awsWeldSymbol" + name + "ButtonItem";
                buttonItem.Text = name;
                if (command.Symbol == WeldSymbol.NoWeld)
                    noWeldSymbolButtonItem = buttonItem;
                else
                    weldSymbolButtonItems.Add(buttonItem);
                // Each symbol's command is created by the first toolbar that needs it and is
                // reused afterwards. Its Tag holds the WeldSymbol that WeldSymbol_Execute applies.
                SetUICommand("WeldSymbol" + name, command.Image, command.Text,
                    WeldSymbol_Execute, WeldSymbol_Update,
                    buttonItem, weldSymbol: command.Symbol);
            }
            // ensure the NoWeld symbol is last in the list
            if (noWeldSymbolButtonItem != null)
                weldSymbolButtonItems.Add(noWeldSymbolButtonItem);

            // The palette is built before the branch because both outcomes use it: as the whole
            // panel, or as the sub-items of the weld symbol dropdown.
            var symbolsContainer = MakeWeldSymbolsContainer(weldSymbolButtonItems);

            if (noWeldSymbol)
            {
                // Drops the designer's AWS and ISO containers, so none of the other setting
                // buttons appear for a weld without a symbol.
                itemPanel1.Items.Clear();
                itemPanel1.Items.Add(symbolsContainer);
                itemPanel1.RecalcLayout();


                // The size is twice the NoWeld image per button. The width comes from the first
                // row's button count and the height from the number of rows. Example: top side, no
                // spacer and no symbol leave 19 buttons in rows of 8, 8 and 3, so the width is 16
                // image widths and the height is 6 image heights.
                var size = awsWeldSymbolCommands[0].Image.Size;
                Width = 2 * size.Width * symbolsContainer.SubItems[0].SubItems.Count;
                Height = 2 * size.Height * symbolsContainer.SubItems.Count;
                return;
            }

            // add the weld symbols container
            awsWeldButtonItem.SubItems.Add(symbolsContainer);

            // Shown only off spacer lines, and only for symbols that either accept a secondary
            // fillet or already carry one.
            var grooveWithSecondaryFilletEnabled = !referenceLine.Spacer && (weld.WeldSymbol.CanBeUsedWithSecondaryFillet() || weld.WeldSymbol.IsGrooveWithSecondaryFillet());
            // The Visible value written here also sets the shared command's Visible state, which
            // WeldSymbol_Execute later reads together with Checked.
            SetUICommand(grooveWithSecondaryFilletCommandName,
                image: null, OblaLio.Properties.Resources.GrooveWithSecondaryFillet,
                GrooveWithSecondaryFillet_Execute, GrooveWithSecondaryFillet_Update,
                awsSecondaryFilletButtonItem, visible: grooveWithSecondaryFilletEnabled);
            if (grooveWithSecondaryFilletEnabled)
            {
                // Maps a plain groove to its variant so the dictionary lookup finds a key. A
                // symbol already in variant form passes through the switch unchanged. Example:
                // AwsJWeld on the bottom side takes the image stored under
                // AwsJGrooveWithSecondaryFillet in grooveWithSecondaryFilletBottoms.
                var groooveWeldSymbol = weld.WeldSymbol;
                switch (groooveWeldSymbol)
                {
                    case WeldSymbol.AwsSquareWeld: groooveWeldSymbol = WeldSymbol.AwsSquareGrooveWithSecondaryFillet; break;
                    case WeldSymbol.AwsBevelWeld: groooveWeldSymbol = WeldSymbol.AwsBevelGrooveWithSecondaryFillet; break;
                    case WeldSymbol.AwsJWeld: groooveWeldSymbol = WeldSymbol.AwsJGrooveWithSecondaryFillet; break;
                    case WeldSymbol.AwsFlareBevelWeld: groooveWeldSymbol = WeldSymbol.AwsFlareBevelGrooveWithSecondaryFillet; break;
                };

                awsSecondaryFilletButtonItem.Image = top ? grooveWithSecondaryFilletTops[groooveWeldSymbol] : grooveWithSecondaryFilletBottoms[groooveWeldSymbol];
            }

            // Only spot/projection and seam welds offer the toggle. The button image is picked to
            // match which of the two the weld is.
            var noSideSignificanceEnabled = weld.WeldSymbol == WeldSymbol.AwsSpotOrProjectionWeld || weld.WeldSymbol == WeldSymbol.AwsSeamWeld;
            SetUICommand("NoSideSignificance",
                image: null, OblaLio.Properties.Resources.NoSideSignificance,
                NoSideSignificance_Execute, NoSideSignificance_Update,
                awsNoSideSignificanceButtonItem, visible: noSideSignificanceEnabled);
            if (weld.WeldSymbol == WeldSymbol.AwsSpotOrProjectionWeld)
                awsNoSideSignificanceButtonItem.Image = noSideSignificanceSpot;
            else if (weld.WeldSymbol == WeldSymbol.AwsSeamWeld)
                awsNoSideSignificanceButtonItem.Image = noSideSignificanceSeam;

            // The removable toggle appears only for the AWS backing symbol, with an image for the
            // weld's side.
            var removableEnabled = weld.WeldSymbol == WeldSymbol.AwsBacking;
            SetUICommand("RemovableBacking",
                image: null, OblaLio.Properties.Resources.RemovableBacking,
                RemovableBacking_Execute, RemovableBacking_Update,
                awsRemovableButtonItem, visible: removableEnabled);
            if (removableEnabled)
                awsRemovableButtonItem.Image = top ? removableBackingTop : removableBackingBottom;

            // CanHaveContour decides both whether the contour dropdown is shown and, further down,
            // whether finishing can be offered.
            var contourEnabled = weld.WeldSymbol.CanHaveContour();
            SetUICommand(contourSymbolString, contourSymbol, OblaLio.Properties.Resources.ContourSymbol,
                Dummy_Execute, ContourSymbolButton_Update,
                awsContourButtonItem, visible: contourEnabled);
            // Fresh buttons are added to the designer gallery for each toolbar. The AWS contour
            // commands already exist from the static constructor, so SetUICommand only binds them.
            if (contourEnabled)
            {
                // managed AWS contour symbols
                foreach (var command in contourSymbolCommands)
                {
                    if (command.Symbol == ContourSymbol.IsoSmoothBlendedContour)
                        continue;

                    var name = Enum.GetName(typeof(ContourSymbol), command.Symbol);
                    ButtonItem buttonItem = new ButtonItem();
                    buttonItem.Name = "awsContourSymbol" + name + "ButtonItem";
                    buttonItem.Text = name;
                    awsContoursGalleryContainer.SubItems.Add(buttonItem);
                    SetUICommand(contourSymbolString + name, command.Image, command.Text,
                        ContourSymbol_Execute, ContourSymbol_Update,
                        buttonItem, contourSymbol: command.Symbol);
                }
            }

            // Finishing needs a contour other than AwsNoContour. For example, a convex contour
            // shows the finishing dropdown, and no contour hides it.
            var finishingEnabled = contourEnabled && (weld.Contour.Contour != ContourSymbol.AwsNoContour);
            SetUICommand(finishingSymbolString, awsFinishingSymbol, OblaLio.Properties.Resources.FinishingSymbol,
                Dummy_Execute, FinishingSymbolButton_Update,
                awsFinishingButtonItem, visible: finishingEnabled);
            if (finishingEnabled)
            {
                // Eight sub-buttons are built, one per finishing symbol. Each is bound to the
                // command registered in the static constructor under "FinishingSymbol" plus the
                // enum name, so the text and null image passed here do not replace the command's
                // own.
                var noFinishingButtonItem = new ButtonItem();
                var finishText = Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.None);
                noFinishingButtonItem.Name = "awsFinishingSymbol" + finishText + "ButtonItem";
                noFinishingButtonItem.Text = finishText;
                awsFinishingButtonItem.SubItems.Add(noFinishingButtonItem);
                SetUICommand(finishingSymbolString + finishText, null, OblaLio.Properties.Resources.NoFinishing,
                    FinishingSymbol_Execute, FinishingSymbol_Update,
                    noFinishingButtonItem, finishingSymbol: FinishingSymbol.None);

                var chippedButtonItem = new ButtonItem();
                finishText = Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.AwsChipped);
                chippedButtonItem.Name = "awsFinishingSymbol" + finishText + "ButtonItem";
                chippedButtonItem.Text = finishText;
                awsFinishingButtonItem.SubItems.Add(chippedButtonItem);
                SetUICommand(finishingSymbolString + finishText, null, OblaLio.Properties.Resources.FinishingChipping,
                    FinishingSymbol_Execute, FinishingSymbol_Update,
                    chippedButtonItem, finishingSymbol: FinishingSymbol.AwsChipped);

                var groundButtonItem = new ButtonItem();
                finishText = Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.AwsGround);
                groundButtonItem.Name = "awsFinishingSymbol" + finishText + "ButtonItem";
                groundButtonItem.Text = finishText;
                awsFinishingButtonItem.SubItems.Add(groundButtonItem);
                SetUICommand(finishingSymbolString + finishText, null, OblaLio.Properties.Resources.FinishingGrinding,
                    FinishingSymbol_Execute, FinishingSymbol_Update,
                    groundButtonItem, finishingSymbol: FinishingSymbol.AwsGround);

                var hammeredButtonItem = new ButtonItem();
                finishText = Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.AwsHammered);
                hammeredButtonItem.Name = "awsFinishingSymbol" + finishText + "ButtonItem";
                hammeredButtonItem.Text = finishText;
                awsFinishingButtonItem.SubItems.Add(hammeredButtonItem);
                SetUICommand(finishingSymbolString + finishText, null, OblaLio.Properties.Resources.FinishingHammering,
                    FinishingSymbol_Execute, FinishingSymbol_Update,
                    hammeredButtonItem, finishingSymbol: FinishingSymbol.AwsHammered);

                var machinedButtonItem = new ButtonItem();
                finishText = Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.AwsMachined);
                machinedButtonItem.Name = "awsFinishingSymbol" + finishText + "ButtonItem";
                machinedButtonItem.Text = finishText;
                awsFinishingButtonItem.SubItems.Add(machinedButtonItem);
                SetUICommand(finishingSymbolString + finishText, null, OblaLio.Properties.Resources.FinishingMachining,
                    FinishingSymbol_Execute, FinishingSymbol_Update,
                    machinedButtonItem, finishingSymbol: FinishingSymbol.AwsMachined);

                var planishedButtonItem = new ButtonItem();
                finishText = Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.AwsPlanished);
                planishedButtonItem.Name = "awsFinishingSymbol" + finishText + "ButtonItem";
                planishedButtonItem.Text = finishText;
                awsFinishingButtonItem.SubItems.Add(planishedButtonItem);
                SetUICommand(finishingSymbolString + finishText, null, OblaLio.Properties.Resources.FinishingPlanishing,
                    FinishingSymbol_Execute, FinishingSymbol_Update,
                    planishedButtonItem, finishingSymbol: FinishingSymbol.AwsPlanished);

                var rolledButtonItem = new ButtonItem();
                finishText = Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.AwsRolled);
                rolledButtonItem.Name = "awsFinishingSymbol" + finishText + "ButtonItem";
                rolledButtonItem.Text = finishText;
                awsFinishingButtonItem.SubItems.Add(rolledButtonItem);
                SetUICommand(finishingSymbolString + finishText, null, OblaLio.Properties.Resources.FinishingRolling,
                    FinishingSymbol_Execute, FinishingSymbol_Update,
                    rolledButtonItem, finishingSymbol: FinishingSymbol.AwsRolled);

                var unspecifiedButtonItem = new ButtonItem();
                finishText = Enum.GetName(typeof(FinishingSymbol), FinishingSymbol.AwsUnspecified);
                unspecifiedButtonItem.Name = "awsFinishingSymbol" + finishText + "ButtonItem";
                unspecifiedButtonItem.Text = finishText;
                awsFinishingButtonItem.SubItems.Add(unspecifiedButtonItem);
                SetUICommand(finishingSymbolString + finishText, null, OblaLio.Properties.Resources.FinishingUnspecified,
                    FinishingSymbol_Execute, FinishingSymbol_Update,
                    unspecifiedButtonItem, finishingSymbol: FinishingSymbol.AwsUnspecified);
            }
        }

        /// <summary>
        /// Lays buttons out as a vertical stack of horizontal rows. Example: 21 buttons give 21/8+1
        /// = 3 rows holding 8, 8 and 5 buttons.
        /// </summary>
        private ItemContainer MakeWeldSymbolsContainer(List<ButtonItem> weldButtons)
        {
            // show 8 items per palette row
            var itemsPerLine = 8;

            var mainContainer = new ItemContainer();
            mainContainer.LayoutOrientation = eOrientation.Vertical;

            var buttonIndex = 0;
            // The row count is the integer quotient plus one.
            var lines = weldButtons.Count / itemsPerLine + 1;
            for (int line = 0; line < lines; line++)
            {
                var buttonLineContainer = new ItemContainer();
                buttonLineContainer.LayoutOrientation = eOrientation.Horizontal;
                // The inner test on buttonIndex stops at the end of the list, so the last row may
                // hold fewer than itemsPerLine buttons.
                for (int i = 0; i < itemsPerLine && buttonIndex < weldButtons.Count; i++)
                    buttonLineContainer.SubItems.Add(weldButtons[buttonIndex++]);
                // Sizes are calculated for each row and then for the stack, before the caller
                // reads SubItems counts to size the window.
                buttonLineContainer.RecalcSize();
                mainContainer.SubItems.Add(buttonLineContainer);
            }
            mainContainer.RecalcSize();
            return mainContainer;
        }

        /// <summary>
        /// Builds the ISO layout. It has no secondary fillet or finishing buttons, filters by the
        /// weld's Location rather than its drawn side, and offers all five contours.
        /// </summary>
        void InitIsoContainer(IReferenceLine referenceLine, IWeld weld, bool top)
        {
            // hide the AWS container
            awsItemContainer.Visible = false;

            // On a spacer reference line the AWS container is already hidden above, so hiding this
            // one leaves the ISO toolbar with no visible buttons.
            if (referenceLine.Spacer)
            {
                isoItemContainer.Visible = false;
                return;
            }

            // As in the AWS layout, the shared "WeldSymbol" command keeps its first image, so the
            // button image is set directly for this weld's side.
            Image weldSymbolImage = top ? weldSymbolTop : weldSymbolBottom;
            SetUICommand("WeldSymbol", weldSymbolImage, OblaLio.Properties.Resources.WeldSymbol,
                Dummy_Execute, Dummy_Update,
                isoWeldButtonItem);
            isoWeldButtonItem.Image = weldSymbolImage;

            var weldSymbolButtonItems = new List<ButtonItem>();
            ButtonItem noWeldSymbolButtonItem = null;
            foreach (var command in isoWeldSymbolCommands)
            {
                // Other-side welds omit the ISO surfacing weld and surface joint. Welds at any
                // other location list every ISO symbol, apart from NoWeld when the weld has no
                // symbol.
                if (weld.Location == JointReference.OtherSide && (command.Symbol == WeldSymbol.IsoSurfacingWeld || command.Symbol == WeldSymbol.IsoSurfaceJoint))
                    continue;

                if (noWeldSymbol && command.Symbol == WeldSymbol.NoWeld)
                    continue;

                var name = Enum.GetName(typeof(WeldSymbol), command.Symbol);
                ButtonItem buttonItem = new ButtonItem();
                buttonItem.Name = "isoWeldSymbol" + name + "ButtonItem";
                buttonItem.Text = name;
                if (command.Symbol == WeldSymbol.NoWeld)
                    noWeldSymbolButtonItem = buttonItem;
                else
                    weldSymbolButtonItems.Add(buttonItem);
                SetUICommand("WeldSymbol" + name, command.Image, command.Text,
                    WeldSymbol_Execute, WeldSymbol_Update,
                    buttonItem, weldSymbol: command.Symbol);
            }
            // ensure the NoWeld symbol is last in the list
            if (noWeldSymbolButtonItem != null)
                weldSymbolButtonItems.Add(noWeldSymbolButtonItem);

            var symbolsContainer = MakeWeldSymbolsContainer(weldSymbolButtonItems);

            if (noWeldSymbol)
            {
                itemPanel1.Items.Clear();
                itemPanel1.Items.Add(symbolsContainer);
                itemPanel1.RecalcLayout();
                // Same sizing rule as the AWS palette. The ISO NoWeld entry reuses the AWS NoWeld
                // image, so both standards size from the same picture.
                var size = isoWeldSymbolCommands[0].Image.Size;
                Width = 2 * size.Width * symbolsContainer.SubItems[0].SubItems.Count;
                Height = 2 * size.Height * symbolsContainer.SubItems.Count;
                return;
            }

            // add the weld symbols container
            isoWeldButtonItem.SubItems.Add(symbolsContainer);

            // Only ISO spot and seam welds offer the no-side-significance toggle. It shares the
            // command registered in the static constructor with the AWS layout.
            var noSideSignificanceEnabled = weld.WeldSymbol == WeldSymbol.IsoSpotWeld || weld.WeldSymbol == WeldSymbol.IsoSeamWeld;
            SetUICommand("NoSideSignificance",
                image: null, OblaLio.Properties.Resources.NoSideSignificance,
                NoSideSignificance_Execute, NoSideSignificance_Update,
                isoNoSideSignificanceButtonItem, visible: noSideSignificanceEnabled);
            if (weld.WeldSymbol == WeldSymbol.IsoSpotWeld)
                isoNoSideSignificanceButtonItem.Image = noSideSignificanceSpot;
            else if (weld.WeldSymbol == WeldSymbol.IsoSeamWeld)
                isoNoSideSignificanceButtonItem.Image = noSideSignificanceSeam;

            // Only the ISO backing strip symbol offers the removable toggle.
            var removableEnabled = weld.WeldSymbol == WeldSymbol.IsoBackingStripUsed;
            SetUICommand("RemovableBacking",
                image: null, OblaLio.Properties.Resources.RemovableBacking,
                RemovableBacking_Execute, RemovableBacking_Update,
                isoRemovableButtonItem, visible: removableEnabled);
            if (removableEnabled)
                isoRemovableButtonItem.Image = top ? removableBackingTop : removableBackingBottom;

            var contourEnabled = weld.WeldSymbol.CanHaveContour();
            SetUICommand(contourSymbolString, contourSymbol, OblaLio.Properties.Resources.ContourSymbol,
                Dummy_Execute, ContourSymbolButton_Update,
                isoContourButtonItem, visible: contourEnabled);
            if (contourEnabled)
            {
                // managed ISO contour symbols
                foreach (var command in contourSymbolCommands)
                {
                    var name = Enum.GetName(typeof(ContourSymbol), command.Symbol);
                    ButtonItem buttonItem = new ButtonItem();
                    buttonItem.Name = "isoContourSymbol" + name + "ButtonItem";
                    buttonItem.Text = name;
                    isoContoursGalleryContainer.SubItems.Add(buttonItem);
                    SetUICommand(contourSymbolString + name, command.Image, command.Text,
                        ContourSymbol_Execute, ContourSymbol_Update,
                        buttonItem, contourSymbol: command.Symbol);
                }
            }
        }

        /// <summary>
        /// After an edit, the stored position is used once. Otherwise the position set by the base
        /// class is kept, shifted for a palette-only toolbar, and stored for the next toolbar.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (usePreviousLocation)
            {
                usePreviousLocation = false;
                Location = location;
            }
            else
            {
                if (noWeldSymbol)
                    Location = new Point(Location.X + Offset / 4, Location.Y + Size.Height);
                // Stored after the shift, so a later reuse restores the adjusted position.
                location = Location;
            }
        }

        /// <summary>
        /// Binds one item to a global command found by name, creating the command only if it is
        /// absent. Visibility is written to both the shared command and the item on every call, so
        /// the most recent toolbar decides the command's Visible state.
        /// </summary>
        void SetUICommand(string commandName, Image image, string text, UICommandEventHandler execute, EventHandler update, BaseItem item, WeldSymbol? weldSymbol = null, ContourSymbol? contourSymbol = null, FinishingSymbol? finishingSymbol = null, bool visible = true)
        {
            // Tag is the first non-null symbol argument, checked in weld, contour, finishing
            // order. Commands with none of them get a boxed 0.
            object tag = 0;
            if (weldSymbol != null)
                tag = weldSymbol.Value;
            else if (contourSymbol != null)
                tag = contourSymbol.Value;
            else if (finishingSymbol != null)
                tag = finishingSymbol.Value;

            // Because the lookup is by name, the image, text and handlers passed to later calls
            // are ignored for an existing command.
            if (!UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue(commandName, out UICommand command))
            {
                command = new UICommand
                {
                    CommandName = commandName,
                    Image = image,
                    Text = text,
                    Hint = text,
                    Tag = tag
                };
                command.Execute += execute;
                command.Update += update;
                UICommandManager.Instance.UICommands.Add(command);
            }
            // Binding happens for both found and new commands, so each toolbar's fresh items get
            // linked.
            UICommandManager.Instance.SetUICommand(item, command);
            command.Visible = visible;
            item.Visible = visible;
        }

        /// <summary>
        /// Static form used only by the static constructor. It adds the command without checking
        /// for an existing name, and that constructor runs once, so each name it uses is added
        /// once.
        /// </summary>
        static void CreateUICommand(string commandName, Image image, string text, UICommandEventHandler execute, EventHandler update, WeldSymbol? weldSymbol = null, ContourSymbol? contourSymbol = null, FinishingSymbol? finishingSymbol = null)
        {
            object tag = 0;
            if (weldSymbol != null)
                tag = weldSymbol.Value;
            else if (contourSymbol != null)
                tag = contourSymbol.Value;
            else if (finishingSymbol != null)
                tag = finishingSymbol.Value;

            var command = new UICommand
            {
                CommandName = commandName,
                Image = image,
                Text = text,
                Hint = text,
                Tag = tag
            };
            command.Execute += execute;
            command.Update += update;
            UICommandManager.Instance.UICommands.Add(command);
        }

        /// <summary>
        /// Replaces the selected weld's symbol. Like the other edits, the change runs inside a
        /// ModifyWeldingSymbolCommandTask labelled with the command name.
        /// </summary>
        static void WeldSymbol_Execute(object sender, UICommandEventArgs e)
        {
            if (!TryGetCommandWindowAndWeldHandle(sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle))
                return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
            {
                // Tag was set to this WeldSymbol when the command was created.
                var newWeldSymbol = (WeldSymbol)(command.Tag);

                // Picking the symbol the weld already has changes nothing.
                if (weldHandle.Weld.WeldSymbol == newWeldSymbol)
                    return;

                var weldingSymbol = weldHandle.Parent;
                var referenceLine = weldHandle.ReferenceLine;
                // Indexing the welding symbol by a reference line yields that line's index. The
                // replacement line is written back at the same index.
                var index = weldingSymbol[referenceLine];

                // If the shared secondary fillet command is visible and checked, a picked plain
                // groove becomes its variant. For example, choosing AwsBevelWeld stores
                // AwsBevelGrooveWithSecondaryFillet. Other picks pass unchanged.
                if (UICommandManager.Instance.UICommands.UICommandNameToCommands.TryGetValue(grooveWithSecondaryFilletCommandName, out UICommand grooveWithSecondaryFilletCommand)
                    && grooveWithSecondaryFilletCommand.Visible && grooveWithSecondaryFilletCommand.Checked)
                {
                    switch (newWeldSymbol)
                    {
                        case WeldSymbol.AwsSquareWeld: newWeldSymbol = WeldSymbol.AwsSquareGrooveWithSecondaryFillet; break;
                        case WeldSymbol.AwsBevelWeld: newWeldSymbol = WeldSymbol.AwsBevelGrooveWithSecondaryFillet; break;
                        case WeldSymbol.AwsJWeld: newWeldSymbol = WeldSymbol.AwsJGrooveWithSecondaryFillet; break;
                        case WeldSymbol.AwsFlareBevelWeld: newWeldSymbol = WeldSymbol.AwsFlareBevelGrooveWithSecondaryFillet; break;
                    };
                }

                // A Weld is rebuilt from the old one with only the symbol changed. The
                // ReferenceLine is then rebuilt around it.
                var newWeldingSymbol = new Weld(weldHandle.Weld, weldSymbol: newWeldSymbol);

                if (weldHandle.Weld == referenceLine.ArrowSide)
                {
                    // An arrow-side weld whose new symbol puts it on either side uses the
                    // four-argument ReferenceLine form. NoSideSignificance_Execute uses the same
                    // form for either-side welds.
                    if (newWeldingSymbol.Location == JointReference.EitherSide)
                        weldingSymbol[index] = new ReferenceLine(referenceLine, null, null, newWeldingSymbol);
                    else
                        weldingSymbol[index] = new ReferenceLine(referenceLine, arrowSide: newWeldingSymbol);
                }
                else if (weldHandle.Weld == referenceLine.OtherSide)
                {
                    weldingSymbol[index] = new ReferenceLine(referenceLine, arrowSide: null, otherSide: newWeldingSymbol);
                }
                // Reselecting keeps the handlers working, since they act on the single selected
                // handle.
                SelectNewWeldHandle(weldingSymbol, newWeldingSymbol, window);
            }), command.CommandName);
            // Runs after the edit call, on the same handle object. When its weld has NoWeld, the
            // toolbar recorded in the static field is closed.
            if (weldHandle.Weld.WeldSymbol == WeldSymbol.NoWeld && currentWeldSymbolMiniToolbar != null)
                currentWeldSymbolMiniToolbar.Close();
        }

        /// <summary>
        /// Secondary-fillet variants count as their plain groove, so a weld with
        /// AwsJGrooveWithSecondaryFillet checks the AwsJWeld button.
        /// </summary>
        static void WeldSymbol_Update(object sender, EventArgs e)
        {
            if (!TryGetCommandWindowAndWeldHandle(sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle))
                return;

            var weldSymbol = (WeldSymbol)(command.Tag);
            var weldWeldSymbol = weldHandle.Weld.WeldSymbol;
            switch (weldWeldSymbol)
            {
                case WeldSymbol.AwsSquareGrooveWithSecondaryFillet: weldWeldSymbol = WeldSymbol.AwsSquareWeld; break;
                case WeldSymbol.AwsBevelGrooveWithSecondaryFillet: weldWeldSymbol = WeldSymbol.AwsBevelWeld; break;
                case WeldSymbol.AwsJGrooveWithSecondaryFillet: weldWeldSymbol = WeldSymbol.AwsJWeld; break;
                case WeldSymbol.AwsFlareBevelGrooveWithSecondaryFillet: weldWeldSymbol = WeldSymbol.AwsFlareBevelWeld; break;
            };

            // Only the button whose Tag matches the normalised symbol is checked.
            command.Checked = weldWeldSymbol == weldSymbol;
        }

        /// <summary>
        /// Toggles the secondary fillet. A plain groove becomes its variant, a variant becomes its
        /// plain groove, and any other symbol is left alone. Example: AwsSquareWeld becomes
        /// AwsSquareGrooveWithSecondaryFillet, and pressing again restores AwsSquareWeld.
        /// </summary>
        static void GrooveWithSecondaryFillet_Execute(object sender, UICommandEventArgs e)
        {
            if (!TryGetCommandWindowAndWeldHandle(sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle))
                return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
            {
                var weld = weldHandle.Weld;
                var weldSymbol = weld.WeldSymbol;

                // The check is made inside the task, against the weld at the time the task runs.
                if (!weldSymbol.CanBeUsedWithSecondaryFillet() && !weldSymbol.IsGrooveWithSecondaryFillet())
                    return;

                if (weldSymbol.CanBeUsedWithSecondaryFillet())
                {
                    switch (weldSymbol)
                    {
                        case WeldSymbol.AwsSquareWeld: weldSymbol = WeldSymbol.AwsSquareGrooveWithSecondaryFillet; break;
                        case WeldSymbol.AwsBevelWeld: weldSymbol = WeldSymbol.AwsBevelGrooveWithSecondaryFillet; break;
                        case WeldSymbol.AwsJWeld: weldSymbol = WeldSymbol.AwsJGrooveWithSecondaryFillet; break;
                        case WeldSymbol.AwsFlareBevelWeld: weldSymbol = WeldSymbol.AwsFlareBevelGrooveWithSecondaryFillet; break;
                    };
                }
                else
                {
                    switch (weldSymbol)
                    {
                        case WeldSymbol.AwsSquareGrooveWithSecondaryFillet: weldSymbol = WeldSymbol.AwsSquareWeld; break;
                        case WeldSymbol.AwsBevelGrooveWithSecondaryFillet: weldSymbol = WeldSymbol.AwsBevelWeld; break;
                        case WeldSymbol.AwsJGrooveWithSecondaryFillet: weldSymbol = WeldSymbol.AwsJWeld; break;
                        case WeldSymbol.AwsFlareBevelGrooveWithSecondaryFillet: weldSymbol = WeldSymbol.AwsFlareBevelWeld; break;
                    };
                }

                var newWeld = new Weld(weld, weldSymbol: weldSymbol);

                var weldingSymbol = weldHandle.Parent;
                var referenceLine = weldHandle.ReferenceLine;
                var index = weldingSymbol[referenceLine];

                // The line is rewritten only when the weld is the line's arrow-side or other-side
                // weld.
                if (weld == referenceLine.ArrowSide)
                {
                    weldingSymbol[index] = new ReferenceLine(referenceLine, arrowSide: newWeld);
                }
                else if (weld == referenceLine.OtherSide)
                {
                    weldingSymbol[index] = new ReferenceLine(referenceLine, otherSide: newWeld);
                }
                SelectNewWeldHandle(weldingSymbol, newWeld, window);
            }), command.CommandName);
        }

        static void GrooveWithSecondaryFillet_Update(object sender, EventArgs e)
        {
            if (!TryGetCommandWindowAndWeldHandle(sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle))
                return;

            // Checked while the weld carries one of the secondary-fillet variants.
            command.Checked = weldHandle.Weld.WeldSymbol.IsGrooveWithSecondaryFillet();
        }

        /// <summary>
        /// Toggles no side significance for spot/projection and seam welds of either standard.
        /// Example: an ArrowSide seam weld becomes EitherSide and moves into the line's either-side
        /// form. An EitherSide one returns to ArrowSide, with the other side set to Weld.Empty.
        /// </summary>
        static void NoSideSignificance_Execute(object sender, UICommandEventArgs e)
        {
            if (!TryGetCommandWindowAndWeldHandle(sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle))
                return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
            {
                var weld = weldHandle.Weld;
                if (weld.WeldSymbol != WeldSymbol.AwsSpotOrProjectionWeld && weld.WeldSymbol != WeldSymbol.AwsSeamWeld && weld.WeldSymbol != WeldSymbol.IsoSpotWeld && weld.WeldSymbol != WeldSymbol.IsoSeamWeld)
                    return;

                // Any location other than EitherSide, OtherSide included, becomes EitherSide.
                // EitherSide always goes back to ArrowSide.
                var location = weld.Location != JointReference.EitherSide ? JointReference.EitherSide : JointReference.ArrowSide;

                var newWeld = new Weld(weld, location: location);

                var weldingSymbol = weldHandle.Parent;
                var referenceLine = weldHandle.ReferenceLine;
                var index = weldingSymbol[referenceLine];

                if (location == JointReference.EitherSide)
                {
                    weldingSymbol[index] = new ReferenceLine(referenceLine, null, null, newWeld);
                }
                else
                {
                    weldingSymbol[index] = new ReferenceLine(referenceLine, arrowSide: newWeld, otherSide: Weld.Empty);
                }
                SelectNewWeldHandle(weldingSymbol, newWeld, window);
            }), command.CommandName);
        }

        static void NoSideSignificance_Update(object sender, EventArgs e)
        {
            if (!TryGetCommandWindowAndWeldHandle(sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle))
                return;

            // Checked exactly when the weld's location is EitherSide.
            command.Checked = weldHandle.Weld.Location == JointReference.EitherSide;
        }

        /// <summary>
        /// Toggles the removable mark on a backing weld. The standard is read once, before the
        /// task, so the branch inside uses the setting in force when the button was pressed.
        /// </summary>
        static void RemovableBacking_Execute(object sender, UICommandEventArgs e)
        {
            if (!TryGetCommandWindowAndWeldHandle(sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle))
                return;

            var detailSettings = DetailSettingsHelper.GetSettings(weldHandle.Parent);
            var aws = detailSettings.WeldingSymbolStandard.Value == WeldingSymbolStandard.AWS;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
            {
                var weld = weldHandle.Weld;
                // The && operators bind before ||, so the task returns unless the weld is AWS with
                // AwsBacking or ISO with IsoBackingStripUsed.
                if (aws && weld.WeldSymbol != WeldSymbol.AwsBacking || !aws && weld.WeldSymbol != WeldSymbol.IsoBackingStripUsed)
                    return;

                // AWS toggles between "R" and empty, treating null or whitespace as off. ISO turns
                // "M" into "MR", and any other value, "MR" included, becomes empty.
                var newWeld = aws ?
                    new Weld(weld, removable: string.IsNullOrWhiteSpace(weld.Removable) ? "R" : string.Empty) :
                    new Weld(weld, removable: weld.Removable == "M" ? "MR" : string.Empty);

                var weldingSymbol = weldHandle.Parent;
                var referenceLine = weldHandle.ReferenceLine;
                var index = weldingSymbol[referenceLine];

                if (weld == referenceLine.ArrowSide)
                {
                    weldingSymbol[index] = new ReferenceLine(referenceLine, arrowSide: newWeld);
                }
                else if (weld == referenceLine.OtherSide)
                {
                    weldingSymbol[index] = new ReferenceLine(referenceLine, arrowSide: null, otherSide: newWeld);
                }
                SelectNewWeldHandle(weldingSymbol, newWeld, window);
            }), command.CommandName);
        }

        static void RemovableBacking_Update(object sender, EventArgs e)
        {
            if (!TryGetCommandWindowAndWeldHandle(sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle))
                return;

            // Checked for either "R" or "MR", which covers the value each standard sets.
            command.Checked = weldHandle.Weld.Removable == "R" || weldHandle.Weld.Removable == "MR";
        }

        /// <summary>
        /// Sets the weld's contour from the command's Tag. Picking the current contour does
        /// nothing.
        /// </summary>
        static void ContourSymbol_Execute(object sender, UICommandEventArgs e)
        {
            if (!TryGetCommandWindowAndWeldHandle(sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle))
                return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
            {
                var newContourSymbol = (ContourSymbol)(command.Tag);

                if (weldHandle.Weld.Contour.Contour == newContourSymbol)
                    return;

                var weldingSymbol = weldHandle.Parent;
                var referenceLine = weldHandle.ReferenceLine;
                var index = weldingSymbol[referenceLine];

                Weld newWeldingSymbol;
                // Turning a contour on from AwsNoContour resets finishing to None. Switching
                // between contours keeps the finishing. Example: a flat contour with ground
                // finishing changed to convex stays ground.
                if (weldHandle.Weld.Contour.Contour == ContourSymbol.AwsNoContour)
                {
                    newWeldingSymbol = new Weld(weldHandle.Weld,
                        contour: new WeldContour(weldHandle.Weld.Contour, contour: newContourSymbol, method: FinishingSymbol.None));
                }
                else
                {
                    newWeldingSymbol = new Weld(weldHandle.Weld,
                        contour: new WeldContour(weldHandle.Weld.Contour, contour: newContourSymbol));
                }

                if (weldHandle.Weld == referenceLine.ArrowSide)
                {
                    weldingSymbol[index] = new ReferenceLine(referenceLine, arrowSide: newWeldingSymbol);
                }
                else if (weldHandle.Weld == referenceLine.OtherSide)
                {
                    weldingSymbol[index] = new ReferenceLine(referenceLine, arrowSide: null, otherSide: newWeldingSymbol);
                }
                SelectNewWeldHandle(weldingSymbol, newWeldingSymbol, window);
            }), command.CommandName);
        }

        static void ContourSymbol_Update(object sender, EventArgs e)
        {
            if (!TryGetCommandWindowAndWeldHandle(sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle))
                return;

            var contourSymbol = (ContourSymbol)(command.Tag);

            // Each gallery button is checked when its Tag equals the weld's current contour.
            command.Checked = weldHandle.Weld.Contour.Contour == contourSymbol;
        }

        static void ContourSymbolButton_Update(object sender, EventArgs e)
        {
            if (!TryGetCommandWindowAndWeldHandle(sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle))
                return;

            // The parent contour dropdown is checked whenever any contour other than AwsNoContour
            // is set.
            command.Checked = weldHandle.Weld.Contour.Contour != ContourSymbol.AwsNoContour;
        }

        /// <summary>
        /// Sets only the finishing method. The contour itself is copied unchanged into the new
        /// WeldContour.
        /// </summary>
        static void FinishingSymbol_Execute(object sender, UICommandEventArgs e)
        {
            if (!TryGetCommandWindowAndWeldHandle(sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle))
                return;

            ModifyWeldingSymbolCommand.Execute(new ModifyWeldingSymbolCommandTask(() =>
            {
                var newFinishingSymbol = (FinishingSymbol)(command.Tag);

                // Picking the current finishing method does nothing.
                if (weldHandle.Weld.Contour.Method == newFinishingSymbol)
                    return;

                var weldingSymbol = weldHandle.Parent;
                var referenceLine = weldHandle.ReferenceLine;
                var index = weldingSymbol[referenceLine];

                var newWeldingSymbol = new Weld(weldHandle.Weld,
                    contour: new WeldContour(weldHandle.Weld.Contour, method: newFinishingSymbol));

                if (weldHandle.Weld == referenceLine.ArrowSide)
                {
                    weldingSymbol[index] = new ReferenceLine(referenceLine, arrowSide: newWeldingSymbol);
                }
                else if (weldHandle.Weld == referenceLine.OtherSide)
                {
                    weldingSymbol[index] = new ReferenceLine(referenceLine, arrowSide: null, otherSide: newWeldingSymbol);
                }
                SelectNewWeldHandle(weldingSymbol, newWeldingSymbol, window);
            }), command.CommandName);
        }

        static void FinishingSymbol_Update(object sender, EventArgs e)
        {
            if (!TryGetCommandWindowAndWeldHandle(sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle))
                return;

            var finishingSymbol = (FinishingSymbol)(command.Tag);

            // Each finishing sub-button is checked when its Tag equals the weld's current method.
            command.Checked = weldHandle.Weld.Contour.Method == finishingSymbol;
        }

        static void FinishingSymbolButton_Update(object sender, EventArgs e)
        {
            if (!TryGetCommandWindowAndWeldHandle(sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle))
                return;

            // The parent finishing dropdown is checked when the method is anything but None.
            command.Checked = weldHandle.Weld.Contour.Method != FinishingSymbol.None;
        }

        /// <summary>
        /// Execute handler for the parent dropdowns ("WeldSymbol", contour and finishing), whose
        /// work is done by their sub-items.
        /// </summary>
        static void Dummy_Execute(object sender, UICommandEventArgs e)
        {
        }

        /// <summary>
        /// Update handler for the "WeldSymbol" dropdown. It leaves that command's Checked state
        /// untouched.
        /// </summary>
        static void Dummy_Update(object sender, EventArgs e)
        {
        }
        #endregion Event handling

        #region Private helpers
        /// <summary>
        /// Handlers ignore the toolbar instance and act on the active window's selection. That
        /// selection must hold exactly one IWeldHandle that is not deleted. On failure, window and
        /// weldHandle may be left null.
        /// </summary>
        static bool TryGetCommandWindowAndWeldHandle(object sender, out UICommand command, out IInteractionWindow window, out IWeldHandle weldHandle)
        {
            window = null;
            weldHandle = null;
            command = sender as UICommand;
            if (command is null)
                return false;
            window = InteractionWindow.ActiveWindow;
            // The is-object test checks the result of the as-cast for null, so a selected item of
            // another type fails.
            if (window is null || window.RootContext.Selection.Count != 1 || !((weldHandle = window.RootContext.Selection.First() as IWeldHandle) is object) || weldHandle.IsDeleted)
                return false;
            return true;
        }

        /// <summary>
        /// Runs after each edit. It flags the next toolbar to reuse the location, rebuilds the
        /// presentation, finds the handle for the new Weld and makes it the only selection.
        /// </summary>
        static void SelectNewWeldHandle(IWeldingSymbol weldingSymbol, IWeld newWeld, IInteractionWindow window)
        {
            // Set before the selection changes, so whichever toolbar loads next takes the stored
            // location.
            usePreviousLocation = true;
            // update the tree
            weldingSymbol.Update();

            // find the new weld handle
            weldingSymbol.WeldingSymbolPresentation.TryGetWeldHandle(newWeld, out IWeldHandle newWeldHandle);

            // select the new weld handle
            var newSelection = new List<IEvaluation>();
            newSelection.Add(newWeldHandle);
            // A new list is assigned instead of changing the existing selection in place.
            window.RootContext.Selection = newSelection;
        }
        #endregion Private helpers

        #region Dispose
        /// <summary>
        /// Disposes the designer component container, when it exists, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Component Designer generated code
        /// <summary>
        /// Creates a vertically stacked panel holding the AWS and ISO containers. The AWS one has
        /// weld, secondary fillet, no side significance, removable, contour and finishing buttons.
        /// The ISO one lacks secondary fillet and finishing. The Init methods hide one container
        /// and fill the other.
        /// </summary>
        private void InitializeComponent()
        {
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.awsItemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.awsWeldButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.awsSecondaryFilletButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.awsNoSideSignificanceButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.awsRemovableButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.awsContourButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.awsContoursGalleryContainer = new DevComponents.DotNetBar.GalleryContainer();
            this.awsFinishingButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.isoItemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.isoWeldButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.isoNoSideSignificanceButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.isoRemovableButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.isoContourButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.isoContoursGalleryContainer = new DevComponents.DotNetBar.GalleryContainer();
            this.SuspendLayout();
            // 
            // itemPanel1
            // 
            this.itemPanel1.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.itemPanel1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderBottomWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.itemPanel1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderLeftWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderRightWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderTopWidth = 1;
            this.itemPanel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel1.BackgroundStyle.PaddingBottom = 1;
            this.itemPanel1.BackgroundStyle.PaddingLeft = 1;
            this.itemPanel1.BackgroundStyle.PaddingRight = 1;
            this.itemPanel1.BackgroundStyle.PaddingTop = 1;
            this.itemPanel1.ContainerControlProcessDialogKey = true;
            this.itemPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.awsItemContainer,
            this.isoItemContainer});
            this.itemPanel1.ItemSpacing = 0;
            this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel1.Location = new System.Drawing.Point(0, 0);
            this.itemPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.Size = new System.Drawing.Size(437, 234);
            this.itemPanel1.TabIndex = 0;
            this.itemPanel1.Text = "itemPanel1";
            // 
            // awsItemContainer
            // 
            this.awsItemContainer.AllowMultiTouchDrag = false;
            this.awsItemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.awsItemContainer.ItemSpacing = 3;
            this.awsItemContainer.Name = "awsItemContainer";
            this.awsItemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.awsWeldButtonItem,
            this.awsSecondaryFilletButtonItem,
            this.awsNoSideSignificanceButtonItem,
            this.awsRemovableButtonItem,
            this.awsContourButtonItem,
            this.awsFinishingButtonItem});
            this.awsItemContainer.Text = "AWS Weld Symbols";
            // 
            // awsWeldButtonItem
            // 
            this.awsWeldButtonItem.AllowMultiTouchDrag = false;
            this.awsWeldButtonItem.Name = "awsWeldButtonItem";
            this.awsWeldButtonItem.Text = "Weld Symbol";
            // 
            // awsSecondaryFilletButtonItem
            // 
            this.awsSecondaryFilletButtonItem.AllowMultiTouchDrag = false;
            this.awsSecondaryFilletButtonItem.Name = "awsSecondaryFilletButtonItem";
            this.awsSecondaryFilletButtonItem.Text = "Secondary Fillet";
            // 
            // awsNoSideSignificanceButtonItem
            // 
            this.awsNoSideSignificanceButtonItem.AllowMultiTouchDrag = false;
            this.awsNoSideSignificanceButtonItem.Name = "awsNoSideSignificanceButtonItem";
            this.awsNoSideSignificanceButtonItem.Text = "No Side Significance";
            // 
            // awsRemovableButtonItem
            // 
            this.awsRemovableButtonItem.AllowMultiTouchDrag = false;
            this.awsRemovableButtonItem.Name = "awsRemovableButtonItem";
            this.awsRemovableButtonItem.Text = "Removable";
            // 
            // awsContourButtonItem
            // 
            this.awsContourButtonItem.AllowMultiTouchDrag = false;
            this.awsContourButtonItem.Name = "awsContourButtonItem";
            this.awsContourButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.awsContoursGalleryContainer});
            this.awsContourButtonItem.Text = "Contour";
            // 
            // awsContoursGalleryContainer
            // 
            this.awsContoursGalleryContainer.AllowMultiTouchDrag = false;
            this.awsContoursGalleryContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.awsContoursGalleryContainer.DefaultSize = new System.Drawing.Size(270, 70);
            this.awsContoursGalleryContainer.EnableGalleryPopup = false;
            this.awsContoursGalleryContainer.MinimumSize = new System.Drawing.Size(270, 70);
            this.awsContoursGalleryContainer.Name = "awsContoursGalleryContainer";
            this.awsContoursGalleryContainer.PopupUsesStandardScrollbars = false;
            this.awsContoursGalleryContainer.ScrollAnimation = false;
            this.awsContoursGalleryContainer.Text = "awsContoursGalleryContainer";
            // 
            // awsFinishingButtonItem
            // 
            this.awsFinishingButtonItem.AllowMultiTouchDrag = false;
            this.awsFinishingButtonItem.Name = "awsFinishingButtonItem";
            this.awsFinishingButtonItem.Text = "Finishing";
            // 
            // isoItemContainer
            // 
            this.isoItemContainer.AllowMultiTouchDrag = false;
            this.isoItemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.isoItemContainer.ItemSpacing = 0;
            this.isoItemContainer.Name = "isoItemContainer";
            this.isoItemContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.isoWeldButtonItem,
            this.isoNoSideSignificanceButtonItem,
            this.isoRemovableButtonItem,
            this.isoContourButtonItem});
            this.isoItemContainer.Text = "ISO Weld Symbols";
            // 
            // isoWeldButtonItem
            // 
            this.isoWeldButtonItem.AllowMultiTouchDrag = false;
            this.isoWeldButtonItem.Name = "isoWeldButtonItem";
            this.isoWeldButtonItem.Text = "Weld Symbol";
            // 
            // isoNoSideSignificanceButtonItem
            // 
            this.isoNoSideSignificanceButtonItem.AllowMultiTouchDrag = false;
            this.isoNoSideSignificanceButtonItem.Name = "isoNoSideSignificanceButtonItem";
            this.isoNoSideSignificanceButtonItem.Text = "No Side Significance";
            // 
            // isoRemovableButtonItem
            // 
            this.isoRemovableButtonItem.AllowMultiTouchDrag = false;
            this.isoRemovableButtonItem.Name = "isoRemovableButtonItem";
            this.isoRemovableButtonItem.Text = "Removable";
            // 
            // isoContourButtonItem
            // 
            this.isoContourButtonItem.AllowMultiTouchDrag = false;
            this.isoContourButtonItem.Name = "isoContourButtonItem";
            this.isoContourButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.isoContoursGalleryContainer});
            this.isoContourButtonItem.Text = "Contour";
            // 
            // isoContoursGalleryContainer
            // 
            this.isoContoursGalleryContainer.AllowMultiTouchDrag = false;
            this.isoContoursGalleryContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.isoContoursGalleryContainer.DefaultSize = new System.Drawing.Size(270, 70);
            this.isoContoursGalleryContainer.EnableGalleryPopup = false;
            this.isoContoursGalleryContainer.MinimumSize = new System.Drawing.Size(340, 70);
            this.isoContoursGalleryContainer.Name = "isoContoursGalleryContainer";
            this.isoContoursGalleryContainer.PopupUsesStandardScrollbars = false;
            this.isoContoursGalleryContainer.ScrollAnimation = false;
            this.isoContoursGalleryContainer.Text = "isoContoursGalleryContainer";
            // 
            // WeldSymbolMiniToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(437, 234);
            this.Controls.Add(this.itemPanel1);
            this.Name = "WeldSymbolMiniToolbar";
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        /// <summary>
        /// Plain record pairing a WeldSymbol with its palette image and display text. It is read
        /// when building palette buttons and when registering their commands.
        /// </summary>
        class WeldSymbolCommand
        {
            WeldSymbol symbol;
            Image image;
            string text;

            public WeldSymbolCommand(WeldSymbol symbol, Image image, string text)
            {
                this.symbol = symbol;
                this.image = image;
                this.text = text;
            }

            public WeldSymbol Symbol { get { return symbol; } set { symbol = value; } }
            public Image Image { get { return image; } set { image = value; } }
            public string Text { get { return text; } set { text = value; } }
        }

        /// <summary>
        /// Same record shape for a ContourSymbol. Its Symbol also becomes the Tag of the contour
        /// command built from it.
        /// </summary>
        class ContourSymbolCommand
        {
            ContourSymbol symbol;
            Image image;
            string text;

            public ContourSymbolCommand(ContourSymbol symbol, Image image, string text)
            {
                this.symbol = symbol;
                this.image = image;
                this.text = text;
            }

            public ContourSymbol Symbol { get { return symbol; } set { symbol = value; } }
            public Image Image { get { return image; } set { image = value; } }
            public string Text { get { return text; } set { text = value; } }
        }
    }
}
