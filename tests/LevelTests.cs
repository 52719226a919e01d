/*
 * Walks through the level's scripted features and checks their visible results: door panel angles,
 * prompts, inventory, saved progress restored after death, lifts, traps, spawn counts, and camera
 * and sign placement.
 */
using UnityEngine;
using Xunit;
using static Play;

// Keys and doors, saving, the level's machinery, the spawner, enemies, the boss, camera and effects.
public class LevelTests
{
    [Fact]
    public void KeyOpensTheLockedDoorOnceAndDoorsCloseBehind()
    {
        NewGame();
        Do("goto Locked Door");
        Sees("text Prompt: Key required");
        Do("press E", "wait 1");
        // Without the key, E leaves the panel at 270 degrees.
        Assert.Equal(270, GameObject.Find("Locked Door Panel").transform.eulerAngles.y, 0);
        Do("goto Side Door");
        Sees("text Prompt: Key required");

        Do("goto Key Stand", "press E");
        Sees("text Prompt: You got the Key");
        Assert.False(GameObject.Find("Key Object"));
        Do("press I");
        Sees("image Key");
        Do("press I", "goto Locked Door", "wait 0.1");
        Sees("text Prompt: Press [E] to open");
        Do("press E", "wait 1");
        Sees("text Prompt: Door opened");
        // With the key the panel turns to between 175 and 180, and the key is used up.
        Assert.InRange(GameObject.Find("Locked Door Panel").transform.eulerAngles.y, 175, 180);
        Assert.False(Get<Player_Inventory>("Player1").GetKey_Get());

        Do("goto Melee Zone");
        GameObject.Find("Melee Enemy").transform.position = GameObject.Find("Touch Key").transform.position;
        Do("wait 1");
        // An enemy standing on the touch key leaves it in place, while the player walking onto it
        // takes it.
        Assert.True(GameObject.Find("Touch Key"));
        Do("goto Touch Key", "wait 1");
        Assert.True(Get<Player_Inventory>("Player1").GetKey_Get());
        Assert.False(GameObject.Find("Touch Key"));
        Do("goto Side Door", "wait 0.1", "press E", "goto Closing Door", "wait 1");
        Assert.InRange(GameObject.Find("Side Door Panel").transform.eulerAngles.y, 25, 30);
        // The side door swings to 25 to 30 degrees while the closing door is back near 0.
        Assert.InRange(GameObject.Find("Closing Door Panel").transform.eulerAngles.y, 0, 5);
    }

    [Fact]
    public void SavePointStoresTheGameAndLoadingRestoresIt()
    {
        NewGame();
        // Two presses of O leave 6 exp and 300 materials, as the later asserts expect.
        Repeat(2, "press O");
        Do("goto Key Stand", "press E", "goto Workshop Table", "press E", "click Clip +", "click Next Gun", "click Reload +", "click Workshop Back");
        Do("goto Teleport", "wait 1.2", "goto Save Point");
        Sees("text Prompt: Data Saved");

        Get<PlayerHealth>("Player").kill = true;
        Do("wait 2", "click Load");
        Sees("scene Game");
        Assert.Equal(new Vector3(300, 0, 0), Place);
        Assert.True(GameObject.Find("Room 1"));
        Assert.Equal(6, Controller.exp);
        // Clip + on the first gun and Reload + on the next cost 60 each, so 300 - 120 remain after
        // loading.
        Assert.Equal(300 - 60 - 60, Controller.materials);
        Assert.True(Get<Player_Inventory>("Player1").GetKey_Get());
        Assert.Equal(1, Shooting.getClipLevel(0));
        Assert.Equal(1, Shooting.getReloadSpeedLevel(1));
        // One clip level raises the first gun's magazine from 12 to 18.
        Assert.Equal(18, Shooting.gunClone[0].GetComponent<GunScript>().Magazine_Max_Capacity);
    }

    [Fact]
    public void LevelMachineryRunsOnKeysAndZones()
    {
        NewGame();
        Transform entrance = GameObject.Find("Entrance Door").transform;
        Do("goto Entrance Door", "press E", "wait 2");
        Assert.Equal(0, entrance.position.y);
        Do("wait 1");
        // The entrance door is still down two seconds after E and has risen above 1 a second
        // later.
        Assert.True(entrance.position.y > 1);

        Do("goto Switch", "press E");
        Assert.False(GameObject.Find("Wall"));
        Assert.True(GameObject.Find("Spawner"));

        Transform lift = GameObject.Find("Elevator").transform;
        Do("goto Elevator", "press E", "wait 4");
        Assert.Equal(10, lift.position.y, 1);
        Assert.True(GameObject.Find("Elevator Block"));
        Do("press M", "wait 2", "press L", "wait 2");
        Assert.Equal(10, lift.position.y, 1);
        Do("press M", "wait 4", "press L", "wait 2");
        // The lift stays at 10 after the two-second M and L round and is back at 0 after the
        // four-second one.
        Assert.Equal(0, lift.position.y, 1);

        Light lights = Get<Light>("Room Light");
        Do("goto Trap Teleport", "wait 1.2");
        Assert.Equal(Color.red, lights.color);
        // The trap teleport turns the room light red and puts the player at (200, 0, 50); the trap
        // exit turns it green and returns the player to the origin.
        Assert.Equal(new Vector3(200, 0, 50), Place);
        Do("goto Trap Exit", "wait 1.2");
        Assert.Equal(Color.green, lights.color);
        Assert.Equal(Vector3.zero, Place);

        Assert.True(GameObject.Find("Key Room Exit"));
        Do("goto Melee Zone");
        Assert.True(GameObject.Find("Melee Enemy"));
        Assert.False(GameObject.Find("Range Enemy"));
        Do("wait 0.1");
        // Entering the melee zone brings in the melee enemy but not the range enemy, and the key
        // room exit is gone a tenth of a second later.
        Assert.False(GameObject.Find("Key Room Exit"));
    }

    [Fact]
    public void SpawnerSpawnsWhilePlayerIsInItsZoneUpToItsLimits()
    {
        NewGame();
        Do("goto Spawner", "wait 3");
        Assert.Empty(GameObject.FindGameObjectsWithTag("Body"));
        Do("goto Switch", "press E", "goto Spawner", "wait 6");
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Body").Length);
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Body")) Object.Destroy(enemy);
        Do("wait 6");
        Assert.Single(GameObject.FindGameObjectsWithTag("Body"));
        // Two enemies spawn in six seconds and one more after they are destroyed, after which none
        // are left to spawn.
        Assert.Equal(0, Get<SpawnerScript>("Spawner").enemiesLeftToSpawn);
    }

    [Fact]
    public void FollowCameraTrailsSignTurnsAndEffectsVanish()
    {
        NewGame();
        Transform follow = GameObject.Find("Follow Camera").transform;
        Do("axis Horizontal 1", "wait 2", "axis Horizontal 0", "wait 3");
        Assert.Equal(Place.x, follow.position.x, 0);
        // The follow camera ends level with the player in x and 10 units behind in z.
        Assert.Equal(Place.z - 10, follow.position.z, 0);
        Transform sign = GameObject.Find("Sign").transform;
        Vector3 toPlayer = (Place - sign.position).normalized;
        Assert.Equal(toPlayer.x, sign.forward.x, 2);
        Assert.Equal(toPlayer.z, sign.forward.z, 2);
        Assert.False(GameObject.Find("Smoke Effect"));
    }
}
