/*
 * Keeps one persistent instance that loads, levels, saves and shows the aircraft cards of the
 * upgrade screen. Init loads saved level and count for every aircraft except index 0, then unlocks
 * and redraws each card. UpgradeAircraft adds cards, runs the level-up command, saves and redraws.
 * The god command runs at startup and after each Legend upgrade, and the last array entry is then
 * unlocked, saved and redrawn. Entries 10 to 12 light the three god lines once they have a level
 * or count.
 */
using UnityEngine;

public class AircraftUpgradeManager : MonoBehaviour
{
	public static AircraftUpgradeManager instance = null;

	AircraftUpgradeCommand upgradeCommand = new AircraftUpgradeCommand();
	AircraftUpgradeGodCommand godUpgradeCommand = new AircraftUpgradeGodCommand();

	[SerializeField]
	AircraftUpgradeUIManager aircraftUpgradeUIManager;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{
			Destroy(gameObject);
		}

		DontDestroyOnLoad(gameObject);

		Init();
	}

	public void Init()
	{
		for (int i = 0; i < PlayData.aircrafts.Length; i++)
		{
			// Index 0 is never loaded from storage and keeps its PlayData values.
			if (i != 0)
			{
				upgradeCommand.LoadData(i);
			}

			UnLockCard(i);
			SaveDataToUI(i);
		}

		for (int i = 0; i < 3; i++)
		{
			if (PlayData.aircrafts[10 + i].lv > 0 || PlayData.aircrafts[10 + i].count > 0)
			{
				aircraftUpgradeUIManager.SetGodLineBright(i);
			}
		}

		// The god command also runs at startup, and the last entry is saved right after so its
		// result persists.
		godUpgradeCommand.Upgrade(aircraftUpgradeUIManager);
		UnLockCard(PlayData.aircrafts.Length - 1);
		SaveDataToLocal(PlayData.aircrafts.Length - 1);
		SaveDataToUI(PlayData.aircrafts.Length - 1);

		PlayerRefreshManager.instance.Refresh();
	}

	public void UpgradeAircraft(int aircraftIndex, int aircraftCount)
	{
		// The count is raised before Upgrade so the command sees the new total.
		PlayData.aircrafts[aircraftIndex].count += aircraftCount;

		upgradeCommand.Upgrade(aircraftIndex);
		UnLockCard(aircraftIndex);
		SaveDataToLocal(aircraftIndex);
		SaveDataToUI(aircraftIndex);

		// 갓 에어크래프트 강화 시도
		if (PlayData.aircrafts[aircraftIndex].grade == Aircraft.Grade.Legend)
		{
			godUpgradeCommand.Upgrade(aircraftUpgradeUIManager);

			for (int i = 0; i < 3; i++)
			{
				if (PlayData.aircrafts[10 + i].lv > 0 || PlayData.aircrafts[10 + i].count > 0)
				{
					aircraftUpgradeUIManager.SetGodLineBright(i);
				}
			}

			UnLockCard(PlayData.aircrafts.Length - 1);
			SaveDataToLocal(PlayData.aircrafts.Length - 1);
			SaveDataToUI(PlayData.aircrafts.Length - 1);

			PassiveSkillManager.instance.SetAllSupportDataToUI();
		}

		PlayerRefreshManager.instance.Refresh();
	}

	public void UnLockCard(int index)
	{
		aircraftUpgradeUIManager.UnLockImages(PlayData.aircrafts[index].lv, PlayData.aircrafts[index].count, index);
	}

	public void SaveDataToLocal(int index)
	{
		// The index is cast to the AircraftLv and AircraftCount enums, whose names become the
		// storage keys, so the enum members must follow array order.
		DataLoader.Save(((DataLoader.AircraftLv)index).ToString(), PlayData.aircrafts[index].lv);
		DataLoader.Save(((DataLoader.AircraftCount)index).ToString(), PlayData.aircrafts[index].count);
	}

	public void SaveDataToUI(int index)
	{
		aircraftUpgradeUIManager.SetLvText(PlayData.aircrafts[index].lv, index);

		// Index 0 is checked before grade, so it shows the basic count even if its grade were God.
		if (index == 0)
		{
			aircraftUpgradeUIManager.SetBasicCount(index);
		}
		else if (PlayData.aircrafts[index].grade == Aircraft.Grade.God)
		{
			aircraftUpgradeUIManager.SetGodCount(index);
		}
		else
		{
			aircraftUpgradeUIManager.SetCount(PlayData.aircrafts[index].count, PlayData.aircrafts[index].maxCount, index);
		}
	}
}
