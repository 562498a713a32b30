/*
 * Keeps one persistent instance that tracks the equipped aircraft and drives the aircraft card
 * panel. Init loads saved equip data through the command, then refreshes the player, equip sign,
 * slot locks and passive skill UI. Opening a card fills the panel from PlayData.aircrafts at that
 * index and remembers it, so the equip button acts on the last opened card. Equipping then checks
 * core slots, refreshes visuals, saves currentAircraftNum and updates passive skill and booster
 * colour displays.
 */
using UnityEngine;

public class AircraftEquipManager : MonoBehaviour
{
	public static AircraftEquipManager instance = null;

	AircraftEquipCommand equipCommand = new AircraftEquipCommand();

	[SerializeField]
	Animator playerAnimator;

	[SerializeField]
	AircraftEquipUIManager aircraftEquipUIManager;

	public int currentAircraftNum;
	int currentSelectedCardIndex;

	void Awake()
	{
		// A later copy destroys itself and returns before Init, so only the first instance loads
		// data and survives scene loads.
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{
			Destroy(gameObject);
			return;
		}

		DontDestroyOnLoad(gameObject);

		Init();
	}

	public void Init()
	{
		// Runs before the UI calls below, which read currentAircraftNum and PlayData.aircrafts.
		equipCommand.LoadData();

		Refresh();

		aircraftEquipUIManager.SetEquipSign(currentAircraftNum);

		aircraftEquipUIManager.ShowSlotLockImage(PlayData.aircrafts[currentAircraftNum].slotCount);

		PassiveSkillManager.instance.SetAllSupportDataToUI();
	}

	public void OnClickOpenCard(int index)
	{
		aircraftEquipUIManager.ShowCardClickOffMotion(index);
		// Stored so OnClickEquipButton equips the card that was opened last.
		currentSelectedCardIndex = index;

		aircraftEquipUIManager.OpenCardPanel();

		aircraftEquipUIManager.SetNameText(PlayData.aircrafts[index].name);
		aircraftEquipUIManager.SetGradeText(PlayData.aircrafts[index].grade.ToString(), PlayData.aircrafts[index].grade);

		aircraftEquipUIManager.SetIconImage(index);

		// The God grade is checked first, then index 0, then the count/maxCount form (for example
		// 3/10), so index 0 shows the basic count unless its grade is God.
		if (PlayData.aircrafts[index].grade == Aircraft.Grade.God)
		{
			aircraftEquipUIManager.SetGodCount();
		}
		else if (index == 0)
		{
			aircraftEquipUIManager.SetBasicCount();
		}
		else
		{
			aircraftEquipUIManager.SetCount(PlayData.aircrafts[index].count, PlayData.aircrafts[index].maxCount);
		}

		aircraftEquipUIManager.SetCardImage(index);
		aircraftEquipUIManager.SetLevelText(PlayData.aircrafts[index].lv);
		aircraftEquipUIManager.SetOutLineImage(index);

		// SetStatText receives slot count, damage, push and attack speed levels as strings in that
		// order.
		aircraftEquipUIManager.SetStatText(new string[]
		{
			PlayData.aircrafts[index].slotCount.ToString(),
			PlayData.aircrafts[index].damageLv.ToString(),
			PlayData.aircrafts[index].pushLv.ToString(),
			PlayData.aircrafts[index].attackSpeedLv.ToString()
		});

		EsmPlayer.instance.DoPopUpSound();
	}

	public void OnClickCard(int index)
	{
		aircraftEquipUIManager.ShowCardClickOnMotion(index);
	}

	public void OnClickEquipButton()
	{
		// Equip runs first because the slot check, refresh, save and UI calls after it all read
		// currentAircraftNum.
		equipCommand.Equip(currentSelectedCardIndex);

		CoreEquipManager.instance.CheckSlot(PlayData.aircrafts[currentAircraftNum].slotCount);

		Refresh();

		aircraftEquipUIManager.SetEquipSign(currentAircraftNum);

		// Persists the equipped aircraft index under the CurrentAircraft key.
		DataLoader.Save(DataLoader.PlayDataKey.CurrentAircraft.ToString(), currentAircraftNum);

		aircraftEquipUIManager.CloseCardPanel();

		aircraftEquipUIManager.ShowSlotLockImage(PlayData.aircrafts[currentAircraftNum].slotCount);

		PassiveSkillManager.instance.SetAllSupportDataToUI();

		BoosterParticleColor.instance.SetColor();

		EsmPlayer.instance.DoSoundClickNormal();
	}

	public void OnClickQuitPanel()
	{
		aircraftEquipUIManager.CloseCardPanel();
		EsmPlayer.instance.DoClosePopUpSound();
	}

	public void Refresh()
	{
		// The BodyAnim integer is the aircraft index, so the body animation follows the equipped
		// aircraft.
		playerAnimator.SetInteger("BodyAnim", currentAircraftNum);
		PlayerRefreshManager.instance.Refresh();
	}

	public int GetCoreSlotCount()
	{
		return PlayData.aircrafts[currentAircraftNum].slotCount;
	}
}
