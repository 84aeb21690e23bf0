using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void SplashLoadsMainMenuAfterThreeSeconds()
    {
        Load("Splash");
        Do("wait 2.9");
        Assert.DoesNotContain("MainMenu", Printed());
        Do("wait 0.2");
        Assert.Contains("Loading scene MainMenu", Printed());
        Assert.True(Get("MainPanel").activeSelf);
    }
}
