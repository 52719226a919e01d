/*
 * Drives whole game scenarios through Play and checks the numbers that result: distances, stamina,
 * view angles, damage by aim, ammo counts, grenade timing and melee costs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// Moving, shooting, grenades and melee.
public class CombatTests
{
    [Fact]
    public void AxesMoveMouseTurnsAndTiltsSprintSpendsStaminaAndFootstepsPlay()
    {
        NewGame();
        Do("axis Vertical 1", "wait 1");
        // About 12 units in the first second of walking.
        Assert.Equal(12, Place.z, 0);
        AudioSource feet = GameObject.Find("Player").GetComponent<AudioSource>();
        Assert.Equal("footstep", feet.clip.name);
        Assert.True(feet.isPlaying);

        Do("axis Fire3 1", "wait 1");
        // Sprinting adds 16 in the next second, from 12 to 28.
        Assert.Equal(28, Place.z, 0);
        Assert.True(Controller.StaminaSlider.value < 125);
        Do("axis Fire3 0", "axis Vertical 0", "wait 1");
        Sees("slider Stamina Bar: 150/150");

        Do("axis Mouse X 4", "axis Mouse Y 2", "axis Mouse X 0", "axis Mouse Y 0");
        Assert.Equal(20, GameObject.Find("Player1").transform.eulerAngles.y, 1);
        // eulerAngles wraps into 0 to 360, so 350 is a tilt of -10 degrees on Player, while the
        // yaw of 20 goes to Player1.
        Assert.Equal(350, GameObject.Find("Player").transform.localRotation.eulerAngles.x, 1);
    }

    [Fact]
    public void ShotsHitHeadBodyAndBossReloadAndSwitchGuns()
    {
        NewGame();
        Do("goto Melee Zone", "axis Mouse Y 2", "axis Mouse Y 0", "press Mouse0");
        EnemyHealth enemy = Get<EnemyHealth>("Melee Enemy");
        // A shot with the view tilted up leaves 110, and the level shot after it leaves 90, a drop
        // of 20.
        Assert.Equal(110, enemy.health);
        Do("axis Mouse Y -2", "axis Mouse Y 0", "wait 0.3", "press Mouse0");
        Assert.Equal(90, enemy.health);
        Sees("image Hitmarker");
        // Two shots from a twelve-round magazine leave 10, with 48 in reserve.
        Sees("text Ammo: 10/48");

        Do("press R", "wait 2");
        // Reloading moves the two missing rounds out of the 48 to give 12/46, and with a full
        // magazine a second reload changes nothing.
        Sees("text Ammo: 12/46");
        Do("press R", "wait 2");
        Sees("text Ammo: 12/46");

        Do("press T");
        Sees("text Ammo: 6/24");
        Do("scroll -1");
        Sees("text Ammo: 12/46");
        Do("scroll 1", "scroll 1", "scroll 1");
        Assert.Equal("Sniper(Clone)", Gun.gameObject.name);

        Slider bossBar = Get<BossHealth>("Boss").healthSlider;
        Do("axis Vertical -1", "wait 1.5", "axis Vertical 0", "press Mouse0");
        Assert.False(enemy);
        // The boss bar starts at 300 (see EnemyTests), so this one shot takes 100, and the
        // destroyed enemy converts to false.
        Assert.Equal(200, bossBar.value);
    }

    [Fact]
    public void MagazineReloadsByItselfWhenEmpty()
    {
        NewGame();
        Do("press T", "press T", "press T", "wait 1");
        for (int shot = 0; shot < 4; shot++) Do("press Mouse0", "wait 1.5");
        Assert.Equal(4, Gun.Current_ammo_inside_Magazine);
        // Reaching 4/16 without R means the empty magazine refilled itself from the reserve.
        Assert.Equal(16, Gun.Total_bullet);
    }

    [Fact]
    public void GrenadeExplodesAfterThreeSecondsHurtsAndStunsForSixSeconds()
    {
        NewGame();
        Do("goto Range Zone", "goto Melee Zone", "press Mouse1");
        Assert.False(Shows("image Grenade 3"));
        Assert.True(Shows("image Grenade 2"));
        RangeAttack range = Get<RangeAttack>("Range Enemy");
        EnemyHealth enemy = Get<EnemyHealth>("Melee Enemy");
        Do("wait 3");
        Assert.Equal(150, enemy.health);
        Do("wait 1");
        // Health holds at 150 at three seconds and drops by 100 once the grenade has gone off.
        Assert.Equal(50, enemy.health);
        Assert.False(range.enabled || enemy.GetComponent<MeleeAttack>().enabled);
        Do("wait 6");
        Assert.True(range.enabled && enemy.GetComponent<MeleeAttack>().enabled);
    }

    [Fact]
    public void MeleeSpendsStaminaAndHitsOnlyWithStamina()
    {
        NewGame();
        Animator arms = Get<Animator>("Player");
        Do("axis Fire3 1", "axis Vertical 1", "wait 4", "press Space");
        Assert.False(arms.GetCurrentAnimatorStateInfo(0).IsName("Melee"));

        NewGame();
        Do("goto Melee Zone", "wait 2.5", "press Space");
        EnemyHealth enemy = Get<EnemyHealth>("Melee Enemy");
        Assert.InRange(Controller.StaminaSlider.value, 100, 101);
        Do("wait 1.5");
        // The melee leaves stamina near 100, and 1.5 seconds later the enemy is at 130.
        Assert.Equal(130, enemy.health);

        GameObject.Find("Player1").transform.position = new Vector3(0, 0, 113);
        Do("wait 1", "press Space", "wait 1");
        // Placed at z = 113, the player's melee takes the boss from 300 to 280.
        Assert.Equal(280, Get<BossHealth>("Boss").healthSlider.value);
    }
}
