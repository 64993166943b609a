/*
 * Tracks the five equipment slots of one character (armor, weapon, artifact, head, off-hand) and
 * answers queries across them. Equipping, unequipping, damage and breakage all change slots
 * through these fields. Whenever the weapon slot is emptied, it falls back to a fresh copy of the
 * character's DefaultWeapon if one is named. Character must be set, normally by Init, before any
 * method that reads Character.DefaultWeapon. Saving writes one id per slot, and loading reads the
 * ids back but resolves them later in a coroutine. The coroutine waits until the save system has
 * finished loading, then looks the ids up in the guild inventory.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EquippedGear
{
	/// <summary>
	/// Owner whose DefaultWeapon drives the weapon-slot fallback; Init sets it.
	/// </summary>
	public BaseClass Character;

	private Equipment mArmorItem;

	private Equipment mWeaponItem;

	private Equipment mArtifactItem;

	private Equipment mHeadItem;

	private Equipment mOffhandItem;

	public Equipment ArmorItem
	{
		get
		{
			return mArmorItem;
		}
	}

	public Equipment WeaponItem
	{
		get
		{
			return mWeaponItem;
		}
	}

	public Equipment ArtifactItem
	{
		get
		{
			return mArtifactItem;
		}
	}

	public Equipment HeadItem
	{
		get
		{
			return mHeadItem;
		}
	}

	public Equipment OffhandItem
	{
		get
		{
			return mOffhandItem;
		}
	}

	/// <summary>
	/// Clears a slot only when the given item is the one held in the slot for its type. Passing a
	/// different item of the same type does nothing, and null returns at once.
	/// </summary>
	public void UnequipItem(Item item)
	{
		if (!(item != null))
		{
			return;
		}
		bool flag = false;
		switch (item.itemType)
		{
		case ItemType.Armor:
			flag = mArmorItem == item;
			break;
		case ItemType.Weapon:
			flag = mWeaponItem == item;
			break;
		case ItemType.Accessory:
			flag = mArtifactItem == item;
			break;
		case ItemType.Head:
			flag = mHeadItem == item;
			break;
		case ItemType.OffHand:
			flag = mOffhandItem == item;
			break;
		}
		if (!flag)
		{
			return;
		}
		switch (item.itemType)
		{
		case ItemType.Armor:
			mArmorItem = null;
			break;
		case ItemType.Weapon:
			// While a default weapon is named, the weapon slot is not left empty: unequipping any
			// weapon installs a new copy from the loot manager.
			if (Character.DefaultWeapon != "")
			{
				mWeaponItem = DynamicDataManager.Instance.LootManager.GetCopyOfItem(Character.DefaultWeapon) as WeaponEquipment;
			}
			else
			{
				mWeaponItem = null;
			}
			break;
		case ItemType.Accessory:
			mArtifactItem = null;
			break;
		case ItemType.Head:
			mHeadItem = null;
			break;
		case ItemType.OffHand:
			mOffhandItem = null;
			break;
		case ItemType.Ring:
			break;
		}
	}

	/// <summary>
	/// Hands equipped gear to the guild inventory. The weapon is skipped when its uniqueID equals
	/// DefaultWeapon, so a default copy is not added. The other four slots are passed here without
	/// a check.
	/// </summary>
	public void OnJoinGuild()
	{
		if (mWeaponItem != null && mWeaponItem.uniqueID != Character.DefaultWeapon)
		{
			GuildManager.Instance.AddItemToGuildInventory(mWeaponItem, true, false);
		}
		GuildManager.Instance.AddItemToGuildInventory(mArmorItem, true, false);
		GuildManager.Instance.AddItemToGuildInventory(mArtifactItem, true, false);
		GuildManager.Instance.AddItemToGuildInventory(mHeadItem, true, false);
		GuildManager.Instance.AddItemToGuildInventory(mOffhandItem, true, false);
	}

	/// <summary>
	/// Checks armor, head, artifact, weapon and off-hand in that order and returns true at the
	/// first slot reporting the resistance. Empty slots are skipped, so having no gear gives false.
	/// </summary>
	public bool AreWeResistant(ResistType resist)
	{
		if (mArmorItem != null && mArmorItem.HasResist(resist))
		{
			return true;
		}
		if (mHeadItem != null && mHeadItem.HasResist(resist))
		{
			return true;
		}
		if (mArtifactItem != null && mArtifactItem.HasResist(resist))
		{
			return true;
		}
		if (mWeaponItem != null && mWeaponItem.HasResist(resist))
		{
			return true;
		}
		if (mOffhandItem != null && mOffhandItem.HasResist(resist))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Walks the slots in the same order as AreWeResistant, asking for a vulnerability instead.
	/// </summary>
	public bool AreWeVulnerable(ResistType resist)
	{
		if (mArmorItem != null && mArmorItem.HasVulnerability(resist))
		{
			return true;
		}
		if (mHeadItem != null && mHeadItem.HasVulnerability(resist))
		{
			return true;
		}
		if (mArtifactItem != null && mArtifactItem.HasVulnerability(resist))
		{
			return true;
		}
		if (mWeaponItem != null && mWeaponItem.HasVulnerability(resist))
		{
			return true;
		}
		if (mOffhandItem != null && mOffhandItem.HasVulnerability(resist))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Walks the slots in the same order as AreWeResistant, asking for an immunity instead.
	/// </summary>
	public bool AreWeImmune(ResistType resist)
	{
		if (mArmorItem != null && mArmorItem.HasImmunity(resist))
		{
			return true;
		}
		if (mHeadItem != null && mHeadItem.HasImmunity(resist))
		{
			return true;
		}
		if (mArtifactItem != null && mArtifactItem.HasImmunity(resist))
		{
			return true;
		}
		if (mWeaponItem != null && mWeaponItem.HasImmunity(resist))
		{
			return true;
		}
		if (mOffhandItem != null && mOffhandItem.HasImmunity(resist))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Adds each slot's modifier, counting empty slots as 0, and passes the total through
	/// Utility.RoundToInt before returning it as a float. For example, modifiers of 2 and 3 with
	/// the other slots empty give 5.
	/// </summary>
	public float GetSubStatModifier(CharacterEnums.CharacterSubStats subStat)
	{
		return Utility.RoundToInt(((mArmorItem == null) ? 0 : mArmorItem.GetSubStatModifier(subStat)) + ((mWeaponItem == null) ? 0 : mWeaponItem.GetSubStatModifier(subStat)) + ((mArtifactItem == null) ? 0 : mArtifactItem.GetSubStatModifier(subStat)) + ((mHeadItem == null) ? 0 : mHeadItem.GetSubStatModifier(subStat)) + ((mOffhandItem == null) ? 0 : mOffhandItem.GetSubStatModifier(subStat)));
	}

	/// <summary>
	/// Returns true only when the item went into a slot. Null, durability at or below 0, or a type
	/// with no slot here (such as Ring) give false and change nothing.
	/// </summary>
	public bool EquipItem(Equipment item)
	{
		bool result = false;
		if (item != null && item.Durability.CurrentDurability > 0f)
		{
			switch (item.itemType)
			{
			case ItemType.Armor:
				// The current occupant is unequipped first. For the weapon slot this may install a
				// default copy, which the next assignment replaces at once.
				UnequipItem(mArmorItem);
				mArmorItem = item;
				result = true;
				break;
			case ItemType.Weapon:
				UnequipItem(mWeaponItem);
				mWeaponItem = item;
				result = true;
				break;
			case ItemType.Accessory:
				UnequipItem(mArtifactItem);
				mArtifactItem = item;
				result = true;
				break;
			case ItemType.Head:
				UnequipItem(mHeadItem);
				mHeadItem = item;
				result = true;
				break;
			case ItemType.OffHand:
				UnequipItem(mOffhandItem);
				mOffhandItem = item;
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// For each slot whose durability is 0 or below, calls DestroyItem with bc and then unequips
	/// the item. Because of the unequip step, a broken weapon is swapped for a default copy when
	/// DefaultWeapon names one.
	/// </summary>
	public void RemoveBrokenGear(BaseClass bc)
	{
		if (mArmorItem != null && mArmorItem.Durability.CurrentDurability <= 0f)
		{
			mArmorItem.DestroyItem(bc);
			UnequipItem(mArmorItem);
		}
		if (mWeaponItem != null && mWeaponItem.Durability.CurrentDurability <= 0f)
		{
			mWeaponItem.DestroyItem(bc);
			UnequipItem(mWeaponItem);
		}
		if (mArtifactItem != null && mArtifactItem.Durability.CurrentDurability <= 0f)
		{
			mArtifactItem.DestroyItem(bc);
			UnequipItem(mArtifactItem);
		}
		if (mHeadItem != null && mHeadItem.Durability.CurrentDurability <= 0f)
		{
			mHeadItem.DestroyItem(bc);
			UnequipItem(mHeadItem);
		}
		if (mOffhandItem != null && mOffhandItem.Durability.CurrentDurability <= 0f)
		{
			mOffhandItem.DestroyItem(bc);
			UnequipItem(mOffhandItem);
		}
	}

	/// <summary>
	/// damageArmor governs armor, artifact and head, and damageWeapons governs weapon and off-hand.
	/// When TakeDamage returns true the slot is emptied. The item goes back to the party inventory
	/// only if its TurnIntoThisWhenBroken is empty.
	/// </summary>
	public void OnDamageGear(float dmg, bool damageArmor = true, bool damageWeapons = true)
	{
		// & binds tighter than &&, so TakeDamage runs only when the slot is filled and its flag is
		// set.
		if (mArmorItem != null & damageArmor && mArmorItem.TakeDamage(dmg))
		{
			if (mArmorItem.TurnIntoThisWhenBroken == "")
			{
				PartyManager.Instance.AddItemToInventory(mArmorItem, false);
			}
			mArmorItem = null;
		}
		if (mWeaponItem != null & damageWeapons && mWeaponItem.TakeDamage(dmg))
		{
			if (mWeaponItem.TurnIntoThisWhenBroken == "")
			{
				PartyManager.Instance.AddItemToInventory(mWeaponItem, false);
			}
			// A broken weapon is replaced the same way as an unequipped one: with a default copy,
			// or with null if none is named.
			if (Character.DefaultWeapon != "")
			{
				mWeaponItem = DynamicDataManager.Instance.LootManager.GetCopyOfItem(Character.DefaultWeapon) as WeaponEquipment;
			}
			else
			{
				mWeaponItem = null;
			}
		}
		if (mArtifactItem != null & damageArmor && mArtifactItem.TakeDamage(dmg))
		{
			if (mArtifactItem.TurnIntoThisWhenBroken == "")
			{
				PartyManager.Instance.AddItemToInventory(mArtifactItem, false);
			}
			mArtifactItem = null;
		}
		if (mHeadItem != null & damageArmor && mHeadItem.TakeDamage(dmg))
		{
			if (mHeadItem.TurnIntoThisWhenBroken == "")
			{
				PartyManager.Instance.AddItemToInventory(mHeadItem, false);
			}
			mHeadItem = null;
		}
		if (mOffhandItem != null & damageWeapons && mOffhandItem.TakeDamage(dmg))
		{
			if (mOffhandItem.TurnIntoThisWhenBroken == "")
			{
				PartyManager.Instance.AddItemToInventory(mOffhandItem, false);
			}
			mOffhandItem = null;
		}
	}

	/// <summary>
	/// Maps a type to its slot; a type with no slot, such as Ring, gives null.
	/// </summary>
	public Item GetEquippedItem(ItemType itemType)
	{
		switch (itemType)
		{
		case ItemType.Armor:
			return ArmorItem;
		case ItemType.Weapon:
			return WeaponItem;
		case ItemType.Head:
			return HeadItem;
		case ItemType.Accessory:
			return ArtifactItem;
		case ItemType.OffHand:
			return OffhandItem;
		default:
			return null;
		}
	}

	/// <summary>
	/// Builds a new list of the filled slots in the order armor, weapon, artifact, head, off-hand;
	/// the list is empty when nothing is equipped.
	/// </summary>
	public List<Item> GetEquippedItems()
	{
		List<Item> list = new List<Item>();
		if (mArmorItem != null)
		{
			list.Add(mArmorItem);
		}
		if (mWeaponItem != null)
		{
			list.Add(mWeaponItem);
		}
		if (mArtifactItem != null)
		{
			list.Add(mArtifactItem);
		}
		if (mHeadItem != null)
		{
			list.Add(mHeadItem);
		}
		if (mOffhandItem != null)
		{
			list.Add(mOffhandItem);
		}
		return list;
	}

	/// <summary>
	/// Binds the owner. A copy of the default weapon is equipped only when IsGoodGuy is true and
	/// DefaultWeapon is named; otherwise the slots are left as they are.
	/// </summary>
	public void Init(BaseClass bc)
	{
		Character = bc;
		if (bc.IsGoodGuy && bc.DefaultWeapon != "")
		{
			mWeaponItem = DynamicDataManager.Instance.LootManager.GetCopyOfItem(bc.DefaultWeapon) as WeaponEquipment;
		}
	}

	/// <summary>
	/// Writes five ids in a fixed order: armor, weapon, artifact, off-hand, head. LoadData must read
	/// them in the same order.
	/// </summary>
	public void SaveData(ES2Writer writer)
	{
		writer.Write((ArmorItem == null) ? string.Empty : ArmorItem.generatedUniqueId.ToString());
		// The default weapon is written as empty, so loading rebuilds it from DefaultWeapon
		// instead of looking it up in the guild inventory.
		writer.Write((WeaponItem == null || WeaponItem.uniqueID == Character.DefaultWeapon) ? string.Empty : WeaponItem.generatedUniqueId.ToString());
		writer.Write((ArtifactItem == null) ? string.Empty : ArtifactItem.generatedUniqueId.ToString());
		writer.Write((OffhandItem == null) ? string.Empty : OffhandItem.generatedUniqueId.ToString());
		writer.Write((HeadItem == null) ? string.Empty : HeadItem.generatedUniqueId.ToString());
	}

	/// <summary>
	/// Reads the ids in the order SaveData wrote them and defers resolving them to a coroutine. The
	/// slots keep their current items until that coroutine finishes waiting.
	/// </summary>
	public void LoadData(ES2Reader reader)
	{
		string armorId = reader.Read<string>();
		string weaponId = reader.Read<string>();
		string artifactId = reader.Read<string>();
		string offhandId = reader.Read<string>();
		string headId = reader.Read<string>();
		SystemsManager.Instance.StartChildCoroutine(_afterLoad(armorId, weaponId, artifactId, offhandId, headId));
	}

	/// <summary>
	/// Waits while SaveLoadManager reports a file loading, then another 0.1 seconds. An empty id
	/// empties its slot, and any other id is looked up in the guild inventory. A lookup result that
	/// is not Equipment leaves the slot null.
	/// </summary>
	private IEnumerator _afterLoad(string armorId, string weaponId, string artifactId, string offhandId, string headId)
	{
		while (SaveLoadManager.Instance.IsCurrentlyLoadingFile)
		{
			yield return null;
		}
		yield return new WaitForSeconds(0.1f);
		if (armorId != string.Empty)
		{
			mArmorItem = GuildManager.Instance.GetItemByID(new ShortGuid(armorId)) as Equipment;
		}
		else
		{
			mArmorItem = null;
		}
		// An id equal to DefaultWeapon counts as empty, so the slot then gets a fresh default
		// copy, or null when none is named.
		if (weaponId == Character.DefaultWeapon)
		{
			weaponId = string.Empty;
		}
		if (weaponId != string.Empty)
		{
			mWeaponItem = GuildManager.Instance.GetItemByID(new ShortGuid(weaponId)) as Equipment;
		}
		else if (Character.DefaultWeapon != "")
		{
			mWeaponItem = DynamicDataManager.Instance.LootManager.GetCopyOfItem(Character.DefaultWeapon) as WeaponEquipment;
		}
		else
		{
			mWeaponItem = null;
		}
		if (artifactId != string.Empty)
		{
			mArtifactItem = GuildManager.Instance.GetItemByID(new ShortGuid(artifactId)) as Equipment;
		}
		else
		{
			mArtifactItem = null;
		}
		if (offhandId != string.Empty)
		{
			mOffhandItem = GuildManager.Instance.GetItemByID(new ShortGuid(offhandId)) as Equipment;
		}
		else
		{
			mOffhandItem = null;
		}
		if (headId != string.Empty)
		{
			mHeadItem = GuildManager.Instance.GetItemByID(new ShortGuid(headId)) as Equipment;
		}
		else
		{
			mHeadItem = null;
		}
	}
}
