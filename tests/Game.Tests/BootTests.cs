using UnityEngine;
using Xunit;

public class BootTests : GameRun
{
    [Fact]
    public void FirstStartPlaysTheLogosThenTheCartoon()
    {
        Start();
        Assert.Equal("start", EngineLoop.CurrentScene);
        EngineLoop.RunFor(20);
        Assert.Equal("cartoon", EngineLoop.CurrentScene);
    }
}
