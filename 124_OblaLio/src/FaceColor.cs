using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Color attached to a face on the nominal body.
    /// </summary>
    public class FaceColor : Wrapper, IFaceColor
    {
        /// <summary>
        /// Creates or modifies a FaceColor of a face.
        /// </summary>
        /// <param name="parent">Part that will contain the face color.</param>
        /// <param name="subject">Nominal face that will be colored.</param>
        /// <param name="color">Color applied to the face.</param>
        public static IFaceColor CreateOrUpdate(IPart parent, INominalFace subject, Color color)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("subject", subject);

            var existingFaceColors = GetFaceColors(subject);
            if (existingFaceColors == null)
                existingFaceColors = EmptyCollection<IFaceColor>.Default;

            IFaceColor firstColor = null;
            // The loop deletes members, so it walks the result of CollectionHelper.Copy instead of
            // the live back-reference collection.
            foreach (var existingFaceColor in CollectionHelper.Copy(existingFaceColors))
            {
                // The first color found is kept and recolored, and every later one is deleted. For
                // example, three colors on the face leave one, now holding the new color.
                if (firstColor == null)
                {
                    firstColor = existingFaceColor;
                    firstColor.SetColor(color);
                }
                else
                    existingFaceColor.Delete();
            }
            // A new definition is created only when the face had no color. It goes into the parent
            // part's definition and is evaluated in the parent's context.
            if (firstColor == null)
                firstColor = new FaceColorDef(parent.Definition, subject.Definition, color).GetEvaluation(parent.Context);
            return firstColor;
        }

        /// <summary>
        /// Gets face colors on a face.
        /// </summary>
        /// <param name="nomFace">Face to get color for.</param>
        /// <returns>Collection of colors on the face.</returns>
        public static ICollection<IFaceColor> GetFaceColors(INominalFace nomFace)
        {
            // A null face and any exception both give an empty collection instead of throwing.
            try
            {
                if (nomFace == null)
                    return EmptyCollection<IFaceColor>.Default;
                // Lookup uses the Id of the master face from Occurrence.GetMaster, not the Id of
                // the face passed in.
                nomFace = Occurrence.GetMaster(nomFace);
                return nomFace.Context.GetBackReferences<IFaceColor, FaceColorToFaceReferenceType>(nomFace.Id);
            }
            catch (Exception)
            {
                return EmptyCollection<IFaceColor>.Default;
            }
        }

        /// <summary>
        /// This returns null for a null face but an empty collection on an exception, so callers
        /// must handle both.
        /// </summary>
        private static ICollection<IFaceColorDef> GetFaceColorDefinitionsOrNull(INominalFace nomFace)
        {
            try
            {
                if (nomFace == null)
                    return null;
                nomFace = Occurrence.GetMaster(nomFace);
                return DefinitionBackReferenceManager.GetBackReferenceDefinitionsOrNull<IFaceColorDef, FaceColorToFaceReferenceType>(nomFace.Definition);
            }
            catch (Exception)
            {
                return EmptyCollection<IFaceColorDef>.Default;
            }
        }

        /// <summary>
        /// Gets color on a face.
        /// </summary>
        /// <param name="nomFace">Face to get color for.</param>
        /// <returns>Color of the face (or null if face has no color).</returns>
        public static IFaceColor GetFaceColor(INominalFace nomFace)
        {
            var faceColors = GetFaceColors(nomFace);

            if (faceColors == null || faceColors.Count < 1)
                return null;

            // When several colors are on the face, the last member is the one reported.
            return faceColors.GetLastMember();
        }

        private static IFaceColorDef GetFaceColorDefinition(INominalFace nomFace)
        {
            var faceColors = GetFaceColorDefinitionsOrNull(nomFace);

            if (faceColors == null || faceColors.Count < 1)
                return null;

            return faceColors.GetLastMember();
        }

        /// <summary>
        /// Gets color on a face.
        /// </summary>
        /// <param name="face">Face to get color for.</param>
        /// <param name="faceColor">Color of the face (or null if face has no color).</param>
        /// <returns>True if face has a color, false otherwise.</returns>
        public static bool TryGetFaceColor(INominalFace face, out IFaceColor faceColor)
        {
            faceColor = GetFaceColor(face);
            return faceColor != null;
        }

        /// <summary>
        /// Gets color on a face.
        /// </summary>
        /// <param name="face">Face to get color for.</param>
        /// <param name="iColor">Color of the face (or null if face has no color).</param>
        /// <returns>True if face has a color, false otherwise.</returns>
        public static bool TryGetFaceColor(INominalFace face, out IColor iColor)
        {
            // The IColor handed out is the face color definition, not an evaluated FaceColor.
            iColor = GetFaceColorDefinition(face);
            return iColor != null;
        }

        /// <summary>
        /// Moniker to this object.
        /// </summary>
        public IMoniker<IFaceColor> Moniker
        {
            get { return GetMoniker<IFaceColor>(Context); }
        }

        /// <summary>
        /// Getting the moniker relative to a given context.
        /// </summary>
        public IMoniker<IFaceColor> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFaceColor>(sourceContext);
        }

        protected internal FaceColor(IEvalContext context, IFaceColorDef def) 
            : base(context, def)
        {
        }

        /// <summary>
        /// FaceColor definition.
        /// </summary>
        public new IFaceColorDef Definition
        {
            get { return (IFaceColorDef)base.Definition; }
        }

        /// <summary>
        /// Parent part.
        /// </summary>
        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// A value that is not an IFaceColorProvider reaches the helper as null.
        /// </summary>
        bool IColor.Equals(IColor other)
        {
            // This is the cleanest way to cast the comparison value to get at the internal Color
            return FaceColorHelper.EqualFaceColors(this, other as IFaceColorProvider);
        }

        /// <summary>
        /// Nominal that this FaceColor colors.
        /// </summary>
        public INominalFace Subject
        {
            get { return (INominalFace)base.Subject; }
        }

        /// <summary>
        /// Surviving subjects.
        /// </summary>
        public new ICollection<INominalFace> SurvivingSubjects
        {
            // Each surviving subject is cast to INominalFace, and anything else throws
            // InvalidCastException.
            get { return CollectionHelper.ConvertAll(base.SurvivingSubjects, (IEvaluation obj) => (INominalFace)obj); }
        }

        /// <summary>
        /// Color of face.
        /// </summary>
        public Color Color { get { return this.Definition.Color; } }

        /// <summary>
        /// Sets the color of the face.
        /// </summary>
        /// <param name="color">Color to apply.</param>
        public void SetColor(Color color)
        {
            // The color is stored on the definition. This object holds no color of its own.
            this.Definition.Color = color;
        }

        /// <summary>
        /// Returns false.  Place holder for functionality.
        /// </summary>
        public bool HasColorMaterial { get { return false; } }
    }
}
