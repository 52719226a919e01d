/*
 * Loads the Menu scene through SceneManager whenever LoadScene is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMenu : MonoBehaviour
{
    public string scenename;
    public void LoadScene(){
        SceneManager.LoadScene("Menu");
    }
}
