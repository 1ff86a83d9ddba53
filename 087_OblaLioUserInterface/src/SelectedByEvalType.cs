/*
 * Keeps the current selection as a two-level map: SelectionByType groups entries by the runtime
 * type of each evaluation's master, and each SelectedByEvalType maps evaluations to their
 * SelectionType flags. A group can hold a graphics object built by an extension registered for its
 * type. BuildGraphics must run first for that path to be used, Draw rebuilds the graphics when
 * they report NeedUpdate, and DisposeGraphics releases them. Without such graphics, Draw falls
 * back to drawing each entry through the scene one by one.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V20.Extensibility;
using OblaLio.Nominal;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Class for containing dictionaries of selected user data and evaluations, grouped by Type.
    /// This is a sub-dictionary in SelectionByType (Two dictionaries deep)
    /// </summary>
    public class SelectedByEvalType : Dictionary<IEvaluation, SelectionType>
    {
        public static SelectedByEvalType Empty = new SelectedByEvalType();

        /// <summary>
        /// Stays null until BuildGraphics finds a builder, and again after DisposeGraphics; while
        /// it is null, Draw uses the per-entry fallback.
        /// </summary>
        internal ISelectedGraphics graphics;
        internal IBuildSelectedGraphics buildGraphics;

        public SelectedByEvalType()
        {}

        public void BuildGraphics(Type type, IEvaluation preselection, GraphicsScene scene)
        {
            // When no builder is registered for the type, the cast result is null and nothing is
            // built here.
            buildGraphics = (IBuildSelectedGraphics)BuildSelectedGraphics.Manager.GetExtension(type);
            if (buildGraphics != null)
            {
                graphics = buildGraphics.BuildGraphics(this, null, scene);
            }
        }

        internal void Draw(IEvaluation preselection, GraphicsScene scene, int pass)
        {
            if (graphics != null)
            {
                if (graphics.NeedUpdate)
                {
                    graphics.Dispose();
                    graphics = buildGraphics.BuildGraphics(this, null, scene);
                }
                if (graphics != null)
                {
                    graphics.Draw(scene, this, preselection);
                    return;
                }
            }

            foreach (var pair in this)
            {
                // Skips the preselected evaluation and any entry carrying the EditSection flag;
                // every other entry is styled from its own flags.
                if ((pair.Value & SelectionType.EditSection) == 0 && pair.Key != preselection)
                    scene.DrawObject(pair.Key, new SelectionStyle(pair.Value));
            }
        }

        public void DisposeGraphics()
        {
            if (graphics != null)
            {
                graphics.Dispose();
                graphics = null;
            }
        }
    }

    public class SelectionByType : Dictionary<Type, SelectedByEvalType>
    {
        public bool updateGraphics = true;

        public SelectionByType()
        {}

        public static SelectionByType Empty = new SelectionByType();

        public bool IsEvalSelected(IEvaluation eval, out SelectionType type)
        {
            type = 0;
            SelectedByEvalType temp1;
            // The outer key is the master's type, but the inner key is eval itself; if the type is
            // absent, type stays 0 and false is returned.
            return TryGetValue(Occurrence.GetMaster(eval).GetType(), out temp1) && temp1.TryGetValue(eval, out type);
        }
    }


}
