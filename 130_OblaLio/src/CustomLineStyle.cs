using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Defines a custom line style owned by a presentation.
    /// </summary>
    public class CustomLineStyle : Evaluation, ICustomLineStyle, IEquatable<ILineStyle>
    {
        /// <summary>
        /// Casts to the interface so the explicitly implemented Definition and Parent members can
        /// be reached from inside the class.
        /// </summary>
        protected ICustomLineStyle ICustomLineStyle => (ICustomLineStyle) this;

        /// <summary>
        /// The CreateOccurrence method for this custom evaluation type.
        /// </summary>
        /// <param name="instance"></param>
        /// <returns>The <see cref="CustomLineStyle"/> has no visual appearance, so this always returns null.</returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        /// <summary>
        /// Creates a custom line style for the parent.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="name">An optional string setting the line style's name.</param>
        /// <returns>The newly created custom line style.</returns>
        public static ICustomLineStyle Create(IPresentation parent, string name)
        {
            // The definition is built first, and its evaluation is then taken in the parent's
            // context. The parent must also be an IEvaluation, or the cast throws.
            return ((ICustomLineStyleDef)new CustomLineStyleDef(parent.Definition, name)).GetEvaluation(((IEvaluation) parent).Context);
        }

        protected internal CustomLineStyle(IEvalContext context, CustomLineStyleDef def)
            : base(context, def)
        {
        }

        public IMoniker<ICustomLineStyle> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is resolved relative to the caller's context. Moniker below uses this
            // evaluation's own context.
            return GetMoniker<ICustomLineStyle>(sourceContext);
        }

        public IMoniker<ICustomLineStyle> Moniker
        {
            get
            {
                return GetMoniker<ICustomLineStyle>(Context);
            }
        }

        /// <summary>
        /// This narrows the base Definition to the custom definition type. All style data below is
        /// read through it.
        /// </summary>
        ICustomLineStyleDef ICustomLineStyle.Definition => (ICustomLineStyleDef) Definition;

        IPresentation ICustomLineStyle.Parent => (IPresentation) Parent;

        /// <summary>
        /// The name associated with this custom evaluation type.
        /// </summary>
        public String Name
        {
            get
            {
                return ICustomLineStyle.Definition.Name;
            }
            set
            {
                // The new name is written to the stored definition, not kept on this evaluation.
                ICustomLineStyle.Definition.Name = value;
            }
        }

        LineStyleId ILineStyle.StyleId => ((ILineStyle) ICustomLineStyle.Definition).StyleId;
        /// <summary>
        /// Returns the line chains of the definition for the given polyline.
        /// </summary>
        /// <param name="dirZ">The positive Z direction towards the eye of the viewer.</param>
        /// <param name="polyline">The array of points defining the edge.</param>
        /// <param name="lineWeightEnabled">As to whether a line weight has been specified.</param>
        /// <param name="lineWidth">The line width.</param>
        /// <param name="trimBack">A value to trim back the ends of the line.</param>
        /// <param name="secondaryLineWeight">The secondary line weight, or null.</param>
        /// <param name="endType">The type of dash at the end of the line.</param>
        /// <param name="alternativeEnding">An alternative end type, or null.</param>
        public ICollection<ICollection<Point3D[]>> GetLineChains(Direction dirZ, Point3D[] polyline, bool lineWeightEnabled, double lineWidth, double trimBack, double? secondaryLineWeight, DashedLineEndType endType, DashedLineEndType? alternativeEnding)
        {
            // Chain generation is left entirely to the definition. This evaluation holds no line
            // data of its own.
            return ((ILineStyle) ICustomLineStyle.Definition).GetLineChains(dirZ, polyline, lineWeightEnabled, lineWidth, trimBack, secondaryLineWeight, endType, alternativeEnding);
        }

        public bool IsReadOnly => ((ILineStyle) ICustomLineStyle.Definition).IsReadOnly;

        public bool IsContinuous => ((ILineStyle) ICustomLineStyle.Definition).IsContinuous;

        public bool HasSimplifiedAppearance => ((ILineStyle) ICustomLineStyle.Definition).HasSimplifiedAppearance;

        public bool Equals(ILineStyle other)
        {
            // Equality follows line style rules, so two distinct instances can compare equal.
            return LineStyle.LineStylesAreEqual(this, other);
        }
    }
}
