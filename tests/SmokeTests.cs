using UnityEngine;
using Xunit;

public class SmokeTests : GameTest
{
    [Fact]
    public void NewGameShowsTheFirstChoice()
    {
        EnterGame();
        Click("Connect");
        RunUntil(() => SM.Button1.activeInHierarchy, 60);
        Assert.Contains("lsa004", Story);
    }
}
