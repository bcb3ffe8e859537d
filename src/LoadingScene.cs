/*
 * Loads, on its first frame, the scene at build index SceneNumber.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
    public static int SceneNumber;

    void Start()
    {
        SceneManager.LoadScene(SceneNumber);
    }
}
