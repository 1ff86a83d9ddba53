/*
 * Presents a collection of nominal faces as one selectable, drawable problem area. Hit testing and
 * rendering both ask ShowSpot first whether to show a sphere marker at the bounding-box center. If
 * it does, hit testing checks only that sphere; otherwise it tests each face against the cursor
 * ray. Rendering outlines the edges of every face. It then fills the faces in groups that share a
 * Parent, in two passes with different alpha, and adds a dashed red outline when the area is
 * selected or highlighted.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Geometry;


namespace OblaLio.UserInterface
{
    public class FaceProblemArea : SphereProblemArea<OblaLio.INominalFace>
    {
        public FaceProblemArea(UIObject parent, ICollection<OblaLio.INominalFace> nomFaces, IControlProblemAreaSelection selectionController)
                               :base(parent, nomFaces, selectionController)
        {
        }
        /// <summary>
        /// When the spot is shown, only the sphere around the bounding-box center is tested, and a
        /// miss returns Empty without trying the faces. Otherwise the first face in Evals order
        /// whose hit test succeeds wins, and the exact hit point is reported. Entries of Evals that
        /// are not INominalFace are skipped by the filter.
        /// </summary>
        public override SelectionHit GetFirstHit(OblaLio.IGraphics graphics, ICursorRay cursorRay)
        {
            if (!IsAlive)
            {
                return SelectionHit.Empty;
            }
            if (!CanSelect)
            {
                return SelectionHit.Empty;
            }

            SpotInfo info;
            if (ShowSpot(graphics, out info))
            {
                Box bBox = BoundingBox;
                Point3D center = bBox.Center;
                if (CursorRay.IsSelectSphere(cursorRay, center, info.Radius))
                {
                    return new SelectionHit(this, center, cursorRay.Ray);
                }
            }
            else
            {
                foreach (INominalFace face in Walk.Filter<INominalFace>(Evals))
                {
                    Point3D point;
                    if (NominalHelper.HitTest(face, cursorRay.Ray, cursorRay.HitRadius, out point))
                    {
                        return new SelectionHit(this, point, cursorRay.Ray);
                    }
                }
            }
            return SelectionHit.Empty;
        }


        /// <summary>
        /// Returns true on every path, including when rendering is disabled, the area is not alive,
        /// or no scene is found. The spot is drawn before the scene lookup, so it still appears
        /// when the scene is null.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            if (!CanRender)
            {
                return true;
            }

            if (!IsAlive)
            {
                return true;
            }
            SpotInfo info;
            if (ShowSpot(graphics, out info))
            {
                DrawSpot(graphics, BoundingBox.Center, info.RadiusPixels, highlight);
            } 

            GraphicsScene scene = GraphicsScene.GetScene(graphics);
            if (scene == null)
            {
                return true;
            }

            Color color = (Selected || highlight) ? SelectedProblemColor : ProblemColor;
            Color color1 = (Selected || highlight) ? SelectedProblemColor : ProblemColor;
            // Both fill passes use the same base color, with alpha 180 for the first pass and 75
            // for the second.
            Color transparentColor = Color.FromArgb(180, color1);
            Color transparentColor1 = Color.FromArgb(75, color1);

            // Both dictionaries always receive the same keys, so the Count check below covers both
            // passes.
            Dictionary<INominalFace, Color> nomFacesToColors = new Dictionary<INominalFace, Color>();
            Dictionary<INominalFace, Color> nomFacesToColors1 = new Dictionary<INominalFace, Color>();

           
            foreach (INominalFace face in TypedEvals)
            {
                nomFacesToColors[face] = transparentColor;
                nomFacesToColors1[face] = transparentColor1;

                // The style is the same for every face. It is built inside the loop, so each
                // face's edges are drawn with the selected color when the area is selected or
                // highlighted.
                SelectionStyle style = new SelectionStyle(SelectionType.FaceEdge, color);
                foreach (INominalEdge edge in face.Edges)
                {
                    scene.DrawObject(edge, style);                    
                }                
            }
            // If TypedEvals is empty, only the spot can have been drawn, and no fill or dash is
            // drawn.
            if (nomFacesToColors.Count > 0)
            {
                foreach (IDictionary<INominalFace, Color> dict in SeparateFaceColorDict(nomFacesToColors))
                {                    
                    scene.DrawFaces(dict, true);
                }

                foreach (IDictionary<INominalFace, Color> dict1 in SeparateFaceColorDict(nomFacesToColors1))
                {
                    scene.DrawFaces(dict1, false);
                                       
                }
                if (Selected || highlight)
                {
                    var selectionStyle = new SelectionStyle(SelectionType.Dash, Color.Red);
                    var keys = nomFacesToColors.Keys;
                    foreach (var nomFace in keys)
                    {
                        scene.DrawObject(nomFace, selectionStyle);
                    }
                }
            }          
            return true;
        }

        /// <summary>
        /// Splits the map into groups whose faces share the same Parent. Each entry is compared
        /// with the first key of each existing group. For example, faces A and B with parent P and
        /// face C with parent Q give {A,B} and {C}. Each group starts with one entry, so the
        /// IsEmpty check never skips a group created here.
        /// </summary>
        private IList<IDictionary<INominalFace, Color>> SeparateFaceColorDict(IDictionary<INominalFace, Color> nomFacesToColors)
        {
            IList<IDictionary<INominalFace, Color>> nomFacesToColorsGroups = new List<IDictionary<INominalFace, Color>>();
            foreach (KeyValuePair<INominalFace, Color> pair in nomFacesToColors)
            {
                bool added = false;
                foreach (IDictionary<INominalFace, Color> dict in nomFacesToColorsGroups)
                {
                    if (!dict.Keys.IsEmpty() && dict.Keys.GetFirstMember().Parent == pair.Key.Parent)
                    {
                        dict.Add(pair);
                        added = true;
                        break;
                    }
                }
                if (!added)
                {
                    IDictionary<INominalFace, Color> dict = new Dictionary<INominalFace, Color>();
                    dict.Add(pair);
                    nomFacesToColorsGroups.Add(dict);
                }
            }
            return nomFacesToColorsGroups;
        }

        public override IProblemArea Clone()
        {
            // The clone has no parent but keeps the same faces and selection controller.
            return new FaceProblemArea(null, TypedEvals, SelectionController);
        }
    }
}
