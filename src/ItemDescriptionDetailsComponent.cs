/*
 * Fills a detailed item panel for a single item, or clears it when given null. For armor, weapon
 * and offhand, the main stat is coloured by comparing it with the character's item in the same
 * slot. The stat is shown next to an attack or defence icon, with separate rarity and durability
 * fields. Both icons are switched off at the start of each SetItem, so switching items leaves only
 * the correct icon on.
 */
using UnityEngine;
using I2.Loc;
using TMPro;

public class ItemDescriptionDetailsComponent : MonoBehaviour
{
	/// <summary>
	/// Puts the localized header in place and blanks every field and icon, so nothing stale shows
	/// before the first SetItem.
	/// </summary>
	public void Awake()
	{
		this.DescriptionHeader.SetText(ScriptLocalization.tio_GuildStorageDesc);
		this.ItemIconAtk.SetActive(false);
		this.ItemIconDef.SetActive(false);
		this.EquippedItemName.SetText("");
		this.EquippedRarityTier.SetText("");
		this.EquippedDurability.SetText("");
		this.EquippedValueText.SetText("");
		this.EquippedItemType.SetText("");
		this.EquippedItemDescription.SetText("");
		this.EquippedItemDetails.SetText("");
		this.EquippedItemCost.SetText("");
	}

	public virtual void SetItem(Item item, PlayerBaseClass character)
	{
		// Resets both icons, so a weapon shown after armor does not leave the defence icon active.
		this.ItemIconAtk.SetActive(false);
		this.ItemIconDef.SetActive(false);
		// Holds the character's item in the same slot, for GetFormattedDetailsText to compare
		// against. It stays null with no character or an empty slot.
		Equipment equipment = null;
		if (item != null && item is Equipment)
		{
			Equipment equipment2 = item as Equipment;
			if (equipment2 is ArmorEquipment)
			{
				ArmorEquipment armorEquipment = equipment2 as ArmorEquipment;
				// Plain number by default. A higher Def than the equipped armor wraps it in
				// Utility.BetterGearColor and a lower one in red, so 12 against 9 shows as better
				// and 7 against 9 as worse.
				string text = armorEquipment.Def.ToString();
				if (character != null)
				{
					Item equippedItem = character.GetEquippedItem(ItemType.Armor);
					if (equippedItem != null)
					{
						ArmorEquipment armorEquipment2 = equippedItem as ArmorEquipment;
						if (armorEquipment.Def > armorEquipment2.Def)
						{
							text = "<color=#" + Utility.BetterGearColor + ">" + text + "</color>";
						}
						else if (armorEquipment.Def < armorEquipment2.Def)
						{
							text = "<color=#cc0000>" + text + "</color>";
						}
						equipment = armorEquipment2;
					}
				}
				// Armor and offhand share the defence icon, and weapons use the attack icon.
				this.ItemIconDef.SetActive(true);
				this.EquippedValueText.SetText(text);
				this.EquippedItemType.SetText(equipment2.ItemRarityWithColors + " " + armorEquipment.GetArmorTypeDisplay());
			}
			else if (equipment2 is WeaponEquipment)
			{
				WeaponEquipment weaponEquipment = equipment2 as WeaponEquipment;
				string text2 = weaponEquipment.AtkPower.ToString();
				if (character != null)
				{
					// The `as` cast yields null when the slot holds no weapon, so the comparison
					// is skipped.
					WeaponEquipment weaponEquipment2 = character.GetEquippedItem(ItemType.Weapon) as WeaponEquipment;
					if (weaponEquipment2 != null)
					{
						if (weaponEquipment.AtkPower > weaponEquipment2.AtkPower)
						{
							text2 = "<color=#" + Utility.BetterGearColor + ">" + text2 + "</color>";
						}
						else if (weaponEquipment.AtkPower < weaponEquipment2.AtkPower)
						{
							text2 = "<color=#cc0000>" + text2 + "</color>";
						}
						equipment = weaponEquipment2;
					}
				}
				this.ItemIconAtk.SetActive(true);
				this.EquippedValueText.SetText(text2);
				this.EquippedItemType.SetText(equipment2.ItemRarityWithColors + " " + weaponEquipment.GetWeaponTypeDisplay());
			}
			else if (equipment2 is OffhandEquipment)
			{
				this.ItemIconDef.SetActive(true);
				OffhandEquipment offhandEquipment = equipment2 as OffhandEquipment;
				string text3 = offhandEquipment.Def.ToString();
				if (character != null)
				{
					OffhandEquipment offhandEquipment2 = character.GetEquippedItem(ItemType.OffHand) as OffhandEquipment;
					if (offhandEquipment2 != null)
					{
						if (offhandEquipment.Def > offhandEquipment2.Def)
						{
							text3 = "<color=#" + Utility.BetterGearColor + ">" + text3 + "</color>";
						}
						else if (offhandEquipment.Def < offhandEquipment2.Def)
						{
							text3 = "<color=#cc0000>" + text3 + "</color>";
						}
						equipment = offhandEquipment2;
					}
				}
				// Offhand items have no type line.
				this.EquippedItemType.SetText("");
				this.EquippedValueText.SetText(text3);
			}
			this.EquippedItemName.SetText(equipment2.ItemNameWithColors);
			this.EquippedRarityTier.SetText(equipment2.ItemRarityWithColors.ToString());
			// Uses a TextMeshPro sprite tag for the durability icon before the durability text.
			this.EquippedDurability.SetText("<sprite name=\"durabilityIcon\">  " + equipment2.Durability.DurabilityDisplay);
			this.EquippedItemDetails.SetText(equipment2.GetFormattedDetailsText(equipment));
		}
		else
		{
			// A non-equipment item still shows its name. With null, the name is cleared further
			// down.
			if (item != null)
			{
				this.EquippedItemName.SetText(item.DisplayName);
			}
			this.EquippedValueText.SetText("");
			this.EquippedRarityTier.SetText("");
			this.EquippedDurability.SetText("");
			this.EquippedItemDetails.SetText("");
			this.EquippedItemType.SetText("");
			this.ItemIconAtk.SetActive(false);
			this.ItemIconDef.SetActive(false);
		}
		// Graphic, cost and description are filled only for a real item. A null item clears them
		// and returns the panel to its blank Awake state.
		if (item != null)
		{
			this.ItemGraphic.SetItem(item);
			// Always uses the "tio_GearValue" wording with GetCost(true, true). This class has no
			// buy/sell toggle.
			this.EquippedItemCost.SetText(LocalizationManager.GetTranslation("tio_GearValue", item.GetCost(true, true) + " " + Utility.CoinAbbrev, true, 0, true, false, null, null));
			this.EquippedItemDescription.SetText(item.itemDesc);
			return;
		}
		this.ItemGraphic.SetItem(null);
		this.EquippedItemName.SetText("");
		this.EquippedItemCost.SetText("");
		this.EquippedItemType.SetText("");
		this.EquippedItemDescription.SetText("");
	}

	[SerializeField]
	protected TextMeshProUGUI DescriptionHeader;

	[SerializeField]
	protected TextMeshProUGUI EquippedItemName;

	[SerializeField]
	protected TextMeshProUGUI EquippedRarityTier;

	[SerializeField]
	protected TextMeshProUGUI EquippedDurability;

	[SerializeField]
	protected TextMeshProUGUI EquippedValueText;

	[SerializeField]
	protected TextMeshProUGUI EquippedItemType;

	[SerializeField]
	protected TextMeshProUGUI EquippedItemDescription;

	[SerializeField]
	protected TextMeshProUGUI EquippedItemDetails;

	[SerializeField]
	protected TextMeshProUGUI EquippedItemCost;

	[SerializeField]
	protected InvItemGraphic ItemGraphic;

	[SerializeField]
	protected GameObject ItemIconDef;

	[SerializeField]
	protected GameObject ItemIconAtk;
}
