using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Holds the creation logic of the condition kinds; the public Create methods of the
    /// condition classes forward here.
    /// </summary>
    internal class MatingConditionStatic : RemoteStatic
    {
        private static MatingConditionStatic instance;

        public static MatingConditionStatic Instance
        {
            get { return instance ?? (instance = SingleCall.Create<MatingConditionStatic>()); }
        }

        /// <summary>
        /// Checks the arguments, takes both systems into the parent's context, requires at least
        /// one occurrence, then creates the condition on the master part and hands back its
        /// occurrence under the given parent.
        /// </summary>
        public IFrameCondition CreateFrameCondition(IPart parent, ICoordinateSystem systemA, ICoordinateSystem systemB)
        {
            Argument.ObjectIsNotNull("parent", parent);
            Argument.ObjectIsNotNull("systemA", systemA);
            Argument.ObjectIsNotNull("systemB", systemB);
            if (systemA == systemB)
                throw new ArgumentException("The two coordinate systems must be different.");

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                OblaLio.IPart oblaLioParent = PartGeneral.Unwrap("parent", parent);
                OblaLio.IGeometric oblaLioSystemA = (OblaLio.IGeometric)DocObjectGeneral.Unwrap("systemA", systemA);
                oblaLioSystemA = ContextHelper.ToContext(oblaLioSystemA, oblaLioParent);
                if (oblaLioSystemA == null)
                    throw InvalidContextForSystem("systemA");
                OblaLio.IGeometric oblaLioSystemB = (OblaLio.IGeometric)DocObjectGeneral.Unwrap("systemB", systemB);
                oblaLioSystemB = ContextHelper.ToContext(oblaLioSystemB, oblaLioParent);
                if (oblaLioSystemB == null)
                    throw InvalidContextForSystem("systemB");

                if (!(oblaLioSystemA is OblaLio.IOccurrence) && !(oblaLioSystemB is OblaLio.IOccurrence))
                    throw new ArgumentException("At least one of the coordinate systems must be an occurrence.");
                oblaLioParent = Occurrence.GetMaster<OblaLio.IPart>(oblaLioParent);
                return FrameCondition.Wrap(OblaLio.MatingCondition.Create(oblaLioParent, MatingConditionType.Frame, oblaLioSystemA, oblaLioSystemB, true)).GetOccurrence(parent);
            });
        }

        private static ArgumentException InvalidContextForSystem(string argName)
        {
            return new ArgumentException("The coordinate system is not a descendant of the part.", argName);
        }
    }
}
