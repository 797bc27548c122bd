/// <summary>
/// What a purchase unlocks; eAll is the whole game.
/// </summary>
public enum ItemType
{
    eAll,
}
