/*
 * Defines a playable class. The constructor fixes its evasion, archetype, damage type, sprite
 * resources, voice, skills, desired combat positions and descriptive text. Each combat encounter
 * then starts with a status message and an overshield buff.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;

public class Valkyrie : PlayerBaseClass
{
	public override Color ClassTextColor
	{
		get
		{
			return Color.magenta;
		}
	}

	public override SexEnum PreferredSex
	{
		get
		{
			return SexEnum.FEMALE;
		}
	}

	public override string DialoguePortrait
	{
		get
		{
			return "valkyrie";
		}
	}

	public Valkyrie()
	{
		EvasionType = global::EvasionType.BLOCK;
		Archetype = ClassArchetype.OFFENSE;
		MainDamageType = ResistType.PIERCING;
		mCharacterIdleResourceName = "Art/Actors/CharacterClasses/Valkyrie/valkSpriteSheet";
		mCharacterIdlePosOffset = new Vector2(0f, 0f);
		mCharacterIdleSize = new Vector2(128f, 128f);
		VoicePack = FModSounds.Instance.GetVoicePack(VoicePackName.FEMALE0);
		// The basic weapon attack goes into mSkills first, ahead of the six abilities that follow.
		WeaponAttack weaponAttack = new WeaponAttack(this);
		weaponAttack.InitWeaponAttack(ResistType.PIERCING, LocalizationManager.GetTranslation("tio_ValkyrieBasicAttackName"), LocalizationManager.GetTranslation("tio_ValkyrieBasicAttackDescription"), 1f, 0f);
		weaponAttack.OnHitLandedSound = FModEvents.ValkyrieAttackHit;
		mSkills.Add(weaponAttack);
		PlayerSkill item = new AbilityChampionsOrder(this);
		mSkills.Add(item);
		item = new AbilityAegis(this);
		mSkills.Add(item);
		item = new AbilityGuardianAngel(this);
		mSkills.Add(item);
		item = new AbilitySkewer(this);
		mSkills.Add(item);
		item = new AbilitySweepingSpear(this);
		mSkills.Add(item);
		item = new AbilityTakeFlight(this);
		mSkills.Add(item);
		// Integer Random.Range excludes 100, so values 51-99 pick ChampionsOrder (49 in 100) and
		// 0-50 pick SweepingSpear (51 in 100). The pick becomes the single entry passed to
		// ForceRequiredSkillsAtCreation.
		string item2 = ((UnityEngine.Random.Range(0, 100) > 50) ? "ChampionsOrder" : "SweepingSpear");
		ForceRequiredSkillsAtCreation(new List<string> { item2 });
		// Only x changes; y and z keep their inherited values.
		mCharacterSheetPosition = new Vector3(-5f, mCharacterSheetPosition.y, mCharacterSheetPosition.z);
		mDesiredCombatPositions.Add(new BaseClass.DesiredCombatPos(CombatPositionCol.FRONT, CombatPositionRow.TOP));
		mDesiredCombatPositions.Add(new BaseClass.DesiredCombatPos(CombatPositionCol.FRONT, CombatPositionRow.BOTTOM));
		mDesiredCombatPositions.Add(new BaseClass.DesiredCombatPos(CombatPositionCol.MIDDLE, CombatPositionRow.MIDDLE));
		mDesiredCombatPositions.Add(new BaseClass.DesiredCombatPos(CombatPositionCol.FRONT, CombatPositionRow.MIDDLE));
		DeathCry = FModEvents.FemaleTakeDamage0;
		ClassName = "Valkyrie";
		ClassDescription = LocalizationManager.GetTranslation("tio_ValkyrieClassDescription");
		PassiveDescription = "Passive - Vismyr's Protection\nThe Valkyrie is blessed by the Nurren God Vismyr with a small damage shield at the start of every combat encounter.";
	}

	protected override List<ResistType> _GetClassResists()
	{
		// Returns a new empty list on each call, so the class adds no resistances of its own.
		return new List<ResistType>();
	}

	public override void StartNewCombatEncounter()
	{
		// Base setup runs first; the status text and buff are then added at the start of every
		// encounter.
		base.StartNewCombatEncounter();
		AddStatusText("Vismyr's Protection");
		AddBuff(new BuffOvershield(this, null, 3, 50f));
	}

	protected override void SetDefaultPortrait()
	{
		// Set before the base call so the base method runs with this face type already in place.
		PortraitFaceTypeId = "female2";
		base.SetDefaultPortrait();
	}
}
