/*
 * Builds the text shown in a flyout for a scripting value and highlights the model objects and
 * geometry that value refers to in the active interaction window. The public AddItem clears the
 * previous highlight state, then walks the value recursively. Collections produce a header with
 * their count and indented entries, while other values get their text and their highlight objects
 * from the IFlyoutData generator. Each highlight object is routed to an AddUI overload that either
 * adds a temporary ScriptUIObject to the window's root UI object or appends a model object to the
 * shared highlight list, which is assigned to the active context at the end. The UI object list,
 * the highlight list and the owning window are static, so every instance shares them and Clear
 * undoes the work of any instance.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Geometry;
using OblaLio.Sketch;
using System.Text;
using System.Text.RegularExpressions;
using OblaLio.Modeler;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using System.Runtime.InteropServices;
using IronPython.Runtime;

namespace OblaLio
{
    [ComVisible(true)]
    public class FlyoutData
    {
        /// <summary>
        /// Built anew by each public AddItem call and null until the first call, which Text reports
        /// as an empty string.
        /// </summary>
        StringBuilder _text;

        /// <summary>
        /// Temporary geometry objects added under a window's root UI object; static, so they are
        /// shared by all instances and removed by Clear.
        /// </summary>
        private static readonly List<ScriptUIObject> UIObjects = new List<ScriptUIObject>();

        /// <summary>
        /// Model objects to highlight, filled during one walk and handed to the active context at
        /// the end of AddItem; static and shared like UIObjects.
        /// </summary>
        private static readonly List<IEvaluation> HighLightObjects = new List<IEvaluation>();
        /// <summary>
        /// Window the UI objects were last added to, so Clear can remove them there even if another
        /// window has become active since.
        /// </summary>
        private static IInteractionWindow _uiObjectsWindow;
        private readonly IFlyoutData _dataGenerator;
        /// <summary>
        /// Counts every collection header and every leaf value visited in one walk; leaves before
        /// the eighth count add text, the eighth adds an ellipsis and later ones add none.
        /// </summary>
        int _count;

        public FlyoutData(IFlyoutData dataGenerator)
        {
            _dataGenerator = dataGenerator;
        }

        /// <summary>
        /// Returns the flyout text for item and replaces the current highlight as a side effect.
        /// Clear runs first, so even a null item removes the previous highlights and UI objects and
        /// leaves Text empty.
        /// </summary>
        public string AddItem(object item)
        {
            Clear();
            _text = new StringBuilder();
            _count = 0;
            if (item == null)
            {
                return string.Empty;
            }

            AddItem(item, "");

            // The collected highlights are handed over only when a window is active.
            var activeWindow = InteractionWindow.ActiveWindow;

            if (activeWindow != null)
                activeWindow.RootContext.ActiveContext.Highlight = HighLightObjects;

            return _text.ToString();
        }

        public string Text
        {
            get
            {
                if (_text == null || String.IsNullOrEmpty(_text.ToString()))
                {
                    return string.Empty;

                }
                return _text.ToString();
            }
        }

        /// <summary>
        /// Appends the text for item at indentation offset and collects its highlights; nested
        /// entries recurse with a deeper offset.
        /// </summary>
        void AddItem(dynamic item, string offset)
        {
            if (item == null)
            {
                return;
            }

            // string is excluded because it is itself IEnumerable and must be shown as text, not
            // as characters.
            if (item is IEnumerable && !(item is string))
            {
                _count++;
                if (_count > 1)
                {
                    _text.Append("\n");
                }

                string typeName = TypeHelper.GetSimpleNameScript(item.GetType());
                // Enumerable.Count walks the whole sequence, so a sequence that is not a collection
                // is first copied to a list that the loop below can enumerate again.
                if (!(item is ICollection))
                    item = Enumerable.ToList(Enumerable.Cast<object>((IEnumerable)item));
                // The header is the type's script name followed by ", count = " and the element
                // count, for example ", count = 3" for three elements.
                _text.Append(offset + string.Format("{0}, count = {1}", typeName, Enumerable.Count(item)));
                var dictionary = item as PythonDictionary;
                if (dictionary != null)
                {
                    // Key and Value types are taken from the first entry only; they are skipped when
                    // the dictionary is empty or the first key or value is null.
                    var first = dictionary.FirstOrDefault();
                    if (first.Key != null && first.Value != null)
                        _text.Append(offset + " (Key = " + TypeHelper.GetSimpleNameScript(first.Key.GetType()) + ", Value=" + TypeHelper.GetSimpleNameScript(first.Value.GetType()) + ")");
                    // Keys and values are read by position and paired, so the entry at index i of
                    // Keys is matched with the entry at index i of Values.
                    var keys = item.Keys;
                    var values = item.Values;
                    var list = new List<Tuple<object, object>>();
                    int ic = 0;
                    foreach (var value in keys)
                    {
                        Tuple<object, object> t = new Tuple<object, object>(keys[ic], values[ic]);
                        list.Add(t);
                        ic++;
                    }

                    ic = 0;
                    // Each pair becomes a "key value" string rendered as a leaf four spaces
                    // deeper; after the eighth entry an ellipsis line is added and the rest are
                    // skipped. These strings also advance _count.
                    foreach (var item1 in list)
                    {
                        ic++;
                        var line = item1.Item1.ToString() + " " + Convert.ToString(item1.Item2);
                        if (line != string.Empty)
                            AddItem(line, offset + "    ");
                        if (ic == 8)
                        {
                            AddItem("...", offset + "    ");
                            break;
                        }
                    }
                }
                else
                {
                    int ic = 0;
                    // Elements keep the header's offset up to the eighth and go four spaces deeper
                    // after it. Because _count is shared, a fresh walk of a ten-element list shows
                    // the header and six values, then an ellipsis for the seventh value.
                    foreach (var obj in item)
                    {
                        ic++;
                        AddItem(obj, ic <= 8 ? offset : offset + "    ");
                    }
                }

                return;
            }

            _count++;
            if (_count == 8)
            {
                _text.Append(offset + "\n...");
            }
            else if (_count < 8)
            {
                // A null text is treated as empty, so nothing is appended, yet the value has still
                // used up one count.
                string tmp = _dataGenerator.GetObjectText(item) ?? string.Empty;
                if (!string.IsNullOrEmpty(tmp))
                {
                    if (_count > 1)
                    {
                        _text.Append("\n");
                    }
                    if (!(item is IScriptSmartVariable))
                    {
                        // Every embedded newline is followed by offset so multi-line text keeps
                        // its indentation; smart variables keep their text as returned.
                        tmp = Regex.Replace(tmp, "\n", "\n" + offset);
                    }
                    _text.Append(offset + tmp);
                }
            }

            // Highlights are collected for every leaf, including those past the text limit.
            var highlights = _dataGenerator.GetObjectHighlights(item);
            if (highlights == null)
            {
                return;
            }

            foreach (var obj in highlights)
            {
                // Failures in a single highlight are swallowed so the remaining highlights are
                // still processed.
                try
                {
                    var e = obj as Evaluation;
                    // Deleted evaluations are skipped before they reach any AddUI overload.
                    if (e != null && e.IsDeleted)
                    {
                        continue;
                    }
                    AddUI(obj);
                }
                catch
                {

                }

            }
        }

        /// <summary>
        /// Geometry overloads wrap the value in a ScriptUIObject under the active window's root UI
        /// object so it is drawn temporarily; they assume a window is active.
        /// </summary>
        void AddUI(Box box)
        {
            AddUiObject(new ScriptBox(InteractionWindow.ActiveWindow.RootUIObject, box));
        }

        void AddUI(Point3D point)
        {
            AddUiObject(new ScriptPoint(InteractionWindow.ActiveWindow.RootUIObject, point));
        }

        void AddUI(IPlane plane)
        {
            AddUiObject(new ScriptPlane(InteractionWindow.ActiveWindow.RootUIObject, plane));
        }

        void AddUI(IFrame frame)
        {
            AddUiObject(new ScriptFrame(InteractionWindow.ActiveWindow.RootUIObject, frame));
        }

        void AddUI(ITrimmedCurve curve)
        {
            AddUiObject(new ScriptCurve(InteractionWindow.ActiveWindow.RootUIObject, curve));
        }

        /// <summary>
        /// An untrimmed curve is shown over its full parameter range.
        /// </summary>
        void AddUI(ICurve curve)
        {
            AddUI(new TrimmedCurve(curve, curve.Parameterization.Range));
        }

        /// <summary>
        /// Model-object overloads add an object only when it is not deleted and belongs to the
        /// active window's document.
        /// </summary>
        void AddUI(ISketchCurve curve)
        {
            if (!curve.IsDeleted && curve.Context.Document == InteractionWindow.ActiveWindow.Document)
                HighLightObjects.Add(curve);
        }

        /// <summary>
        /// Faces whose modeler face is an IStrideFace are shown by their bounding box, computed
        /// with the identity matrix, instead of being highlighted.
        /// </summary>
        void AddUI(INominalFace face)
        {
            if (!face.IsDeleted && face.ModelerFace is IStrideFace)
            {
                AddUI(face.ModelerFace.GetBoundingBox(Matrix.Identity));
            }
            else if (!face.IsDeleted && face.Context.Document == InteractionWindow.ActiveWindow.Document)
                HighLightObjects.Add(face);
        }

        void AddUI(INominalEdge edge)
        {
            if (!edge.IsDeleted && edge.Context.Document == InteractionWindow.ActiveWindow.Document)
                HighLightObjects.Add(edge);
        }

        void AddUI(INominalBody body)
        {
            if (!body.IsDeleted && body.Context.Document == InteractionWindow.ActiveWindow.Document)
                HighLightObjects.Add(body);
        }

        /// <summary>
        /// Only dimensions with one or two items contribute, each item adding its determinants in
        /// the dimension's context; any other item count adds nothing.
        /// </summary>
        void AddUI(IDimension dimension)
        {
            if (!dimension.IsDeleted && dimension.Context.Document == InteractionWindow.ActiveWindow.Document)
            {
                if (dimension.Items.Count == 1)
                {
                    List<IEvaluation> d1 = new List<IEvaluation>(dimension.Items[0].Determinants(dimension.Context));
                    HighLightObjects.AddRange(d1);
                }
                else if (dimension.Items.Count == 2)
                {
                    List<IEvaluation> d1 = new List<IEvaluation>(dimension.Items[0].Determinants(dimension.Context));
                    HighLightObjects.AddRange(d1);

                    List<IEvaluation> d2 = new List<IEvaluation>(dimension.Items[1].Determinants(dimension.Context));
                    HighLightObjects.AddRange(d2);
                }
            }
        }

        /// <summary>
        /// A constraint is highlighted through the evaluations of its dimension selections.
        /// </summary>
        void AddUI(ISketchConstraintProxy constraint)
        {
            if (!constraint.IsDeleted && constraint.Context.Document == InteractionWindow.ActiveWindow.Document)
            {
                foreach (SketchSelection dimension in constraint.DimensionSelections)
                {
                    AddUI(dimension.Evaluation);
                }
            }
        }

        /// <summary>
        /// item is dynamic, so each element picks the AddUI overload matching its runtime type at
        /// call time.
        /// </summary>
        void AddUI(IEnumerable list)
        {
            foreach (dynamic item in list)
            {
                AddUI(item);
            }
        }

        /// <summary>
        /// Only the primary selection of a named selection is highlighted.
        /// </summary>
        void AddUI(NamedSelection named)
        {
            foreach (IEvaluation evaluation in named.PrimarySelection)
            {
                AddUI(evaluation);
            }
        }

        void AddUI(IEvaluation eval)
        {
            if (NominalHelper.IsAlive(eval) && eval.Context.Document == InteractionWindow.ActiveWindow.Document)
                HighLightObjects.Add(eval);
        }

        /// <summary>
        /// Probes the block's members through dynamic binding in a fixed priority: a
        /// DerivedSelection parameter, then created components, parts and faces. The first that is
        /// a non-empty IList or Array is highlighted and ends the search. A missing member throws
        /// on binding, and the empty catch turns that into a move to the next probe.
        /// </summary>
        void AddUI(IBlockBase block)
        {
            dynamic blockObject = block;

            try
            {
                if (block.__ParameterNames.Contains("DerivedSelection"))
                {
                    var tmp = blockObject.DerivedSelection;
                    AddUI(tmp);
                    return;
                }
            }
            catch { }
            try
            {
                var tmp = blockObject.__CreatedComponentsInternal__;
                var list = tmp as IList;
                var arr = tmp as Array;
                if ((list != null && list.Count > 0) || (arr != null && arr.Length > 0))
                {
                    AddUI(tmp);
                    return;
                }
            }
            catch { }
            try
            {
                var tmp = blockObject.__CreatedPartsInternal__;
                var list = tmp as IList;
                var arr = tmp as Array;
                if ((list != null && list.Count > 0) || (arr != null && arr.Length > 0))

                {
                    AddUI(tmp);
                    return;
                }
            }
            catch { }
            try
            {
                var tmp = blockObject.__CreatedFacesInternal__;
                var list = tmp as IList;
                var arr = tmp as Array;
                if ((list != null && list.Count > 0) || (arr != null && arr.Length > 0))
                {
                    AddUI(tmp);
                    return;
                }
            }
            catch { }

            // Datum planes and datum lines are both tried, and either one being non-empty ends the
            // search.
            bool foundUIItems = false;
            try
            {
                var tmp = blockObject.__CreatedDatumPlanesInternal__;
                var list = tmp as IList;
                var arr = tmp as Array;
                if ((list != null && list.Count > 0) || (arr != null && arr.Length > 0))
                {
                    AddUI(tmp);
                    foundUIItems = true;
                }
            }
            catch { }

            try
            {
                var tmp = blockObject.__CreatedDatumLinesInternal__;
                var list = tmp as IList;
                var arr = tmp as Array;
                if ((list != null && list.Count > 0) || (arr != null && arr.Length > 0))
                {
                    AddUI(tmp);
                    foundUIItems = true;
                }
            }
            catch { }

            if (foundUIItems) return;

            // Without created items, the block's smart-variable inputs are highlighted, but only
            // when every one of them is in the Default state.
            if (block.__InputScriptObjects.OfType<IScriptSmartVariable>().Any())
            {
                if (block.__InputScriptObjects.OfType<IScriptSmartVariable>().All(s => s.State == SmartVariableState.Default))
                {

                    foreach (object optionsItem in block.__InputScriptObjects.OfType<IScriptSmartVariable>())
                    {
                        // optionsItem is typed object, so this binds to the dynamic-parameter
                        // overload, which asks the data generator for its highlights.
                        AddUI(optionsItem);
                    }
                }
            }
        }

        /// <summary>
        /// Fallback for values with no more specific overload: the generator's highlights are added
        /// to the list as they are, and a missing generator adds nothing.
        /// </summary>
        void AddUI(dynamic ob)
        {

            var highlights = _dataGenerator?.GetObjectHighlights(ob);
            if (highlights == null)
            {
                return;
            }

            foreach (var item in highlights)
                HighLightObjects.Add(item);
        }

        /// <summary>
        /// The Contains check keeps the same object from being added twice; the window is
        /// remembered so Clear removes the object from it.
        /// </summary>
        void AddUiObject(ScriptUIObject obj)
        {
            var window = InteractionWindow.ActiveWindow;
            if (!window.RootUIObject.UIObjects.Contains(obj))
            {
                window.RootUIObject.Add(obj);
                UIObjects.Add(obj);
                _uiObjectsWindow = window;
            }
        }

        /// <summary>
        /// Does nothing without an active window, so the shared lists then keep their contents.
        /// </summary>
        public void Clear()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                window.RootContext.ActiveContext.ClearHighlight();
                HighLightObjects.Clear();
                // UI objects are removed from the window they were added to, falling back to the
                // active one, and both windows are redrawn when they differ.
                var uiWindow = _uiObjectsWindow ?? window;
                foreach (var obj in UIObjects)
                {
                    uiWindow.RootUIObject.Remove(obj);
                }

                UIObjects.Clear();
                if (!ReferenceEquals(uiWindow, window))
                    uiWindow.UpdateScenes();
                _uiObjectsWindow = null;
                window.UpdateScenes();
            }
        }
    }
}
