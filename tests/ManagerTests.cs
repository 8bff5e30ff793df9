using UnityEngine;
using Xunit;

public class ManagerTests : SceneTest
{
    [Fact]
    public void HintManagerShowsTheNextHintOnEachUpdate()
    {
        var text = Hints();
        Engine.Step(0.02f);
        Assert.Equal("hint 0", text.text);

        Object.FindObjectOfType<HintManager>().UpdateHint();
        Assert.Equal("hint 1", text.text);
        Object.FindObjectOfType<HintManager>().UpdateHint();
        Assert.Equal("hint 2", text.text);
        Assert.Equal(2, Constant.tutorialSteps);
    }
}
