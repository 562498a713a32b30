/*
 * Shows each core's upgrade card, found by index in cards, by looking up named child objects and
 * setting their text, fill, lock and arrow state. Also plays the shared not-enough-core message.
 */
using UnityEngine;
using UnityEngine.UI;


public class CoreUpgradeUIManager: MonoBehaviour
{
    [SerializeField]
    private Animator notEnoughAnimator;
    [SerializeField]
    private Text notEnoughtText;

    [SerializeField]
    private GameObject[] cards = new GameObject[PlayData.cores.Length];

    public void SetCount(int currentValue, int fullValue, int index)
    {
        cards[index].transform.Find("CountText").GetComponent<Text>().text = currentValue + "/" + fullValue;
        // The fill is count over maximum, so 3 of 10 gives 0.3. The float cast keeps integer
        // division from rounding it to 0.
        cards[index].transform.Find("Scrollbar").GetComponent<Image>().fillAmount = (float)currentValue / fullValue;
    }

    public void SetLvText(int index, int lv)
    {
        cards[index].transform.Find("LevelImage").Find("Text").GetComponent<Text>().text = "LV." + lv;
    }

    public void UnLockImages(int index)
    {
        cards[index].transform.Find("LockImage").gameObject.SetActive(false);
    }

    public void ShowUpgradeArrow(int index, bool value)
    {
        cards[index].transform.Find("ArrowImage").gameObject.SetActive(value);
    }

    public void PlayNotEnoughCoreAnim()
    {
        notEnoughtText.text = "Not Enough Core";
        notEnoughAnimator.Play("NotEnoughAnim", -1, 0);
    }
}
