// Stand-in for the engine's Debug log: it writes to standard error, apart from what is spoken.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            System.Console.Error.WriteLine("ERROR: " + message);
        }
    }
}
