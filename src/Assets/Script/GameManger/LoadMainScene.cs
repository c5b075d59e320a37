/*
 * Loads the scene named by id three seconds after this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMainScene : MonoBehaviour 
{
	
    public string id;
    
    void Start () 
    {
        Invoke("LoadScene",3f);
    }
    void Update () 
    {
	    
    }
    public void LoadScene()
    {
        SceneManager.LoadScene(id);
    }
}
