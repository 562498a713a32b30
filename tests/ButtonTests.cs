using Xunit;

// A typed click presses the scene's button for that call: none where no button makes it, and none
// while the button is hidden, not interactable or under a shown lock image.
public class ButtonTests : HostTest
{
    [Fact]
    public void OnlyAShownInteractableUncoveredButtonTakesAPress()
    {
        Seed(("Stage", 6));
        Station();
        Assert.Contains("no button makes this call", Do("click MoneyManager PlusFullCoin 777"));
        Assert.Contains("rentButton/OnClickUnitRentButton is hidden", Do("click RentManager OnClickUnitRentButton"));
        Assert.Contains("is under UnitUnLockManager/unitLockImages11", Do("click UnitEquipManager OnClickEquipButton 11"));
        Do("click LobyUI ShowPanelInLoby 2");
        Assert.Contains("BottomButton3 is not interactable", Do("click LobyUI ShowPanelInLoby 3"));
        Assert.Equal(0, MoneyManager.instance.fullCoin);
        Assert.Equal(-1, Saved("UnitSlot0"));
        Assert.DoesNotContain("RentUnitPool/", Do("show RentUnitPool"));
        Assert.DoesNotContain("host:", Do("click UnitEquipManager OnClickEquipButton 1", "wait 0.2", "click LobyUI ShowPanelInLoby 3"));
    }
}
