using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    GameManager manager;

    void Begin(string difficulty, float rate)
    {
        Program.Load();
        Program.Click(GameObject.Find(difficulty));
        manager = GameObject.Find("Game Manager").GetComponent<GameManager>();
        Assert.Equal("Score : 0 Lifes : 3", $"{GameObject.Find("Easy")}{manager.scoreText.text} {manager.lifesText.text}");
        Assert.Empty(Targets(rate - 0.04f));
        Assert.Single(Targets(0.04f));
    }

    GameObject[] Targets(float wait)
    {
        Program.Wait(wait);
        return Engine.scene.Where(g => g.GetComponent<Rigidbody>() != null).ToArray();
    }

    [Fact]
    public void ClickingGoodScoresAndBadCostsALife()
    {
        Begin("Hard", 2f / 3);
        for (int score = 0, wait = 0; manager.lifes > 2 || score <= 0; Assert.True(wait++ < 500))
        {
            foreach (var target in Targets(0.1f).Where(t => t.tag == null || manager.lifes > 2))
            {
                score += target.GetComponent<TargetBehaviour>().ValueForScore;
                var expected = (target.transform.position, manager.lifes - (target.tag == null ? 0 : 1), $"Score : {score}");
                Program.Click(target);
                Assert.Equal(expected, (Engine.scene.Last(g => g.name == "Explosion").transform.position, manager.lifes, manager.scoreText.text));
            }
        }
        var explosion = Engine.scene.Last(g => g.name == "Explosion");
        Program.Wait(2.1f);
        Assert.DoesNotContain(explosion, Engine.scene);
    }

    [Fact]
    public void MissesEndTheGameAndRestartReloadsIt()
    {
        Begin("Hard", 2f / 3);
        for (int missed = 0, frame = 0; manager.lifes > 0 && frame++ < 5000; Assert.Equal(System.Math.Max(0, 3 - missed), manager.lifes))
        {
            missed += Targets(0).Except(Targets(0.02f)).Count(t => t.tag == null);
        }
        Assert.True(manager.gameOverText.gameObject.activeInHierarchy);
        Program.Click(Targets(0)[0]);
        Assert.Equal("Score : 0", manager.scoreText.text);
        Program.Click(GameObject.Find("Restart"));
        Assert.NotSame(manager, GameObject.Find("Game Manager").GetComponent<GameManager>());
        Assert.NotNull(GameObject.Find("Easy"));
    }
}
