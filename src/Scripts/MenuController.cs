/*
 * Leaves the menu by loading the configured scene index as soon as any key or mouse button is
 * held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    [Header("Scene index to load")]
    [SerializeField] 
    private int sceneToLoad;
    

    private void Update()
    {
        if (Input.anyKey)
        {
            SceneManager.LoadScene(sceneToLoad, LoadSceneMode.Single);
        }
    }
}
