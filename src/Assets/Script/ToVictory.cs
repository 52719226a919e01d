/*
 * While a collider tagged "Player1" stays in the trigger, the elapsed time fills a progress
 * slider. After one second the cursor is freed and the victory scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ToVictory : MonoBehaviour
{
    /// <summary>
    /// Never reset, so time spent in the trigger on separate visits adds up.
    /// </summary>
    private float timer;
    public Slider progressSlider;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerStay(Collider other)
    {
        if(other.tag == "Player1")
        {
            progressSlider.gameObject.SetActive(true);
            timer += Time.deltaTime;
            progressSlider.value = timer;
            if (timer > 1)
            {
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
                SceneManager.LoadScene("Victory Scene");
            }
        }
    }
}
