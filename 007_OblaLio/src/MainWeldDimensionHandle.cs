/*
 * Places and edits the main (size) dimension text of one weld on a welding symbol's reference
 * line. Origin usually puts the text to the left of the weld symbol. For a groove whose joint
 * geometry is not specified, the text is instead centred across the reference line's width. The
 * text goes below the line for the first weld handle and above it for the second, and the result
 * is cached. Tooltip chooses a resource text from the weld symbol using separate AWS and ISO
 * tables. TryMakeWeldWithModifiedDimension treats one particular bare character on plug welds as
 * empty and returns a new Weld with the edited main dimension.
 */
namespace OblaLio
{
    #region Using directives

    using System;

    using OblaLio.Annotations;
    using OblaLio.Geometry;
    using OblaLio.Sketch;

    #endregion

    public class MainWeldDimensionHandle : WeldDimensionHandle
    {
        #region Constructor

        public MainWeldDimensionHandle(IWeldingSymbol parent, IReferenceLine referenceLine, IWeld weld) :
            base(parent, referenceLine, weld, WeldDimensionType.Main, weld.Dimensions.Main)
        {
        }

        #endregion

        #region Equals/GetHashCode

        /// <summary>
        /// Only another MainWeldDimensionHandle can be equal; the base comparison then decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is MainWeldDimensionHandle))
                return false;
            return base.Equals(obj);
        }

        /// <summary>
        /// Uses the base hash, which stays consistent with Equals since handles equal here are also
        /// equal under the base comparison.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region WeldDimensionHandle overrides

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker is built from the parent's target moniker for this context plus the
            // reference line, the weld, the Main type and the current main text.
            return new WeldDimensionHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), ReferenceLine, Weld, WeldDimensionType.Main, Weld.Dimensions.Main);
        }

        #endregion # WeldDimensionHandle overrides


        #region Settings

        /// <summary>
        /// Cache for Origin; null means the position has not yet been computed or set.
        /// </summary>
        private Point3D? origin = null;

        public override Point3D Origin
        {
            get
            {
                if (!origin.HasValue)
                {
                    IReferenceLineHandle referenceLineHandle;
                    Parent.WeldingSymbolPresentation.TryGetReferenceLineHandle(ReferenceLine, out referenceLineHandle);
                    IWeldHandle teeFirstHandle;
                    IWeldHandle teeSecondHandle;
                    GetWeldHandles(out teeFirstHandle, out teeSecondHandle);

                    // Half the spacer height if the line has a spacer, otherwise zero; it is
                    // applied toward the line on both sides.
                    double spacerHeight = ReferenceLine.Spacer ? SymbolDesign.SpacerHeight(Parent) / 2 : 0.0;

                    if (teeFirstHandle != null)
                    {
                        double dataBoxX;
                        if (teeFirstHandle.Weld.WeldSymbol == WeldSymbol.GrooveWeldSizeJointGeometryNotSpecified)
                        {
                            dataBoxX = referenceLineHandle.Symbol.BoundingBox.Size.X / 2 - Width / 2;
                        }
                        else
                        {
                            // Otherwise the text ends one gap left of the symbol; a symbol left
                            // edge of 10, Width 6 and gap 1 give x = 3.
                            dataBoxX = teeFirstHandle.Symbol.BoundingBox.Min.X - Width - StandardGap;
                        }

                        // Vertically, the text's top sits one gap under the line bottom, raised by
                        // half the spacer.
                        origin = new Point3D(
                            dataBoxX,
                            referenceLineHandle.Symbol.BoundingBox.Min.Y + spacerHeight - Height - StandardGap,
                            0.0);
                    }
                    else if (teeSecondHandle != null)
                    {
                        double dataBoxX;
                        // Same horizontal choice as for the first handle, taken from the second
                        // handle's weld symbol.
                        if (teeSecondHandle.Weld.WeldSymbol == WeldSymbol.GrooveWeldSizeJointGeometryNotSpecified)
                        {
                            dataBoxX = referenceLineHandle.Symbol.BoundingBox.Size.X / 2 - Width / 2;
                        }
                        else
                        {
                            dataBoxX = teeSecondHandle.Symbol.BoundingBox.Min.X - Width - StandardGap;
                        }

                        // Above the line, y is one gap over the line top, lowered by half the
                        // spacer and by the descent of the text's first line, which must exist.
                        origin = new Point3D(
                            dataBoxX,
                            referenceLineHandle.Symbol.BoundingBox.Max.Y - spacerHeight + StandardGap - Text.Paragraphs[0].Lines[0].Descent,
                            0.0);
                    }
                    else
                    {
                        // With neither weld handle present, the text stays at the coordinate
                        // origin.
                        origin = Point3D.Origin;
                    }
                    // Moves the text so what is drawn matches the cached position.
                    Text.Origin = origin.Value;
                }
                return origin.Value;
            }

            set
            {
                // An explicit position is kept for all later reads instead of the computed one.
                Text.Origin = value;
                origin = value;
            }
        }

        public override string Tooltip
        {
            get
            {
                // AWS symbols use the AWS table; any symbol failing IsAWS is treated as ISO.
                if (Weld.WeldSymbol.IsAWS())
                {
                    // Groove forms, including grooves with a secondary fillet, share one text and
                    // are tested before the switch, so they never reach its cases.
                    if (Weld.WeldSymbol.IsAWSGroove() || Weld.WeldSymbol.IsGrooveWithSecondaryFillet())
                    {
                        return GetToolTip(Properties.Resources.ToolTipMainDimensionAWSGroove);
                    }
                    else
                    {
                        // The unspecified-geometry groove has its own case, which is reached only
                        // when it fails both groove tests above.
                        switch (Weld.WeldSymbol)
                        {
                            case WeldSymbol.GrooveWeldSizeJointGeometryNotSpecified:
                                return GetToolTip(Properties.Resources.ToolTipMainDimensionAWSGeometryNotSpecified);
                            case WeldSymbol.Fillet:
                                return GetToolTip(Properties.Resources.ToolTipMainDimensionAWSFillet);
                            case WeldSymbol.Plug:
                                return GetToolTip(Properties.Resources.ToolTipMainDimensionAWSPlug);
                            case WeldSymbol.Slot:
                                return GetToolTip(Properties.Resources.ToolTipMainDimensionAWSSlot);
                            case WeldSymbol.Stud:
                                return GetToolTip(Properties.Resources.ToolTipMainDimensionAWSStud);
                            case WeldSymbol.SpotOrProjection:
                                return GetToolTip(Properties.Resources.ToolTipMainDimensionAWSSpot);
                            case WeldSymbol.Seam:
                                return GetToolTip(Properties.Resources.ToolTipMainDimensionAWSSeam);
                            case WeldSymbol.Surfacing:
                                return GetToolTip(Properties.Resources.ToolTipMainDimensionAWSSurfacing);
                            case WeldSymbol.Edge:
                                return GetToolTip(Properties.Resources.ToolTipMainDimensionAWSEdge);
                            default:
                                return GetToolTip(Properties.Resources.ToolTipMainDimensionAWSDefault);
                        }
                    }
                }
                else // ISO
                {
                    switch (Weld.WeldSymbol)
                    {
                        // All these ISO butt weld forms share one text, while the square butt weld
                        // has its own.
                        case WeldSymbol.ButtWeld:
                        case WeldSymbol.SingleVButtWeld:
                        case WeldSymbol.SingleBevelButtWeld:
                        case WeldSymbol.SingleVButtWeldWithBroadRootFace:
                        case WeldSymbol.SingleBevelButtWeldWithBroadRootFace:
                        case WeldSymbol.SingleUButtWeld:
                        case WeldSymbol.SingleJButtWeld:
                        case WeldSymbol.SteepFlankedSingleVButtWeld:
                        case WeldSymbol.SteepFlankedSingleBevelButtWeld:
                            return GetToolTip(Properties.Resources.ToolTipMainDimensionISOButt);
                        case WeldSymbol.SquareButtWeld:
                            return GetToolTip(Properties.Resources.ToolTipMainDimensionISOSquareButt);
                        case WeldSymbol.FilletWeld:
                            return GetToolTip(Properties.Resources.ToolTipMainDimensionISOFillet);
                        case WeldSymbol.PlugWeld:
                            return GetToolTip(Properties.Resources.ToolTipMainDimensionISOPlug);
                        case WeldSymbol.SeamWeld:
                            return GetToolTip(Properties.Resources.ToolTipMainDimensionISOSeam);
                        case WeldSymbol.SpotWeld:
                            return GetToolTip(Properties.Resources.ToolTipMainDimensionISOSpot);
                        // Any ISO symbol not listed falls back to the default text.
                        default:
                            return GetToolTip(Properties.Resources.ToolTipMainDimensionISODefault);
                    }
                }
            }
        }

        protected override bool TryMakeWeldWithModifiedDimension(string dimension, out IWeld newWeld)
        {
            // newWeld stays null whenever false is returned.
            newWeld = null;

            // For plug welds only, an entry made of the character '\xF077' followed by nothing but
            // whitespace counts as no dimension and becomes empty.
            if (Weld.WeldSymbol == WeldSymbol.Plug && dimension.Length > 0 && dimension[0] == '\xF077' && string.IsNullOrWhiteSpace(dimension.Substring(1)))
            {
                dimension = string.Empty;
            }

            // An unchanged value, compared ordinally against the stored main dimension, produces
            // no new weld.
            if (Weld.Dimensions.Main.Equals(dimension))
            {
                return false;
            }
            // The edited text is the first WeldDimensions argument after the source dimensions and
            // the only non-null one; the Weld is built from the current weld.
            newWeld = new Weld(Weld, null, null, null, new WeldDimensions(Weld.Dimensions, dimension, null, null, null, null, null, null, null, null), null);
            return true;
        }

        #endregion #Settings
    }
}
