using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    /// <summary>
    /// A single event to be applied to a body tracker. These are all argument specialized so that they are strongly
    /// typed and relatively human readable.
    /// </summary>
    public abstract class TrackerEvent
    {
        /// <summary>
        /// Apply this event to the ITracker.
        /// </summary>
        /// <param name="tracker">The tracker.</param>
        public abstract void Apply(ITracker tracker);

        /// <summary>
        /// Test if the topology item is relevant to this listener (as an input, output, or any other role).
        /// </summary>
        /// <param name="item">Topology item to test.</param>
        /// <returns>True if the item is relevant to this listener.</returns>
        public abstract bool Contains(ITopology item);

        /// <summary>
        /// Adds the item to string.
        /// </summary>
        /// <param name="baseString">The base string.</param>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        protected static string AddItemToString(string baseString, object item)
        {
            // Building a debug string must never throw, so a failing ToString leaves the base
            // string as it was.
            try
            {
                // A null item is written as the text " null " instead of being dereferenced.
                baseString += " " + (item == null ? " null " : item.ToString());
            }
            catch(Exception) {}
            return baseString;
        }

        /// <summary>
        /// Adds the old and new to string.
        /// </summary>
        /// <param name="baseString">The base string.</param>
        /// <param name="oldItem">The old item.</param>
        /// <param name="newItem">The new item.</param>
        /// <returns></returns>
        protected static string AddOldAndNewToString(string baseString, object oldItem, object newItem)
        {
            try
            {
                baseString = string.Format("{0}: old=({1}), new=({2})", baseString, oldItem, newItem);
            }
            catch (Exception) { }
            return baseString;
        }

        /// <summary>
        /// Makes the merged string.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="baseString">The base string.</param>
        /// <param name="consumed">The consumed.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        protected static string MakeMergedString<T>(string baseString, IEnumerable<T> consumed, T result) where T : class
        {
            try
            {
                baseString = string.Format("{0}: consumed=({1}), result=({2})", baseString, StringHelper.CreateList(consumed), result);
            }
            catch (Exception) { }
            return baseString;
        }

        /// <summary>
        /// /Makes the split string.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="baseString">The base string.</param>
        /// <param name="original">The original.</param>
        /// <param name="fragments">The fragments.</param>
        /// <returns></returns>
        protected static string MakeSplitString<T>(string baseString, T original, IEnumerable<T> fragments) where T : class
        {
            try
            {
                baseString = string.Format("{0}: original=({1}), fragments=({2})", baseString, original, StringHelper.CreateList(fragments));
            }
            catch (Exception) { }
            return baseString;
        }

        /// <summary>
        /// Determines whether the <paramref name="list"/> contains specific <paramref name="item">.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list">The list.</param>
        /// <param name="item">The item.</param>
        /// <returns>
        /// 	<c>true</c> if the specified list contains item; otherwise, <c>false</c>.
        /// </returns>
        protected static bool ContainsInList<T>(ICollection<T> list, ITopology item) where T: class, ITopology
        {
            // A null list counts as not containing the item.
            if (list == null) return false;
            foreach (var obj in list)
            {
                // Matching is by reference identity, not by Equals.
                if (obj == item) return true;
            }
            return false;
        }
    }

    /// <summary>
    /// TrackerEvent class specialized for a Create Face Tracker.
    /// </summary>
    public class CreateFaceEvent : TrackerEvent
    {
        private IFace face;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateFaceEvent"/> class.
        /// </summary>
        /// <param name="face">The face.</param>
        public CreateFaceEvent(IFace face)
        {
            // The face is stored as given; a null face is not rejected here.
            this.face = face;
        }

        /// <summary>
        /// Gets the face.
        /// </summary>
        public IFace Face
        {
            get { return face; }
        }

        /// <summary>
        /// Applies the specified tracker.
        /// </summary>
        /// <param name="tracker">The tracker.</param>
        public override void Apply(ITracker tracker)
        {
            ((ICreateFaceTracker)tracker).OnCreateFace(face);
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="CreateFaceEvent"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="CreateFaceEvent"/>.
        /// </returns>
        public override string ToString()
        {
            return AddItemToString(base.ToString(), face);
        }

        /// <summary>
        /// Test if the topology item is relevant to this listener (as an input, output, or any other role).
        /// </summary>
        /// <param name="item">Topology item to test.</param>
        /// <returns>True if the item is relevant to this listener.</returns>
        public override bool Contains(ITopology item)
        {
            // Reference comparison, so only the exact face instance is relevant to this event.
            return face == item;
        }
    }

    /// <summary>
    /// TrackerEvent class specialized for a Create Edge tracker.
    /// </summary>
    public class CreateEdgeEvent : TrackerEvent
    {
        private IEdge edge;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateEdgeEvent"/> class.
        /// </summary>
        /// <param name="edge">The edge.</param>
        public CreateEdgeEvent(IEdge edge)
        {
            this.edge = edge;
        }

        /// <summary>
        /// Gets the edge.
        /// </summary>
        public IEdge Edge
        {
            get { return edge; }
        }

        /// <summary>
        /// Applies the specified tracker.
        /// </summary>
        /// <param name="tracker">The tracker.</param>
        public override void Apply(ITracker tracker)
        {
            ((ICreateEdgeTracker)tracker).OnCreateEdge(edge);
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="CreateEdgeEvent"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents the current <see cref="CreateEdgeEvent"/>.
        /// </returns>
        public override string ToString()
        {
            return AddItemToString(base.ToString(), edge);
        }

        /// <summary>
        /// Test if the topology item is relevant to this listener (as an input, output, or any other role).
        /// </summary>
        /// <param name="item">Topology item to test.</param>
        /// <returns>True if the item is relevant to this listener.</returns>
        public override bool Contains(ITopology item)
        {
            return edge == item;
        }
    }
}
