/*
 * Holds one leaderboard row: rank, score, nickname, hero, reached level, conquer type and scene
 * mode.
 */
using UnityEngine;

public class LeaderboardInfo
{
    public int rankIndex = 0;
    public int scores = 0;
    public string nickName = null;
    public HeroType heroType;
    public int reachedLevel = 0;
    public ConquerType conquerType;
    public SceneMode sceneMode;
}
