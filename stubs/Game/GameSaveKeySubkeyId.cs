// Stand-in for the game's save-data subkeys.
public enum GameSaveKeySubkeyId
{
    PLAYER_FLAGS_HAS_COMPLETED_TAVERN_GUIDE,
}
