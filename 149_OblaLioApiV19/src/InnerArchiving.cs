using System;
using System.Collections.Generic;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using Base = OblaLio.Api.V19.Base;
using OblaLio.Api.V19.Unsupported;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Remote-side factory and event hub for add-in archivers. Lookups are keyed by the internal
    /// archiver.
    /// </summary>
    internal class FileArchiverStatic :
        RemoteStatic
    {
        public InnerFileArchiver Create(string addInName, string fileName)
        {
            return InnerFileArchiver.Wrap(new InternalFileArchiver(addInName, fileName));
        }

        public void Initialize(InnerFileArchiver archiver)
        {
            // Registers the archiver with the scripting context so it takes part in save and load.
            UserInterface.Session.Current.ScriptingContext.AddInArchivers.Add(InnerFileArchiver.Unwrap(nameof(archiver), archiver));
        }

        public void AddLoad(EventHandlerShim<DataEventArgs> handler, InnerFileArchiver archiver)
        {
            LoadEventForwarderTable.AddShim(InnerFileArchiver.Unwrap(nameof(archiver), archiver), handler);
        }

        public void RemoveLoad(EventHandlerShim<DataEventArgs> handler, InnerFileArchiver archiver)
        {
            LoadEventForwarderTable.RemoveShim(InnerFileArchiver.Unwrap(nameof(archiver), archiver), handler);
        }

        static EventForwarderTable<InternalFileArchiver, EventHandlerArgs<DataEventArgs>, LoadForwarder> _LoadTable;
        /// <summary>
        /// Created lazily. The tables are static, so all archivers share one table each for load
        /// and save.
        /// </summary>
        private static EventForwarderTable<InternalFileArchiver, EventHandlerArgs<DataEventArgs>, LoadForwarder> LoadEventForwarderTable => _LoadTable ?? (_LoadTable =
                new EventForwarderTable<InternalFileArchiver, EventHandlerArgs<DataEventArgs>, LoadForwarder>());

        public void AddSave(EventHandlerShim<DataEventArgs> handler, InnerFileArchiver archiver)
        {
            SaveEventForwarderTable.AddShim(InnerFileArchiver.Unwrap(nameof(archiver), archiver), handler);
        }

        public void RemoveSave(EventHandlerShim<DataEventArgs> handler, InnerFileArchiver archiver)
        {
            SaveEventForwarderTable.RemoveShim(InnerFileArchiver.Unwrap(nameof(archiver), archiver), handler);
        }

        static EventForwarderTable<InternalFileArchiver, EventHandlerArgs<DataEventArgs>, SaveForwarder> _SaveTable;
        private static EventForwarderTable<InternalFileArchiver, EventHandlerArgs<DataEventArgs>, SaveForwarder> SaveEventForwarderTable => _SaveTable ?? (_SaveTable =
                new EventForwarderTable<InternalFileArchiver, EventHandlerArgs<DataEventArgs>, SaveForwarder>());


        /// <summary>
        /// Relays internal load events to remote handlers, copying the bytes into the data holder
        /// passed across the boundary.
        /// </summary>
        private class LoadForwarder : EventForwarder<InternalFileArchiver, EventHandlerArgs<DataEventArgs>>
        {
            protected override void AddHandler()
            {
                Subject.LoadEvent += SubjectOnLoadEvent;
            }

            private void SubjectOnLoadEvent(object sender, InnerDataEventArgs e)
            {
                var args = new DataEventArgs();
                args.Args.Data = e.Data;
                ForwardEvent(new EventHandlerArgs<DataEventArgs>(0, args));
            }

            protected override void RemoveHandler()
            {
                Subject.LoadEvent -= SubjectOnLoadEvent;
            }
        }

        /// <summary>
        /// Relays save requests. Handlers fill in the data, which is then copied back to the
        /// internal event.
        /// </summary>
        private class SaveForwarder : EventForwarder<InternalFileArchiver, EventHandlerArgs<DataEventArgs>>
        {
            protected override void AddHandler()
            {
                Subject.SaveEvent += SubjectOnSaveEvent;
            }

            private void SubjectOnSaveEvent(object sender, InnerDataEventArgs e)
            {
                var args = new DataEventArgs();
                // The forward must finish before the data is read back; a handler that sets
                // nothing leaves the data null.
                ForwardEvent(new EventHandlerArgs<DataEventArgs>(0, args));
                e.Data = args.Args.Data;
            }

            protected override void RemoveHandler()
            {
                Subject.SaveEvent -= SubjectOnSaveEvent;
            }
        }
    }
}

namespace OblaLio.Api.V19
{
    [Serializable]
    internal partial class InnerFileArchiver : Base
    {
        /// <summary>
        /// Lazily created single-call factory; every archiver operation goes through it.
        /// </summary>
        static FileArchiverStatic _factory;
        internal static FileArchiverStatic Static => _factory ?? (_factory = SingleCall.Create<FileArchiverStatic>());

        public static InnerFileArchiver Create(string addInName, string fileName)
        {
            return Static.Create(addInName, fileName);
        }

        public void Initialize()
        {
            Static.Initialize(this);
        }

        public void AddLoading(EventHandlerShim<DataEventArgs> handler)
        {
            Static.AddLoad(handler, this);
        }

        public void RemoveLoading(EventHandlerShim<DataEventArgs> handler)
        {
            Static.RemoveLoad(handler, this);
        }

        public void AddSave(EventHandlerShim<DataEventArgs> handler)
        {
            Static.AddSave(handler, this);
        }

        public void RemoveSave(EventHandlerShim<DataEventArgs> handler)
        {
            Static.RemoveSave(handler, this);
        }
    }

    partial class InnerFileArchiver
    {
        /// <summary>
        ///     Initializes a new instance of the InnerFileArchiver class.
        /// </summary>
        private InnerFileArchiver(InternalFileArchiver subject) : base(subject) { }

        /// <summary>
        ///     Gets the unwrapped value held by this object.
        /// </summary>
        private new InternalFileArchiver RawSubject => (InternalFileArchiver)base.RawSubject;
        /// <summary>
        /// Unwrap throws no exception for this call and returns the raw subject.
        /// </summary>
        internal InternalFileArchiver Subject => Unwrap("this", this);

        /// <summary>
        ///     Creates a wrapper around the specified type.
        /// </summary>
        /// <param name="subject">
        ///     The subject of the wrapper.
        /// </param>
        /// <returns>
        ///     The wrapper.
        /// </returns>
        /// <remarks>
        ///     This method must not evaluate the subject's properties.
        /// </remarks>
        public static InnerFileArchiver Wrap(InternalFileArchiver subject) => (InnerFileArchiver)CreateWrapper(subject);

        /// <summary>
        ///     Creates wrappers around all the objects in the specified collection.
        /// </summary>
        /// <param name="subjects">
        ///     An collection of the subject of the wrapper.
        /// </param>
        /// <returns>
        ///     A collection of the wrappers in the same order as the subjects.
        /// </returns>
        /// <remarks>
        ///     This method must not evaluate the subject's properties.
        /// </remarks>
        public static System.Collections.Generic.ICollection<InnerFileArchiver> Wrap(System.Collections.Generic.ICollection<InternalFileArchiver> subjects) => OblaLio.Collections.CollectionHelper.ToArray<InternalFileArchiver, InnerFileArchiver>(subjects, Wrap);

        /// <summary>
        ///     Creates wrappers around all the objects in the specified list.
        /// </summary>
        /// <param name="subjects">
        ///     An list of the subject of the wrapper.
        /// </param>
        /// <returns>
        ///     A list of the wrappers in the same order as the subjects.
        /// </returns>
        /// <remarks>
        ///     This method must not evaluate the subject's properties.
        /// </remarks>
        public static System.Collections.Generic.IList<InnerFileArchiver> Wrap(System.Collections.Generic.IList<InternalFileArchiver> subjects) => OblaLio.Collections.CollectionHelper.ToArray<InternalFileArchiver, InnerFileArchiver>(subjects, Wrap);

        /// <summary>
        ///     Gets the unwrapped values contained in the specified objects.
        /// </summary>
        /// <param name="argName">
        ///     The name to use for any argument exceptions.
        /// </param>
        /// <param name="wrapper">
        ///     A wrapper object whose value is sought.
        /// </param>
        /// <returns>
        ///     The unwrapped value.
        /// </returns>
        public static InternalFileArchiver Unwrap(string argName, InnerFileArchiver wrapper) => wrapper == null ? null : wrapper.RawSubject;

        /// <summary>
        ///     Gets the unwrapped values contained in the specified objects.
        /// </summary>
        /// <param name="argName">
        ///     The name to use for any argument exceptions.
        /// </param>
        /// <param name="wrappers">
        ///     A collection of wrapper objects whose values are sought.
        /// </param>
        /// <returns>
        ///     The collection of unwrapped values in the same order as the wrappers.
        /// </returns>
        public static System.Collections.Generic.ICollection<InternalFileArchiver> Unwrap(string argName, System.Collections.Generic.ICollection<InnerFileArchiver> wrappers) => OblaLio.Collections.CollectionHelper.ToArray<InnerFileArchiver, InternalFileArchiver>(wrappers, (wrapper) => Unwrap(argName, wrapper));

        /// <summary>
        ///     Gets the unwrapped values contained in the specified objects.
        /// </summary>
        /// <param name="argName">
        ///     The name to use for any argument exceptions.
        /// </param>
        /// <param name="wrappers">
        ///     A list of wrapper objects whose values are sought.
        /// </param>
        /// <returns>
        ///     The list of unwrapped values in the same order as the wrappers.
        /// </returns>
        public static System.Collections.Generic.IList<InternalFileArchiver> Unwrap(string argName, System.Collections.Generic.IList<InnerFileArchiver> wrappers) => OblaLio.Collections.CollectionHelper.ToArray<InnerFileArchiver, InternalFileArchiver>(wrappers, (wrapper) => Unwrap(argName, wrapper));

        /// <summary>
        /// Registers Creator so that CreateWrapper builds InnerFileArchiver objects for
        /// InternalFileArchiver subjects.
        /// </summary>
        [ExtensionAttribute(typeof(InternalFileArchiver))]
        public class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new InnerFileArchiver((InternalFileArchiver)subject);
            }
        }
    }

    /// <summary>
    ///     Provides a save and load mechanism for a OblaLio add-in.
    /// </summary>
    internal class InternalFileArchiver : UserInterface.IAddInArchiver
    {
        /// <summary>
        /// Holds the add-in's name and file name; its data comes only from the save and load event
        /// handlers.
        /// </summary>
        public InternalFileArchiver(string addInName, string fileName)
        {
            AddInName = addInName;
            FileName = fileName;
        }

        public event EventHandler<InnerDataEventArgs> SaveEvent;
        public event EventHandler<InnerDataEventArgs> LoadEvent;

        public byte[] Save()
        {

            InnerDataEventArgs args = new InnerDataEventArgs();
            // With no subscriber, Save returns null.
            SaveEvent?.Invoke(this, args);
            return args.Data;
        }
        public void Load(byte[] data)
        {
            InnerDataEventArgs args = new InnerDataEventArgs { Data = data };
            // With no subscriber, the loaded data is dropped.
            LoadEvent?.Invoke(this, args);

        }

        public void Initialize()
        {

        }

        public string AddInName { get; }
        public string FileName { get; }

        /// <summary>
        /// Same as Save; GetData and ReadData are the interface entry points.
        /// </summary>
        public byte[] GetData()
        {
            return Save();
        }

        public void ReadData(byte[] data)
        {
            Load(data);
        }

    }

    internal class InnerDataEventArgs
    {
        public byte[] Data { get; set; }
    }
}
