// Stand-in for the game's save-data keys.
public enum GameSaveKeyId
{
    PLAYER_FLAGS,
}
