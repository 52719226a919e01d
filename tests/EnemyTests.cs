/*
 * Checks each enemy type's attack by the player's health after a set time, then each one's special
 * effect, the leader's buff and the boss fight through to the victory scene and back to the menu.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Play;

// The enemies and the boss.
public class EnemyTests
{
    /// <summary>
    /// Each row gives a zone, the seconds to wait there and the health expected afterwards; from
    /// 100, the melee enemy has taken 10 and the exploder 30.
    /// </summary>
    [Theory]
    [InlineData("Melee Zone", 3.5, 90)]
    [InlineData("Range Zone", 2, 80)]
    [InlineData("Explode Zone", 5, 70)]
    [InlineData("Invisible Zone", 10, 90)]
    [InlineData("Roar Zone", 3, 70)]
    [InlineData("Spit Zone", 1, 80)]
    public void WokenEnemyChasesAndAttacksInItsOwnWay(string zone, double seconds, float health)
    {
        NewGame();
        // The invariant culture keeps the decimal point, so the command always reads wait 3.5 and
        // never wait 3,5.
        Do("goto " + zone, "wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Assert.Equal(health, Health);
    }

    [Fact]
    public void ExploderBlowsUpRoarerPushesInvisibleFadesAndSpitterLeavesAcid()
    {
        NewGame();
        Do("goto Explode Zone", "wait 5");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Body"));
        Do("goto Roar Zone", "wait 3");
        // The roar pushes the player back past z = -41.
        Assert.True(Place.z < -41);
        Do("goto Spit Zone", "wait 1.5");
        Assert.True(GameObject.Find("Acid Puddle(Clone)"));

        NewGame();
        Do("goto Invisible Zone", "wait 2");
        Assert.Equal(0.1f, Get<InvisibleAttack>("Invisible Enemy").alpha.color.a, 2);
        Do("wait 0.5");
        Assert.False(Get<AudioSource>("Invisible Enemy").isPlaying);
        Do("wait 7.5");
        // The invisible enemy fades to alpha 0.1 within two seconds and is fully visible again ten
        // seconds in.
        Assert.Equal(1, Get<InvisibleAttack>("Invisible Enemy").alpha.color.a);
    }

    [Fact]
    public void LeaderBuffsTheOthersForTwentySeconds()
    {
        NewGame();
        Do("goto Invisible Zone", "wait 3", "goto Melee Zone", "goto Range Zone", "goto Roar Zone", "goto Spit Zone", "goto Leader Zone", "wait 0.1");
        MeleeAttack melee = Get<MeleeAttack>("Melee Enemy");
        // The buff doubles melee damage from 10 to 20 and adds 2 to speed, 3.5 to 5.5 and 4 to 6
        // for the invisible enemy; twenty seconds later all of these are back.
        Assert.Equal(20, melee.AiDamage);
        Assert.Equal(5.5f, melee.nav.speed);
        Assert.Equal(6, Get<NavMeshAgent>("Invisible Enemy").speed);
        Assert.True(melee.Buff.isPlaying);
        Do("goto Boss Room Entrance", "wait 20");
        Assert.Equal(10, melee.AiDamage);
        Assert.False(melee.Buff.isPlaying);
        foreach (string enemy in new[] { "Melee Enemy", "Range Enemy", "Roar Enemy", "Spit Enemy" })
            Assert.Equal(3.5f, Get<NavMeshAgent>(enemy).speed);
        Assert.Equal(4, Get<NavMeshAgent>("Invisible Enemy").speed);
    }

    [Fact]
    public void BossBarShowsFallsAndOpensTheWayToVictory()
    {
        NewGame();
        Do("goto Boss Room Entrance", "wait 0.1");
        Sees("slider Boss Bar: 300/300");
        Assert.True(Get<AudioSource>("Boss Music").isPlaying);

        Do("press T", "press T", "press T", "wait 1.5");
        for (int shot = 0; shot < 3; shot++) Do("press Mouse0", "wait 1.5");
        // Three 100-point shots empty the 300-point bar.
        Sees("slider Boss Bar: 0/300");
        Assert.False(GameObject.Find("Boss Room"));
        Transform pillars = GameObject.Find("Pillars").transform;
        Do("wait 8.5");
        Assert.True(pillars.position.y < -10);
        Do("goto Victory Teleport", "wait 1.2");
        Sees("scene Victory Scene");
        Assert.True(Cursor.visible);
        Do("click Main Menu");
        Sees("scene Menu");
    }
}
