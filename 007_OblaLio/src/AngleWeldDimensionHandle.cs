/*
 * Places and edits the angle dimension text of one weld on a welding symbol's reference line.
 * Origin puts the text beneath or above the weld symbol and keeps it clear of the root dimension
 * text when one is shown. The computed position is cached until Origin is set. Edits go through
 * TryMakeWeldWithModifiedDimension, which builds a new Weld carrying the edited angle. GetMoniker
 * and Equals tie the handle to its parent, reference line, weld and the Angle dimension type.
 */
namespace OblaLio
{
    #region Using directives

    using System;

    using OblaLio.Annotations;
    using OblaLio.Geometry;
    using OblaLio.Sketch;

    #endregion

    public class AngleWeldDimensionHandle : WeldDimensionHandle
    {
        #region Constructor

        public AngleWeldDimensionHandle(IWeldingSymbol parent, IReferenceLine referenceLine, IWeld weld) :
            base(parent, referenceLine, weld, WeldDimensionType.Angle, weld.Dimensions.Angle)
        {
        }

        #endregion

        #region Equals/GetHashCode

        /// <summary>
        /// Only another AngleWeldDimensionHandle can be equal, so handles for other dimension types
        /// of the same weld stay distinct even where the base comparison alone would match them.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is AngleWeldDimensionHandle))
                return false;
            return base.Equals(obj);
        }

        /// <summary>
        /// Delegating to the base keeps hashing consistent with Equals, since any two handles equal
        /// here are also equal under the base comparison.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region WeldDimensionHandle overrides

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker combines the parent's target moniker for this context with the reference
            // line, the weld, the Angle type and the current angle text.
            return new WeldDimensionHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), ReferenceLine, Weld, WeldDimensionType.Angle, Weld.Dimensions.Angle);
        }

        #endregion # WeldDimensionHandle overrides

        #region Settings

        /// <summary>
        /// Null until Origin is first read or set; after that the getter returns this cached value
        /// without recomputing the layout.
        /// </summary>
        private Point3D? origin = null;

        public override Point3D Origin
        {
            get
            {
                // Layout is worked out lazily on first read; the first weld handle, with text
                // below the line, is checked before the second, with text above.
                if (!origin.HasValue)
                {
                    IReferenceLineHandle referenceLineHandle;
                    Parent.WeldingSymbolPresentation.TryGetReferenceLineHandle(ReferenceLine, out referenceLineHandle);
                    IWeldHandle teeFirstHandle;
                    IWeldHandle teeSecondHandle;
                    GetWeldHandles(out teeFirstHandle, out teeSecondHandle);

                    double moveDegree = 0.0;
                    double rootDescent;
                    IWeldDimensionHandle weldDimensionHandle;
                    Parent.WeldingSymbolPresentation.TryGetWeldDimensionHandle(Weld, WeldDimensionType.Root, out weldDimensionHandle);

                    if (teeFirstHandle != null)
                    {
                        // When a root dimension is shown, the gap is measured from the root text's
                        // bottom edge. Example: line bottom 0, root text bottom -8 and gap 1 give
                        // rootDescent -8 and moveDegree 9.
                        if (weldDimensionHandle != null && !string.IsNullOrWhiteSpace(Weld.Dimensions.Root))
                        {
                            rootDescent = weldDimensionHandle.Text.LeftBottomPoint.Y - referenceLineHandle.Symbol.BoundingBox.Min.Y;
                            moveDegree = -rootDescent + StandardGap;
                        }

                        // The offset is never less than the weld symbol's height plus the gap, so
                        // the text also clears the symbol; with a symbol 5 high and a gap of 1,
                        // the earlier 9 stands.
                        if (moveDegree < teeFirstHandle.Symbol.BoundingBox.Size.Y + StandardGap)
                        {
                            moveDegree = teeFirstHandle.Symbol.BoundingBox.Size.Y + StandardGap;
                        }

                        // For a scarf groove the text is centred on a point one sixth of the
                        // symbol's width in from its left edge; otherwise it is centred on the
                        // symbol's centre.
                        if (teeFirstHandle.Weld.WeldSymbol == WeldSymbol.GrooveScarf)
                        {
                            // The y value is the line bottom minus the offset minus the text
                            // height, so the text's top sits one offset below the line; continuing
                            // the example with Height 3, y is -12.
                            origin = new Point3D(
                                teeFirstHandle.Symbol.BoundingBox.Min.X + teeFirstHandle.Symbol.BoundingBox.Size.X / 6 - Width / 2,
                                referenceLineHandle.Symbol.BoundingBox.Min.Y - moveDegree - Height,
                                0.0);
                        }
                        else
                        {
                            origin = new Point3D(
                                teeFirstHandle.Symbol.BoundingBox.Center.X - Width / 2,
                                referenceLineHandle.Symbol.BoundingBox.Min.Y - moveDegree - Height,
                                0.0);
                        }
                    }
                    else if (teeSecondHandle != null)
                    {
                        // This mirrors the branch below the line: the offset is measured from the
                        // line's top to the root text's top edge, and the text is placed upward
                        // from the line.
                        if (weldDimensionHandle != null && !string.IsNullOrWhiteSpace(Weld.Dimensions.Root))
                        {
                            rootDescent = weldDimensionHandle.Text.LeftTopPoint.Y - referenceLineHandle.Symbol.BoundingBox.Max.Y;
                            moveDegree = rootDescent + StandardGap;
                        }

                        if (moveDegree < teeSecondHandle.Symbol.BoundingBox.Size.Y + StandardGap)
                        {
                            moveDegree = teeSecondHandle.Symbol.BoundingBox.Size.Y + StandardGap;
                        }

                        if (teeSecondHandle.Weld.WeldSymbol == WeldSymbol.GrooveScarf)
                        {
                            // The scarf case uses a point one sixth in from the symbol's right
                            // edge; y is the line top plus the offset, with no height subtracted.
                            origin = new Point3D(
                                teeSecondHandle.Symbol.BoundingBox.Max.X - teeSecondHandle.Symbol.BoundingBox.Size.X / 6 - Width / 2,
                                referenceLineHandle.Symbol.BoundingBox.Max.Y + moveDegree,
                                0.0);
                        }
                        else
                        {
                            origin = new Point3D(
                                teeSecondHandle.Symbol.BoundingBox.Center.X - Width / 2,
                                referenceLineHandle.Symbol.BoundingBox.Max.Y + moveDegree,
                                0.0);
                        }

                    }
                    else
                    {
                        // When there is no weld handle on either side, the text falls back to the
                        // coordinate origin.
                        origin = Point3D.Origin;
                    }
                    // The text object is moved as well, so the drawn text matches the cached
                    // origin.
                    Text.Origin = origin.Value;
                }
                return origin.Value;
            }
            set
            {
                // An explicit position replaces any computed layout, and later reads return it
                // unchanged.
                Text.Origin = value;
                origin = value;
            }
        }

        public override string Tooltip
        {
            get { return GetToolTip(Properties.Resources.ToolTipAngleDimension); }
        }


        /// <summary>
        /// Returns false with newWeld null when the edit changes nothing; otherwise it builds a new
        /// Weld.
        /// </summary>
        protected override bool TryMakeWeldWithModifiedDimension(string dimension, out IWeld newWeld)
        {
            newWeld = null;
            // A value that is only a degree sign, with optional whitespace before it (such as "
            // °"), counts as no angle and becomes empty.
            if (dimension.Length > 0 && dimension[dimension.Length - 1] == '\u00b0' && string.IsNullOrWhiteSpace(dimension.Substring(0, dimension.Length - 1)))
            {
                dimension = string.Empty;
            }

            // The check is an ordinal string match against the stored angle, so "45°" and "45 °"
            // count as different edits.
            if (Weld.Dimensions.Angle.Equals(dimension))
            {
                return false;
            }
            // The new Weld is built from the current weld and its dimensions, with the edited text
            // as the only non-null WeldDimensions argument after the source.
            newWeld = new Weld(Weld, null, null, null, new WeldDimensions(Weld.Dimensions, null, null, null, dimension, null, null, null, null, null), null);
            return true;
        }

        #endregion #Settings
    }
}
