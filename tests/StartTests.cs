using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void EnterOnTheLogoLoadsTheMainMenu()
    {
        TestGame.Start();
        Assert.Equal("enter_button", Program.Find("enterBtn").GetComponent<UIButton>().normalSprite);

        TestGame.Run("click enterBtn", "frames 60");

        Assert.Equal("main", Application.loadedLevelName);
        Assert.NotNull(Object.FindObjectOfType<MainScene>());
    }
}
