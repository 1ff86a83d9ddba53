/*
 * Rebuilds a handle for one element of a tolerance value, such as a modifier symbol or a second
 * value, from a serializable moniker. ToleranceValueElementHandleMoniker stores the parent
 * tolerance value's moniker together with the element's type, text value, position and length.
 * Resolve and ResolveSurvivors turn it back into ToleranceValueElementHandle objects. The handle's
 * GetMoniker produces such a moniker from the same five values, so a round trip yields an element
 * that compares equal. The handle derives its origin and width from the parent on first read and
 * caches them, and picks its tooltip by element type, or by the modifier symbol for material
 * condition modifiers.
 */
using System;
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
    [Serializable]
    public class ToleranceValueElementHandleMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// The parent moniker is resolved first, and the four element fields are copied unchanged
        /// into every handle this moniker produces.
        /// </summary>
        private IMoniker toleranceValueHandleMoniker;
        private ToleranceValueElementType type;
        private string value;
        private double position;
        private double length;

        public ToleranceValueElementHandleMoniker(IMoniker toleranceValueHandleMoniker, ToleranceValueElementType type,
            string value, double position,double length)
        {
            this.toleranceValueHandleMoniker = toleranceValueHandleMoniker;
            this.type = type;
            this.value = value;
            this.position = position;
            this.length = length;
        }

        protected ToleranceValueElementHandleMoniker() { }

        protected IMoniker ToleranceValueHandleMoniker
        {
            get
            {
                return toleranceValueHandleMoniker;
            }
        }

        public override bool Equals(object obj)
        {
            ToleranceValueElementHandleMoniker<TEvaluation> cur = obj as ToleranceValueElementHandleMoniker<TEvaluation>;
            if (cur == null)
                return false;

            // Equality compares the parent moniker and the element's type, value and position.
            return toleranceValueHandleMoniker.Equals(cur.toleranceValueHandleMoniker) && type == cur.type
                && value == cur.value && position == cur.position;
        }

        public override int GetHashCode()
        {
            // Only the parent moniker and type are hashed, which keeps monikers that Equals
            // matches in the same bucket.
            return toleranceValueHandleMoniker.GetHashCode() ^ type.GetHashCode();
        }

        public sealed override bool ResolvesTo(IEvaluation eval)
        {
            IToleranceValueElementHandle toleranceValueElem = eval as IToleranceValueElementHandle;
            if (toleranceValueElem == null)
                return false;

            // The parent monikers are compared with Equals.
            return toleranceValueHandleMoniker.Equals(toleranceValueElem.Parent.Moniker);
        }

        public sealed override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Resolvability depends entirely on the parent tolerance value moniker.
            return toleranceValueHandleMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                // Reports false when there is no parent moniker.
                return toleranceValueHandleMoniker != null && toleranceValueHandleMoniker.HasInterDocRelationship;
            }
        }


        public sealed override InterDocRelationship InterDocRelationship
        {
            get
            {
                return toleranceValueHandleMoniker.InterDocRelationship;
            }
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            // If the parent does not resolve to a tolerance value handle, the result is null
            // rather than an element with no parent.
            IToleranceValueHandle toleranceValueHandle = toleranceValueHandleMoniker.Resolve(context) as IToleranceValueHandle;
            if (toleranceValueHandle == null)
                return null;

            return new ToleranceValueElementHandle(toleranceValueHandle, type, value, position, length);
        }
        
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            List<IEvaluation> result = new List<IEvaluation>();
            // Produces one element handle for each surviving parent, each carrying the same type,
            // value, position and length.
            foreach (IEvaluation survivor in this.ToleranceValueHandleMoniker.ResolveSurvivors(context))
            {
                result.Add(new ToleranceValueElementHandle(survivor as IToleranceValueHandle, this.type, this.value, position, length));
            }
            return result;
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Same data under a different evaluation type, so both monikers resolve to equal
            // elements.
            return new ToleranceValueElementHandleMoniker<TOtherEvaluation>(this.ToleranceValueHandleMoniker ,this.type, this.value, position, length);
        }
    }


    /// <summary>
    /// Represents an element of a tolerance value handle.
    /// </summary>
    public class ToleranceValueElementHandle : ImplicitEvaluation<IToleranceValueElementHandle>, IToleranceValueElementHandle
    {
        /// <summary>
        /// Maps each element type to its tooltip text; a type missing from the map gets null
        /// details.
        /// </summary>
        private static Dictionary<ToleranceValueElementType, string> toolTips;
        private static string tooltipTitleToleranceZoneDefinition;
        private static string tooltipLMC;
        private static string tooltipMMC;

        static ToleranceValueElementHandle()
        {
            toolTips = new Dictionary<ToleranceValueElementType, string>();
            toolTips[ToleranceValueElementType.ToleranceValue] = OblaLio.Properties.Resources.TooltipToleranceValue;
            toolTips[ToleranceValueElementType.ToleranceValue2] = OblaLio.Properties.Resources.TooltipToleranceValue2;
            toolTips[ToleranceValueElementType.UnitValue] = OblaLio.Properties.Resources.TooltipUnitValue;
            toolTips[ToleranceValueElementType.UnequallyDisposedProfileValue] = OblaLio.Properties.Resources.TooltipUnequallyDisposedProfileValue;
            toolTips[ToleranceValueElementType.MaterialConditionModifier] = OblaLio.Properties.Resources.TooltipMaterialConditionModifier;
            toolTips[ToleranceValueElementType.FreeStateSymbol] = OblaLio.Properties.Resources.TooltipFreeStateSymbol;
            toolTips[ToleranceValueElementType.TangentPlaneSymbol] = OblaLio.Properties.Resources.TooltipTangentPlaneSymbol;
            toolTips[ToleranceValueElementType.StatisticalToleranceSymbol] = OblaLio.Properties.Resources.TooltipStatisticalToleranceSymbol;
            toolTips[ToleranceValueElementType.ProjectedToleranceZoneSymbol] = OblaLio.Properties.Resources.TooltipProjectedToleranceZone;
            toolTips[ToleranceValueElementType.MedianFeatureSymbol] = OblaLio.Properties.Resources.TooltipMedianFeatureSymbol;
            tooltipTitleToleranceZoneDefinition = OblaLio.Properties.Resources.TooltipTitleToleranceZoneDefinition;
            tooltipLMC = OblaLio.Properties.Resources.TooltipLMC;
            tooltipMMC = OblaLio.Properties.Resources.TooltipMMC;
            
        }

        private ToleranceValueElementType type;
        private string value;
        private double position;
        private double length;
        /// <summary>
        /// Caches for Origin and Width, filled on the first read and never reset.
        /// </summary>
        private Point3D? origin;
        private double? width;

        public ToleranceValueElementHandle(IToleranceValueHandle parent, ToleranceValueElementType type, string value, double position, double length)
            :base(parent)
        {
            this.type = type;
            this.value = value;
            this.position = position;
            this.length = length;
        }

        /// <summary>
        /// The parent is fixed at construction; assigning it throws.
        /// </summary>
        public new IToleranceValueHandle Parent
        {
            get
            {
                return (IToleranceValueHandle)base.Parent;
            }
            set
            {
                throw ErrorNotSupported;
            }
        }

        /// <summary>
        /// Elements never create occurrences.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        public ToleranceValueElementType Type
        {
            get
            {
                return type;
            }
        }

        public Point3D Origin
        {
            get
            {
                // A parent at (10, 0, 0) with position 4 gives (14, 0, 0) along Direction.DirX. A
                // parent exactly at Point3D.Origin leaves the element there unshifted.
                if(!origin.HasValue)
                {
                    origin = Parent.Origin;
                    if(origin.Value != Point3D.Origin)
                    {
                        origin = origin.Value + position * (Direction.DirX);
                    }
                }
                return origin.Value;
            }
        }

        public double Width
        {
            get
            {
                // A parent width of 20 with length 5 gives 5; a parent width of 0 or less is used
                // as is, so the element also has no width.
                if(!width.HasValue)
                {
                    width = Parent.Width;
                    if(width.Value > 0)
                    {
                        width = length;
                    }
                }
                return width.Value;
            }
        }

        public double Height
        {
            get
            {
                // Not cached, unlike Origin and Width.
                return Parent.Height;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
        }

        public double Position
        {
            get
            {
                return position;
            }
        }

        public double Length
        {
            get
            {
                return length;
            }
        }

        public string Tooltip
        {
            get
            {
                string detailsTextRaw = null;
                // A material condition modifier gets the LMC or MMC text by comparing its value
                // with the two modifier symbols; any other modifier symbol gets null details.
                // Other types use the map.
                if (Type == ToleranceValueElementType.MaterialConditionModifier)
                {
                    if (value == GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_LEAST_MATERIAL_CONDITION))
                        detailsTextRaw = tooltipLMC;
                    else if (value == GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.AT_MAXIMUM_MATERIAL_CONDITION))
                        detailsTextRaw = tooltipMMC;
                }
                else
                    toolTips.TryGetValue(Type, out detailsTextRaw);

                return GetToolTip(detailsTextRaw);
            }
        }

        public string TooltipTitle
        {
            get
            {
                return tooltipTitleToleranceZoneDefinition;
            }
        }
        public override bool Equals(object obj)
        {
            if (!(obj is ToleranceValueElementHandle))
                return false;
            // Passes only when obj's runtime type is this handle's type or one of its base types.
            if (!obj.GetType().IsAssignableFrom(GetType()))
                return false;
            // Elements compare by parent, type, value and position.
            ToleranceValueElementHandle other = (ToleranceValueElementHandle)obj;
            // The parents are compared with ==, and length is not compared.
            return other.Parent == Parent && other.type == type && other.value == value && other.position == position;
        }

        public override int GetHashCode()
        {
            // Hashes only the parent and type, matching fields that Equals also compares.
            return Parent.GetHashCode() ^ Type.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker carries every field, so resolving it rebuilds an equal element under the
            // parent's target.
            return new ToleranceValueElementHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), type, value, position, length);
        }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // The parent's update state is added only while the parent exists and is not deleted.
            if (Parent != null && !Parent.IsDeleted)
                state.AddState(Parent.UpdateState);
        }

        public bool IsDeleted
        {
            get
            {
                return Parent.IsDeleted;
            }
        }

        public bool IsValid
        {
            get
            {
                return Parent.IsValid;
            }
        }

        public static string GetToolTip(string str)
        {
            // Null, empty and whitespace strings come back unchanged.
            if (string.IsNullOrWhiteSpace(str))
                return str;

            // Replaces each two-character backslash-n sequence with a real newline, so resource
            // text written as Line1\nLine2 shows on two lines.
            return str.Replace("\\n", "\n");
        }
    }
}
