// The start: opens the journal (track type GLOBAL, APPRENTICE or BATTLEGROUNDS as the first
// argument) and runs one typed command a line until the journal closes or the input ends.
namespace JournalExample
{
    static class Program
    {
        static void Main(string[] args)
        {
            var trackType = args.Length > 0
                ? System.Enum.Parse<Assets.Global.RewardTrackType>(args[0], true)
                : Assets.Global.RewardTrackType.GLOBAL;
            var host = new JournalHost(trackType);
            host.Open();

            string line;
            while (!host.Closed && (line = System.Console.ReadLine()) != null)
            {
                host.RunCommand(line.Trim().ToLower());
            }
        }
    }
}
