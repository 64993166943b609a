/// <summary>
/// Two ways an attack can be evaded: dodging or blocking.
/// </summary>
public enum EvasionType
{
    DODGE,
    BLOCK
}
