/*
 * Remotable by-reference object whose one method returns a fixed greeting string.
 */
using System;

namespace Calrara.Server
{
    public class RemoteServer : MarshalByRefObject
    {
        public string HelloWorld()
        {
            return "Hello World!";
        }
    }
}
