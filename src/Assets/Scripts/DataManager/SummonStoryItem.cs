public class SummonStoryItem
{
    public SummonStoryItem(string id, string name, string story)
    {
        this.id = id;
        this.name = name;
        this.story = story;
    }

    public string id { get; set; }
    public string name { get; set; }
    public string story { get; set; }
}
