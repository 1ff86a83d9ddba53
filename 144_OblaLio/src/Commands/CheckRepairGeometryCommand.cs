using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Repairs the problems a geometry check found: the messages are grouped by the body their
    /// entities belong to, and each body's messages are repaired by the modeler together with the
    /// default repair options, the body's changes tracked.
    /// </summary>
    public class CheckRepairGeometryCommand : ICommand
    {
        private readonly IRootContext rootContext;
        private readonly ICollection<CheckMessage> messages;

        public CheckRepairGeometryCommand(IRootContext rootContext, ICollection<CheckMessage> messages)
        {
            Argument.IsNotNull("messages", messages);
            this.rootContext = rootContext;
            this.messages = messages.Where(m => m != null).ToList();
        }

        public string Name
        {
            get { return "Repair Geometry"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var byBody = new Dictionary<ISolidBody, List<CheckMessage>>();
            var unowned = new List<CheckMessage>();
            foreach (CheckMessage message in messages)
            {
                ISolidBody body = GetBody(message);
                if (body == null)
                {
                    unowned.Add(message);
                    continue;
                }
                List<CheckMessage> list;
                if (!byBody.TryGetValue(body, out list))
                {
                    list = new List<CheckMessage>();
                    byBody.Add(body, list);
                }
                list.Add(message);
            }

            var options = new RepairOptions();
            foreach (KeyValuePair<ISolidBody, List<CheckMessage>> pair in byBody)
            {
                INominalBody nominalBody = NominalBody.GetNominalBody(pair.Key);
                if (nominalBody == null || nominalBody.IsDeleted)
                {
                    DefaultModeler.Modeler.RepairBody(pair.Value, options, null);
                    continue;
                }
                var tracker = new BodyTracker(nominalBody);
                using (new BufferedTrackerBlock(tracker))
                    DefaultModeler.Modeler.RepairBody(pair.Value, options, tracker);
            }
            if (unowned.Count > 0)
                DefaultModeler.Modeler.RepairBody(unowned, options, null);
        }

        /// <summary>The body of the message's first entity (the entity itself when it is a body).</summary>
        private static ISolidBody GetBody(CheckMessage message)
        {
            if (message.ModelerEntities == null)
                return null;
            foreach (ITopology entity in message.ModelerEntities)
            {
                ISolidBody body = entity as ISolidBody ?? (entity == null ? null : entity.Body as ISolidBody);
                if (body != null)
                    return body;
            }
            return null;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
