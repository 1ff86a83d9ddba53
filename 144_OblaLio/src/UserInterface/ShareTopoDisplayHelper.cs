/*
 * Turns the entity counts from a topology share, unshare, find or upgrade action into one display
 * sentence for the user. When any count is above zero, a prefix picked by message type is followed
 * by one clause for each category with a positive count, in the fixed order faces, edges,
 * vertices, baffles and force-share groups. When no count is above zero, a single failure or none
 * text for that message type is returned instead.
 */
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    public static class ShareTopoDisplayHelper
    {
        /// <summary>
        /// This function populates the appropriate message string for the user based on the actions performed in 
        /// the ShareTopo or Find Shared Topology
        /// </summary>
        /// <param name="shareTopoMessageType">"Share", "Unshare", "Find" or "Upgrade"</param>
        /// <param name="numFaces">Number of shared Faces</param>
        /// <param name="numEdges">Number of shared Edges</param>
        /// <param name="numVertices">Number of shared Vertices</param>
        /// <param name="numBaffles">Number of shared Baffles</param>
        /// <param name="numForceShareGrps">Number of ForceShare Grp</param>
        /// <returns>display message shown to the user</returns>
        public static string PopulateDisplayMessage(ShareTopoMessageType shareTopoMessageType,
                                                    int numFaces,
                                                    int numEdges,
                                                    int numVertices,
                                                    int numBaffles,
                                                    int numForceShareGrps = 0)
        {
            // Both switches assign this in every case, including their default cases, so the
            // initial null is always replaced; an unlisted message type gets an empty string.
            string displayMessage = null;
            //Number of shared entities is greater than 0
            if (numFaces > 0 || numEdges > 0 || numVertices > 0 || numBaffles > 0 || numForceShareGrps > 0)
            {
                //First part of the message
                switch (shareTopoMessageType)
                {
                    // The prefix depends only on the message type, and the counts only decide
                    // which clauses follow it. An unlisted type gives an empty prefix, but the
                    // clauses are still appended after it.
                    case ShareTopoMessageType.ShareMessage:
                        displayMessage = Resources.ShareText;
                        break;
                    case ShareTopoMessageType.UnShareMessage:
                        displayMessage = Resources.UnshareText;
                        break;
                    case ShareTopoMessageType.FindMessage:
                        displayMessage = Resources.FindShareStatus;
                        break;
                    case ShareTopoMessageType.UpgradeMessage:
                        displayMessage = Resources.UpgradeText;
                        break;
                    default:
                        displayMessage = string.Empty;
                        break;
                }

                // Each clause uses the singular resource for a count of exactly 1 and the plural
                // one above 1. It ends with a comma if any later category has a count, otherwise
                // with a period. For faces 2, edges 0, vertices 1 and no baffles or groups, the
                // face clause gets ", " because vertices follow, edges are skipped, and the vertex
                // clause ends with ".".
                if (numFaces == 1)
                {
                    displayMessage += string.Format(Resources.ShareFaceSingular, numFaces) +
                                      ((numVertices + numEdges + numBaffles + numForceShareGrps) > 0 ? ", " : ".");
                }
                else if (numFaces > 1)
                {
                    displayMessage += string.Format(Resources.ShareFacePlural, numFaces) +
                                      ((numVertices + numEdges + numBaffles + numForceShareGrps) > 0 ? ", " : ".");
                }
                // Edges look ahead only to vertices, baffles and groups, because the face clause,
                // if any, is already written. This way only the last category with a count closes
                // the sentence.
                if (numEdges == 1)
                {
                    displayMessage += string.Format(Resources.ShareEdgeSingular, numEdges) +
                                      ((numVertices + numBaffles + numForceShareGrps) > 0 ? ", " : ".");
                }
                else if (numEdges > 1)
                {
                    displayMessage += string.Format(Resources.ShareEdgePlural, numEdges) +
                                      ((numVertices + numBaffles + numForceShareGrps) > 0 ? ", " : ".");
                }
                // Vertices look ahead only to baffles and force-share groups.
                if (numVertices == 1)
                {
                    displayMessage += string.Format(Resources.ShareVertexSingular, numVertices) +
                                      ((numBaffles + numForceShareGrps) > 0 ? ", " : ".");
                }
                else if (numVertices > 1)
                {
                    displayMessage += string.Format(Resources.ShareVertexPlural, numVertices) +
                                      ((numBaffles + numForceShareGrps) > 0 ? ", " : ".");
                }
                // Baffles look ahead to force-share groups only.
                if (numBaffles == 1)
                {
                    displayMessage += string.Format(Resources.ShareBaffleSingular, numBaffles) +
                                      (numForceShareGrps > 0 ? ", " : ".");
                }
                else if (numBaffles > 1)
                {
                    displayMessage += string.Format(Resources.ShareBafflePlural, numBaffles) +
                                      (numForceShareGrps > 0 ? ", " : ".");
                }
                // Force-share groups come last, so their clause always ends the sentence with a
                // period. This count defaults to 0 when the caller does not pass it.
                if (numForceShareGrps == 1)
                {
                    displayMessage += string.Format(Resources.ForceShareSingular, numForceShareGrps) + ".";
                }
                else if (numForceShareGrps > 1)
                {
                    displayMessage += string.Format(Resources.ForceSharePlural, numForceShareGrps) + ".";
                }
            }
            else
            { //if number of shared entities == 0
                // This branch runs when no count is above zero, so negative counts land here too.
                // The failure or none text for the message type is returned without any counts
                // formatted into it.
                switch (shareTopoMessageType)
                {
                    case ShareTopoMessageType.ShareMessage:
                        displayMessage = Resources.ShareFailureText;
                        break;
                    case ShareTopoMessageType.UnShareMessage:
                        displayMessage = Resources.UnshareFailureText;
                        break;
                    case ShareTopoMessageType.FindMessage:
                        displayMessage = Resources.FindShareStatusNone;
                        break;
                    case ShareTopoMessageType.UpgradeMessage:
                        displayMessage = Resources.UpgradeFailureText;
                        break;
                    default:
                        displayMessage = string.Empty;
                        break;
                }
            }

            return displayMessage;
        }
    }
}
