/*
 * Identifies one selection as a key made of a game plus either a play or, for TNT selections, a
 * team number, with value equality and hashing over all three fields.
 */
using MELNOVIK.Model.Sports;

namespace MELNOVIK.ViewModels.Sports;

public struct SelectionKey
{
    public static readonly SelectionKey Empty = new(gameId: 0, play: 0);

    public int GameId { get; }

    public GamePlay Play { get; }

    public int TntTeamNum { get; }

    public SelectionKey(int gameId, GamePlay play)
    {
        GameId = gameId;
        Play = play;
        TntTeamNum = 0;
    }

    public SelectionKey(int gameId, int tntTeamNum)
    {
        GameId = gameId;
        Play = GamePlay.None; // marks TNT selections
        TntTeamNum = tntTeamNum;
    }

    /// <summary>
    /// A TNT selection is keyed by its team number and carries no play, while every other sport
    /// uses the play and leaves the team number at 0.
    /// </summary>
    public static SelectionKey FromSelection(Selection value)
    {
        if (value.Sport == Sport.TNT)
        {
            return new SelectionKey(value.GameId, value.TntTeamNum);
        }
        else
        {
            return new SelectionKey(value.GameId, value.Play);
        }
    }

    public override bool Equals(object obj)
    {
        if (obj is SelectionKey other)
        {
            return GameId == other.GameId && Play == other.Play && TntTeamNum == other.TntTeamNum;
        }
        return false;
    }

    public override int GetHashCode()
    {
        return GameId.GetHashCode() ^ Play.GetHashCode() ^ TntTeamNum.GetHashCode();
    }

    public override string ToString()
    {
        // None is the marker set by the team-number constructor, so the text shows the team number
        // instead, e.g. "12:3".
        if (Play == GamePlay.None)
        {
            return $"{GameId}:{TntTeamNum}";
        }
        else
        {
            return $"{GameId}:{Play}";
        }
    }
}
