using UnityEngine;
using UnityEngine.UI;

public class bossroomcontrol : MonoBehaviour //Control when the pillars will start to descend
{
    public Slider bossHP;
    public GameObject room1;
    public GameObject room2;
    public AudioSource bossmusic;

    // Update is called once per frame
    void Update()
    {
        // Checked every frame. Once boss HP reaches 0, room2 replaces room1.
        if(bossHP.value <= 0)
        {
            room2.SetActive(true);
            room1.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // The isPlaying check stops re-entry from restarting the music.
        if (other.tag == "Player1" && !bossmusic.isPlaying)
        {
            bossHP.gameObject.SetActive(true);
            bossmusic.Play();
        }
    }
}
