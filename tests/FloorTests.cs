using UnityEngine;
using Xunit;

public class FloorTests
{
    [Fact]
    public void Probe()
    {
        TestGame.Start();
        TestGame.Run("click enterBtn", "frames 60");
        Engine.SceneLoader = n => { Program.LoadScene(n); if (n == "diablo") new GameObject("battleLayer4_Camera"); };
        DiabloScene.GotoLevel(1);
        TestGame.Run("frames 33");
    }
}
