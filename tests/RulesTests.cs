/*
 * Checks game rules by starting a fresh game with NewGame, driving it through Do commands such as
 * key presses, moves and waits, and then asserting on component and static state such as
 * Controller.exp, Health and Gun. Each test calls NewGame first, so state left by one test does
 * not carry into the next.
 */
using UnityEngine;
using Xunit;
using static Play;

// The rules the jobs rest on: enemy health, the sniper on a key enemy, acid, gun upgrades and reloading.
public class RulesTests
{
    [Fact]
    public void EnemyDiesAtZeroHealthAndGivesExpOnce()
    {
        NewGame();
        Do("goto Melee Zone");
        EnemyHealth enemy = Get<EnemyHealth>("Melee Enemy");
        enemy.TakeDamage(149);
        Do("wait 0.1");
        Assert.True(enemy);
        Assert.Equal(0, Controller.exp);
        // The first hit reaches the killing total of 150; the second lands on an already dead
        // enemy, so exp must stay at 3 rather than 6.
        enemy.TakeDamage(1);
        enemy.TakeDamage(1);
        Do("wait 0.1");
        Assert.False(enemy);
        Assert.Equal(3, Controller.exp);
        Assert.Equal("Exp Left: 3", Controller.currExp.text);
    }

    [Fact]
    public void SniperHitsAKeyEnemysBodyOnce()
    {
        NewGame();
        Do("press T", "press T", "press T", "goto Melee Zone", "wait 1.5");
        GameObject enemy = GameObject.Find("Melee Enemy");
        enemy.tag = "KeyEnemy";
        Do("press Mouse0");
        // 50 health left means exactly one hit landed.
        Assert.Equal(50, enemy.GetComponent<EnemyHealth>().health);
    }

    [Fact]
    public void AcidHurtsOnlyWhileSpat()
    {
        NewGame();
        Do("goto Spit Zone", "wait 1");
        // After one spit the player is at 80. Four more seconds without change, then 60 after two
        // more, means each spit costs 20 and no acid damage falls between spits.
        Assert.Equal(80, Health);
        Do("wait 4");
        Assert.Equal(80, Health);
        Do("wait 2");
        Assert.Equal(60, Health);
    }

    [Fact]
    public void GunUpgradesStopAtTwoAndGoBackDownToTheSameValues()
    {
        NewGame();
        foreach (GameObject clone in Shooting.gunClone)
        {
            GunScript gun = clone.GetComponent<GunScript>();
            var before = (gun.Magazine_Max_Capacity, gun.bullet_Max_Capacity, gun.Reloading_time, gun.shooting_rate);
            // These decreases happen at level 0, so the stats must stay unchanged.
            gun.decreaseClip();
            gun.decreaseReload();
            gun.decreaseFireRate();
            Assert.Equal(before, (gun.Magazine_Max_Capacity, gun.bullet_Max_Capacity, gun.Reloading_time, gun.shooting_rate));
            for (int i = 0; i < 3; i++)
            {
                gun.increaseClip();
                gun.increaseReload();
                gun.increaseFireRate();
            }
            // Three increases stop at level 2.
            Assert.Equal((2, 2, 2), (gun.clipLevel, gun.reloadLevel, gun.fireLevel));
            // Two levels scale reload time by 0.75 and shooting_rate by 0.64, compared to 4
            // decimal places.
            Assert.Equal(before.Reloading_time * 0.75f, gun.Reloading_time, 4);
            Assert.Equal(before.shooting_rate * 0.64f, gun.shooting_rate, 4);
            for (int i = 0; i < 2; i++)
            {
                gun.decreaseClip();
                gun.decreaseReload();
                gun.decreaseFireRate();
            }
            Assert.Equal(before.Magazine_Max_Capacity, gun.Magazine_Max_Capacity);
            Assert.Equal(before.bullet_Max_Capacity, gun.bullet_Max_Capacity);
            Assert.Equal(before.Reloading_time, gun.Reloading_time, 4);
            Assert.Equal(before.shooting_rate, gun.shooting_rate, 4);
        }
    }

    [Fact]
    public void ReloadWithFewerBulletsThanAMagazineKeepsEveryBullet()
    {
        NewGame();
        Gun.Current_ammo_inside_Magazine = 6;
        Gun.Total_bullet = 4;
        Do("press R");
        // Only 4 bullets remain, so all 4 go in: 6 + 4 = 10, leaving 0.
        Assert.Equal((10, 0), (Gun.Current_ammo_inside_Magazine, Gun.Total_bullet));

        Gun.Current_ammo_inside_Magazine = 6;
        Gun.Total_bullet = 10;
        Do("wait 2", "press R");
        // With 10 spare, 6 bullets fill the magazine to 12, leaving 4.
        Assert.Equal((12, 4), (Gun.Current_ammo_inside_Magazine, Gun.Total_bullet));
    }
}
