using Xunit;

public class TitleTests : HostTest
{
    [Fact]
    public void StartButtonFadesOutTypesLoadingAndBuildsTheGameScene()
    {
        Start();
        string fading = Do("click MainManager OnClickStartButton", "wait 1", "show MainManager");
        Assert.Contains("state FadeOut", fading);
        Assert.Contains("LOADI", fading);
        Assert.Contains("scene 2", Do("wait 1", "show"));
    }
}
