using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Persistent holder that starts the scene chain. Instance points at the first copy only.
/// </summary>
public class SceneManagerScript : MonoBehaviour
{
    // Reference to the single instance of the SceneManagerScript
    public static SceneManagerScript Instance;

    private void Awake()
    {
        // Ensure there is only one instance of the SceneManagerScript
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject); // Persist across scenes
        }
        else
        {
            // A later copy removes itself, so only one persists across scene loads.
            Destroy(gameObject); // Destroy duplicate instances
        }
    }

    /// <summary>
    /// Scene names passed to LoadScene must be in the build settings.
    /// </summary>
    private void Start()
    {
        // Start by loading the first intro scene
        SceneManager.LoadScene("Intro_Developer");
    }
}
