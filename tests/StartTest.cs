/*
 * Checks the first scene load: SelectMap is both the recorded screen and the only visible one, the
 * best label reads zero, and Global.UI points at the manager's object.
 */
using Xunit;

public class StartTest : SceneTest
{
    [Fact]
    public void MenuOpensOnTheRecordedScreenWithBestLabels()
    {
        Assert.Equal("SelectMap", Global.CurrentUI);
        Assert.True(Shown("SelectMap"));
        Assert.False(Shown("SelectCar"));
        Assert.False(Shown("GameUI"));
        Assert.Equal("Best:0m", TextOf("Best_0"));
        Assert.Same(ui.gameObject, Global.UI);
    }
}
