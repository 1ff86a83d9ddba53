/*
 * Holds the outcome of checking one nominal body: error and warning counts, a display name
 * computed once and cached, and a list of details built from check messages. sortErrorMessages
 * gives a fixed reporting order, grouping messages by type and then by message ID. AddDetail turns
 * one CheckMessage into a BodyCheckResultDetail and appends it. The IComparable implementation
 * ranks results with more errors first, then more warnings, then by body name, so sorting puts the
 * worst bodies at the top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio
{
    public class BodyCheckResultBase : IComparable
    {
        /// <summary>
        /// The checked body; the parameterless constructor leaves it null, and Body then returns
        /// null.
        /// </summary>
        protected INominalBody nomBody;
        /// <summary>
        /// Neither count is changed in this class; ErrorCount and WarningCount return them as
        /// stored, and CompareTo ranks on them.
        /// </summary>
        protected int errorCount;
        protected int warningCount;
        /// <summary>
        /// Cache for BodyName; null means the name has not been computed yet.
        /// </summary>
        protected string bodyName;
        protected readonly List<BodyCheckResultDetail> details = new List<BodyCheckResultDetail>();

        /// <summary>
        /// Handles in a specified order the messages encountered on a bodycheck and returns a sorted list.
        /// </summary>
        /// <param name="messages"> The unsorted list of BodyCheckMessages. </param>
        /// <returns> The sorted list of BodyCheckMessages. </returns>
        protected IList<CheckMessage> sortErrorMessages(IList<CheckMessage> messages)
        {
            IList<CheckMessage> errMessages = new List<CheckMessage>();
            IList<CheckMessage> warnMessages = new List<CheckMessage>();
            IList<CheckMessage> infoMessages = new List<CheckMessage>();
            IList<CheckMessage> sortedMessages = new List<CheckMessage>();

            // Splits the input by type, keeping input order inside each bucket; a message whose
            // type is none of these three is left out.
            foreach (CheckMessage message in messages)
            {
                switch (message.MessageType)
                {
                    case CheckMessageType.Error:
                        errMessages.Add(message);
                        break;

                    case CheckMessageType.Warning:
                        warnMessages.Add(message);
                        break;

                    case CheckMessageType.Information:
                        infoMessages.Add(message);
                        break;
                }
            }

            #region Append Errors, Warning, Info
            // Errors
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.NonManifold));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.ClosureLoop));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.SheetToSolid));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.SolidToSheet));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.ShiftVertex));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.ShiftEdge));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.CrossOverEdge));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.FaceIntersection));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.SurfaceMismatch));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.LoopMismatch));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.WrappedFace));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.InternalError));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.InvalidAttribute));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.InvalidAISOperation));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.InternalIgesError));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.ExceedsMaximumUV));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.ExceedsMaximumXYZ));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.BoundaryMismatch));
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.BrepConstraintNotSatisfied));
            // Errors with ID None come after every named error ID.
            sortedMessages.AddRange(errMessages.Where(x => x.MessageID == CheckMessageID.None));

            // Warnings
            sortedMessages.AddRange(warnMessages.Where(x => x.MessageID == CheckMessageID.ResolvedWarning));
            sortedMessages.AddRange(warnMessages.Where(x => x.MessageID == CheckMessageID.MinorGapInSurface));
            sortedMessages.AddRange(warnMessages.Where(x => x.MessageID == CheckMessageID.MinorGapInLoop));
            sortedMessages.AddRange(warnMessages.Where(x => x.MessageID == CheckMessageID.ResultTooLarge));
            sortedMessages.AddRange(warnMessages.Where(x => x.MessageID == CheckMessageID.ExceedsMaximumG3UV));
            sortedMessages.AddRange(warnMessages.Where(x => x.MessageID == CheckMessageID.None));

            // Informations
            sortedMessages.AddRange(infoMessages.Where(x => x.MessageID == CheckMessageID.None));
            // Among information messages, those with ID None come before those with ID
            // Information.
            sortedMessages.AddRange(infoMessages.Where(x => x.MessageID == CheckMessageID.Information));
            #endregion

            // Each AddRange picks one ID from one bucket, so the result is error IDs in the listed
            // order, then warnings, then information. Messages sharing an ID keep their input
            // order, and an ID not named for its type is not in the result. Example: [Warning
            // MinorGapInLoop, Error ShiftEdge, Information None, Error NonManifold] becomes
            // [NonManifold, ShiftEdge, MinorGapInLoop, None].
            return sortedMessages;
        }

        protected BodyCheckResultBase()
        {
        }

        public BodyCheckResultBase(INominalBody nomBody)
        {
            this.nomBody = nomBody;
        }

        public INominalBody Body { get { return nomBody; } }

        public string BodyName
        {
            get
            {
                // The name is looked up on first read and cached; if GetName returns null, it is
                // looked up again on the next read.
                if (bodyName == null)
                    bodyName = CaptionHelper.GetName(nomBody, true);
                return bodyName;
            }
        }

        public ICollection<BodyCheckResultDetail> Details
        {
            // Exposed through CollectionHelper.AsReadOnly; inside this class, details grow only
            // through AddDetail.
            get { return CollectionHelper.AsReadOnly(details); }
        }

        public bool AddDetail(CheckMessage message)
        {
            // Create may return null for a message; then nothing is added and false is returned.
            BodyCheckResultDetail detail = BodyCheckResultDetail.Create(this, message);
            if (detail != null)
            {
                details.Add(detail);
                return true;
            }
            return false;
        }

        public int ErrorCount
        {
            get
            {
                return errorCount;
            }
        }

        public int WarningCount
        {
            get
            {
                return warningCount;
            }
        }

        int IComparable.CompareTo(object obj)
        {
            // Null or an object of another type returns 1, which places this result after it.
            BodyCheckResultBase other = obj as BodyCheckResultBase;
            if (other == null)
                return 1;

            // Subtracting this count from the other's ranks higher counts first: this with 2
            // errors against another with 5 gives 5 - 2 = 3, so this sorts after it.
            if (ErrorCount != other.ErrorCount)
                return other.ErrorCount - ErrorCount;
            if (WarningCount != other.WarningCount)
                return other.WarningCount - WarningCount;
            return CompareNames(other);
        }
        public int CompareNames(BodyCheckResultBase other)
        {
            // Compares BodyName strings with StringLogicalComparer; each side's name is computed
            // and cached on first use.
            return StringLogicalComparer.Compare(BodyName, other.BodyName);
        }
    }
}
