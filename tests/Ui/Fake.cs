using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A stand-in for an interface: each member gives what <c>answer</c> gives for it, or its
    /// type's default; it equals only itself.
    /// </summary>
    internal class Fake : RealProxy
    {
        readonly Func<MethodInfo, object[], object> answer;

        Fake(Type type, Func<MethodInfo, object[], object> answer) : base(type)
        {
            this.answer = answer;
        }

        public static T Of<T>(Func<MethodInfo, object[], object> answer)
        {
            return (T)Of(typeof(T), answer);
        }

        public static object Of(Type type, Func<MethodInfo, object[], object> answer)
        {
            return new Fake(type, answer).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            var method = (MethodInfo)call.MethodBase;
            object self = GetTransparentProxy();
            object result = method.Name == "Equals" && call.ArgCount == 1 ? ReferenceEquals(self, call.Args[0])
                : method.Name == "GetHashCode" && call.ArgCount == 0 ? RuntimeHelpers.GetHashCode(self)
                : answer(method, call.Args);
            if (result == null && method.ReturnType.IsValueType && method.ReturnType != typeof(void))
                result = Activator.CreateInstance(method.ReturnType);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
