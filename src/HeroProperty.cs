/// <summary>
/// One hero's data: name, star counts (1..5) and skill.
/// </summary>
public class HeroProperty
{
    /// <summary>
    /// Values index the skill icon arrays; None (0) has no play icon.
    /// </summary>
    public enum Skill
    {
        /// <summary>
        /// Order matters: SkillCN and SkillEN are read by (int)skill, and
        /// HeroSkillControl.UseHeroSkill ignores every value below Slow, so inserting a value
        /// earlier shifts both the texts and which skills the button can use.
        /// </summary>
        None,
        Relive,
        Outburst,
        Slow,
        Wit,
        Shield,
        Invincible,
        TheMidasTouch,
        BreakObatacle
    }

    private readonly string nameCN;
    private readonly string nameEN;
    private readonly int tenacity;
    private readonly int speed;
    private readonly int earnings;
    private readonly Skill skill;

    /// <summary>
    /// Nine texts in each language, in the Skill order; an added Skill value needs an entry in
    /// both.
    /// </summary>
    static readonly string[] SkillCN = { "无技能", "死亡后原地复活一次", "能量积攒更快", "障碍物变慢一段时间", "自动躲避一段时间", "护盾抵挡一次撞击", "无敌一段时间", "点石成金，障碍变金币", "击碎眼前的障碍物" };
    static readonly string[] SkillEN = { "No skill", "Revive once after a fall", "Energy fills faster", "Slows obstacles for a while", "Dodges by itself for a while", "A shield blocks one hit", "Invincible for a while", "Midas touch: obstacles turn to gold", "Smashes the obstacle ahead" };

    /// <summary>
    /// Stores the values as given; no range check keeps the star counts within 1 to 5.
    /// </summary>
    public HeroProperty(string nameCN, string nameEN, int tenacity, int speed, int earnings, Skill skill)
    {
        this.nameCN = nameCN;
        this.nameEN = nameEN;
        this.tenacity = tenacity;
        this.speed = speed;
        this.earnings = earnings;
        this.skill = skill;
    }

    /// <summary>
    /// Any language other than ZH_CN falls back to the English name and skill text.
    /// </summary>
    static bool IsCN { get { return Language.CurrentLanguage == Language.LanguageType.ZH_CN; } }

    public string GetHeroName()
    {
        return IsCN ? nameCN : nameEN;
    }

    public int GetTenacity()
    {
        return tenacity;
    }

    public int GetSpeed()
    {
        return speed;
    }

    public int GetEarnings()
    {
        return earnings;
    }

    public Skill GetSkill()
    {
        return skill;
    }

    public string SkillIntroduction()
    {
        return IsCN ? SkillCN[(int)skill] : SkillEN[(int)skill];
    }

    /// <summary>
    /// Bonus gold factor: 0.05 per earnings star, so 5 stars give 0.25.
    /// </summary>
    public float GetEarningsyGlod()
    {
        // Two earnings stars, as the Ninja has, give 0.1.
        return earnings * 0.05f;
    }
}
