namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Delegate invoked when a turn-based match is received.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
