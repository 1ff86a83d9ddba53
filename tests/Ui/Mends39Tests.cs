using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting.Commands.ProblemAreas;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Mends of group 39 that a run can show: the split points the V16 script API finds among edges
    /// (146 SplitEdgeProblemArea), for an edge given through its V16 wrapper (073 DesignEdgeGeneral,
    /// internal, so it is reached by name) with a stand-in for the design edge and its modeler edge.
    /// </summary>
    public class Mends39Tests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        [Fact]
        public void AClosedEdgeOnItsOwnHasNoSplitPointAtItsSeam()
        {
            // A circular edge: it starts and ends at the same point.
            var seam = new Point3D(0.01, 0, 0);
            var circle = Fake.Of<IEdge>((m, args) => m.Name == "get_StartPoint" || m.Name == "get_EndPoint" ? (object)seam : null);
            var edge = Fake.Of<INominalEdge>((m, args) => m.Name == "get_ModelerEdge" ? circle : null);
            var wrapper = (IDocObject)Activator.CreateInstance(Program.GetType("OblaLio.Api.V16.DesignEdgeGeneral", true),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { edge }, null);

            var area = new SplitEdgeProblemArea(new List<IDocObject> { wrapper });

            Assert.Empty(area.Points);
        }

        /// <summary>
        /// A stand-in for an interface: each member gives what <c>answer</c> gives for it, or its type's default;
        /// it equals itself only.
        /// </summary>
        class Fake : RealProxy
        {
            readonly Func<MethodInfo, object[], object> answer;

            Fake(Type type, Func<MethodInfo, object[], object> answer) : base(type)
            {
                this.answer = answer;
            }

            public static T Of<T>(Func<MethodInfo, object[], object> answer)
            {
                return (T)new Fake(typeof(T), answer).GetTransparentProxy();
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                var method = (MethodInfo)call.MethodBase;
                // Equal to itself only.
                object result = method.Name == "Equals" && call.ArgCount == 1
                    ? ReferenceEquals(GetTransparentProxy(), call.Args[0]) : answer(method, call.Args);
                if (result == null && method.ReturnType.IsValueType && method.ReturnType != typeof(void))
                    result = Activator.CreateInstance(method.ReturnType);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
