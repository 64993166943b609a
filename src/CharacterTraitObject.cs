/// <summary>
/// Wraps a character trait value that is fixed once constructed.
/// </summary>
public class CharacterTraitObject
{
    public CharacterTrait TraitEnum { get; private set; }

    public CharacterTraitObject(CharacterTrait trait)
    {
        TraitEnum = trait;
    }
}
