/*
 * Draws evaluations through draw-method extensions that Manager registers per evaluation.
 * DrawRecursive walks an evaluation tree and picks each node's selection style from the selection
 * map. It then calls DrawObject, which builds the draw parameters and invokes the extension.
 */
namespace OblaLio.UserInterface
{
    using global::System;
    using global::System.Collections.Generic;

    public static class DrawMethods
    {
        /// <summary>
        /// Returns false and draws nothing when no extension is registered. A transformed
        /// occurrence is drawn as its master plus the occurrence and its transform from the master;
        /// anything else is passed alone.
        /// </summary>
        public static bool DrawObject(IEvaluation eval, GraphicsScene scene, SelectionStyle style)
        {
            while (true)
            {
                IDrawMethods methods = Manager.GetExtension(eval);
                if (methods != null)
                {
                    DrawMethodsParams parms;
                    if (eval is ITransformOcc p)
                        parms = new DrawMethodsParams(p.Master, p, scene, style, p.TransformFromMaster, false);
                    else
                        parms = new DrawMethodsParams(eval, scene, style, false);
                    methods.Draw(parms);
                    return true;
                }
                return false;
            }
        }

        public static void DrawRecursive<TChildFilter>(IEvaluation eval, GraphicsScene scene, IDictionary<Type, SelectedByEvalType> selection, Predicate<IEvaluation> predicate) where TChildFilter: class, IEvaluation
        {
            while (true)
            {
                SelectionStyle style2;
                if (eval is TChildFilter)
                {
                    // The predicate only decides whether this node is drawn; its children are
                    // visited either way.
                    if ((predicate == null) || predicate(eval))
                    {
                        SelectedByEvalType type;
                        SelectionType type2;
                        // The style is looked up first by runtime type and then by the evaluation
                        // itself; any miss gives SelectionStyle.None.
                        if (selection.TryGetValue(eval.GetType(), out type) && type.TryGetValue(eval, out type2))
                        {
                            style2 = new SelectionStyle(type2);
                        }
                        else
                        {
                            style2 = SelectionStyle.None;
                        }
                        DrawObject(eval, scene, style2);
                    }
                }
                using (IEnumerator<TChildFilter> enumerator = eval.GetChildren<TChildFilter>().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        TChildFilter current = enumerator.Current;
                        DrawRecursive<TChildFilter>((IEvaluation)current, scene, selection, predicate);
                    }
                }
                break;
            }
        }

        public static readonly ExtensionManager<IEvaluation, IDrawMethods> Manager = new ExtensionManager<IEvaluation, IDrawMethods>();

        /// <summary>
        /// Null counts as not clipped, and a highlightable object answers for itself. Otherwise
        /// clipping is assumed unless an extension exists and reports false.
        /// </summary>
        public static bool RenderingIsClipped(IEvaluation obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj is IHighlightable h)
            {
                return h.RenderingIsClipped;
            }
            IDrawMethods dm = Manager.GetExtension(obj);
            return dm == null || dm.RenderingIsClipped;
        }
    }
}
