/*
 * Two enums that classify an achievement: LeafType groups it, and AchievementType names the
 * progress it counts.
 */
namespace AchievementNamespace
{
    public enum LeafType
    {
        Other,
        Fighting,
        GrowUp,
        PassThrough,
    }

    public enum AchievementType
    {
        /// <summary>
        /// This value is 0, so a default AchievementDate counts monster kills.
        /// </summary>
        KillMonsterNum = 0,
        SkillLevel,
        SingleBattleItemUseNum,
        UnlockRole,
        RoleLevel,
        PlayerLevel,
        Checkpoint,
        GetGoldNum,
        OnlineTimeLength,
        LoginDays,
    }
}
