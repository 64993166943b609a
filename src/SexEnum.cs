/// <summary>
/// A character's sex; PlayerBaseClass defaults to MALE unless a subclass overrides it.
/// </summary>
public enum SexEnum
{
    MALE,
    FEMALE
}
