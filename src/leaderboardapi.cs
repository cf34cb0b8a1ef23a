/*
 * Holds identifier strings for achievements and one leaderboard; plyrr passes
 * leaderboard_covered_distance to Social.ReportScore when the player beats its best distance.
 */
using UnityEngine;

public static class leaderboardapi
{
    public const string achievement_achievement_5 = "ACHIEVEMENT_5_ID_PLACEHOLDER";

    public const string achievement_achievement__2 = "ACHIEVEMENT_2_ID_PLACEHOLDER";

    public const string achievement_achievement__3 = "ACHIEVEMENT_3_ID_PLACEHOLDER";

    public const string achievement_achievement__4 = "ACHIEVEMENT_4_ID_PLACEHOLDER";

    public const string achievement_achievement_1i = "ACHIEVEMENT_1I_ID_PLACEHOLDER";

    public const string achievement_achievement_1 = "ACHIEVEMENT_1_ID_PLACEHOLDER";

    public const string leaderboard_covered_distance = "LEADERBOARD_COVERED_DISTANCE_ID_PLACEHOLDER";
}
