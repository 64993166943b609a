/// <summary>
/// The basic attack with the worn weapon: the caster's attack power times the multiplier, as the
/// attack's damage type.
/// </summary>
public class WeaponAttack : PlayerSkill
{
    public ResistType DamageType { get; private set; }
    public float DamageMultiplier { get; private set; } = 1f;
    public float AccuracyModifier { get; private set; }
    public string OnHitLandedSound { get; set; } = "";

    public WeaponAttack(BaseClass caster) : base(caster)
    {
        // The attack is always learned from creation, under a fixed IdName.
        IdName = "WeaponAttack";
        Learned = true;
    }

    public void InitWeaponAttack(ResistType damageType, string name, string description, float damageMultiplier, float accuracyModifier)
    {
        DamageType = damageType;
        Name = name;
        Description = description;
        DamageMultiplier = damageMultiplier;
        AccuracyModifier = accuracyModifier;
    }

    public override void Use(Cell targetCell)
    {
        // The base use runs before the empty-cell check, so it happens even when nobody stands on
        // the cell.
        base.Use(targetCell);
        if (targetCell.Unit == null)
            return;
        // Damage is the base attack power, plus the weapon's AtkPower if a WeaponEquipment is
        // worn, times the multiplier: 10 plus 5 at 1.5 gives 22.5.
        float attack = Caster.GetSubStat(CharacterEnums.CharacterSubStats.AttackPower).BaseValue;
        WeaponEquipment weapon = Caster.EquippedGear.WeaponItem as WeaponEquipment;
        if (weapon != null)
            attack += weapon.AtkPower;
        targetCell.Unit.CharacterClass.TakeDamage(attack * DamageMultiplier);
        // Reached only when the cell held a unit.
        FModSounds.Instance.PlayOneShot(OnHitLandedSound);
    }
}
