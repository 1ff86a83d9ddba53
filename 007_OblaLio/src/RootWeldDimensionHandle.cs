/*
 * Places and edits the root dimension text of one weld on a welding symbol's reference line.
 * Origin first centres the text under or over the weld symbol, a full symbol height plus a gap
 * away from the line. For symbols other than scarf grooves, PlaceTight then tries to tuck the text
 * closer. It casts two short lines through the symbol along the text's edges and finds where they
 * meet the symbol's curves. The result is cached until Origin is set, and
 * TryMakeWeldWithModifiedDimension returns a new Weld carrying the edited root text.
 */
namespace OblaLio
{
    #region Using directives

    using System;

    using OblaLio.Annotations;
    using OblaLio.Geometry;
    using OblaLio.Sketch;

    #endregion

    public class RootWeldDimensionHandle : WeldDimensionHandle
    {
        #region Constructor

        public RootWeldDimensionHandle(IWeldingSymbol parent, IReferenceLine referenceLine, IWeld weld) :
            base(parent, referenceLine, weld, WeldDimensionType.Root, weld.Dimensions.Root)
        {
        }

        #endregion

        #region Equals/GetHashCode

        /// <summary>
        /// Equal only to another RootWeldDimensionHandle that the base also considers equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is RootWeldDimensionHandle))
                return false;
            return base.Equals(obj);
        }

        /// <summary>
        /// Uses the base hash, which stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region WeldDimensionHandle overrides

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker is made of the parent's target moniker, the reference line, the weld,
            // the Root type and the current root text.
            return new WeldDimensionHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), ReferenceLine, Weld, WeldDimensionType.Root, Weld.Dimensions.Root);
        }

        #endregion # WeldDimensionHandle overrides

        #region Settings

        /// <summary>
        /// Cached text position, null until Origin is first computed or set.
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

                    // These stay zero when neither weld handle exists, so the text then lands at
                    // the coordinate origin.
                    double x = 0.0;
                    double moveDown = 0.0;
                    double y = 0.0;
                    if (teeFirstHandle != null)
                    {
                        // Scarf grooves centre the text on a point one sixth in from the symbol's
                        // left edge; other symbols centre it on the symbol's centre.
                        x = teeFirstHandle.Weld.WeldSymbol == WeldSymbol.GrooveScarf ? teeFirstHandle.Symbol.BoundingBox.Min.X + teeFirstHandle.Symbol.BoundingBox.Size.X / 6 - Width / 2 : (teeFirstHandle.Symbol.BoundingBox.Center.X - Width / 2);
                        moveDown = teeFirstHandle.Symbol.BoundingBox.Size.Y + StandardGap;
                        // Starting point below the line: the text's top is one symbol height plus
                        // a gap under the line bottom.
                        y = referenceLineHandle.Symbol.BoundingBox.Min.Y - moveDown - Height;
                        
                        // Scarf grooves keep the starting point. For other symbols the higher of
                        // the start and the tight fit wins, so the text can only move up toward
                        // the symbol.
                        if (teeFirstHandle.Weld.WeldSymbol != WeldSymbol.GrooveScarf)
                        {
                            var yFirst = PlaceTight(teeFirstHandle.Symbol, true, Text, x);
                            if (y < yFirst)
                            {
                                y = yFirst;
                            }
                        }
                    }
                    else if (teeSecondHandle != null)
                    {
                        // Mirrored for the second handle, using a point one sixth in from the
                        // right edge for scarf grooves.
                        x = teeSecondHandle.Weld.WeldSymbol == WeldSymbol.GrooveScarf ? teeSecondHandle.Symbol.BoundingBox.Max.X - teeSecondHandle.Symbol.BoundingBox.Size.X / 6 - Width / 2 : (teeSecondHandle.Symbol.BoundingBox.Center.X - Width / 2);
                        moveDown = teeSecondHandle.Symbol.BoundingBox.Size.Y + StandardGap;
                        y = referenceLineHandle.Symbol.BoundingBox.Max.Y + moveDown;

                        // Above the line the lower of the two values wins, so the text can only
                        // move down toward the symbol.
                        if (teeSecondHandle.Weld.WeldSymbol != WeldSymbol.GrooveScarf)
                        {
                            var ySecond = PlaceTight(teeSecondHandle.Symbol, false, Text, x);
                            if (y > ySecond)
                            {
                                y = ySecond;
                            }
                        }
                    }
                    origin = new Point3D(x, y, 0.0);
                    Text.Origin = origin.Value;
                }
                return origin.Value;
            }

            set
            {
                Text.Origin = value;
                origin = value;
            }
        }

        public override string Tooltip
        {
            get { return GetToolTip(Properties.Resources.ToolTipRootDimension); }
        }


        /// <summary>
        /// Returns a y value for text placed at x, tucked against a symbol below the line when
        /// bottom is true and above it otherwise.
        /// </summary>
        private double PlaceTight(ISymbolDesign symbol, bool bottom, IText text, double x)
        {
            double? result = null;
            // The probe lines run twice the symbol's height from its edge nearest the line, so
            // they reach past its far edge.
            var cutLength = 2 * symbol.BoundingBox.Size.Y;
            var y = bottom ? symbol.BoundingBox.Max.Y : symbol.BoundingBox.Min.Y;
            var baselineDescent = text.Paragraphs[0].Lines[0].Descent;
            // Probing applies only when the text is narrower than the symbol; wider text is placed
            // just outside the symbol's box in the branches below.
            if (text.Width < symbol.BoundingBox.Size.X)
            {
                // Two probes run along the text's left and right edges, at x and at x +
                // text.Width, pointing away from the line.
                var segments = new ITrimmedCurve[]
                {
                    new LineSegment(
                        new Point3D(x, y, 0),
                        new Point3D(x, bottom ? y - cutLength : y + cutLength, 0)),
                    new LineSegment(
                        new Point3D(x + text.Width, y, 0),
                        new Point3D(x + text.Width, bottom ? y - cutLength : y + cutLength, 0))
                };
                
                // Each symbol element is intersected with both probes; every element must
                // implement IHasCurve for the cast to succeed.
                foreach (var element in symbol)
                {
                    foreach (var segment in segments)
                    {
                        foreach (var intersection in TrimHelper.IntersectCurves((IHasCurve)element, (IHasCurve)segment))
                        {
                            // Keeps the lowest hit when bottom is true and the highest otherwise,
                            // that is, the hit farthest from the line along the probes.
                            if (!result.HasValue)
                            {
                                result = intersection.First.Point.Y;
                            }
                            else
                            {
                                if (bottom)
                                {
                                    if (result.Value > intersection.First.Point.Y)
                                    {
                                        result = intersection.First.Point.Y;
                                        continue;
                                    }
                                }

                                if (!bottom)
                                {
                                    if (result.Value < intersection.First.Point.Y)
                                    {
                                        result = intersection.First.Point.Y;
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                }
                if (bottom)
                {
                    if (result.HasValue)
                    {
                        // The text is placed below the lowest hit by its height plus the first
                        // line's descent; a hit at -6 with Height 3 and descent 1 gives -10.
                        result = result - (text.Height + baselineDescent);
                    }
                    else
                    {
                        // With no hit, the text is centred half the symbol's height below the
                        // symbol's top edge. It is then raised if needed so that its top stays one
                        // descent below that edge.
                        result = y - symbol.BoundingBox.Size.Y / 2 - text.Height / 2;
                        if (result.Value + text.Height > y - baselineDescent)
                        {
                            result = y - text.Height - baselineDescent;
                        }
                    }
                }
                else if (!result.HasValue)
                {
                    // Above the line with no hit, the text is centred half the symbol's height
                    // above the symbol's bottom edge; a hit is returned as its own y with no
                    // offset.
                    result = y + symbol.BoundingBox.Size.Y / 2 - text.Height / 2;
                }
            }
            else if (bottom)
            {
                // Wide text sits fully below the symbol's box, clearing it by the descent.
                result = symbol.BoundingBox.Min.Y - baselineDescent - text.Height;
            }
            else
            {
                // Wide text above the line starts one descent over the symbol's box.
                result = symbol.BoundingBox.Max.Y + baselineDescent;
            }
            return (double)result;
        }

        protected override bool TryMakeWeldWithModifiedDimension(string dimension, out IWeld newWeld)
        {
            newWeld = null;
            // Unchanged text, compared ordinally, yields false and no new weld.
            if (Weld.Dimensions.Root.Equals(dimension))
            {
                return false;
            }
            // The edited text is the third WeldDimensions argument after the source dimensions and
            // the only non-null one.
            newWeld = new Weld(Weld, null, null, null, new WeldDimensions(Weld.Dimensions, null, null, dimension, null, null, null, null, null, null), null);
            return true;
        }

        #endregion #Settings
    }
}
