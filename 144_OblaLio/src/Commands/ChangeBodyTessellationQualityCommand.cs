using System.Collections.Generic;
using System.Linq;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the tessellation quality of bodies (a quality level, or the custom level with its
    /// surface and angle deviations and maximum edge length), as the bodies' properties change it;
    /// the settings travel in the journal as the xml of a BodyTessellationQualityInfo. The previous
    /// qualities are restored on undo.
    /// </summary>
    public sealed class ChangeBodyTessellationQualityCommand : ICommand, IJournalCommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly BodyTessellationQualityInfo quality;

        /// <summary>Sets the quality the xml gives on the bodies the properties show.</summary>
        public static bool Execute(NominalBodyPropertiesProxy proxy, string xml)
        {
            Argument.IsNotNull("proxy", proxy);
            if (string.IsNullOrEmpty(xml))
                return false;
            BodyTessellationQualityInfo quality = XmlNoNamespaceWriter.FromXmlString<BodyTessellationQualityInfo>(xml);
            return Session.Current.ExecuteCommand(new ChangeBodyTessellationQualityCommand(proxy.Bodies, quality));
        }

        public ChangeBodyTessellationQualityCommand(ICollection<INominalBody> bodies, BodyTessellationQualityInfo quality)
        {
            Argument.IsNotNull("bodies", bodies);
            this.bodies = bodies.Where(b => b != null).ToList();
            this.quality = quality;
        }

        public string Name
        {
            get { return "Change Body Tessellation Quality"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalBody> live = bodies.Where(b => !b.IsDeleted).ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);
            var info = new SetBodyTessellationQualityInfo
            {
                GetUndoInfo = true,
                Quality = quality.Quality,
                SurfaceTol = quality.SurfaceTol,
                NormalTol = quality.NormalTol,
                MaxEdgeLength = quality.MaxEdgeLength
            };
            GraphicsSceneContext.SetBodyTessellationQuality(live, info);
            Session.Current.AddUndoAction(new UndoSetBodyTessellationQuality(info), UndoActionType.None);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>The quality settings, as the journal step reads them.</summary>
        public string Signature
        {
            get { return JournalHelper.BuildOptionsString(XmlNoNamespaceWriter.ToXmlString(quality)); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }
}
