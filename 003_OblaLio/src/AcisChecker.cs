/*
 * Turns ACIS check results into a sorted, deduplicated list of check messages. CheckEntity passes
 * an entity and the caller's message list to one of two Module1 routines, chosen by the readonly
 * flag. The pointer overload of AddMessage sorts a reported ACIS entity into body, face, edge or
 * vertex, wraps it as topology and builds a text naming its key and error number. It then calls
 * the list overload, which adds a severity label, looks up a message ID and inserts the message in
 * order by binary search. The class keeps no state, so Dispose does no work.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using OblaLio.Collections;
using OblaLio.Modeler;
using AcisBodyWrapper = OblaLio.Modeler.Acis.Body;

// ReSharper disable once CheckNamespace
internal class AcisChecker : IDisposable
{
    #region Constructor
    /// <summary>
    /// Private, so instances can only be created inside the class; callers use the static members.
    /// </summary>
    private AcisChecker()
    {
    }
    #endregion

    #region Methods
    /// <summary>Checks the entity.</summary>
    /// <param name="entityToCheck">The entity to check.</param>
    /// <param name="showWarnings">if set to <c>true</c> [show warnings].</param>
    /// <param name="checkMessages">The check messages.</param>
    /// <param name="readonly">if set to <c>true</c> [readonly].</param>
    /// <returns>bool.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool CheckEntity(ENTITY* entityToCheck, [MarshalAs(UnmanagedType.U1)] bool showWarnings, IList<OblaLio.CheckMessage> checkMessages, [MarshalAs(UnmanagedType.U1)] bool @readonly)
    {
        // Both branches get the same three arguments; the flag alone decides which Module1 routine
        // runs, and its result is returned unchanged.
        if (@readonly)
        {
            return Module1.shp(entityToCheck, showWarnings, checkMessages);
        }
        return Module1.shr(entityToCheck, showWarnings, checkMessages);
    }
    ///    <summary>
    ///      AddMessage - dedup and add message to Check Messages
    ///    </summary>
    ///    <remarks>
    ///      Find where we should insert the message (Dichotomy) :
    ///      - The message is in the list
    ///      -> Nothing
    ///      - The message is lowerthan the first message
    ///      -> Insert message at first position
    ///      - The message is greaterthan the last message
    ///      -> Insert message at Last position
    ///      - Else, find the correct position(middle of the list)
    ///      -> Insert message at middle position
    ///      
    ///    COMPLEXITY log(n) instead of linear search
    ///    
    ///    </remarks>
    /// <param name="checkMessages">The check messages.</param>
    /// <param name="otherTopol">The other topol.</param>
    /// <param name="errorType">Type of the error.</param>
    /// <param name="acisErrorID">The acis error identifier.</param>
    /// <param name="message">The message.</param>
    public static void AddMessage(IList<OblaLio.CheckMessage> checkMessages, ICollection<ITopology> otherTopol, _etype errorType, int acisErrorID, string message)
    {
        // A null list makes the call do nothing, so callers can pass null to skip collecting
        // messages.
        if (checkMessages != null)
        {
            int i;
            int j;
            OblaLio.CheckMessageType CheckMessageSeverity;
            OblaLio.CheckMessage CheckMessage;
            // The label is added before sorting, so entries group by severity word first (every
            // "Error: " before "Warning: ") and only then by the ACIS text.
            switch (errorType)
            {
                case _etype.ERROR_INFORM:
                    CheckMessageSeverity = OblaLio.CheckMessageType.Error;
                    message = "Error: " + message;
                    break;
                case _etype.WARNING:
                    CheckMessageSeverity = OblaLio.CheckMessageType.Warning;
                    message = "Warning: " + message;
                    break;
                case _etype.SAVE_INFORM:
                    CheckMessageSeverity = OblaLio.CheckMessageType.Inform;
                    message = "Note: " + message;
                    break;
                default:
                    CheckMessageSeverity = OblaLio.CheckMessageType.Inform;
                    message = "Information: " + message;
                    break;
            }
            int m = 0;
            int n = checkMessages.Count - 1;
            OblaLio.CheckMessageID errorId = 0;
            AcisModeler.ActiveInstance();
            // When TryGetMessageID returns false, the message is filed under
            // CheckMessageID.Unknown instead of whatever errorId holds.
            CheckMessage = new OblaLio.CheckMessage(otherTopol, CheckMessageSeverity, !AcisModeler.TryGetMessageID(acisErrorID, ref errorId, otherTopol) ? OblaLio.CheckMessageID.Unknown : errorId, message);
            if (n < 0)
            {
                checkMessages.Add(CheckMessage);
                return;
            }
            // The search relies on the list already being sorted by ModelerMessage with the same
            // culture-sensitive string.CompareTo; duplicates are found only at the positions
            // probed, so an unsorted list can gain duplicates.
            j = message.CompareTo(checkMessages[0].ModelerMessage);
            if (j < 0)
            {
                checkMessages.Insert(0, CheckMessage);
                return;
            }
            if (j <= 0)
            {
                return;
            }
            // With a single entry, first and last are the same, so j keeps the positive result of
            // the first comparison and the message is appended.
            if (0 != n)
            {
                j = message.CompareTo(checkMessages[n].ModelerMessage);
            }
            if (j > 0)
            {
                checkMessages.Add(CheckMessage);
                return;
            }
            if (j >= 0)
            {
                return;
            }
            // With exactly two entries the message lies strictly between them, so the loop is
            // skipped and the message goes in at index 1.
            if (0 != n - 1)
            {
                // The loop keeps list[m] < message < list[n] and stops when m and n are adjacent,
                // leaving n as the insert index. Example: for A,C,E,G and D, i=1 hits C so m=1,
                // then i=2 hits E so n=2, and D is inserted at 2.
                do
                {
                    i = (n + m) / 2;
                    j = message.CompareTo(checkMessages[i].ModelerMessage);
                    if (j == 0)
                    {
                        return;
                    }
                    if (j > 0)
                    {
                        m = i;
                    }
                    else
                    {
                        // j is negative here, so this always moves the upper bound down to i.
                        n = (j >= 0 ? n : i);
                    }
                }
                while (m != n - 1);
            }
            checkMessages.Insert(n, CheckMessage);
        }
    }

    /// <summary>Adds the message.</summary>
    /// <param name="checkMessages">The check messages.</param>
    /// <param name="acisEntity">The acis entity.</param>
    /// <param name="acisErrorName">Name of the acis error.</param>
    /// <param name="acisErrorType">Type of the acis error.</param>
    /// <param name="acisErrorMessage">The acis error message.</param>
    public unsafe static void AddMessage(IList<OblaLio.CheckMessage> checkMessages, ENTITY* acisEntity, int acisErrorName, _etype acisErrorType, string acisErrorMessage)
    {
        EDGE* edge = null;
        FACE* face = null;
        edge = null;
        VERTEX* vertex = null;
        // Error number in parentheses, added to every text built in this method except on the
        // ERROR_ENTITY path.
        string strMessage = "(" + acisErrorName + ")";
        if (checkMessages != null && acisEntity != null)
        {
            // An ERROR_ENTITY goes to Module1.sho, which returns the text and fills the topology
            // list; no key or number suffix is added here.
            if (Module1.is_ERROR_ENTITY(acisEntity) != 0)
            {
                List<ITopology> list = new List<ITopology>();
                string message = Module1.sho((ERROR_ENTITY*)acisEntity, acisErrorMessage, list);
                AddMessage(checkMessages, list, acisErrorType, acisErrorName, message);
                return;
            }
            // These checks don't exclude each other: a later match overwrites face or edge, and
            // the order of the report blocks below makes the final choice.
            if (Module1.is_VERTEX(acisEntity) != 0)
            {
                vertex = (VERTEX*)acisEntity;
                edge = Module1.abmn((VERTEX*)acisEntity);
            }
            if (Module1.is_TVERTEX(acisEntity) != 0)
            {
                vertex = (VERTEX*)acisEntity;
                edge = Module1.abmn((VERTEX*)acisEntity);
            }
            if (Module1.is_LOOP(acisEntity) != 0)
            {
                face = Module1.abmm((LOOP*)acisEntity);
            }
            if (Module1.is_CFACE(acisEntity) != 0)
            {
                face = Module1.abml((CFACE*)acisEntity);
            }
            FACE* faceLocal = face;
            face = (Module1.is_FACE(acisEntity) == 0 ? faceLocal : (FACE*)acisEntity);
            EDGE* edgelocal = edge;
            edge = (Module1.is_EDGE(acisEntity) == 0 ? edgelocal : (EDGE*)acisEntity);
            if (Module1.is_COEDGE(acisEntity) != 0)
            {
                edge = Module1.abmk((COEDGE*)acisEntity);
            }
            if (Module1.is_TCOEDGE(acisEntity) != 0)
            {
                edge = Module1.abmk((COEDGE*)acisEntity);
            }
            if (Module1.is_LUMP(acisEntity) != 0)
            {
                // A lump is reported against its body only when abmj returns one; otherwise
                // control falls through to the face, edge and vertex checks below.
                BODY* body = Module1.abmj((LUMP*)acisEntity);
                if (body != null)
                {
                    AcisBodyWrapper aco = AcisBodyWrapper.GetBody(body);
                    int i = aco.Key.Value;
                    // Example: body key 7, text "bad" and error 42 give "Body#7# :bad(42)", and
                    // the list overload then puts the severity label in front.
                    string strMessage2 = "Body#" + i + "# :" + acisErrorMessage + strMessage;
                    ITopology[] array = new ITopology[1];
                    array[0] = aco;
                    AddMessage(checkMessages, CollectionHelper.Create(array), acisErrorType, acisErrorName, strMessage2);
                    return;
                }
            }
            // Face is checked before edge and edge before vertex, so a vertex whose abmn result is
            // not null is reported against that edge, not against the vertex.
            if (face != null)
            {
                IFace face2 = Face.GetFace(face);
                int i = face2.Key.Value;
                string strMessage2 = "Face#" + i + "# :" + acisErrorMessage + strMessage;
                ITopology[] array = new ITopology[1];
                array[0] = face2;
                AddMessage(checkMessages, CollectionHelper.Create(array), acisErrorType, acisErrorName, strMessage2);
                return;
            }
            if (edge != null)
            {
                IEdge edge2 = Edge.GetEdge(edge);
                int i = edge2.Key.Value;
                string strMessage2 = "Edge#" + i + "# :" + acisErrorMessage + strMessage;
                ITopology[] array = new ITopology[1];
                array[0] = edge2;
                AddMessage(checkMessages, CollectionHelper.Create(array), acisErrorType, acisErrorName, strMessage2);
                return;
            }
            if (vertex != null)
            {
                IVertex vertex2 = Vertex.GetVertex(vertex);
                int i = vertex2.Key.Value;
                string strMessage2 = "Vertex#" + i + "# :" + acisErrorMessage + strMessage;
                ITopology[] array = new ITopology[1];
                array[0] = vertex2;
                AddMessage(checkMessages, CollectionHelper.Create(array), acisErrorType, acisErrorName, strMessage2);
                return;
            }
            // When no topology matched, the message keeps only the text and number and is added
            // with an empty topology list.
            string message2 = acisErrorMessage + strMessage;
            List<ITopology> otherTopol = new List<ITopology>();
            AddMessage(checkMessages, otherTopol, acisErrorType, acisErrorName, message2);
        }
    }

    /// <summary>
    /// Holds no resources, so there is nothing to release for either value of disposing.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }
    /// <summary>
    /// Follows the standard dispose pattern, passing control to the virtual overload so a subclass
    /// can add its own cleanup.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
