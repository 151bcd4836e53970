// Stand-in for the game's saved player values.
using System.Collections.Generic;

public class GameSaveDataManager
{
    private static GameSaveDataManager s_instance;
    private readonly Dictionary<(GameSaveKeyId, GameSaveKeySubkeyId), long> m_values = new Dictionary<(GameSaveKeyId, GameSaveKeySubkeyId), long>();

    public GameSaveDataManager()
    {
        s_instance = this;
    }

    public static GameSaveDataManager Get()
    {
        return s_instance;
    }

    public void SetSubkeyValue(GameSaveKeyId key, GameSaveKeySubkeyId subkey, long value)
    {
        m_values[(key, subkey)] = value;
    }

    /// <summary>
    /// False when the value was never saved.
    /// </summary>
    public bool GetSubkeyValue(GameSaveKeyId key, GameSaveKeySubkeyId subkey, out long value)
    {
        return m_values.TryGetValue((key, subkey), out value);
    }
}
