/// <summary>
/// The heroes, one per skin index 0..15.
/// </summary>
public static class HeroPropertys
{
    /// <summary>
    /// Indexed by skin: HeroControl.Awake reads the entry at m_HeroSkin.HeroSkinsIndex,
    /// AlertDialog.ShowSkinAnimation the entry at its skin, and the shop builds sixteen buttons
    /// with SkinIndex 0 to 15 to match. Skills repeat, so Relive sits at 1 and 9, and
    /// HeroSkillControlInit shows the relive armour for either. Changing the count means changing
    /// the size and the shop buttons together.
    /// </summary>
    public static readonly HeroProperty[] HeroPropertyStore = new HeroProperty[16]
    {
        new HeroProperty("小跑", "Runner", 1, 1, 1, HeroProperty.Skill.None),
        new HeroProperty("西瓜", "Watermelon", 2, 1, 1, HeroProperty.Skill.Relive),
        new HeroProperty("羊咩", "Woolly", 2, 2, 1, HeroProperty.Skill.Outburst),
        new HeroProperty("忍者", "Ninja", 2, 3, 2, HeroProperty.Skill.Slow),
        new HeroProperty("骑士", "Knight", 3, 2, 2, HeroProperty.Skill.Shield),
        new HeroProperty("鼓手", "Drummer", 2, 2, 3, HeroProperty.Skill.Wit),
        new HeroProperty("厨师", "Chef", 3, 3, 2, HeroProperty.Skill.TheMidasTouch),
        new HeroProperty("宇航员", "Astronaut", 3, 3, 3, HeroProperty.Skill.Invincible),
        new HeroProperty("拳击手", "Boxer", 4, 3, 2, HeroProperty.Skill.BreakObatacle),
        new HeroProperty("海盗", "Pirate", 3, 4, 3, HeroProperty.Skill.Relive),
        new HeroProperty("舞者", "Dancer", 3, 4, 4, HeroProperty.Skill.Outburst),
        new HeroProperty("魔术师", "Magician", 4, 4, 3, HeroProperty.Skill.Slow),
        new HeroProperty("武士", "Samurai", 4, 4, 4, HeroProperty.Skill.Shield),
        new HeroProperty("国王", "King", 4, 3, 5, HeroProperty.Skill.TheMidasTouch),
        new HeroProperty("超人", "Superhero", 5, 4, 4, HeroProperty.Skill.Invincible),
        new HeroProperty("巨人", "Giant", 5, 5, 5, HeroProperty.Skill.BreakObatacle),
    };
}
