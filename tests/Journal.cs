using System.Diagnostics;
using System.IO;
using System.Linq;
using JournalExample;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Accessibility.Tests
{
    /// <summary>
    /// Opens the journal through the example's host on a fresh game and collects what is spoken.
    /// </summary>
    class Journal
    {
        private readonly StringWriter m_spoken = new StringWriter();

        public Journal(Assets.Global.RewardTrackType trackType = Assets.Global.RewardTrackType.GLOBAL, System.Action<JournalHost> beforeOpening = null)
        {
            System.Console.SetOut(m_spoken);
            Host = new JournalHost(trackType);
            beforeOpening?.Invoke(Host);
            Host.Open();
            Opening = TakeSpoken();
        }

        public JournalHost Host { get; }

        public string[] Opening { get; }

        /// <summary>
        /// What the commands made the journal speak.
        /// </summary>
        public string[] Send(params string[] commands)
        {
            foreach (string command in commands)
            {
                Host.RunCommand(command);
            }
            return TakeSpoken();
        }

        /// <summary>
        /// Runs the example as its own process: the journal keeps its achievement category menu
        /// for the life of the process, so each achievement test needs a new one.
        /// </summary>
        public static string[] RunExample(params string[] commands)
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "example.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (Process process = Process.Start(start))
            {
                process.StandardInput.Write(string.Join("\n", commands) + "\n");
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return Lines(output);
            }
        }

        private string[] TakeSpoken()
        {
            string[] lines = Lines(m_spoken.ToString());
            m_spoken.GetStringBuilder().Clear();
            return lines;
        }

        private static string[] Lines(string text)
        {
            return text.Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Select(line => line.TrimEnd('\r')).ToArray();
        }
    }
}
