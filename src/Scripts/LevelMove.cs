/*
 * When an object tagged Player enters this trigger, loads the configured scene index, replacing
 * the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LevelMove : MonoBehaviour
{
    [SerializeField]
    private int sceneIndexToLoad;
   
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            SceneManager.LoadScene(sceneIndexToLoad, LoadSceneMode.Single);
        }
    }

   
}
