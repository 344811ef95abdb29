/// <summary>A unit that item, skill and support effects act on.</summary>
public interface IEffect
{
}
