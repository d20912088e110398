using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Does the scenes' part as the editor would: registers each scene with the code that makes its
/// objects, makes the scene holder, then runs each typed line of input and prints the screen.
/// </summary>
public static class Program
{
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.scenes["Intro_Developer"] = () =>
        {
            VideoPlayer clip = Clip("Studio Intro");
            clip.gameObject.AddComponent<Scene_DevIntro_control>().videoPlayer = clip;
        };
        Engine.scenes["Intro_Game"] = () =>
        {
            VideoPlayer clip = Clip("Game Intro");
            clip.gameObject.AddComponent<Scene_GameIntro_control>().videoPlayer = clip;
        };
        Engine.scenes["Gameplay"] = Gameplay;
        new GameObject("Scene Holder").AddComponent<SceneManagerScript>();

        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Engine.Run(line);
            Console.WriteLine(Engine.quit ? "quit" : Engine.Screen());
        }
    }

    /// <summary>
    /// An object with a video player holding a blank two-second clip.
    /// </summary>
    private static VideoPlayer Clip(string name)
    {
        VideoPlayer player = new GameObject(name).AddComponent<VideoPlayer>();
        player.clip = new VideoClip { name = "Placeholder", length = 2 };
        return player;
    }

    /// <summary>
    /// Menu camera, player with its camera at eye height, and the menu.
    /// </summary>
    private static void Gameplay()
    {
        Camera menuCamera = new GameObject("Menu Camera").AddComponent<Camera>();
        GameObject player = new GameObject("Player");
        player.AddComponent<PlayerMovement>().controller = player.AddComponent<CharacterController>();
        GameObject eye = new GameObject("Player Camera");
        eye.transform.SetParent(player.transform);
        eye.transform.localPosition = new Vector3(0, 1.6f, 0);
        Camera playerCamera = eye.AddComponent<Camera>();
        eye.AddComponent<MouseLook>().playerBody = player.transform;
        UIManager menu = new GameObject("Menu").AddComponent<UIManager>();
        menu.mainMenuCamera = menuCamera;
        menu.playerCamera = playerCamera;
    }
}
