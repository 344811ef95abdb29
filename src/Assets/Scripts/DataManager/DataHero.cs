using System.Collections.Generic;

// The heroes' levels and skills, read through DataConnector.GetHeroById / GetHeroSkillPropertyById.
// Nothing brought in asks for a hero yet; the rows come with the heroes' dialog.
public class DataHero
{
    static Dictionary<string, List<HeroItem>> heroDictionary = new Dictionary<string, List<HeroItem>>();

    public static Dictionary<string, List<HeroItem>> HeroDictionary {
        get {
            return heroDictionary;
        }
    }

    static Dictionary<string, List<HeroSkillProperty[]>> heroSkillPropertyDictionary = new Dictionary<string, List<HeroSkillProperty[]>>();

    public static Dictionary<string, List<HeroSkillProperty[]>> HeroSkillPropertyDictionary {
        get {
            return heroSkillPropertyDictionary;
        }
    }
}
