/*
 * Finds and fills missing faces on a set of design bodies. The public class passes each call to
 * one lazily created CloudFixMissingFacesCommandStatic, which does the work on the main thread
 * with write access. Each body is unwrapped to its nominal body and searched for edge loops that
 * bound missing faces. All edges found are merged into one list without duplicates and handed to a
 * single FixMissingFacesCommand on the active interaction window. The result is true once edges
 * were found and the fix was attempted.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Api.V13.Geometry;
using OblaLio.Api.V13.Modeler;
using OblaLio.Api.V13.Unsupported;
using OblaLio.Collections;
using OblaLio.UserInterface;
using SC = OblaLio.Api.V13;

namespace OblaLio.Api.V13.Unsupported
{
    public class CloudFixMissingFacesCommand : ICloudFixMissingFacesCommand
    {
        private static CloudFixMissingFacesCommandStatic factory;

        private static CloudFixMissingFacesCommandStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<CloudFixMissingFacesCommandStatic>()); }
        }

        /// <summary>
        /// Returns false without doing anything when bodies is null or empty.
        /// </summary>
        public static bool Create(ICollection<DesignBody> bodies)
        {
            return Static.Create(bodies);
        }
    }

    internal class CloudFixMissingFacesCommandStatic : RemoteStatic
    {
        public bool Create(ICollection<DesignBody> bodies)
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                delegate
                {
                    // Ten degrees in radians, about 0.1745. This angle and maxGapDist are passed
                    // to FindMissingFaces for every body.
                    double angle = System.Math.PI * 10.0 / 180.0;
                    double maxGapDist = 0.0001;


                    bool missingFaceFixExecuted = false;
                    // A null or empty collection leaves missingFaceFixExecuted false.
                    if (bodies != null && bodies.Count > 0)
                    {
                        ICollection<INominalBody> nominalBodies = new List<INominalBody>();
                        //for finding the missing faces we need to unwrap the bodies into the modeler bodies to do queries on them
                        foreach (DesignBody m_desBody in bodies)
                        {
                            INominalBody nomBody = DesignBody.Unwrap("body", m_desBody);
                            nominalBodies.Add(nomBody);
                        }

                        var results = new List<ICollection<INominalEdge>>();
                        // One interruptor is shared by the searches over all bodies.
                        var interruptor = new OblaLio.Modeler.FindInterruptor(null);

                        //find the missing faces on every body
                        foreach (var items in nominalBodies)
                        {
                            // FindMissingFaces yields collections of edges. Each collection is
                            // kept as one entry, so results can hold several entries per body.
                            foreach (var result in OblaLio.Commands.FindFixHelper.FindMissingFaces(items, angle, maxGapDist, interruptor))
                            {
                                results.Add(result);
                            }
                        }

                        //now we fix them
                        if (results.Count > 0)
                        {
                            ICollection<INominalEdge> hightlightedEdges = new List<INominalEdge>();

                            foreach (ICollection<INominalEdge> edgeCollection in results)
                            {
                                foreach (INominalEdge edge in edgeCollection)
                                {
                                    // AddUnique keeps an edge that appears in more than one found
                                    // collection only once in the list sent to the fix command.
                                    hightlightedEdges.AddUnique(edge);
                                }
                            }
                        
                            // All edges go to one command using the MultipleFaces method, so one
                            // run fixes every body.
                            try
                            {
                                ExecuteCommand(new OblaLio.Commands.FixMissingFacesCommand(InteractionWindow.ActiveWindow, hightlightedEdges, OblaLio.Commands.FixMissingFacesCommand.FixMethods.MultipleFaces, false));
                            }
                            catch (CommandException e)
                            {
                                string strMessage = e.Message;

                                if (!string.IsNullOrEmpty(strMessage))
                                {
                                    // A CommandException is not passed on. Its message, when not
                                    // empty, is sent to the application status together with the
                                    // exception's message type and task.
                                    ApplicationStatic.Instance.ReportStatus(strMessage, e.MessageType, e.TaskShim);
                                }
                            }
                            // This is set whenever edges were found, including when the command
                            // threw a CommandException that was caught above.
                            missingFaceFixExecuted = true;
                        }
                    }
                    return missingFaceFixExecuted;
                });
        }
    }
}
