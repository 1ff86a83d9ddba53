/*
 * Finds one object in the active interaction window from an id the user types, then selects it,
 * either replacing the selection or adding to it, and can zoom the view to fit. OK and Apply both
 * run DoSelect and then store the chosen object type; OK also closes the dialog. DoSelect asks
 * FindObject for the object and plays an exclamation sound when it gets null. FindObject parses
 * the text according to the combo box's object type, whose index maps directly onto ObjectType. It
 * then searches design ids, modeler keys or the model manager's reference ids.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace OblaLio
{
    public partial class SelectByIDForm : UIBaseForm
    {
        /// <summary>
        /// The values equal combo box indexes, because FindObject casts SelectedIndex directly, and
        /// the designer lists only the first two entries. An index of -1 (nothing chosen) matches
        /// no search branch, so FindObject returns null.
        /// </summary>
        private enum ObjectType
        {
            Design = 0,
            Modeler = 1,
            MELMEDEXReferenceID = 2,
            MELMEDEXPartIDTopoID = 3
        }

        /// <summary>
        /// Window that the search and the selection act on; when it is null, FindObject returns
        /// null and DoSelect only plays the exclamation sound.
        /// </summary>
        private UserInterface.IInteractionWindow Window;
        /// <summary>
        /// Static, so the last object type used outlives the dialog; it is written after each OK or
        /// Apply.
        /// </summary>
        private static int lastSelectedIndex;


        /// <summary>
        /// The index is stored after the select whether or not an object was found.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            DoSelect();
            lastSelectedIndex = objectTypeComboBox.SelectedIndex;
            this.Close();
        }

        /// <summary>
        /// Works like OK but leaves the dialog open for further lookups.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            DoSelect();
            lastSelectedIndex = objectTypeComboBox.SelectedIndex;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Perform the select (or add to select)
        /// </summary>
        private void DoSelect()
        {
            // The loop runs once. In add mode, the current selection is copied into a new set, the
            // found object is appended if it is missing, and the set is assigned back as the whole
            // selection. With zoom turned on, the boxes of every bounded selected item are merged.
            while (true)
            {
            IEvaluation obj = FindObject();
            if (null != obj)
            {
                    Geometry.Box boundingbox = Geometry.Box.Empty;
                    if (addSelectionCheckBox.Checked)
                    {
                        ICollection<IEvaluation> objs = new Collections.Set<IEvaluation>(Window.RootContext.Selection);

                        if (false == objs.Contains(obj))
                        {
                            objs.Add(obj);
                        }

                        Window.RootContext.Selection = objs;

                        if (checkBoxZoomToFit.Checked)
                        {
                            foreach (IEvaluation evaluation in Window.RootContext.Selection)
                            {
                                if (evaluation is Geometry.IBounded)
                                {
                                    Geometry.Box b = ((Geometry.IBounded)evaluation).GetBoundingBox(Geometry.Matrix.Identity);
                                    // The first box replaces the empty start value and later boxes
                                    // are merged with +=, so the result covers every bounded item
                                    // in the selection.
                                    if (boundingbox.IsEmpty)
                        {
                        
                                        boundingbox = b;
                                    }else{
                                        boundingbox += b;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Replaces the whole selection with just this object.
                        Window.RootContext.SingleSelection = obj;

                        if (checkBoxZoomToFit.Checked && obj is Geometry.IBounded)
                        {
                            boundingbox = ((Geometry.IBounded)obj).GetBoundingBox(Geometry.Matrix.Identity);
                        }
                    }

                    // Skipped when no picked item is bounded, since an empty box has no extent to
                    // zoom to. The new projection is computed from the current one and then
                    // animated.
                    if (checkBoxZoomToFit.Checked && !boundingbox.IsEmpty)
                    {
                        UserInterface.GraphicsScene scene =  Window.SelectedView;

                        Geometry.Matrix projection = scene.GetZoomExtentsProjection(boundingbox, scene.Projection, true);
                        scene.StartViewProjectionAnimation(projection, false);
                    }
                }
                else
                {
                    // Audible feedback when no object matched. FindObject's error cases also end
                    // here, because they return null after showing their message.
                    Sounds.Exclamation.Play();
                }
                break;
            }
            }

        /// <summary>
        /// use the ID and object type to find the object
        /// </summary>
        private IEvaluation FindObject()
            {
            // The loop runs once. It returns the first match found, or null when nothing matches
            // or after a parse or lookup error has been shown.
            while (true)
            {
                if (null == Window)
                        return null;

                ObjectType type = (ObjectType)this.objectTypeComboBox.SelectedIndex;

                ObjectId id = ObjectId.Empty;

                try
                {
                    // Every type except the part/topology pair reads the text as a plain integer
                    // wrapped as ObjectId(0, n), e.g. "42" gives ObjectId(0, 42). The
                    // part/topology case skips this, so its id stays Empty.
                    if (type != ObjectType.MELMEDEXPartIDTopoID)
                    {
                        id = new ObjectId(0, Convert.ToInt32(textBox1.Text));
                    }
                }
                catch (Exception ex)
                {
                    // Only design ids may fall back to the invariant-string ObjectId form; any
                    // other type shows the parse error at once and returns null.
                    if (type == ObjectType.Design)
                {
                        try
                        {
                            id = (ObjectId)StringHelper.ConvertFromInvariantString(typeof(ObjectId), textBox1.Text);
                        }
                        catch (Exception e)
                        {
                            UIMessageBox.Show(this, "Cannot parse id - please enter an integer or object id\nError: " + e.Message);
                            return null;
                    }
                }
                    else
                    {
                        UIMessageBox.Show(this, "Cannot parse id - please enter an integer or object id\nError: " + ex.Message);
                        return null;
                }
                }

                // Walks every body of the active design context's master part and every child of
                // each body.
                if (type == ObjectType.Design || type == ObjectType.Modeler)
            {
                UserInterface.IDesignContext context = Window.GetActiveContext
                    <UserInterface.IDesignContext>();

                if (context != null)
                {
                        foreach (INominalBody body in context.MasterPart.WalkAllBodies)
                    {
                        INominalBody nominalBody = Occurrence.GetMaster<INominalBody>(body);

                            foreach (IEvaluation evaluation in ((IEvaluation)body).GetChildren<IEvaluation>())
                        {
                            // An exception while testing one child is swallowed, so a single
                            // failing child does not stop the search.
                            try
                            {
                                switch (type)
                                {
                                case ObjectType.Design:

                                    // Ids are compared on master evaluations, so they match
                                    // whether or not the body is an occurrence, and implicit
                                    // children are skipped. A match on the master body's id
                                    // returns the body as walked; a match on a child returns the
                                    // child.
                                    IEvaluation eval = Occurrence.GetMaster<IEvaluation>(evaluation);

                                    if (false == eval.IsImplicit)
                                    {
                                            if (nominalBody.Id == id)
                                            {
                                                return body;
                            }
                                            if (eval.Id == id)
                                            {
                                                return evaluation;
                                            }
                                     }
                                    break;
                                // Modeler ids are compared by id.Value against the modeler keys of
                                // faces, then edges, then the owning body.
                                case ObjectType.Modeler:

                                    INominalFace f = evaluation as INominalFace;
                                    INominalEdge e = evaluation as INominalEdge;

                                    if (f != null)
                                    {
                                        if (f.ModelerFace.Key.Value == id.Value)
                                        {
                                            return f;
                                        }
                                    }

                                    if (e != null)
                                    {
                                        if (e.ModelerEdge.Key.Value == id.Value)
                                        {
                                            return e;
                                        }
                            }

                                    if (body != null)
                                    {
                                        if (body.Form.Body.Key.Value == id.Value)
                                        {
                                            return body;
                                        }
                                    }
                                    break;
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                }

                // Fallback when the walk found no design match. The space's context is asked for
                // the id directly, and the result is accepted only if its parent chain reaches
                // this window's space, so objects from other spaces are ignored.
                if (type == ObjectType.Design && false == id.IsEmpty)
                {
                    IEvalSpace space = Window.Object;
                    if (null != space && false == space.IsDeleted)
                    {
                        try
                        {
                            IEvaluation obj = space.Context.GetEvaluation(id);
                            for (IEvaluation parent = obj; parent != null; parent = parent.Parent)
                            {
                                if (parent == space)
                    {
                        return obj;
                    }
                }
            }
                        catch (Exception ex)
                        {
                            UIMessageBox.Show(this, "Error: " + ex.Message);
            return null;
                    }
                }
                }

                // The text is converted again, this time as an unsigned reference id; the earlier
                // integer parse has already rejected text that is not an integer.
                if (type == ObjectType.MELMEDEXReferenceID)
                {
                    Document doc = Window.Document as Document;

                    if (null != doc)
                    {
                        ElroNia.ICyroTra man = MelmedexSessionModelManager.Instance.GetDocModelManager(doc);

                        if (null != man)
                        {
                            try
                            {
                                return man.QueryHelper.GetEvaluationFromReferenceId(Convert.ToUInt32(textBox1.Text));
                            }
                            catch (Exception ex)
                            {
                                UIMessageBox.Show(this, "Error: " + ex.Message);
                                return null;
                            }
        }
    }
}

                // The text must be "partId,topoId"; e.g. "3,17" gives part 3 and topology 17,
                // which are mapped to a reference id and then to an evaluation. A missing second
                // value or a non-numeric part throws and is reported.
                if (type == ObjectType.MELMEDEXPartIDTopoID)
                {
                    Document doc = Window.Document as Document;

                    if (null != doc)
                    {
                        ElroNia.ICyroTra man = MelmedexSessionModelManager.Instance.GetDocModelManager(doc);

                        if (null != man)
                        {
                            try
                            {
                                string[] words = textBox1.Text.Split(new char[] { ',' });

                                uint partID = Convert.ToUInt32(words[0]);
                                uint topoID = Convert.ToUInt32(words[1]);

                                uint reference = man.QueryHelper.GetReferenceIdFromTopologyId(partID, topoID);

                                return man.QueryHelper.GetEvaluationFromReferenceId(reference);
                            }
                            catch (Exception ex)
                            {
                                UIMessageBox.Show(this, "Error: " + ex.Message);
                                return null;
                            }
                        }
                    }
                }

                // No branch produced a match.
                break;
            }

            return null;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// True when either the modeling or the meshing integration option is on.
        /// </summary>
        private bool IsModelingEnabled()
        {
            bool boolDesignModelerEnabled = IncubatorOptions.MelmedexModelingIntegration;
            bool boolMeshModelerEnabled = IncubatorOptions.MelmedexMeshingIntegration;
            return boolDesignModelerEnabled || boolMeshModelerEnabled;
        }
    }
}
