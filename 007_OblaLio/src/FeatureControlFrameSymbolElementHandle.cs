/*
 * Provides handles for the individual elements of a feature control frame symbol, and the monikers
 * that find those handles again. A handle wraps its parent symbol. It equals another handle of a
 * compatible type on the same parent, and it adds the parent's update state to its own. The
 * generic moniker base keeps only the parent symbol's moniker and defers resolvability and
 * inter-document queries to it. Each concrete moniker builds a fresh handle from the resolved
 * symbol. The geometric characteristic handle lays out the characteristic glyph and supplies
 * tooltips from resource strings; the tolerance value moniker builds ToleranceValueHandle objects
 * from the frame's tolerance value.
 */
using System;
using System.Collections.Generic;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
    [Serializable]
    public abstract class FeatureControlFrameSymbolElementHandleMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// The only state shared with subclasses; identity, resolvability and inter-document
        /// answers all come from it.
        /// </summary>
        IMoniker<IFeatureControlFrameSymbol> featureControlFrameSymbolMoniker;
        public FeatureControlFrameSymbolElementHandleMoniker(IMoniker<IFeatureControlFrameSymbol> featureControlFrameSymbolMoniker)
        {
            this.featureControlFrameSymbolMoniker = featureControlFrameSymbolMoniker;
        }

        protected FeatureControlFrameSymbolElementHandleMoniker() { }

        protected IMoniker<IFeatureControlFrameSymbol> FeatureControlFrameSymbolMoniker { get { return this.featureControlFrameSymbolMoniker; } }


        public override bool Equals(object obj)
        {
            // The cast is to this exact generic type, so monikers for different TEvaluation never
            // compare equal; subclasses add their own checks on top of this one.
            FeatureControlFrameSymbolElementHandleMoniker<TEvaluation> m = obj as FeatureControlFrameSymbolElementHandleMoniker<TEvaluation>;
            if (m == null)
                return false;
            return featureControlFrameSymbolMoniker.Equals(m.featureControlFrameSymbolMoniker);
        }

        public override int GetHashCode()
        {
            return featureControlFrameSymbolMoniker.GetHashCode();
        }

        /// <summary>
        /// Sealed, so every subclass matches the same way: any element handle whose parent's
        /// moniker equals the stored one is accepted, whatever kind of element it is.
        /// </summary>
        public sealed override bool ResolvesTo(IEvaluation eval)
        {
            IFeatureControlFrameSymbolElementHandle featureControlFrameSymbolElementHandle = eval as IFeatureControlFrameSymbolElementHandle;
            if (featureControlFrameSymbolElementHandle == null)
                return false;
            return object.Equals(featureControlFrameSymbolElementHandle.Parent.Moniker, featureControlFrameSymbolMoniker);
        }

        public sealed override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return ((IMoniker)featureControlFrameSymbolMoniker).IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                return featureControlFrameSymbolMoniker != null && ((IMoniker)featureControlFrameSymbolMoniker).HasInterDocRelationship;
            }
        }
        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return ((IMoniker)featureControlFrameSymbolMoniker).InterDocRelationship; }
        }
    }


    /// <summary>
    /// Base for element handles whose placement and size come from Origin, Width and Height in
    /// subclasses; beyond those, it keeps no state apart from its parent.
    /// </summary>
    public abstract class FeatureControlFrameSymbolElementHandle : ImplicitEvaluation<IFeatureControlFrameSymbolElementHandle>, IFeatureControlFrameSymbolElementHandle
    {
        public abstract Point3D Origin { get; }
        public abstract double Width { get; }
        public abstract double Height { get; }

        public abstract bool TryFindValidFeatureControlFrameSymbolElementHandle<T>(out T validFeatureControlFrameSymbolElementHandle) where T : class, IFeatureControlFrameSymbolElementHandle;

        public FeatureControlFrameSymbolElementHandle(IFeatureControlFrameSymbol parent) : base(parent)
        { }

        /// <summary>
        /// Hides the base Parent with the symbol type; the parent is fixed, so assigning it throws.
        /// </summary>
        public new IFeatureControlFrameSymbol Parent
        {
            get
            {
                return (IFeatureControlFrameSymbol)base.Parent;
            }
            set
            {
                throw ErrorNotSupported;
            }
        }

        /// <summary>
        /// Element handles never create occurrences for an instance.
        /// </summary>
        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }


        /// <summary>
        /// The default tooltip and title are null; only subclasses that override them supply text.
        /// </summary>
        public virtual String Tooltip
        {
            get
            {
                return null;
            }
        }

        public virtual String TooltipTitle
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Equal when obj's runtime type is this handle's type or one of its base types, and both
        /// wrap the same parent object, compared by reference through the interface type.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is FeatureControlFrameSymbolElementHandle))
                return false;
            if (!obj.GetType().IsAssignableFrom(this.GetType()))
                return false;
            return ((FeatureControlFrameSymbolElementHandle)obj).Parent == this.Parent;
        }

        public override int GetHashCode()
        {
            return this.Parent.GetHashCode();
        }

        /// <summary>
        /// Hides the base method. It records the handle's own state, then adds the parent's update
        /// state while the parent exists and is not deleted, so the recorded state also covers the
        /// parent.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            if (this.Parent != null && !this.Parent.IsDeleted)
            {
                state.AddState(this.Parent.UpdateState);
            }
        }

        /// <summary>
        /// Follows the parent's deleted flag.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return Parent.IsDeleted;
            }
        }

        /// <summary>
        /// The base answer is always true. GeometricCharacteristicSymbolHandle declares its own
        /// IsValid, which code typed as this base class does not reach.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Turns each two-character backslash-n sequence into a newline, e.g. "A\\nB" becomes two
        /// lines. Null, empty or whitespace-only input is returned as it is.
        /// </summary>
        public static String GetToolTip(String str)
        {
            if (String.IsNullOrWhiteSpace(str))
                return str;
            return str.Replace("\\n", "\n");
        }
    }

    [Serializable]
    public class GeometricCharacteristicSymbolHandleMoniker<TEvaluation> : FeatureControlFrameSymbolElementHandleMoniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Nullable because the handle may have no feature control frame when its moniker is made.
        /// It takes part only in equality, hashing and type conversion.
        /// </summary>
        private GeometricCharacteristicSymbol? geometricCharacteristicSymbol;

        protected GeometricCharacteristicSymbolHandleMoniker() { }
        public GeometricCharacteristicSymbolHandleMoniker(IMoniker<IFeatureControlFrameSymbol> featureControlFrameSymbolMoniker, GeometricCharacteristicSymbol? geometricCharacteristicSymbol)
            : base(featureControlFrameSymbolMoniker)
        {
            this.geometricCharacteristicSymbol = geometricCharacteristicSymbol;
        }


        public override bool Equals(object obj)
        {
            GeometricCharacteristicSymbolHandleMoniker<TEvaluation> m = obj as GeometricCharacteristicSymbolHandleMoniker<TEvaluation>;
            if (m == null)
                return false;
            // Equal when the base test passes and the characteristics match. Two nulls count as a
            // match, and a null against a value counts as a mismatch.
            return base.Equals(obj) && (geometricCharacteristicSymbol == m.geometricCharacteristicSymbol ||
                geometricCharacteristicSymbol.HasValue && m.geometricCharacteristicSymbol.HasValue && geometricCharacteristicSymbol.Value == m.geometricCharacteristicSymbol.Value);
        }

        public override int GetHashCode()
        {
            // A Nullable with no value hashes to 0, so a null characteristic leaves the base hash
            // unchanged.
            return base.GetHashCode() ^ geometricCharacteristicSymbol.GetHashCode();
        }

        /// <summary>
        /// Builds a new handle from the resolved symbol without consulting the stored
        /// characteristic, so the handle shows whatever characteristic the frame has at that
        /// moment.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            IFeatureControlFrameSymbol featureControlFrameSymbol = this.FeatureControlFrameSymbolMoniker.Resolve(context);
            if (featureControlFrameSymbol == null)
                return null;
            return new GeometricCharacteristicSymbolHandle(featureControlFrameSymbol);
        }

        /// <summary>
        /// Builds one new handle per surviving symbol, with no null filtering.
        /// </summary>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return FeatureControlFrameSymbolMoniker.ResolveSurvivors(context).ConvertAll<IFeatureControlFrameSymbol, IEvaluation>(delegate (IFeatureControlFrameSymbol featureControlFrameSymbol)
            {
                return new GeometricCharacteristicSymbolHandle(featureControlFrameSymbol);
            });
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new GeometricCharacteristicSymbolHandleMoniker<TOtherEvaluation>(this.FeatureControlFrameSymbolMoniker, this.geometricCharacteristicSymbol);
        }
    }

    /// <summary>
    /// Shows the frame's characteristic glyph as text, and acts as its own evaluation through
    /// IEvaluationProvider.
    /// </summary>
    public class GeometricCharacteristicSymbolHandle : FeatureControlFrameSymbolElementHandle, IGeometricCharacteristicSymbolHandle, IEvaluationProvider<IEvaluation>
    {
        public GeometricCharacteristicSymbolHandle(IFeatureControlFrameSymbol parent) : base(parent)
        {
            // The text first copies the parent's text properties, so the glyph uses the symbol's
            // font. The glyph, margins and offset are set only when a frame is attached.
            this.symbol = Text.MakeText(this, false, true);
            this.symbol.SetFontProperties(new FontProperties(Parent.TextProperties));
            if (Parent.FeatureControlFrame != null)
            {
                this.symbol.InsertText(1, GDTSymbolUnicodeHelper.GetGDTString(Parent.FeatureControlFrame.GeometricCharacteristicSymbol));
                // Pads the glyph by half a font size on each side. The bottom space also subtracts
                // the first line's descent and gap, e.g. font size 4 with descent 0.8 and gap 0.2
                // gives a SpaceAfter of 1.0.
                double halfFontSize = Parent.TextProperties.FontSize / 2;
                ITextProperties tp = this.symbol.Properties;
                IParagraphLine pl = this.symbol.Paragraphs[0].Lines[0];
                tp.LeftMargin = halfFontSize;
                tp.RightMargin = halfFontSize;
                tp.SpaceAfter = halfFontSize - pl.Descent - pl.Gap;
                tp.SpaceBefore = halfFontSize;
                // Each related tolerance-zone framework lifts the glyph by half its height along
                // Y. For example, 2 frameworks with a glyph height of 3 move it up 3, while Height
                // reports 9.
                int frames = Parent.FeatureControlFrame.FeatureRelatingToleranceZoneFrameworksCount;
                if (frames > 0)
                {
                    this.symbol.Origin = this.symbol.Origin + frames * this.symbol.Height / 2 * Direction.DirY;
                }
            }
        }
        private IText symbol;
        public IText Symbol { get { return this.symbol; } }
        public override Point3D Origin { get { return Point3D.Origin; } }
        public override double Width { get { return this.Symbol.Width; } }
        /// <summary>
        /// One row per related framework plus one for the glyph, and zero without a frame. For
        /// example, 2 frameworks and a glyph height of 3 give 9.
        /// </summary>
        public override double Height
        {
            get
            {
                if (Parent.FeatureControlFrame == null)
                    return 0;
                return (1 + Parent.FeatureControlFrame.FeatureRelatingToleranceZoneFrameworksCount) * this.Symbol.Height;
            }
        }
        /// <summary>
        /// Returns false when the parent is deleted. Otherwise returns this handle if it is still
        /// current, or the presentation's current handle; when that is null or not of type T, the
        /// result is false.
        /// </summary>
        public override bool TryFindValidFeatureControlFrameSymbolElementHandle<T>(out T validFeatureControlFrameSymbolElementHandle)
        {
            validFeatureControlFrameSymbolElementHandle = default(T);
            if (Parent.IsDeleted)
                return false;
            // IsValid here is this class's own, which is true only while the presentation still
            // holds this handle.
            if (IsValid)
            {
                validFeatureControlFrameSymbolElementHandle = this as T;
                return true;
            }
            validFeatureControlFrameSymbolElementHandle = Parent.Presentation.GeometricCharacteristicSymbolHandle as T;
            return validFeatureControlFrameSymbolElementHandle != null;
        }

        /// <summary>
        /// Adds a type test before the base parent comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is GeometricCharacteristicSymbolHandle))
                return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // Left null when no frame is attached; such a moniker then equals only others also
            // made without a characteristic.
            System.Nullable<GeometricCharacteristicSymbol> geometricCharacteristicSymbol = new System.Nullable<GeometricCharacteristicSymbol>();
            if (Parent.FeatureControlFrame != null)
                geometricCharacteristicSymbol = Parent.FeatureControlFrame.GeometricCharacteristicSymbol;
            return new GeometricCharacteristicSymbolHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), geometricCharacteristicSymbol);
        }

        public override String Tooltip
        {
            get
            {
                System.String tooltip;
                if (Parent.FeatureControlFrame == null)
                    return null;
                // A missing key leaves the tooltip null, which GetToolTip returns unchanged.
                toolTips.TryGetValue(Parent.FeatureControlFrame.GeometricCharacteristicSymbol, out tooltip);
                return FeatureControlFrameSymbolElementHandle.GetToolTip(tooltip);
            }
        }

        public override String TooltipTitle
        {
            get
            {
                IFeatureControlFrame featureControlFrame = Parent.FeatureControlFrame;
                if (featureControlFrame == null)
                    return null;
                // Checks the categories in a fixed order and returns the first match. Each title
                // is loaded from resources on first use and cached in a static field shared by all
                // handles.
                if (featureControlFrame.GeometricCharacteristicSymbol.IsForm())
                {
                    if (tooltipTitleToleranceOfForm == null)
                        tooltipTitleToleranceOfForm = Resources.TooltipTitleToleranceOfForm;
                    return tooltipTitleToleranceOfForm;
                }
                if (featureControlFrame.GeometricCharacteristicSymbol.IsProfile())
                {
                    if (tooltipTitleToleranceOfProfile == null)
                        tooltipTitleToleranceOfProfile = Resources.TooltipTitleToleranceOfProfile;
                    return tooltipTitleToleranceOfProfile;
                }
                if (featureControlFrame.GeometricCharacteristicSymbol.IsOrientation())
                {
                    if (tooltipTitleToleranceOfOrientation == null)
                        tooltipTitleToleranceOfOrientation = Resources.TooltipTitleToleranceOfOrientation;
                    return tooltipTitleToleranceOfOrientation;
                }
                if (featureControlFrame.GeometricCharacteristicSymbol.IsLocation())
                {
                    if (tooltipTitleToleranceOfLocation == null)
                        tooltipTitleToleranceOfLocation = Resources.TooltipTitleToleranceOfLocation;
                    return tooltipTitleToleranceOfLocation;
                }
                if (featureControlFrame.GeometricCharacteristicSymbol.IsRunout())
                {
                    if (tooltipTitleToleranceOfRunout == null)
                        tooltipTitleToleranceOfRunout = Resources.TooltipTitleToleranceOfRunout;
                    return tooltipTitleToleranceOfRunout;
                }
                return null;
            }
        }

        /// <summary>
        /// Static and filled once, in the static constructor, with 14 characteristics; the instance
        /// members only read it.
        /// </summary>
        static Dictionary<GeometricCharacteristicSymbol, String> toolTips = new Dictionary<GeometricCharacteristicSymbol, string>();
        static String tooltipTitleToleranceOfForm;
        static String tooltipTitleToleranceOfProfile;
        static String tooltipTitleToleranceOfOrientation;
        static String tooltipTitleToleranceOfLocation;
        static String tooltipTitleToleranceOfRunout;

        /// <summary>
        /// Runs once before the type is first used; each entry maps a characteristic to its tooltip
        /// resource string.
        /// </summary>
        static GeometricCharacteristicSymbolHandle()
        {
            toolTips[GeometricCharacteristicSymbol.STRAIGHTNESS] = Resources.TooltipToleranceOfStraightness;
            toolTips[GeometricCharacteristicSymbol.FLATNESS] = Resources.TooltipToleranceOfFlatness;
            toolTips[GeometricCharacteristicSymbol.CIRCULARITY] = Resources.TooltipToleranceOfCircularity;
            toolTips[GeometricCharacteristicSymbol.CYLINDRICITY] = Resources.TooltipToleranceOfCylindricity;
            toolTips[GeometricCharacteristicSymbol.PROFILE_OF_A_LINE] = Resources.TooltipToleranceOfProfileOfLine;
            toolTips[GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE] = Resources.TooltipToleranceOfProfileOfSurface;
            toolTips[GeometricCharacteristicSymbol.ANGULARITY] = Resources.TooltipToleranceOfAngularity;
            toolTips[GeometricCharacteristicSymbol.PERPENDICULARITY] = Resources.TooltipToleranceOfPerpendicularity;
            toolTips[GeometricCharacteristicSymbol.PARALLELISM] = Resources.TooltipToleranceOfParallelism;
            toolTips[GeometricCharacteristicSymbol.POSITION] = Resources.TooltipToleranceOfPosition;
            toolTips[GeometricCharacteristicSymbol.CONCENTRICITY] = Resources.TooltipToleranceOfConcentricity;
            toolTips[GeometricCharacteristicSymbol.SYMMETRY] = Resources.TooltipToleranceOfSymmetry;
            toolTips[GeometricCharacteristicSymbol.CIRCULAR_RUNOUT] = Resources.TooltipToleranceOfCircularRunout;
            toolTips[GeometricCharacteristicSymbol.TOTAL_RUNOUT] = Resources.TooltipToleranceOfTotalRunout;
        }

        /// <summary>
        /// True only while the parent is not deleted and its presentation's current characteristic
        /// handle is this object, compared with ==.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (Parent.IsDeleted)
                    return false;
                return Parent.Presentation.GeometricCharacteristicSymbolHandle == this;
            }
        }

        /// <summary>
        /// Returns the handle itself.
        /// </summary>
        public IEvaluation Evaluation
        {
            get { return this; }
        }
    }

    /// <summary>
    /// Adds no state of its own; identity is the parent symbol moniker plus the type test in
    /// Equals.
    /// </summary>
    [Serializable]
    public class ToleranceValueHandleMoniker<TEvaluation> : FeatureControlFrameSymbolElementHandleMoniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        protected ToleranceValueHandleMoniker() { }
        public ToleranceValueHandleMoniker(IMoniker<IFeatureControlFrameSymbol> featureControlFrameSymbolMoniker)
            : base(featureControlFrameSymbolMoniker)
        { }

        public override bool Equals(object obj)
        {
            if (!(obj is ToleranceValueHandleMoniker<TEvaluation>))
                return false;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns null for a symbol that can't be resolved; otherwise it returns a new handle
        /// carrying the frame's current tolerance value.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            IFeatureControlFrameSymbol featureControlFrameSymbol = this.FeatureControlFrameSymbolMoniker.Resolve(context);
            if (featureControlFrameSymbol == null)
                return null;
            return new ToleranceValueHandle(featureControlFrameSymbol, featureControlFrameSymbol.FeatureControlFrame.ToleranceValue);
        }

        /// <summary>
        /// Builds one new handle per surviving symbol, each taking that symbol's current tolerance
        /// value.
        /// </summary>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return FeatureControlFrameSymbolMoniker.ResolveSurvivors(context).ConvertAll<IFeatureControlFrameSymbol, IEvaluation>(delegate (IFeatureControlFrameSymbol featureControlFrameSymbol)
            {
                return new ToleranceValueHandle(featureControlFrameSymbol, featureControlFrameSymbol.FeatureControlFrame.ToleranceValue);
            });
        }

        /// <summary>
        /// Converts by rewrapping the same symbol moniker.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new ToleranceValueHandleMoniker<TOtherEvaluation>(this.FeatureControlFrameSymbolMoniker);
        }
    }
}
