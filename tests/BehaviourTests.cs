using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Behaviours that no scene of the nine holds, placed as a scene would place them.</summary>
public class BehaviourTests
{
    [Fact]
    public void BallSpawnerDropsEveryBallOnceInRandomOrderAndDropCheckerShrinksThem()
    {
        Play play = new Play();
        new GameObject("Spawner").AddComponent<BallSpawner>();
        play.Do("wait 1");
        int early = Engine.World().Count(go => go.name.StartsWith("Ball "));
        play.Do("wait 1.5");
        string[] balls = Engine.World().Where(go => go.name.StartsWith("Ball ")).Select(go => go.name).ToArray();
        Assert.InRange(early, 15, 25);
        Assert.Equal(45, balls.Distinct().Count());
        Assert.NotEqual(Enumerable.Range(1, 45).Select(k => "Ball " + k + "(Clone)"), balls);

        GameObject ball = GameObject.Find(balls[0]);
        ball.tag = "Ball";
        new GameObject("Drop Checker").AddComponent<DropChecker>();
        play.Do("trigger Drop Checker " + balls[0]);
        Assert.Equal(new Vector3(0.7f, 0.7f, 1f), ball.transform.localScale);
    }

    [Fact]
    public void DozerSweepsRightOncePerPress()
    {
        Play play = new Play();
        Dozer dozer = new GameObject("Dozer").AddComponent<Dozer>();
        play.Do("wait 0.1");
        dozer.CollectMoney();
        play.Do("wait 1");
        float midway = dozer.transform.position.x;
        dozer.CollectMoney();
        play.Do("wait 5");
        Assert.InRange(midway, 0.35f, 0.45f);
        Assert.InRange(dozer.transform.position.x, 2.2f, 2.21f);
        play.Do("wait 2");
        Assert.InRange(dozer.transform.position.x, 2.2f, 2.21f);
    }

    [Fact]
    public void WarpAtSidesMovesThePlayerToTheOtherSide()
    {
        Play play = new Play();
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(-39f, 2f, 5f);
        new GameObject("LeftSide").AddComponent<WarpAtSides>();
        new GameObject("RightSide").AddComponent<WarpAtSides>();
        play.Do("trigger LeftSide Player");
        Assert.Equal(new Vector3(40f, 2f, 0f), player.transform.position);
        play.Do("trigger RightSide Player");
        Assert.Equal(new Vector3(-40f, 2f, 0f), player.transform.position);
    }
}
