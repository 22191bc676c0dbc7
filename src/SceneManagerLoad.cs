/*
 * Adds the scene at build index 1 alongside the scenes already open, without unloading them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManagerLoad : MonoBehaviour
{
    void Start()
    {

    }

    public void loadscene()
    {
        SceneManager.LoadScene(1, LoadSceneMode.Additive);
    }
}
