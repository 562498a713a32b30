/*
 * Writes aircraft card state into child objects found by name (CountText, Scrollbar, LvText,
 * LockImage). Each card is indexed like PlayData.aircrafts. It also swaps the god line sprites and
 * whitens the other god lines.
 */
using UnityEngine;
using UnityEngine.UI;

public class AircraftUpgradeUIManager : MonoBehaviour
{
	[SerializeField]
	GameObject[] cards = new GameObject[PlayData.aircrafts.Length];

	[SerializeField]
	Image[] godLines = new Image[3];
	[SerializeField]
	Sprite[] godLightLineSprites = new Sprite[3];

	[SerializeField]
	Image[] godOtherLines = new Image[7];

	public void SetCount(int currentValue, int fullValue, int index)
	{
		cards[index].transform.Find("CountText").GetComponent<Text>().text = currentValue + "/" + fullValue;
		// Fill is the float ratio; for example, 3 of 10 gives 0.3. A fullValue of 0 yields
		// Infinity or NaN rather than an exception.
		cards[index].transform.Find("Scrollbar").GetComponent<Image>().fillAmount = (float)currentValue / fullValue;
	}

	public void SetGodCount(int index)
	{
		cards[index].transform.Find("CountText").GetComponent<Text>().text = "Total Lv";
		cards[index].transform.Find("Scrollbar").GetComponent<Image>().fillAmount = 1f;
	}

	public void SetBasicCount(int index)
	{
		cards[index].transform.Find("CountText").GetComponent<Text>().text = string.Empty;
		cards[index].transform.Find("Scrollbar").GetComponent<Image>().fillAmount = 1f;
	}

	public void SetLvText(int lv, int index)
	{
		cards[index].transform.Find("LvText").GetComponent<Text>().text = "Lv." + lv.ToString();
	}

	public void UnLockImages(int lv, int count, int index)
	{
		// A card with neither level nor count stays locked. Unlocking only hides the image, and
		// nothing here shows it again.
		if (lv == 0 && count == 0)
		{
			return;
		}

		cards[index].transform.Find("LockImage").gameObject.SetActive(false);
	}

	public void SetGodLineBright(int index)
	{
		godLines[index].sprite = godLightLineSprites[index];
	}

	public void SetOtherGodLineBright()
	{
		// Lines are whitened in order, and the loop stops at the first line already white, so any
		// lines after it keep their colour.
		for (int i = 0; i < godOtherLines.Length; i++)
		{
			if (godOtherLines[i].color == Color.white)
				return;

			godOtherLines[i].color = Color.white;
		}
	}
}
