/*
 * Runs a volume extract from a selection string. The string has the form "source ids-target ids",
 * with the ids inside each part joined by '+'. Each id is decoded against the active document's
 * context into a face, and ids that do not decode to faces are dropped. The edges of all source
 * faces become the missing edges and the target faces become the input of one
 * CreateVolumeExtractBodyCommand on the active interaction window. The result is true only if that
 * command runs without a CommandException.
 */
using System;
using System.Collections.Generic;
using SC = OblaLio.Api.V13;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Commands;

namespace OblaLio.Api.V13.Unsupported
{

    public class VolumeExtractCommand : IVolumeExtractCommand
    {
        private static VolumeExtractCommandStatic factory;

        private static VolumeExtractCommandStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<VolumeExtractCommandStatic>()); }
        }

        public static bool Create(string commandString)
        {
            return Static.Create(commandString);
        }
    }

    internal class VolumeExtractCommandStatic : RemoteStatic
    {
        public bool Create(string commandString)
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                delegate
                {
                    bool commandExecuted = false;

                    // A null or empty string returns false.
                    if (!string.IsNullOrEmpty(commandString))
                    {
                        // Expected format is "source ids-target ids", with the ids inside each
                        // part joined by '+'. A string without '-' returns false without running
                        // anything.
                        string[] commandStringPieces = commandString.Split('-'); //seperate the command string into assignments
                        // Only the first two '-' pieces are read. For "a+b-c-d", a and b are
                        // sources, c is the target, and d is ignored.
                        if (commandStringPieces.Length < 2)
                        {
                            return commandExecuted;
                        }
                        // Each id string uses the format that CloudSelectionHelper.GetSelectedEval
                        // reads. An empty piece splits to a single empty id, which decodes to null
                        // and is dropped.
                        string[] sourceEval = commandStringPieces[0].Split('+'); //get source faces
                        string[] targetEval = commandStringPieces[1].Split('+'); //get target faces
                        ICollection<INominalFace> sourceFaces = new List<INominalFace>(sourceEval.Length);
                        // Ids are decoded against the active window's document, so an id taken
                        // from another document finds the wrong items or none.
                        Document activeDocument = Window.ActiveWindow.Document;
                        IDocument doc = Document.Unwrap("doc", activeDocument);
                        IEvalContext context = DocManager.Instance.GetContext(doc);
                        foreach (string sEval in sourceEval)
                        {
                            // Items that are not faces, and ids that decode to nothing, are
                            // silently left out. The command can therefore run with empty face
                            // lists.
                            var eval = CloudSelectionHelper.GetSelectedEval(sEval, context) as INominalFace;
                            if (eval != null)
                            {
                                sourceFaces.Add(eval);
                            }
                        }

                        ICollection<INominalFace> targetFaces = new List<INominalFace>(targetEval.Length);
                        foreach (string tEval in targetEval)
                        {
                            var eval = CloudSelectionHelper.GetSelectedEval(tEval, context) as INominalFace;
                            if (eval != null)
                            {
                                targetFaces.Add(eval);
                            }
                        }

                        // Source faces are not passed to the command themselves. Only their edges
                        // are, as the missing edges.
                        ICollection<INominalEdge> missingEdges = new List<INominalEdge>();
                        //collect the edges of the source faces
                        foreach (INominalFace face in sourceFaces)
                        {
                            foreach (INominalEdge edge in face.Edges)
                            {
                                // AddUnique stops an edge shared by two adjacent source faces from
                                // being added twice.
                                missingEdges.AddUnique(edge);
                            }
                        }
                        // The command is given this list to fill with the bodies it extracts.
                        // Nothing here reads it after the command runs.
                        ICollection<INominalBody> extractedBodies = new List<INominalBody>();
                        ICollection<INominalFace> statusFaceCollection = new List<INominalFace>(); //not used but demanded by the volumeextract function

                        // The second argument is null and the three flags are false for every
                        // call.
                        CreateVolumeExtractBodyCommand volExtractCommand = new CreateVolumeExtractBodyCommand(InteractionWindow.ActiveWindow, targetFaces, null, missingEdges, extractedBodies, statusFaceCollection, false, false, false);

                        try
                        {
                            ExecuteCommand(volExtractCommand);
                            // This is reached only if ExecuteCommand returns normally.
                            commandExecuted = true;
                        }
                        catch (CommandException e)
                        {
                            string strMessage = e.Message;

                            if (!string.IsNullOrEmpty(strMessage))
                            {
                                // A failure is reported to the application status and not thrown,
                                // so the caller only sees false.
                                ApplicationStatic.Instance.ReportStatus(strMessage, e.MessageType, e.TaskShim);
                            }
                        }
                    }
                    return commandExecuted;
                });
        }
    }
}
