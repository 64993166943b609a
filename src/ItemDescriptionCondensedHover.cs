/*
 * Fills a compact hover panel for one item. Awake blanks the text fields, and SetItem later
 * rebuilds them. For equipment, SetItem compares the item's main stat with what the given
 * character has in the same slot and colours the number to show better or worse. It then fills
 * durability, type, details, an average-price and cost block chosen by ShowingSellPrice, and the
 * description. It finally forces a layout rebuild so the panel resizes to the new text.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using I2.Loc;

public class ItemDescriptionCondensedHover : MonoBehaviour
{
	/// <summary>
	/// Sets the localized header and blanks every other field, so the panel shows no stale text
	/// before the first SetItem. Div stays hidden until an equipment item is shown.
	/// </summary>
	public void Awake()
	{
		this.DescriptionHeader.SetText(ScriptLocalization.tio_GuildStorageDesc);
		this.EquippedItemName.SetText("");
		this.EquippedValueText.SetText("");
		this.EquippedItemType.SetText("");
		this.EquippedItemDescription.SetText("");
		this.EquippedItemDetails.SetText("");
		this.EquippedItemCost.SetText("");
		this.Div.SetActive(false);
	}

	/// <summary>
	/// Only armor, weapon and offhand get a value line. Any other Equipment subtype still gets its
	/// name, details and Div, but keeps the value and type text from the previous call.
	/// </summary>
	public virtual void SetItem(Item item, PlayerBaseClass character, bool recommended = false)
	{
		if (item is Equipment)
		{
			Equipment equipment = item as Equipment;
			// Holds the character's item in the matching slot. It stays null when no character is
			// given or the slot is empty, and it is then passed to GetFormattedDetailsText as the
			// item to compare against.
			Equipment equipment2 = null;
			if (equipment is ArmorEquipment)
			{
				ArmorEquipment armorEquipment = equipment as ArmorEquipment;
				string text = Utility.DefIcon + " ";
				if (character != null)
				{
					Item equippedItem = character.GetEquippedItem(ItemType.Armor);
					if (equippedItem != null)
					{
						ArmorEquipment armorEquipment2 = equippedItem as ArmorEquipment;
						// Example: Def 12 against an equipped Def 9 gives the better-gear colour
						// around "12". Def 7 against 9 gives red #cc0000. Equal values are
						// appended uncoloured.
						if (armorEquipment.Def > armorEquipment2.Def)
						{
							text = text + "<color=#" + Utility.BetterGearColor + ">" + armorEquipment.Def.ToString() + "</color>";
						}
						else if (armorEquipment.Def < armorEquipment2.Def)
						{
							text = text + "<color=#cc0000>" + armorEquipment.Def.ToString() + "</color>";
						}
						else
						{
							text += armorEquipment.Def.ToString();
						}
						equipment2 = armorEquipment2;
					}
					else
					{
						text += armorEquipment.Def.ToString();
					}
				}
				else
				{
					text += armorEquipment.Def.ToString();
				}
				this.EquippedValueText.SetText(text + "    " + Utility.DurabilityIcon + " " + equipment.Durability.DurabilityDisplay);
				this.EquippedItemType.SetText(equipment.ItemRarityWithColors + " " + armorEquipment.GetArmorTypeDisplay());
			}
			else if (equipment is WeaponEquipment)
			{
				WeaponEquipment weaponEquipment = equipment as WeaponEquipment;
				// Starts uncoloured, so an equal AtkPower keeps this text and only a higher or
				// lower value replaces it.
				string text2 = Utility.AttackPwrIcon + " " + weaponEquipment.AtkPower.ToString();
				if (character != null)
				{
					// The `as` cast gives null when the slot holds no WeaponEquipment, so an empty
					// or mismatched slot skips the comparison.
					WeaponEquipment weaponEquipment2 = character.GetEquippedItem(ItemType.Weapon) as WeaponEquipment;
					if (weaponEquipment2 != null)
					{
						if (weaponEquipment.AtkPower > weaponEquipment2.AtkPower)
						{
							text2 = string.Concat(new object[]
							{
								Utility.AttackPwrIcon,
								" <color=#",
								Utility.BetterGearColor,
								">",
								weaponEquipment.AtkPower,
								"</color>"
							});
						}
						else if (weaponEquipment.AtkPower < weaponEquipment2.AtkPower)
						{
							text2 = string.Concat(new object[]
							{
								Utility.AttackPwrIcon,
								" <color=#cc0000>",
								weaponEquipment.AtkPower,
								"</color>"
							});
						}
						equipment2 = weaponEquipment2;
					}
				}
				this.EquippedValueText.SetText(text2 + "    " + Utility.DurabilityIcon + " " + equipment.Durability.DurabilityDisplay);
				this.EquippedItemType.SetText(equipment.ItemRarityWithColors + " " + weaponEquipment.GetWeaponTypeDisplay());
			}
			else if (equipment is OffhandEquipment)
			{
				OffhandEquipment offhandEquipment = equipment as OffhandEquipment;
				string text3 = Utility.DefIcon + " " + offhandEquipment.Def.ToString();
				if (character != null)
				{
					OffhandEquipment offhandEquipment2 = character.GetEquippedItem(ItemType.OffHand) as OffhandEquipment;
					if (offhandEquipment2 != null)
					{
						if (offhandEquipment.Def > offhandEquipment2.Def)
						{
							// A better offhand uses the fixed hex colour #4a9db5 rather than
							// Utility.BetterGearColor, which the armor and weapon branches use.
							text3 = string.Concat(new object[]
							{
								Utility.DefIcon,
								" <color=#4a9db5>",
								offhandEquipment.Def,
								"</color>"
							});
						}
						else if (offhandEquipment.Def < offhandEquipment2.Def)
						{
							text3 = string.Concat(new object[]
							{
								Utility.DefIcon,
								" <color=#cc0000>",
								offhandEquipment.Def,
								"</color>"
							});
						}
						equipment2 = offhandEquipment2;
					}
				}
				// Offhand items show no type line.
				this.EquippedItemType.SetText("");
				this.EquippedValueText.SetText(text3 + "    " + Utility.DurabilityIcon + " " + equipment.Durability.DurabilityDisplay);
			}
			this.EquippedItemName.SetText(equipment.ItemNameWithColors);
			this.EquippedItemDetails.SetText(equipment.GetFormattedDetailsText(equipment2));
			this.Div.SetActive(true);
		}
		else
		{
			this.EquippedItemName.SetText(item.DisplayName);
			this.EquippedValueText.SetText("");
			this.EquippedItemDetails.SetText("");
			this.EquippedItemType.SetText("");
		}
		// Turns off the graphic's own cost display before assigning the item, since cost is
		// written to EquippedItemCost below.
		this.ItemGraphic.ShowCostPotentially = false;
		this.ItemGraphic.SetItem(item);
		string text4 = "";
		// ShowingSellPrice is true unless a caller or the inspector changes it. It picks the flag
		// passed to both GetBaseCost and GetCost, and with it the "tio_GearValue" or
		// "tio_ItemCost" translation key.
		if (this.ShowingSellPrice)
		{
			text4 = string.Concat(new object[]
			{
				"Average Selling Price: ",
				item.GetBaseCost(true),
				" ",
				Utility.CoinAbbrev,
				"\n"
			});
			// The formatted cost plus the coin abbreviation is passed as the translation argument,
			// and the result follows the average-price line.
			text4 += LocalizationManager.GetTranslation("tio_GearValue", item.GetCost(true, true) + " " + Utility.CoinAbbrev, true, 0, true, false, null, null);
		}
		else
		{
			text4 = string.Concat(new object[]
			{
				"Average Price: ",
				item.GetBaseCost(false),
				" ",
				Utility.CoinAbbrev,
				"\n"
			});
			text4 += LocalizationManager.GetTranslation("tio_ItemCost", item.GetCost(false, true) + " " + Utility.CoinAbbrev, true, 0, true, false, null, null);
		}
		this.EquippedItemCost.SetText(text4);
		// Recommended items get a starred "Recommended" line two line breaks below the
		// description.
		if (recommended)
		{
			this.EquippedItemDescription.SetText(item.itemDesc + "\n\n" + Utility.StarIcon + "Recommended");
		}
		else
		{
			this.EquippedItemDescription.SetText(item.itemDesc);
		}
		// Recomputes the RectTransform layout at once, so the panel's size matches the new text
		// within this frame.
		LayoutRebuilder.ForceRebuildLayoutImmediate(base.transform as RectTransform);
	}

	[SerializeField]
	protected TextMeshProUGUI DescriptionHeader;

	[SerializeField]
	protected TextMeshProUGUI EquippedItemName;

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
	protected GameObject Div;

	/// <summary>
	/// Defaults to sell-price wording.
	/// </summary>
	public bool ShowingSellPrice = true;
}
