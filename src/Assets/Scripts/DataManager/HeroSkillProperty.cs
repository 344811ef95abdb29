// One level of a hero skill (DataHero.HeroSkillPropertyDictionary); its values come with the hero's issue.
public class HeroSkillProperty
{
}
