// Stand-in for Unity's Debug, written for this project: logs go to stderr.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message == null ? "Null" : message.ToString());
    }
}
