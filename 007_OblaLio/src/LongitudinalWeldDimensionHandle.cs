/*
 * Places and edits the longitudinal (length) dimension text of one weld on a welding symbol's
 * reference line. Origin puts the text just right of the weld symbol: below the line for the first
 * weld handle and above it for the second. When the reference line has a spacer, the text is
 * shifted toward the line by half the spacer height. The result is cached. Tooltip picks a
 * resource text by weld symbol family, and TryMakeWeldWithModifiedDimension returns a new Weld
 * with the edited length.
 */
namespace OblaLio
{
    #region Using directives

    using System;

    using OblaLio.Annotations;
    using OblaLio.Geometry;
    using OblaLio.Sketch;

    #endregion

    public class LongitudinalWeldDimensionHandle : WeldDimensionHandle
    {
        #region Constructor

        public LongitudinalWeldDimensionHandle(IWeldingSymbol parent, IReferenceLine referenceLine, IWeld weld) :
            base(parent, referenceLine, weld, WeldDimensionType.Longitudinal, weld.Dimensions.Longitudinal)
        {
        }

        #endregion

        #region Equals/GetHashCode

        /// <summary>
        /// Restricting equality to the same concrete type keeps a length handle distinct from other
        /// dimension handles of the same weld; the base then decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is LongitudinalWeldDimensionHandle))
                return false;
            return base.Equals(obj);
        }

        /// <summary>
        /// The base hash stays consistent with Equals, because any handles equal here are also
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
            // The moniker identifies this handle by the parent's target moniker for the context,
            // the reference line, the weld, the Longitudinal type and its current text.
            return new WeldDimensionHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), ReferenceLine, Weld, WeldDimensionType.Longitudinal, Weld.Dimensions.Longitudinal);
        }

        #endregion # WeldDimensionHandle overrides

        #region Settings

        /// <summary>
        /// Cached position, null until Origin is first read or set.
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

                    double dataBoxX;
                    double dataBoxY;

                    double standardGap = StandardGap;
                    
                    // Half the spacer height when the line carries a spacer, otherwise zero; on
                    // either side it pulls the text back toward the line.
                    var spacerHeight = ReferenceLine.Spacer ? SymbolDesign.SpacerHeight(Parent) / 2 : 0.0;

                    if (teeFirstHandle != null)
                    {
                        // In both branches x is the symbol's right edge plus the gap, so the
                        // length reads to the right of the weld symbol.
                        dataBoxX = teeFirstHandle.Symbol.BoundingBox.Max.X + standardGap;
                        // Below the line, the text's top sits one gap under the line bottom,
                        // raised by half the spacer. Example: line bottom 0, SpacerHeight 4,
                        // Height 3 and gap 1 give 0 + 2 - 3 - 1 = -2.
                        dataBoxY = referenceLineHandle.Symbol.BoundingBox.Min.Y + spacerHeight - Height - standardGap;

                        origin = new Point3D(dataBoxX, dataBoxY, 0.0);
                    }
                    else if (teeSecondHandle != null)
                    {
                        dataBoxX = teeSecondHandle.Symbol.BoundingBox.Max.X + standardGap;
                        // Above the line, y is one gap over the line top, lowered by half the
                        // spacer and then by the descent of the text's first line, which must
                        // exist.
                        dataBoxY = referenceLineHandle.Symbol.BoundingBox.Max.Y - spacerHeight + standardGap - Text.Paragraphs[0].Lines[0].Descent;

                        origin = new Point3D(dataBoxX, dataBoxY, 0.0);
                    }
                    else
                    {
                        // When there is no weld handle on either side, the text stays at the
                        // coordinate origin.
                        origin = Point3D.Origin;
                    }
                    // Moves the text so the drawn text matches the cached position.
                    Text.Origin = origin.Value;
                }
                return origin.Value;
            }

            set
            {
                // An explicit position replaces the computed one for all later reads.
                Text.Origin = value;
                origin = value;
            }
        }

        public override string Tooltip
        {
            get
            {
                // AWS symbols are tested for groove forms first, then matched by symbol; any
                // symbol failing IsAWS is treated as ISO.
                if (Weld.WeldSymbol.IsAWS())
                {
                    // Groove forms, including grooves with a secondary fillet, share one text and
                    // are checked before the switch, so they never reach its cases.
                    if (Weld.WeldSymbol.IsAWSGroove() || Weld.WeldSymbol.IsGrooveWithSecondaryFillet())
                    {
                        return GetToolTip(Properties.Resources.ToolTipLengthDimensionAWSGroove);
                    }
                    else
                    {
                        switch (Weld.WeldSymbol)
                        {
                            case WeldSymbol.Fillet:
                                return GetToolTip(Properties.Resources.ToolTipLengthDimensionAWSFillet);
                            case WeldSymbol.Plug:
                                return GetToolTip(Properties.Resources.ToolTipLengthDimensionAWSPlug);
                            case WeldSymbol.Slot:
                                return GetToolTip(Properties.Resources.ToolTipLengthDimensionAWSSlot);
                            case WeldSymbol.Stud:
                                return GetToolTip(Properties.Resources.ToolTipLengthDimensionAWSStud);
                            case WeldSymbol.SpotOrProjection:
                                return GetToolTip(Properties.Resources.ToolTipLengthDimensionAWSSpot);
                            case WeldSymbol.Seam:
                                return GetToolTip(Properties.Resources.ToolTipLengthDimensionAWSSeam);
                            default:
                                return GetToolTip(Properties.Resources.ToolTipLengthDimensionAWSDefault);
                        }
                    }
                }
                else // ISO
                {
                    // Plug and seam welds share one ISO text; ISO symbols not listed use the
                    // default text.
                    switch (Weld.WeldSymbol)
                    {
                        case WeldSymbol.FilletWeld:
                            return GetToolTip(Properties.Resources.ToolTipLengthDimensionISOFillet);
                        case WeldSymbol.PlugWeld:
                        case WeldSymbol.SeamWeld:
                            return GetToolTip(Properties.Resources.ToolTipLengthDimensionISOPlugSeam);
                        case WeldSymbol.SpotWeld:
                            return GetToolTip(Properties.Resources.ToolTipLengthDimensionISOSpot);
                        default:
                            return GetToolTip(Properties.Resources.ToolTipLengthDimensionISODefault);
                    }
                }
            }
        }

        protected override bool TryMakeWeldWithModifiedDimension(string dimension, out IWeld newWeld)
        {
            newWeld = null;
            // An unchanged value yields false and no new weld; unlike the angle handle, the input
            // is compared as typed, with no cleanup.
            if (Weld.Dimensions.Longitudinal.Equals(dimension))
            {
                return false;
            }
            // The edited text is the second WeldDimensions argument after the source dimensions
            // and the only non-null one.
            newWeld = new Weld(Weld, null, null, null, new WeldDimensions(Weld.Dimensions, null, dimension, null, null, null, null, null, null, null), null);
            return true;
        }

        #endregion #Settings
    }
}
