// Stand-in for the screen reader: each spoken text is printed as one line on standard output.
public static class ScreenReader
{
    public static void Speak(string text, bool interrupt)
    {
        System.Console.WriteLine(text);
    }
}
