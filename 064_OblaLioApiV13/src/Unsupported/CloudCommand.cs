using System;
using System.Collections.Generic;
using OblaLio.Api.V13;
using OblaLio.UserInterface;
using SC = OblaLio.Api.V13;
using OblaLio.Commands;



namespace OblaLio.Api.V13.Unsupported
{
    /// <summary>
    /// Result returned to the remote client; field names form part of the serialized shape.
    /// </summary>
    [Serializable]
    public class CloudData
    {
        /// <summary>
        /// True when the command ran without error.
        /// </summary>
        public bool status;
        public string message;
        /// <summary>
        /// Encoded selection after Click or DoubleClick, as "primary-secondary".
        /// </summary>
        public string selectionList;
    }

    /// <summary>
    /// Public entry point that dispatches encoded client commands.
    /// </summary>
    public class CloudCommand : ICloudCommand
    {
        private static CloudCommandStatic factory;

        private static CloudCommandStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<CloudCommandStatic>()); }
        }

        public static CloudData Create(string commandString)
        {
            return Static.Create(commandString);
        }
    }

    /// <summary>
    /// Converts encoded selection ids back into model evaluations.
    /// </summary>
    internal class CloudSelectionHelper
    {
        //get the selection from a single string
        internal static IEvaluation GetSelectedEval(string selectionString, IEvalContext context)
        {
            //used for getting a selection in a selectionmanager as the evaluation
            //with respect to the root assembly context.  The evaluation is the sub elemet or evaluation
            //at the end of a list of parts and occurences or in the case of a single part the sub
            //part object.

            //we need to get the id of the component [occurence]
            //we need to get the id of the master
            //we need to get the id of the part or subelement
            IEvaluation sketch = null;
            // Format is "occ;...;masterParent;master;eval". Each occurrence field holds pairs of
            // "version:value", and the last field is the item itself.
            string[] attributes = selectionString.Split(';');

            // Strings with fewer than three fields return null.
            if (attributes.Length > 2)
            {
                //the last two data items are the master and the evaluation
                //evaluation can be the part or a subelement of a part
                //for occurences we need to get the id's of the each of them.

                //we build up the component illementation based on the list of components
                ObjectId objectId;
                string[] objIds;

                OblaLio.IComponent[] occurences = null;
                List<ObjectId> occurenceIds = new List<ObjectId>();
                // Every field except the last three is read as an occurrence path. The master parent
                // and master fields are skipped.
                for (int i = 0; i < attributes.Length - 3; i++)
                {
                    if (!string.IsNullOrEmpty(attributes[i]))
                    {
                        objIds = attributes[i].Split(':');
                        int j = 0;

                        // Reads two numbers for each id, so an odd count of numbers throws.
                        while(j<objIds.Length)
                        {

                            objectId = new ObjectId(Convert.ToInt32(objIds[j++]),
                            Convert.ToInt32(objIds[j++]));
                            occurenceIds.Add(objectId);

                        }
                    }

                
                }

                if (occurenceIds.Count > 0)
                {
                    occurences = new OblaLio.IComponent[occurenceIds.Count];
                    for (int i = 0; i < occurences.Length; i++)
                    {
                        //from the occurence id we get the component
                        OblaLio.IComponent comp = context.GetEvaluation(occurenceIds[i]) as OblaLio.IComponent;
                        // Each component is looked up in the context of the one before it, walking
                        // down the assembly.
                        occurences[i] = comp;
                        //the component is an evaluation with a source that points to the
                        //geometry it represents
                        context = comp.Source.Context;
                    }
                }

                //now get the evaluation.  The last of the attributes passed in originally.
                objIds = attributes[attributes.Length - 1].Split(':');

                // The item is looked up in the context of the deepest occurrence, or the root
                // context when there is none.
                objectId = new ObjectId(Convert.ToInt32(objIds[0]),
                Convert.ToInt32(objIds[1]));

                sketch = context.GetEvaluation(objectId);
                //allows us to get an evaluation that is equivalent to the one passed in with respect to the
                //occurence list given.
                //We must do it like this because the selections we want are only on evals not bodies!
                if (occurences != null)
                {
                    // Maps the master item to its counterpart under the occurrence path, so the
                    // selection lands on the instance.
                    sketch = Occurrence.GetEquivalentOccurrence(occurences, sketch);
                }
            }
            return sketch;
        }
    }

    internal partial class CloudCommandStatic : RemoteStatic
    {
        /// <summary>
        /// Runs one command from a '&amp;'-separated string; field 1 names the command, and the
        /// fields after it carry its arguments.
        /// </summary>
        public CloudData Create(string commandString)
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                delegate
                {

                    //status is true if the process passes without error.
                    //if one error occurs it makes sense to stop checking because only 
                    //one message will be returned
                    bool status = false;
                    //the message to return in the case of a failure.
                    string message = "";
                    //the return value from click and double click contains the current selection
                    //so the caller can use it for the successive command
                    string primaryselectionString = "";
                    // An empty string returns status false with an empty message.
                    if (!string.IsNullOrEmpty(commandString))
                    {
                        string[] commandStringPieces = commandString.Split('&'); //seperate the command string into assignments
                        if (commandStringPieces.Length > 1)//must have at least one other command
                        {
                            // The first 8 characters of the name field are dropped as a prefix; a
                            // shorter field throws.
                            switch (commandStringPieces[1].Substring(8)) //strip the prefix and leave only the command
                            {
                                case "Stitch":
                                    status = ExecuteStitchCommand(commandStringPieces);
                                    break;
                                case "MissingFaces":
                                    status = ExecuteMissingFaces(commandStringPieces);
                                    break;
                                case "VolumeExtract":
                                    status = ExecuteVolumeExtract(commandStringPieces);
                                    break;
                                case "Fill":
                                    Tuple<bool,string> response = ExecuteFill(commandStringPieces);
                                    status = response.Item1;
                                    message = response.Item2;
                                    break;
                                case "ActivateCloudMode":
                                    status = ExecuteActivateCloud();
                                    break;
                                case "Click":
                                    primaryselectionString = ExecuteClick(commandStringPieces);
                                    // Click and DoubleClick always report success; their result is
                                    // the selection string.
                                    status = true;
                                    break;
                                case "DoubleClick":
                                    primaryselectionString = ExecuteDoubleClick(commandStringPieces);
                                    status = true;
                                    break;
                                case "Delete":
                                    status = ExecuteDelete(commandStringPieces);
                                    break;
                                default:
                                    status = false;
                                    message = "Command not implemented";
                                    break;
                            }
                        }
                    }

                    return new CloudData() { status = status, message = message, selectionList = primaryselectionString};
                });
        }

        /// <summary>
        /// Replaces the window selection with the decoded ids, then runs DeleteFaces.
        /// </summary>
        private bool ExecuteDelete(string[] commandStringPieces)
        {
            bool status = false;
            List<IEvaluation> selection, secondarySelection;
            GetSelection(commandStringPieces[2], out selection, out secondarySelection);

            if (selection != null && selection.Count > 0)
            {
                SetSelection(selection, secondarySelection);
                Command.Execute("DeleteFaces");
                status = true;
            }

            return status;
        }
        private string ExecuteClick(string[] commandStringPieces)
        {
            // Argument format is "selection,control,shift". Flags that cannot be parsed count as
            // false.
            string[] obtainStrings = commandStringPieces[2].Split(',');
            bool bControl = false;
            bool.TryParse(obtainStrings[1], out bControl);
            bool bShift = false;
            bool.TryParse(obtainStrings[2], out bShift);
            List<IEvaluation> selection, secondarySelection;
            GetSelection(obtainStrings[0], out selection, out secondarySelection);

            Window activeWindow = Window.ActiveWindow;
            IInteractionWindow window = Window.Unwrap(nameof(window), activeWindow) as IInteractionWindow;

            GraphicsWindow graphWindow = window as GraphicsWindow;

            if (graphWindow != null)
            {
                // Clears any stored preselection point, so the pick is driven only by the
                // preselection set below.
                graphWindow.ResetPreselectionPoint();
            }

            // Only the first decoded item acts as the clicked item. A selection string that
            // decodes to nothing clears the preselection.
            window.RootContext.Preselection = selection == null || selection.Count == 0 ? null : selection[0];

            window.HandleSelection(window.RootContext, bControl, bShift);
            string primarySelectionString = CreateSelectionString(window.RootContext.Selection);
            string secondarySelectionString = CreateSelectionString(window.RootContext.SecondarySelection);

            if (!string.IsNullOrEmpty(secondarySelectionString))
            {
                // The primary and secondary selections are joined with '-', the same format
                // GetSelection reads.
                primarySelectionString = primarySelectionString + "-" + secondarySelectionString;
            }
            return primarySelectionString;
        }
        /// <summary>
        /// Same as ExecuteClick but uses the double-click selection rules.
        /// </summary>
        private string ExecuteDoubleClick(string[] commandStringPieces)
        {
            string[] obtainStrings = commandStringPieces[2].Split(',');
            bool bControl = false;
            bool.TryParse(obtainStrings[1], out bControl);
            bool bShift = false;
            bool.TryParse(obtainStrings[2], out bShift);
            List<IEvaluation> selection, secondarySelection;
            GetSelection(obtainStrings[0], out selection, out secondarySelection);

            Window activeWindow = Window.ActiveWindow;
            IInteractionWindow window = Window.Unwrap(nameof(window), activeWindow) as IInteractionWindow;

            GraphicsWindow graphWindow = window as GraphicsWindow;

            if (graphWindow != null)
            {
                graphWindow.ResetPreselectionPoint();
            }

            window.RootContext.Preselection = selection == null || selection.Count == 0 ? null : selection[0];

            window.HandleDoubleClickSelection(window.RootContext, bControl, bShift);
            string primarySelectionString = CreateSelectionString(window.RootContext.Selection);
            string secondarySelectionString = CreateSelectionString(window.RootContext.SecondarySelection);

            if (!string.IsNullOrEmpty(secondarySelectionString))
            {
                primarySelectionString = primarySelectionString + "-" + secondarySelectionString;
            }
            return primarySelectionString;
        }

        /// <summary>
        /// Encodes the selection in the format GetSelectedEval reads: occurrence path, master
        /// parent, master, then the item, with items joined by '+'.
        /// </summary>
        private string CreateSelectionString(ICollection<IEvaluation> selection)
        {
            string primarySelectionString = "";
            foreach (IEvaluation sel in selection)
            {
                IEvaluation parent = sel.Parent;
                string selString = "";
                if (parent is IOccurrence)
                {
                    IList<OblaLio.IInstance> ids = Occurrence.GetPathToMaster(parent);
                    int i = 0;
                    foreach (OblaLio.IInstance objID in ids)
                    {
                        ObjectId id = objID.Id;
                        // Ids in the path are joined with ':', so the path reads as a flat list of
                        // number pairs.
                        if (i++ > 0)
                        {
                            selString = selString + ":";
                        }
                        selString = selString + id.VersionIndex + ":" + id.Value;
                    }
                }
                selString = selString + ";";
                IEvaluation master = Occurrence.GetMaster(parent);
                IEvaluation masterParent = master == null ? null : master.Parent;

                // Items whose parent or master parent is null are dropped from the output.
                if (parent != null && masterParent != null)
                {
                    ObjectId masterParentId = masterParent.Id;
                    ObjectId masterId = master.Id;
                    selString = selString + masterParentId.VersionIndex + ":" + masterParentId.Value + ";" +
                                masterId.VersionIndex + ":" + masterId.Value;

                    // The item is written as its master id, so decoding it needs the occurrence
                    // path to reach the instance again.
                    ObjectId evalID = Occurrence.GetMaster(sel).Id;
                    selString = selString + ";" + evalID.VersionIndex + ":" + evalID.Value;

                    if (primarySelectionString == "")
                    {
                        primarySelectionString = selString;
                    }
                    else
                    {
                        primarySelectionString = primarySelectionString + "+" + selString;
                    }
                }
            }
            return primarySelectionString;

        }

        /// <summary>
        /// Decodes "primary-secondary" selections. An empty string leaves both lists null.
        /// </summary>
        private void GetSelection(string selection, out List<IEvaluation> primarySelection, out List<IEvaluation> secondarySelection)
        {
            primarySelection = null;
            secondarySelection = null;
            if (selection != "")//could have blank selections
            {
                Document activeDocument = Window.ActiveWindow.Document;

                IDocument doc = Document.Unwrap("doc", activeDocument);
                IEvalContext context = DocManager.Instance.GetContext(doc);
                //can only be blank or "primary selection"-"secondary selection"
                string[] selectiontype = selection.Split('-');

                //in either case handle the prime selection
                string[] sel = selectiontype[0].Split('+');
                foreach (string s in sel)
                {
                    //now we build in a list rather than the whole selection manager
                    if (primarySelection == null)
                    {
                        primarySelection = new List<IEvaluation>(sel.Length);
                    }
                    IEvaluation eval = CloudSelectionHelper.GetSelectedEval(s, context);

                    if (eval != null)
                    {
                        primarySelection.Add(eval);
                    }
                }
                if (selectiontype.Length > 1)
                {
                    string[] alter = selectiontype[1].Split('+');
                    // An empty secondary part means there is no secondary selection, and the list
                    // stays null.
                    if (alter.Length > 0 && alter[0] != "")//it could have an empty string in it which means no selection.
                    {
                        foreach (string a in alter)
                        {
                            if (secondarySelection == null)
                            {
                                secondarySelection = new List<IEvaluation>(alter.Length);
                            }

                            IEvaluation eval = CloudSelectionHelper.GetSelectedEval(a, context);

                            if (eval != null)
                            {
                                secondarySelection.Add(eval);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null lists are replaced with empty ones, so the window selection is always cleared
        /// rather than kept.
        /// </summary>
        private void SetSelection(ICollection<IEvaluation> primarySelection, ICollection<IEvaluation> secondarySelection)
        {
            Window activeWindow = Window.ActiveWindow;
            IInteractionWindow window = Window.Unwrap(nameof(window), activeWindow) as IInteractionWindow;
            if (primarySelection != null)
            {
                window.RootContext.Selection = primarySelection;
            }
            else
            {
                window.RootContext.Selection = new List<IEvaluation>();
            }

            if (secondarySelection != null)
            {
                window.RootContext.SecondarySelection = secondarySelection;
            }
            else
            {
                window.RootContext.SecondarySelection = new List<IEvaluation>();
            }
        }

        /// <summary>
        /// Splits options on ';'; an empty string gives null.
        /// </summary>
        private string[] GetOptions(string options)
        {
            string[] splitProperties = null;
            if (options != "")
            {
                splitProperties = options.Split(';');
            }
            return splitProperties;
        }
        /// <summary>
        /// Needs at least two selected items; the first one is the body the others are sewn to.
        /// </summary>
        private bool ExecuteStitchCommand(string[] commandStringPieces)
        {
            bool status = false;

            List<IEvaluation> selection, secondarySelection;
            GetSelection(commandStringPieces[2], out selection, out secondarySelection);
            if (selection != null && selection.Count > 1)
            {
                INominalBody firstBody = null;
                ICollection<INominalBody> bodiesToSew = new List<INominalBody>(selection.Count);
                ICollection<OblaLio.Modeler.ISolidBody> modBodiesToSew = new List<OblaLio.Modeler.ISolidBody>(selection.Count);
                OblaLio.Modeler.ISolidBody firstModBody = null;
                foreach (IEvaluation sel in selection)
                {
                    // A selected item that is not a body becomes null and throws on the next line.
                    INominalBody nomBody = sel as INominalBody;
                    if (firstBody == null)//first one gets added to firstBody- master body to sew to
                    {
                        firstBody = nomBody;
                        firstModBody = ((IBodyForm)nomBody.Form).Body;
                    }
                    else//others get added to these lists- non master bodies
                    {
                        bodiesToSew.Add(nomBody);
                        modBodiesToSew.Add(((IBodyForm)nomBody.Form).Body);
                    }
                }

                string[] properties;
                properties = GetOptions(commandStringPieces[3]);

                if (properties != null && properties.Length != 0)
                {
                    // The first option is read as "name:tolerance"; only the value after ':' is
                    // used.
                    double sewTolerance = Convert.ToDouble(properties[0].Split(':')[1]);

                    IBodyTracker tracker = new BodyTracker(firstBody, bodiesToSew);

                    if (firstModBody.Sew(modBodiesToSew, sewTolerance, false, tracker) == true)
                    {
                        status = true;
                    }
                }
            }

            return status;
        }


        /// <summary>
        /// The selected bodies (the primary selection) get their missing faces found and filled
        /// by the missing faces command; items that are not bodies are left out.
        /// </summary>
        private bool ExecuteMissingFaces(string[] commandStringPieces)
        {
            List<IEvaluation> selection, secondarySelection;
            GetSelection(commandStringPieces[2], out selection, out secondarySelection);
            if (selection == null)
                return false;

            List<DesignBody> bodies = new List<DesignBody>(selection.Count);
            foreach (IEvaluation sel in selection)
            {
                INominalBody nomBody = sel as INominalBody;
                if (nomBody != null)
                    bodies.Add(DesignBody.Wrap(nomBody));
            }
            return bodies.Count != 0 && CloudFixMissingFacesCommand.Create(bodies);
        }

        /// <summary>
        /// The selection field ("source ids-target ids", ids joined by '+') is the string the
        /// volume extract command reads.
        /// </summary>
        private bool ExecuteVolumeExtract(string[] commandStringPieces)
        {
            return VolumeExtractCommand.Create(commandStringPieces[2]);
        }

        /// <summary>
        /// The primary selection is taken as edges and the secondary as faces.
        /// </summary>
        private Tuple<bool, string> ExecuteFill(string[] commandStringPieces)
        {
            bool status = false;
            string message = "";

            List<IEvaluation> edgeSelection, faceSelection;
            GetSelection(commandStringPieces[2], out edgeSelection, out faceSelection);
            Window activeWindow = Window.ActiveWindow;
            IInteractionWindow window = Window.Unwrap(nameof(window), activeWindow) as IInteractionWindow;
            FillOptions options = OblaLio.Commands.FillOptions.Default;

            FillCommand command = new FillCommand(window, edgeSelection, faceSelection, options);
            OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
            // Success means the command reported no modification messages; otherwise the first
            // message is returned.
            if (command.ModificationResult.Count == 0)
            {
                status = true;
                message = "Fill succeeded";
            }
            else
            {
                status = false;
                message = command.ModificationResult.FirstMessage;
            }
            return new Tuple<bool, string>(status, message);
        }

        private bool ExecuteActivateCloud()
        {
            // Sets a global flag on the graphics scene; nothing here ever clears it.
            GraphicsSceneContext.IsCloudActive = true;
            return true;
        }
    }
}
