using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using Calrara.Communication.Interop.Data;

namespace Calrara.Communication.Interop.Server
{
    /// <summary>
    /// Tells adapters' callback channels apart by their session. On .NET each session hands out
    /// one callback object, so this is the same as comparing references; Mono's WCF makes a new
    /// callback proxy for every incoming message, so without it every KeepAlive would add the
    /// adapter again and no later message would find it among the registered clients.
    /// A channel is hashed by the session id it had when first seen: when its peer goes away Mono
    /// drops the session and the channel gives a new id, under which it could not be removed.
    /// </summary>
    internal class CallbackChannelComparer : IEqualityComparer<IAdapterMethods>
    {
        private readonly ConditionalWeakTable<IAdapterMethods, string> _firstIds = new ConditionalWeakTable<IAdapterMethods, string>();

        public bool Equals(IAdapterMethods x, IAdapterMethods y)
        {
            if (ReferenceEquals(x, y))
                return true;
            string sx = SessionId(x);
            return sx != null && sx == SessionId(y);
        }

        public int GetHashCode(IAdapterMethods obj)
        {
            string id = _firstIds.GetValue(obj, SessionId);
            return id != null ? id.GetHashCode() : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }

        private static string SessionId(IAdapterMethods channel)
        {
            IContextChannel context = channel as IContextChannel;
            return context != null ? context.SessionId : null;
        }
    }
}
