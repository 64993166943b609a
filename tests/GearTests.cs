/*
 * Exercises EquippedGear on a new hero: items are copied from the loot templates and worn through
 * EquipItem, then damaged, unequipped or handed to the guild. The tests read back slots, stat
 * modifiers, durabilities and inventories. Each test first calls TestGame.Start, so the party and
 * guild inventories it inspects come from a new game. Wear asserts that every equip succeeds, so a
 * refused item stops the test during setup.
 */
using System.Linq;
using Xunit;

public class GearTests
{
    private static Equipment Copy(string id)
    {
        // Works on a copy from GetCopyOfItem, not the template; the as cast gives null if the id
        // is not an Equipment.
        return DynamicDataManager.Instance.LootManager.GetCopyOfItem(id) as Equipment;
    }

    private static EquippedGear Wear(params string[] ids)
    {
        EquippedGear gear = GearJob.NewHero().EquippedGear;
        foreach (string id in ids)
        {
            Assert.True(gear.EquipItem(Copy(id)));
        }
        return gear;
    }

    [Fact]
    public void WornGearResistsSumsAndBreaksIntoItsBrokenForm()
    {
        TestGame.Start();
        EquippedGear gear = Wear("ChainHauberk", "GlassAmulet", "WingedSpear");
        Equipment amulet = gear.ArtifactItem;

        // Hauberk, amulet and spear together are expected to give fire resistance, blunt
        // vulnerability, +2 attack power and -1 evasion.
        Assert.True(gear.AreWeResistant(ResistType.FIRE) && gear.AreWeVulnerable(ResistType.BLUNT));
        Assert.Equal(2, gear.GetSubStatModifier(CharacterEnums.CharacterSubStats.AttackPower));
        Assert.Equal(-1, gear.GetSubStatModifier(CharacterEnums.CharacterSubStats.Evasion));

        // 10 damage breaks the amulet and empties its slot at once, but the object is only
        // destroyed after a frame, so the null check below follows EngineLoop.Frame.
        gear.OnDamageGear(10f);
        Assert.Null(gear.ArtifactItem);
        UnityEngine.EngineLoop.Frame();
        // Unity's overloaded == treats a destroyed object as equal to null.
        Assert.True(amulet == null);
        // The object cast forces a plain reference comparison instead of Unity's overloaded ==.
        Assert.DoesNotContain(PartyManager.Instance.Inventory, i => (object)i == amulet);
        Assert.Equal("AmuletShards", Assert.Single(PartyManager.Instance.Inventory).uniqueID);

        Equipment spear = gear.WeaponItem;
        // A further 20 damage moves the spear into the party inventory, and the slot falls back to
        // the default weapon.
        gear.OnDamageGear(20f);
        Assert.Contains(spear, PartyManager.Instance.Inventory);
        Assert.Equal(GearJob.DefaultWeapon, gear.WeaponItem.uniqueID);
    }

    [Fact]
    public void EquipAndUnequipRules()
    {
        TestGame.Start();
        EquippedGear gear = Wear("ChainHauberk", "WingedSpear");
        Equipment worn = Copy("IronHelm");
        worn.Durability.CurrentDurability = 0f;
        // At zero durability EquipItem refuses the item and returns false.
        Assert.False(gear.EquipItem(worn));

        Equipment armor = gear.ArmorItem;
        // A separate copy with the same id leaves the worn hauberk in place, so UnequipItem
        // matches the instance and not the uniqueID.
        gear.UnequipItem(Copy("ChainHauberk"));
        Assert.Same(armor, gear.ArmorItem);

        Item template = DynamicDataManager.Instance.LootManager.Templates[GearJob.DefaultWeapon];
        gear.UnequipItem(gear.WeaponItem);
        Assert.Equal(GearJob.DefaultWeapon, gear.WeaponItem.uniqueID);
        // The slot receives a new copy of the default weapon, not the template object, as the
        // differing generatedUniqueId shows; damaging the gear afterwards leaves the template at
        // 20 durability.
        Assert.NotEqual(template.generatedUniqueId, gear.WeaponItem.generatedUniqueId);
        gear.OnDamageGear(5f);
        Assert.Equal(20f, ((Equipment)template).Durability.CurrentDurability);
    }

    [Fact]
    public void DamageFollowsTheArmorAndWeaponFlags()
    {
        TestGame.Start();
        EquippedGear gear = Wear("ChainHauberk", "IronHelm", "WolfFang", "OakShield");
        gear.OnDamageGear(5f, false, true);
        // The five entries are in GetEquippedItems order. Between the two calls the first, third
        // and fourth entries drop by 5 while the second and fifth stay put, so swapping the two
        // flags changes which items take the damage.
        Assert.Equal(new[] { 40f, 15f, 30f, 25f, 30f }, Durabilities(gear));
        gear.OnDamageGear(5f, true, false);
        Assert.Equal(new[] { 35f, 15f, 25f, 20f, 30f }, Durabilities(gear));
    }

    private static float[] Durabilities(EquippedGear gear)
    {
        return gear.GetEquippedItems().Select(i => ((Equipment)i).Durability.CurrentDurability).ToArray();
    }

    [Fact]
    public void JoiningTheGuildHandsOverAllButTheDefaultWeapon()
    {
        TestGame.Start();
        EquippedGear gear = Wear("ChainHauberk");
        // Only the hauberk ends up in the guild inventory, while the weapon slot keeps the default
        // weapon.
        gear.OnJoinGuild();
        Assert.Equal(new Item[] { gear.ArmorItem }, GuildManager.Instance.Inventory);
        Assert.Equal(GearJob.DefaultWeapon, gear.WeaponItem.uniqueID);
    }
}
