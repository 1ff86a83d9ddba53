using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets (or, with no color, removes) the color of objects: the window's selection, or the objects given.
    /// A face takes the color as its own override, or passes it to its body when the face target is the body;
    /// an edge's color is its body's edge color; a body, layer, curve, note or mesh takes it as its own color.
    /// With no objects the color becomes the window's selected color, the one new objects are given.
    /// </summary>
    public class SetColorCommand : PresentationCommand
    {
        private readonly ICollection<IEvaluation> objects;
        private readonly Color? color;
        private readonly bool setAlpha;
        private readonly bool exact;
        private readonly bool randomColor;
        private readonly int randomSeed;
        private readonly FaceColorTarget faceColorTarget;
        private readonly EdgeColorTarget edgeColorTarget;

        /// <summary>
        /// A command on the window's selection (as it is when the command runs).
        /// </summary>
        /// <param name="color">the color; null removes the objects' own colors</param>
        /// <param name="setAlpha">the color's alpha is set too; otherwise each object keeps its own alpha</param>
        /// <param name="exact">the color is set as it is; otherwise a face's color that equals its body's is
        /// removed rather than set (the face then shows its body's color)</param>
        /// <param name="randomColor">each object gets a color of its own, drawn from the seed</param>
        /// <param name="randomSeed">the seed of the random colors (the same seed gives the same colors)</param>
        public SetColorCommand(IInteractionWindow window, Color? color, bool setAlpha, bool exact, bool randomColor, int randomSeed,
            FaceColorTarget faceColorTarget, EdgeColorTarget edgeColorTarget)
            : this(window, null, color, setAlpha, exact, randomColor, randomSeed, faceColorTarget, edgeColorTarget)
        {
        }

        /// <summary>
        /// A command on the objects given (null: the window's selection).
        /// </summary>
        public SetColorCommand(IInteractionWindow window, ICollection<IEvaluation> objects, Color? color, bool setAlpha, bool exact,
            bool randomColor, int randomSeed, FaceColorTarget faceColorTarget, EdgeColorTarget edgeColorTarget)
            : base(window)
        {
            this.objects = objects;
            this.color = color;
            this.setAlpha = setAlpha;
            this.exact = exact;
            this.randomColor = randomColor;
            this.randomSeed = randomSeed;
            this.faceColorTarget = faceColorTarget;
            this.edgeColorTarget = edgeColorTarget;
        }

        public static bool Execute(IInteractionWindow window, Color? color, bool setAlpha, bool exact,
            FaceColorTarget faceColorTarget, EdgeColorTarget edgeColorTarget)
        {
            return Session.Current.ExecuteCommand(new SetColorCommand(window, color, setAlpha, exact, false, 0, faceColorTarget, edgeColorTarget));
        }

        public static bool Execute(IInteractionWindow window, ICollection<IEvaluation> objects, Color? color, bool setAlpha, bool exact,
            FaceColorTarget faceColorTarget, EdgeColorTarget edgeColorTarget)
        {
            return Session.Current.ExecuteCommand(new SetColorCommand(window, objects, color, setAlpha, exact, false, 0, faceColorTarget, edgeColorTarget));
        }

        /// <summary>
        /// Gives each selected object a random color drawn from the seed.
        /// </summary>
        public static bool Execute(IInteractionWindow window, int randomSeed, FaceColorTarget faceColorTarget, EdgeColorTarget edgeColorTarget)
        {
            return Session.Current.ExecuteCommand(new SetColorCommand(window, null, null, false, true, true, randomSeed, faceColorTarget, edgeColorTarget));
        }

        /// <summary>
        /// Gives each of the objects a random color drawn from the seed.
        /// </summary>
        public static bool Execute(IInteractionWindow window, ICollection<IEvaluation> objects, int randomSeed,
            FaceColorTarget faceColorTarget, EdgeColorTarget edgeColorTarget)
        {
            return Session.Current.ExecuteCommand(new SetColorCommand(window, objects, null, false, true, true, randomSeed, faceColorTarget, edgeColorTarget));
        }

        /// <summary>
        /// Sets the color of the items at once (inside a command that is running), each under the overrides of
        /// its parent; a face takes it as its own override.
        /// </summary>
        public static void SetColor<T>(IEnumerable<T> items, Color? color, bool setAlpha) where T : class, IEvaluation
        {
            if (items == null)
                return;
            foreach (T item in items)
            {
                if (item == null || item.IsDeleted)
                    continue;
                ApplyColor(item, color, setAlpha, true, FaceColorTarget.Face, EdgeColorTarget.Edge, AppearanceHelper.GetEvaluationParentWithOverrides(item));
            }
        }

        /// <summary>
        /// Runs the color step of a journal: <c>a, r, g, b, setAlpha[, faceTarget, edgeTarget]</c>. An alpha of
        /// "null" removes the colors; an alpha below zero keeps the objects' own alpha; targets not given are the
        /// session's.
        /// </summary>
        public static void JournalExecute(object sender, JournalActionEventArgs e)
        {
            string[] parameters = e.Parameters;
            if (parameters.Length < 5 || InteractionWindow.ActiveWindow == null)
                return;
            Color? color = null;
            bool setAlpha = bool.Parse(parameters[4]);
            if (parameters[0] != "null")
            {
                int a = int.Parse(parameters[0], CultureInfo.InvariantCulture);
                int r = int.Parse(parameters[1], CultureInfo.InvariantCulture);
                int g = int.Parse(parameters[2], CultureInfo.InvariantCulture);
                int b = int.Parse(parameters[3], CultureInfo.InvariantCulture);
                if (a < 0)
                {
                    setAlpha = false;
                    a = 255;
                }
                color = Color.FromArgb(a, r, g, b);
            }
            FaceColorTarget faceColorTarget = Session.FaceColorTarget;
            EdgeColorTarget edgeColorTarget = Session.EdgeColorTarget;
            if (parameters.Length >= 7)
            {
                faceColorTarget = (FaceColorTarget)Enum.Parse(typeof(FaceColorTarget), parameters[5]);
                edgeColorTarget = (EdgeColorTarget)Enum.Parse(typeof(EdgeColorTarget), parameters[6]);
            }
            Execute(InteractionWindow.ActiveWindow, color, setAlpha, true, faceColorTarget, edgeColorTarget);
        }

        public override string Name
        {
            get { return "Set Color"; }
        }

        public override void Apply()
        {
            ICollection<IEvaluation> targets = objects ?? new List<IEvaluation>(RootContext.Selection);
            if (targets.Count == 0)
            {
                // Nothing to color: the color is the one the window gives new objects.
                if (!randomColor)
                    RootContext.SelectedColor = color ?? Color.Empty;
                return;
            }

            IHasVisualOverride overrides = VisualOverrides;
            Random random = randomColor ? new Random(randomSeed) : null;
            foreach (IEvaluation eval in targets)
            {
                if (eval == null || eval.IsDeleted)
                    continue;
                Color? objectColor = color;
                if (random != null)
                    objectColor = Color.FromArgb(255, random.Next(256), random.Next(256), random.Next(256));
                ApplyColor(eval, objectColor, setAlpha, exact, faceColorTarget, edgeColorTarget, overrides);
            }
        }

        /// <summary>
        /// Sets the color of one object as the targets say (see the class).
        /// </summary>
        internal static void ApplyColor(IEvaluation eval, Color? color, bool setAlpha, bool exact,
            FaceColorTarget faceColorTarget, EdgeColorTarget edgeColorTarget, IHasVisualOverride overrides)
        {
            ILayer layer = eval as ILayer;
            if (layer != null)
            {
                // A layer's own color cannot be removed.
                if (color.HasValue)
                    layer.Color = WithAlpha(color.Value, layer.Color, setAlpha);
                return;
            }

            INominalFace face = eval as INominalFace;
            if (face != null)
            {
                face = Occurrence.GetMaster(face);
                INominalBody body = face.Parent;
                if (body == null)
                    return;
                if (faceColorTarget == FaceColorTarget.Body || faceColorTarget == FaceColorTarget.SameAsLayer || !((IHasParentColorOverride)face).CanOverrideColor)
                {
                    SetFaceOverride(face, null, overrides);
                    SetOwnColor(body, faceColorTarget == FaceColorTarget.SameAsLayer ? null : color, setAlpha, overrides);
                    return;
                }
                Color? faceColor = color;
                if (faceColor.HasValue)
                {
                    faceColor = WithAlpha(faceColor.Value, AppearanceHelper.GetColor(face, overrides), setAlpha);
                    // Not exact: a face color equal to its body's is no override of its own.
                    if (!exact && faceColor.Value.ToArgb() == AppearanceHelper.GetColor(body, overrides).ToArgb())
                        faceColor = null;
                }
                SetFaceOverride(face, faceColor, overrides);
                return;
            }

            INominalEdge edge = eval as INominalEdge;
            if (edge != null)
            {
                // The edges of a body share the body's edge color.
                edge = Occurrence.GetMaster(edge);
                Color? edgeColor = edgeColorTarget == EdgeColorTarget.SameAsLayer ? null : color;
                ((IHasParentColorOverride)edge).UpdateOverrideColor(edgeColor ?? Color.Empty, AppearanceHelper.GetColor(edge.Parent, overrides), overrides);
                return;
            }

            INominalBody nominalBody = eval as INominalBody;
            if (nominalBody != null)
            {
                nominalBody = Occurrence.GetMaster(nominalBody);
                SetOwnColor(nominalBody, color, setAlpha, overrides);
                // The body's color over its faces: the faces' own colors go.
                if (faceColorTarget == FaceColorTarget.Body || faceColorTarget == FaceColorTarget.SameAsLayer)
                {
                    foreach (INominalFace bodyFace in nominalBody.Faces)
                        SetFaceOverride(bodyFace, null, overrides);
                }
                if (edgeColorTarget == EdgeColorTarget.Body || edgeColorTarget == EdgeColorTarget.SameAsLayer)
                {
                    foreach (INominalEdge bodyEdge in nominalBody.Edges)
                    {
                        Color? edgeColor = edgeColorTarget == EdgeColorTarget.SameAsLayer ? null : color;
                        ((IHasParentColorOverride)bodyEdge).UpdateOverrideColor(edgeColor ?? Color.Empty, AppearanceHelper.GetColor(nominalBody, overrides), overrides);
                        break;
                    }
                }
                return;
            }

            IHasColor hasColor = eval as IHasColor;
            if (hasColor != null)
                SetOwnColor(hasColor, color, setAlpha, overrides);
        }

        private static void SetOwnColor(IHasColor hasColor, Color? color, bool setAlpha, IHasVisualOverride overrides)
        {
            if (color.HasValue)
                color = WithAlpha(color.Value, AppearanceHelper.GetColor(hasColor, overrides), setAlpha);
            AppearanceHelper.SetColor(hasColor, color, overrides);
        }

        /// <summary>
        /// Sets the face's own color (null removes it, and any surface material with it).
        /// </summary>
        internal static void SetFaceOverride(INominalFace face, Color? color, IHasVisualOverride overrides)
        {
            IHasParentColorOverride overridable = face;
            if (!color.HasValue && overridable.GetOverrideColor(overrides) == null)
                return;
            overridable.UpdateOverrideColor(color ?? Color.Empty, AppearanceHelper.GetColor(face.Parent, overrides), overrides);
        }

        /// <summary>
        /// The color, at the current color's alpha unless its own alpha is set.
        /// </summary>
        internal static Color WithAlpha(Color color, Color current, bool setAlpha)
        {
            if (setAlpha)
                return color;
            return Color.FromArgb(current.A, color);
        }
    }
}
