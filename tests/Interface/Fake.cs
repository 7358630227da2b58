using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Tests.Interface
{
    /// <summary>
    /// An object of an interface type whose members answer from a table of member name to
    /// function of the arguments (which it may set for out parameters); a member not in the
    /// table throws NotSupportedException. Properties are named without "get_".
    /// </summary>
    internal class Fake<T> : RealProxy where T : class
    {
        private readonly Dictionary<string, Func<object[], object>> m_members;

        private Fake(Dictionary<string, Func<object[], object>> members) : base(typeof(T))
        {
            m_members = members;
        }

        public static T Of(Dictionary<string, Func<object[], object>> members)
        {
            return (T)new Fake<T>(members).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            string name = call.MethodName;
            if (name.StartsWith("get_"))
                name = name.Substring(4);
            Func<object[], object> member;
            if (!m_members.TryGetValue(name, out member))
                return new ReturnMessage(new NotSupportedException(name), call);
            object[] args = call.Args;
            object ret = member(args);
            return new ReturnMessage(ret, args, args.Length, call.LogicalCallContext, call);
        }
    }
}
