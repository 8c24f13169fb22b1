using UnityEngine;
using Xunit;

public class GameTests
{
    GameManager manager;

    GameObject[] Begin(string tag, float wait)
    {
        Program.Load();
        Program.Click(GameObject.Find("Hard"));
        manager = GameObject.Find("Game Manager").GetComponent<GameManager>();
        manager.targets.RemoveAll(t => t.tag != tag);
        // The title screen must be hidden by now, or Find("Easy") adds its name to the string.
        Assert.Equal("Score : 0 Lifes : 3", $"{GameObject.Find("Easy")}{manager.scoreText.text} {manager.lifesText.text}");
        // Pins when the first target appears: none after 31 more frames, and exactly one two
        // frames later.
        Assert.Empty(Targets(0.62f));
        Assert.Single(Targets(0.04f));
        return Targets(wait);
    }

    GameObject[] Targets(float wait)
    {
        Program.Wait(wait);
        return Engine.scene.FindAll(g => g.GetComponent<Rigidbody>() != null).ToArray();
    }

    [Theory]
    [InlineData(null, 3)]
    [InlineData("TargetBad", 2)]
    public void ClickingATargetScoresItsValueAndBadCostsALife(string tag, int lifes)
    {
        var target = Begin(tag, 0)[0];
        var expected = (target.transform.position, $"Score : {target.GetComponent<TargetBehaviour>().ValueForScore}", lifes);
        Program.Click(target);
        var explosion = Engine.scene.Find(g => g.name == "Explosion");
        Assert.Equal(expected, (explosion.transform.position, manager.scoreText.text, manager.lifes));
        Program.Wait(2.1f);
        Assert.DoesNotContain(explosion, Engine.scene);
    }

    [Fact]
    public void FallingGoodOnesEndTheGameAndRestartReloadsIt()
    {
        // Bad targets falling for 6 s cost no life.
        Begin("TargetBad", 6);
        Assert.Equal(3, manager.lifes);
        var targets = Begin(null, 4.7f);
        Assert.Equal(0, manager.lifes);
        Assert.NotNull(GameObject.Find("Game Over"));
        // A click after game over must not change the score.
        Program.Click(targets[^1]);
        Assert.Equal("Score : 0", manager.scoreText.text);
        Program.Click(GameObject.Find("Restart"));
        Assert.NotNull(GameObject.Find("Easy"));
    }
}
