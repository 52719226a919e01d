using UnityEngine;

/// <summary>
/// Starts once Player1 enters the trigger. Then it repeatedly draws a delay between minTime and
/// maxTime and spawns when it runs out.
/// </summary>
public class SpawnerScript : MonoBehaviour
{
    public GameObject Enemy;
    public bool asynchronous;

    public bool limitOfSpawnedEnemies;
    public int enemiesLeftToSpawn;
    public Transform[] locations;
    public ParticleSystem Effect;

    public float timer;
    public float minTime;
    public float maxTime;
    public bool spawning; 

    public int maxEnemiesInRoom;

    // State of spawner is not spawned
    public enum SpawnStates { NotSpawned, WaitingForSpawn, Spawned }
    // Store spawner current state into state variables
    SpawnStates states = SpawnStates.NotSpawned;

     void OnTriggerEnter(Collider player){
        if(player.tag == "Player1"){
            //is spawning
            spawning = true;
        }
    }

    // Update is called once per frame
    void Update(){
        // Only an exact 0 disables the spawner. A count of 0 at start disables it even when
        // limitOfSpawnedEnemies is off.
        if(enemiesLeftToSpawn == 0){
            //all enemies are spawned
            enabled = false;
        }

        if(spawning){
            //wait for next enemy spawn
            if (states == SpawnStates.Spawned){
                states = SpawnStates.NotSpawned;
            }

            //redefine spawn variables
            if(states == SpawnStates.NotSpawned){
                states = SpawnStates.WaitingForSpawn;
                timer = Random.Range(minTime, maxTime);
            }

            //enemies that have died does not count towards total enemies in room
            if(GameObject.FindGameObjectsWithTag("Body").Length < maxEnemiesInRoom){
                // The countdown pauses while the room holds maxEnemiesInRoom or more Body objects.
                timer -= Time.deltaTime;
            }
            
            //if timer used up, spawn enemy and reset spawn variables which means a new enemy can spawn
            if(timer <= 0 && GameObject.FindGameObjectsWithTag("Body").Length < maxEnemiesInRoom){
                // The int overload excludes the maximum, so the index is in 0 to Length minus 1.
                int makeIndex = Random.Range(0, locations.Length);
                ParticleSystem clonedPart;

                //asynchronous means that more than 1 enemy can spawn
                if(asynchronous){
                    // Spawns at every location in one go. With 5 locations and 3 left, only 3
                    // spawn before the break.
                    for(int i = 0; i < locations.Length; i++){
                    clonedPart = Instantiate(Effect, locations[i].transform.position, transform.rotation);
                    Instantiate(Enemy, locations[i].transform.position, transform.rotation);
                    // The effect object is removed 4 seconds after it appears.
                    Destroy(clonedPart.gameObject, 4f);
                    if(limitOfSpawnedEnemies && --enemiesLeftToSpawn == 0){
                        break;
                    }
                    }
                }else{
                    clonedPart = Instantiate(Effect, locations[makeIndex].transform.position, transform.rotation);
                    Instantiate(Enemy, locations[makeIndex].transform.position, transform.rotation);
                    Destroy(clonedPart.gameObject, 4f);
                }

                //one less enemies to spawn
                if(limitOfSpawnedEnemies && !asynchronous){
                    enemiesLeftToSpawn--;
                }
                states = SpawnStates.Spawned;
            }
        }

    }
}
