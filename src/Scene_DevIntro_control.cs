using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

/// <summary>
/// Leaves the studio intro when the clip ends or on Escape. nextSceneName must name a scene in the
/// build settings.
/// </summary>
public class Scene_DevIntro_control : MonoBehaviour
{
    public string nextSceneName = "Intro_Game";
    public VideoPlayer videoPlayer;

    void Start()
    {
        // Subscribe to the video end event
        videoPlayer.loopPointReached += OnVideoEnd;
        videoPlayer.Play();
    }

    void Update()
    {
        // Skip to the next scene only when the Esc key is pressed
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(nextSceneName);
        }
    }

    /// <summary>
    /// Raised by loopPointReached when playback reaches the clip's end.
    /// </summary>
    private void OnVideoEnd(VideoPlayer vp)
    {
        // Skip to the next scene when the video ends
        SceneManager.LoadScene(nextSceneName);
    }
}
