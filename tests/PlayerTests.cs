/*
 * Covers the player's health, pickups, pause and menu navigation, ability purchases and workshop
 * upgrades, checking slider values, screen lines and the materials spent.
 */
using UnityEngine;
using Xunit;
using static Play;

// Health, ammo, materials, pause, the ability tree and the workshop.
public class PlayerTests
{
    [Fact]
    public void DamageFlashesAndLowersTheBarBedAndPickUpHealAndDeathLoadsTheDeathMenu()
    {
        NewGame();
        Do("goto Trap Teleport", "wait 1.6");
        // The trap takes 2 health, then 4 more over the next four seconds.
        Assert.Equal(98, Health);
        Sees("image Damage Flash");
        Do("wait 4");
        Assert.Equal(94, Health);
        Do("goto Bed", "press E");
        Assert.Equal(100, Health);
        Do("goto Trap Teleport", "wait 1.2", "wait 2.1", "goto Health Pickup");
        Assert.Equal(100, Health);
        Assert.False(GameObject.Find("Health Pickup"));

        Get<PlayerHealth>("Player").kill = true;
        Do("wait 1");
        Assert.True(PlayerHealth.dead);
        Do("wait 1");
        // With kill set, the player is dead a second later and the death menu scene loads one
        // second after that.
        Sees("scene MenuAfterDeath");
        Do("click Main Menu");
        Sees("scene Menu");
    }

    [Fact]
    public void AmmoPickUpFillsTheGunInHandAndRefillFillsAll()
    {
        NewGame();
        Do("press T", "wait 1", "press Mouse0", "press Mouse1", "wait 2");
        Sees("text Ammo: 5/24");
        Do("goto Ammo Pickup", "wait 0.1");
        // One shot left 5/24; the ammo pickup restores the magazine to 6 and returns the thrown
        // grenade.
        Sees("text Ammo: 6/24");
        Sees("image Grenade 3");

        Do("press Mouse1", "wait 2", "press T", "press Mouse0", "goto Ammo Refill", "press E");
        Assert.All(Shooting.gunClone, g => Assert.Equal(g.GetComponent<GunScript>().bullet_Max_Capacity, g.GetComponent<GunScript>().Total_bullet));
        // The refill sets every gun's reserve to its maximum and the grenade count to 3.
        Sees("text Ammo: 30/120");
        Sees("image Grenade 3");
    }

    [Fact]
    public void MaterialPickUpAddsOneHundredFifty()
    {
        NewGame();
        Do("goto Material Pickup", "press I");
        Assert.Equal(150, Controller.materials);
        Sees("text Materials: Materials: 150");
    }

    [Fact]
    public void PauseStopsTimeAndEnemiesAndMenusOpenAndGoBack()
    {
        NewGame();
        Do("goto Melee Zone", "press P");
        Sees("canvas Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Cursor.visible);
        Vector3 enemy = GameObject.Find("Melee Enemy").transform.position;
        Do("wait 3");
        Assert.Equal(enemy, GameObject.Find("Melee Enemy").transform.position);
        // With time scale 0, three seconds pass with the enemy unmoved and the player unhurt.
        Assert.Equal(100, Health);

        Do("click Ability Tree");
        Sees("canvas Abilities");
        Do("click Abilities Back", "click Controls");
        Sees("canvas Controls");
        Do("click Controls Back", "click Inventory");
        Sees("canvas Inventory");
        Do("click Inventory Back");
        Sees("canvas Pause");
        Do("press P");
        Sees("canvas HUD");
        Assert.Equal(1, Time.timeScale);

        Do("press I");
        Sees("canvas Inventory");
        Do("press I");
        Sees("canvas HUD");
        Do("press I", "press P", "press Mouse0");
        // After the inventory and pause keys, firing works again, leaving 12/48 less one round.
        Sees("text Ammo: 11/48");
    }

    [Fact]
    public void AbilityTreeSpendsExpAndUnlocksKeyAbilities()
    {
        NewGame();
        Do("press P", "click Ability Tree", "click Health +100", "click Stamina +200", "click Speed +5");
        Sees("text Exp Left: Exp Left: 0");
        // With 0 exp all three purchases fail and every level stays 0.
        Assert.Equal(0, Get<PlayerHealth>("Player").healthLevel + Controller.staminaLevel + Controller.speedLevel);

        Repeat(94, "press O");
        Do("click Health +100", "click Invincibility", "click Stamina +200", "click Rage", "click Speed +5", "click Overdrive");
        // 94 presses at 3 exp each give 282, less the six costs.
        Assert.Equal(282 - 40 - 50 - 20 - 80 - 40 - 50, Controller.exp);
        Assert.Equal(200, Get<PlayerHealth>("Player").healthSlider.maxValue);
        Assert.Equal(350, Controller.startingStamina);
        // Maximums rise by the amounts bought: health 100 to 200, stamina 150 to 350, speed 12 to
        // 17.
        Assert.Equal(17, Controller.startingSpeed);
        Do("click Abilities Back", "press P");
        Sees("image Invincibility Frame");
        Sees("image Rage Frame");
        Sees("image Overdrive Frame");

        Do("press Alpha1", "goto Trap Teleport", "wait 1.2", "wait 2.5");
        Assert.Equal(200, Health);
        Do("wait 2.5");
        // Invincibility keeps health at 200 for the first stretch in the trap, and 2 is lost once
        // it ends.
        Assert.Equal(198, Health);
        Do("press Alpha2", "goto Melee Zone", "press Mouse0");
        // Rage doubles the level body shot from 20 to 40, leaving 110.
        Assert.Equal(110, Get<EnemyHealth>("Melee Enemy").health);
        Do("goto Start Position", "press Alpha3", "axis Vertical 1", "wait 1");
        // With Overdrive, one second of walking reaches 22 rather than 17.
        Assert.Equal(22, Place.z, 0);
    }

    [Fact]
    public void WorkshopUpgradesAndDowngradesWithMaterials()
    {
        NewGame();
        Do("goto Workshop Table", "press E");
        Sees("canvas Workshop");
        Do("click Clip +");
        Assert.Equal(0, Shooting.getClipLevel(0));

        Do("click Workshop Back");
        Sees("canvas HUD");
        Repeat(2, "press O");
        Do("goto Start Position", "goto Workshop Table", "press E", "click Clip +", "click Clip +", "click Reload +", "click Fire Rate +");
        Assert.Equal(2, Shooting.getClipLevel(0));
        Assert.Equal(1, Shooting.getReloadSpeedLevel(0) + Shooting.getFireRateLevel(0) - 1);
        // Costs are 60 and then 100 for the clip, and 60 each for reload and fire rate, leaving
        // 20.
        Assert.Equal(300 - 60 - 100 - 60 - 60, Controller.materials);
        Sees("text Workshop Materials: Materials: 20");
        // Two clip levels take the magazine from 12 to 24.
        Assert.Equal(24, Gun.Magazine_Max_Capacity);

        Do("click Clip -");
        // Clip - refunds 50, taking materials from 20 to 70.
        Assert.Equal(70, Controller.materials);
        Do("click Next Gun");
        Sees("image Shotgun Icon");
        Do("click Fire Rate +");
        Assert.Equal(1, Shooting.getFireRateLevel(1));
        Do("click Previous Gun");
        Sees("image Clip Level 1");
        Do("click Workshop Back");
        Assert.Equal(1, Time.timeScale);
    }
}
