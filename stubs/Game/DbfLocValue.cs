// Stand-in for the game's localized database text.
public class DbfLocValue
{
    private readonly string m_text;

    public DbfLocValue(string text)
    {
        m_text = text;
    }

    public string GetString()
    {
        return m_text;
    }
}
