/// <summary>
/// Damage and status types; WeaponAttack keeps one as its damage type.
/// </summary>
public enum ResistType
{
    NONE,
    PIERCING,
    SLASHING,
    BLUNT,
    FIRE,
    ICE,
    POISON,
    FREEZE,
    SILENCE,
    CHARM,
    STUN
}
