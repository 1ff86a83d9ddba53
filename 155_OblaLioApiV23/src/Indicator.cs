using OblaLio.Geometry;
using OblaLio.Api.V23.Geometry;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;
using IHasPosition = OblaLio.Geometry.IHasPosition;
using IBounded = OblaLio.Geometry.IBounded;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// An indicator of a problem detected by a diagnostic
    /// </summary>
    public class Indicator : Base, IDeletable
    {
        /// <summary>
        /// Notified after a selection change and used to delete the problem area.
        /// </summary>
        readonly InnerTool tool;

        internal Indicator(InnerTool tool, IProblemAreaBase subject)
            : base(subject)
        {
            this.tool = tool;
        }

        IProblemAreaBase RawSubject
        {
            get { return (IProblemAreaBase)base.RawSubject; }
        }

        /// <summary>
        /// Every public member except IsDeleted goes through this, so using a deleted indicator
        /// throws instead of touching a disposed object.
        /// </summary>
        IProblemAreaBase Subject
        {
            get
            {
                if (IsDeleted)
                    throw Argument.ObjectIsNotDeletedViolation("this");

                return RawSubject;
            }
        }

        ///<summary>
        ///Gets or sets whether this <see cref="Indicator"/> is selected
        ///</summary>
        //--------------------------------------------------------
        public bool IsSelected
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.Selected); }
            set 
            {
                // Writes run on the main thread; the tool is told about the change only after the
                // flag is set.
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () =>
                {
                    Subject.Selected = value;
                    tool.OnProblemAreasSelected();
                });
            }
        }

        ///<summary>
        ///Gets the objects that will be selected if the problem area is selected
        ///</summary>
        //--------------------------------------------------------
        public ICollection<IDocObject> Objects
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => DocObjectGeneral.Wrap(this.Subject.Evals)); }
        }

        /// <summary>
        /// Gets the position of the problem area.
        /// </summary>
        //--------------------------------------------------------
        public Geometry.Point Position
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () =>
                    {
                        // An area with its own position uses it; otherwise the combined bounding
                        // box of its bounded objects gives the position.
                        var hasPosition = Subject as IHasPosition;
                        if (hasPosition != null)
                        {
                            return Geometry.Point.Wrap(hasPosition.Position);
                        }
                        else
                        {
                            var objects = from b in Subject.Evals.OfType<IBounded>()
                                          select b.GetBoundingBox(Matrix.Identity);
                            // Starts from the empty box so an area with no bounded objects stays
                            // empty and falls back to the origin.
                            var box = objects.Aggregate(Box.Empty, (a, b) => a + b);

                            if (!box.IsEmpty)
                            {
                                return Geometry.Point.Wrap(box.Center);
                            }
                        }
                        // The origin is also what comes back when the combined box is empty.
                        return Geometry.Point.Origin;
                    }
                );
            }
        }

        ///<summary>
        /// Deletes the problem area
        ///</summary>
        //--------------------------------------------------------
        public void Delete()
        {
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
                () => tool.InteractionTool.DeleteProblemArea(Subject));
        }

        ///<summary>
        ///Gets whether this indicator is deleted
        ///</summary>
        //--------------------------------------------------------
        public bool IsDeleted
        {
            // Uses RawSubject rather than Subject, since Subject itself calls IsDeleted and would
            // recurse.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ((OblaLio.Disposable)RawSubject).IsDisposed); }
        }
    }
}
