/*
 * Drives the shop's on-screen feedback (buy popups, draw result panels and short text notices) and
 * holds no purchase logic of its own. Each product line has its own Animator fields: aircraft
 * draws, gold aircraft draws, core boxes, gold buying, the spaceship, legend unit and legend
 * spaceship packs, sp buying and no-ads. Callers move a panel through its states by firing
 * triggers such as Open, Close, Start and Done. Result panels are filled by setters that read
 * names and grades from PlayData and sprites and colours from the sprite manager singletons, so
 * content must be set for the panel to show the right item. The three text notices share one
 * Animator and one Text, so the latest call wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopUI : MonoBehaviour
{
    [SerializeField] private Animator aircraftBuyPopUpAnimator;
    [SerializeField] private Animator aircraftGetChaResultAnimator;
    [SerializeField] private Animator goldAircraftBuyPopUpAnimator;       //골드아이템
    [SerializeField] private Text goldAircraftBuyPriceText;               //골드아이템
    [SerializeField] private Text goldAircraftBuyButtonPriceText;         //골드아이템
    [SerializeField] private Image aircraft_resultImage;
    [SerializeField] private Text aircraft_resultNameText;
    [SerializeField] private Text aircraft_resultGradeText;
    [SerializeField] private Image aircraft_outlineImage;
    [SerializeField] private Image aircraft_cardImage;

    [SerializeField] private Animator coreBuyPopUpAnimator;
    [SerializeField] private Animator coreGetChaResultAnimator;
    [SerializeField] private Image core_resultImage;
    [SerializeField] private Text core_resultNameText;
    [SerializeField] private Text core_resultGradeText;
    [SerializeField] private Text core_countText;
    [SerializeField] private Image core_cardImage;
    [SerializeField] private Image coreBuyPopUpPriceImage;
    [SerializeField] private Text coreBuyPopUpPriceText;
    [SerializeField] private Text coreBuyPopUpQuestionText;
    [SerializeField] private Sprite goldIcon;
    [SerializeField] private Sprite crystalIcon;
    [SerializeField] private Animator goldBuyPopUpAnimator;
    [SerializeField] private Text goldBuyPopUpPriceText;
    [SerializeField] private Animator noAdsAnimator;
    [SerializeField] private Animator spaceshipPackAnimator;
    [SerializeField] private Animator spaceshipResultAnimator;
    [SerializeField] private Image spaceshipPackResultIconImage;
    [SerializeField] private Text spaceshipPackResultNameText;
    [SerializeField] private Text spaceshipPackResultGradeText;
    [SerializeField] private Image spaceshipPackOutlineImage;
    [SerializeField] private Image spaceshipPackCardImage;

    [SerializeField] private Animator legendUnitPackAnimator;
    [SerializeField] private Animator legendUnitResultAnimator;
    [SerializeField] private Image legendUnitPackResultIconImage;
    [SerializeField] private Text legendUnitPackResultNameText;
    [SerializeField] private Text legendUnitPackResultGradeText;

    [SerializeField] private Animator legendSpaceshipPackAnimator;
    [SerializeField] private Animator legendSpaceshipResultAnimator;
    [SerializeField] private Image legendSpaceshipPackResultIconImage;
    [SerializeField] private Text legendSpaceshipPackResultNameText;
    [SerializeField] private Text legendSpaceshipPackResultGradeText;
    [SerializeField] private Image legendSpaceshipPackOutlineImage;

    [SerializeField] private Animator popUpTextAnimator;
    [SerializeField] private Animator spBuyPopUpAnimator;
    [SerializeField] private Text popUpText;

    /// <summary>
    /// Indexed by pack number in ShowSoldOutPanel and InActivateBuyPackButton; the index must fall
    /// inside the array length set in the inspector, four by default.
    /// </summary>
    [SerializeField] private Button[] buyPackButtons = new Button[4]; 
    [SerializeField] private GameObject[] soldOutPanel = new GameObject[4]; 

    /// <summary>
    /// Indexed directly by the legend unit result index, where index 0 pairs with the name
    /// BlackHole in SetLegendUnitPackResultNameText and any other index with Sun.
    /// </summary>
    [SerializeField] private Sprite[] legendUnitSprites = new Sprite[2];

    #region aircraft getCha functions
    /// <summary>
    /// Open and Close only fire triggers; which transition each one drives is defined in the
    /// Animator controller, not here.
    /// </summary>
    public void OpenAircraftGetChaPopUpPanel()
    {
        aircraftBuyPopUpAnimator.SetTrigger("Open");
    }
    public void CloseAircraftGetChaPopUpPanel()
    {
        aircraftBuyPopUpAnimator.SetTrigger("Close");
    }
    public void OpenGoldAircraftGetChaPopUpPanel()
    {
        goldAircraftBuyPopUpAnimator.SetTrigger("Open");
    }
    public void CloseGoldAircraftGetChaPopUpPanel()
    {
        goldAircraftBuyPopUpAnimator.SetTrigger("Close");
    }
   /// <summary>
   /// The buy button label and the popup body show the same price, so both are written together; a
   /// price of 500 reads "500" in both places.
   /// </summary>
   public void SetGoldAircraftBuyPriceText(int price)
    {
        goldAircraftBuyButtonPriceText.text = price.ToString();
        goldAircraftBuyPriceText.text = price.ToString();
    }
    public void ShowAircraftGetChaResultPanel()
    {
        aircraftGetChaResultAnimator.SetTrigger("Start");
    }
    /// <summary>
    /// Play on layer -1 at normalized time 0 restarts the retry state from its first frame even
    /// while it is already playing, so a repeated draw replays the reveal instead of waiting on a
    /// trigger transition.
    /// </summary>
    public void RetryAircraftGetChaResultPanel()
    {
        aircraftGetChaResultAnimator.Play("GetchaRetryAnim", -1, 0f);
    }
    public void CloseAircraftGetChaResultPanel()
    {
        aircraftGetChaResultAnimator.SetTrigger("Done");
    }
    /// <summary>
    /// The aircraft index selects both the sprite manager's sprite and the PlayData.aircrafts
    /// entry, so the icon, name and grade setters must get the same index to describe one aircraft.
    /// </summary>
    public void SetAircraftGetChaResultIconImage(int aircraftIndex)
    {
        aircraft_resultImage.sprite = AircraftSpriteManager.instance.GetSprite(aircraftIndex);
    }
    public void SetAircraftGetChaResultNameText(int aircraftIndex)
    {
        aircraft_resultNameText.text = PlayData.aircrafts[aircraftIndex].name;
    }
    public void SetAircraftGetChaResultGradeText(int aircraftIndex)
    {
        // The grade enum's name becomes the text, and its integer value is what picks the colour
        // from the sprite manager.
        aircraft_resultGradeText.text = PlayData.aircrafts[aircraftIndex].grade.ToString();
        aircraft_resultGradeText.color = AircraftSpriteManager.instance.GetAircraftGradeColor((int)PlayData.aircrafts[aircraftIndex].grade);
    }
    /// <summary>
    /// Unlike the name and grade setters, the outline and card setters take a grade index rather
    /// than an aircraft index, so the caller converts first.
    /// </summary>
    public void SetAircraftOutlineImage(int gradeIndex)
    {
        aircraft_outlineImage.sprite = AircraftSpriteManager.instance.GetOutlineSprite(gradeIndex);
    }
    public void SetAircraftCardImage(int gradeIndex)
    {
        aircraft_cardImage.sprite = AircraftSpriteManager.instance.GetAircraftCardSprite(gradeIndex);
    }
    #endregion

    #region core getCha functions
    /// <summary>
    /// Picks the currency from the box index: any index below the integer value of
    /// ShopManager.CoreBoxType.Premium gets the gold icon and the plain core box question, while
    /// Premium and anything above it get the crystal icon and the premium question. The price text
    /// is written the same way in both cases.
    /// </summary>
    public void SetCoreBuyPopUpData(int index ,int price)
    {
        if (index < (int)ShopManager.CoreBoxType.Premium)
        {
            coreBuyPopUpPriceImage.sprite = goldIcon;
            // The size is set on every call because the two icons differ in width, 62 by 62 for
            // gold and 29 by 62 for crystal; without this the icon would keep the size from the
            // previous box.
            coreBuyPopUpPriceImage.rectTransform.sizeDelta = new Vector2(62, 62);
            coreBuyPopUpQuestionText.text = $"Do you buy\n core box?";
        }
        else
        {
            coreBuyPopUpPriceImage.sprite = crystalIcon;
            coreBuyPopUpPriceImage.rectTransform.sizeDelta = new Vector2(29, 62);
            coreBuyPopUpQuestionText.text = $"Do you buy\n premium core box?";
        }
        coreBuyPopUpPriceText.text = price.ToString();
    }

    public void OpenCoreGetChaPopUpPanel()
    {
        coreBuyPopUpAnimator.SetTrigger("Open");
    }
    public void CloseCoreGetChaPopUpPanel()
    {
        coreBuyPopUpAnimator.SetTrigger("Close");
    }

    public void ShowCoreGetChaResultPanel()
    {
        coreGetChaResultAnimator.SetTrigger("Start");
    }
    public void RetryCoreGetChaResultPanel()
    {
        coreGetChaResultAnimator.Play("GetchaRetryAnim", -1, 0f);
    }
    public void CloseCoreGetChaResultPanel()
    {
        coreGetChaResultAnimator.SetTrigger("Done");
    }
    public void SetCoreGetChaResultIconImage(int coreIndex)
    {
        core_resultImage.sprite = CoreSpriteManager.instance.GetSprite(coreIndex);
    }
    public void SetCoreGetChaResultNameText(int coreIndex) 
    {
        core_resultNameText.text = PlayData.cores[coreIndex].name;
    }
    public void SetCoreGetChaResultGradeText(int coreIndex) 
    {
        core_resultGradeText.text = PlayData.cores[coreIndex].grade.ToString();
        core_resultGradeText.color = CoreSpriteManager.instance.GetGradeColor((int)PlayData.cores[coreIndex].grade);
    }
    public void SetCoreGetChaResultCountText(int count)
    {
        // Prefixes the count with x, so a count of 3 reads "x3".
        core_countText.text = "x" + count;
    }
    /// <summary>
    /// Takes a core index and looks up its grade itself, unlike SetAircraftCardImage, which is
    /// handed the grade directly.
    /// </summary>
    public void SetCoreCardImage(int coreIndex)
    {
        core_cardImage.sprite = CoreSpriteManager.instance.GetCardSprite((int)PlayData.cores[coreIndex].grade);
    }
    #endregion

    #region goldBuy functions
    public void OpenGoldBuyPopUpPanel()
    {
        goldBuyPopUpAnimator.SetTrigger("Open");
    }
    public void CloseGoldBuyPopUpPanel()
    {
        goldBuyPopUpAnimator.SetTrigger("Close");
    }
    public void SetGoldBuyPopUpPriceText(int price)
    {
        goldBuyPopUpPriceText.text = price.ToString();
    }
    #endregion

    /// <summary>
    /// true shows the sold-out cover over that pack and false hides it.
    /// </summary>
    public void ShowSoldOutPanel(int index ,bool value)
    {
        soldOutPanel[index].SetActive(value);
    }

    /// <summary>
    /// Only ever sets interactable to false; no method here turns the button back on.
    /// </summary>
    public void InActivateBuyPackButton(int index)
    {
        buyPackButtons[index].interactable = false;
    }

    /// <summary>
    /// The no-ads panel uses two triggers, ShowTouch for the tap prompt and PopUp for the reward
    /// animation.
    /// </summary>
    public void OpenNoAdsTouchPanel() => noAdsAnimator.SetTrigger("ShowTouch");
    public void ShowNoAdsRewardAnim() => noAdsAnimator.SetTrigger("PopUp");

    #region spaceshippack functions
    /// <summary>
    /// The pack panels use the PopUp and ClosePopUp triggers instead of the Open and Close used by
    /// the buy popups, so each Animator controller must define the matching names.
    /// </summary>
    public void OpenSpaceshipPackTouchPanel() => spaceshipPackAnimator.SetTrigger("PopUp");
    public void CloseSpaceshipPackTouchPanel() => spaceshipPackAnimator.SetTrigger("ClosePopUp");

    public void ShowSpaceshipPackResultPanel()
    {
        spaceshipResultAnimator.SetTrigger("Start");
    }
    public void RetrySpaceshipPackResultPanel()
    {
        spaceshipResultAnimator.Play("GetchaRetryAnim", -1, 0f);
    }
    public void CloseSpaceshipPackResultPanel()
    {
        spaceshipResultAnimator.SetTrigger("Done");
    }
    public void SetSpaceshipPackResultIconImage(int aircraftIndex)
    {
        spaceshipPackResultIconImage.sprite = AircraftSpriteManager.instance.GetSprite(aircraftIndex);
    }
    public void SetSpaceshipPackResultNameText(int aircraftIndex)
    {
        spaceshipPackResultNameText.text = PlayData.aircrafts[aircraftIndex].name;
    }
    public void SetSpaceshipPackResultGradeText(int aircraftIndex)
    {
        spaceshipPackResultGradeText.text = PlayData.aircrafts[aircraftIndex].grade.ToString();
        spaceshipPackResultGradeText.color = AircraftSpriteManager.instance.GetAircraftGradeColor((int)PlayData.aircrafts[aircraftIndex].grade);
    }
    public void SetSpaceshipPackOutlineImage(int gradeIndex)
    {
        spaceshipPackOutlineImage.sprite = AircraftSpriteManager.instance.GetOutlineSprite(gradeIndex);
    }
    public void SetSpaceshipPackCardImage(int gradeIndex)
    {
        spaceshipPackCardImage.sprite = AircraftSpriteManager.instance.GetAircraftCardSprite(gradeIndex);
    }
    #endregion

    #region legendUnitPack functions
    public void OpenLegendUnitPackTouchPanel() => legendUnitPackAnimator.SetTrigger("PopUp");
    public void CloseLegendUnitPackTouchPanel() => legendUnitPackAnimator.SetTrigger("ClosePopUp");

    public void ShowLegendUnitPackResultPanel()
    {
        legendUnitResultAnimator.SetTrigger("Start");
    }
    public void RetryLegendUnitPackResultPanel()
    {
        legendUnitResultAnimator.Play("GetchaRetryAnim", -1, 0f);
    }
    public void CloseLegendUnitPackResultPanel()
    {
        legendUnitResultAnimator.SetTrigger("Done");
    }
    public void SetLegendUnitPackResultIconImage(int index)
    {
        Debug.Log(legendUnitSprites[index]);
        legendUnitPackResultIconImage.sprite = legendUnitSprites[index];
    }
    public void SetLegendUnitPackResultNameText(int index)
    {
        // Index 0 gives BlackHole and every other index, including out-of-range ones, falls
        // through to Sun, whereas the icon setter indexes legendUnitSprites and throws for an
        // index outside it.
        if (index == 0)
        {
            legendUnitPackResultNameText.text = "BlackHole";
        }
        else
        {
            legendUnitPackResultNameText.text = "Sun";
        }
    }
    public void SetLegendUnitPackResultGradeText()
    {
        // Fixed label: every legend unit result shows the same grade text, whatever its index.
        legendUnitPackResultGradeText.text = "Legend class";
    }
    #endregion

    #region legendSpaceshipPack functions
    public void OpenLegendSpaceshipPackTouchPanel() => legendSpaceshipPackAnimator.SetTrigger("PopUp");
    public void CloseLegendSpaceshipPackTouchPanel() => legendSpaceshipPackAnimator.SetTrigger("ClosePopUp");

    public void ShowLegendSpaceshipPackResultPanel()
    {
        legendSpaceshipResultAnimator.SetTrigger("Start");
    }
    public void RetryLegendSpaceshipPackResultPanel()
    {
        legendSpaceshipResultAnimator.Play("GetchaRetryAnim", -1, 0f);
    }
    public void CloseLegendSpaceshipPackResultPanel()
    {
        legendSpaceshipResultAnimator.SetTrigger("Done");
    }
    public void SetLegendSpaceshipPackResultIconImage(int aircraftIndex)
    {
        legendSpaceshipPackResultIconImage.sprite = AircraftSpriteManager.instance.GetSprite(aircraftIndex);
    }
    public void SetLegendSpaceshipPackResultNameText(int aircraftIndex)
    {
        legendSpaceshipPackResultNameText.text = PlayData.aircrafts[aircraftIndex].name;
    }
    public void SetLegendSpaceshipPackResultGradeText(int aircraftIndex)
    {
        legendSpaceshipPackResultGradeText.text = PlayData.aircrafts[aircraftIndex].grade.ToString();
    }
    public void SetLegendSpaceshipPackOutlineImage(int gradeIndex)
    {
        legendSpaceshipPackOutlineImage.sprite = AircraftSpriteManager.instance.GetOutlineSprite(gradeIndex);
    }
    #endregion
    
    public void OpenSpBuyPanel() => spBuyPopUpAnimator.SetTrigger("Open");
    public void CloseSpBuyPanel() => spBuyPopUpAnimator.SetTrigger("Close");

    public void PlaySpBuyPopUpTextAnim(string str)
    {
        // Animator.Play has no effect while its GameObject is inactive, so the shared notice
        // object is switched on first; it is left on afterwards.
        if (!popUpTextAnimator.gameObject.activeInHierarchy)
        {
            popUpTextAnimator.gameObject.SetActive(true);
        }
        popUpText.text = str;
        // The text is swapped before the restart at time 0, so a notice already on screen is
        // replaced and replayed from the start.
        popUpTextAnimator.Play("NotEnoughAnim", -1, 0f);
    }

    public void ShowAdNotLoadTextAnim()
    {
        if (!popUpTextAnimator.gameObject.activeInHierarchy)
        {
            popUpTextAnimator.gameObject.SetActive(true);
        }
        popUpText.text = "Not ad loaded..\nplease wait";
        popUpTextAnimator.Play("NotEnoughAnim", -1, 0f);
    }
    public void ShowInAppNotLoadTextAnim()
    {
        if (!popUpTextAnimator.gameObject.activeInHierarchy)
        {
            popUpTextAnimator.gameObject.SetActive(true);
        }
        popUpText.text = "Not available system";
        popUpTextAnimator.Play("NotEnoughAnim", -1, 0f);
    }
}
