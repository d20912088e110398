using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Builds the main menu in code at Start. Both cameras must be assigned in the Inspector, since
/// Start uses them right away.
/// </summary>
public class UIManager : MonoBehaviour
{
    private string Version = "Build: dev_0.003";
    public Font font; // Font to use for UI elements
    private Canvas canvas; // Canvas for UI
    // Assign the camera as the Main Menu Camera in Unity
    public Camera mainMenuCamera;
    public Camera playerCamera;

    // Main Menu UI elements
    private GameObject mainMenuUI;
    private Button startButton;
    private Button quitButton;
    private Text titleText;
    private Text creatorText;
    private Text versionText;
    /// <summary>
    /// True while the menu is showing. It decides whether Escape quits or returns to the menu.
    /// </summary>
    private bool isInMainMenu;

    void Start()
    {
        mainMenuCamera.gameObject.SetActive(true);
        playerCamera.gameObject.SetActive(false); 
        isInMainMenu = true;
        // Create Canvas for UI
        GameObject canvasObject = new GameObject("Canvas");
        canvas = canvasObject.AddComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceOverlay;

        // Add scaling for UI
        canvasObject.AddComponent<CanvasScaler>();
        // Without a GraphicRaycaster on the canvas, the buttons receive no clicks.
        canvasObject.AddComponent<GraphicRaycaster>();

        // Assign the UI elements
        mainMenuUI = canvasObject;

        // Create EventSystem
        CreateEventSystem();

        // Create Title Text
        GameObject titleObject = new GameObject("Title");
        titleObject.transform.SetParent(canvas.transform);

        GameObject creatorObject = new GameObject("Creator");
        creatorObject.transform.SetParent(canvas.transform);

        GameObject versionObject = new GameObject("Version");
        versionObject.transform.SetParent(canvas.transform);

        titleText = titleObject.AddComponent<Text>();
        titleText.font = Resources.GetBuiltinResource<Font>("LegacyRuntime.ttf");
        titleText.text = "Echoes";
        titleText.fontSize = 100;
        titleText.alignment = TextAnchor.MiddleCenter;
        titleText.rectTransform.sizeDelta = new Vector2(1200, 200);
        titleText.rectTransform.anchoredPosition = new Vector2(0, 200);

        creatorText = creatorObject.AddComponent<Text>();
        creatorText.font = Resources.GetBuiltinResource<Font>("LegacyRuntime.ttf");
        creatorText.text = "Example Games";
        creatorText.color = Color.blue;
        creatorText.fontSize = 24;
        creatorText.alignment = TextAnchor.MiddleCenter;
        creatorText.rectTransform.sizeDelta = new Vector2(600, 100);
        // Offsets count in pixels from the screen centre. On 1920x1080 this box's centre sits 145
        // px from the left edge and 30 px above the bottom.
        creatorText.rectTransform.anchoredPosition = new Vector2(-815, -510);

        versionText = versionObject.AddComponent<Text>();
        versionText.font = Resources.GetBuiltinResource<Font>("LegacyRuntime.ttf");
        versionText.text = Version;
        versionText.fontSize = 24;
        versionText.alignment = TextAnchor.MiddleCenter;
        versionText.rectTransform.sizeDelta = new Vector2(600, 100);
        // Same rule: on 1920x1080 the centre sits 95 px from the right edge and 35 px above the
        // bottom.
        versionText.rectTransform.anchoredPosition = new Vector2(865, -505);

        // Create Buttons
        startButton = CreateButton("StartButton", "Play", new Vector2(0, 50));
        quitButton = CreateButton("QuitButton", "Exit", new Vector2(0, -50));

        // Assign Button Actions
        startButton.onClick.AddListener(StartGame);
        quitButton.onClick.AddListener(QuitGame);
    }

    Button CreateButton(string name, string buttonText, Vector2 position)
    {
        GameObject buttonObject = new GameObject(name);
        buttonObject.transform.SetParent(canvas.transform);

        Button button = buttonObject.AddComponent<Button>();
        RectTransform buttonRect = buttonObject.AddComponent<RectTransform>();
        buttonRect.sizeDelta = new Vector2(160, 40); // Smaller size for buttons
        buttonRect.anchoredPosition = position;

        GameObject buttonTextObject = new GameObject("Text");
        buttonTextObject.transform.SetParent(buttonObject.transform);

        Text text = buttonTextObject.AddComponent<Text>();
        text.font = Resources.GetBuiltinResource<Font>("LegacyRuntime.ttf");
        text.text = buttonText;
        text.alignment = TextAnchor.MiddleCenter;
        text.rectTransform.sizeDelta = new Vector2(160, 40); // Match text size
        text.rectTransform.anchoredPosition = new Vector2(0, 0); // Center text within the button

        // Hover and press tints go to the label, not to the blue Image.
        button.targetGraphic = text;

        // Set button color to blue and add an image component
        var image = buttonObject.AddComponent<Image>();
        image.color = Color.blue;

        return button;
    }

    void CreateEventSystem()
    {
        // Adds an EventSystem only if none exists, so UI input is never handled by two. Without
        // any EventSystem, clicks are ignored.
        if (FindFirstObjectByType<EventSystem>() == null)
        {
            GameObject eventSystemObject = new GameObject("EventSystem");
            eventSystemObject.AddComponent<EventSystem>();
            eventSystemObject.AddComponent<StandaloneInputModule>();
        }
    }

    /// <summary>
    /// In the menu, Escape quits. In play, it brings the menu back. Application.Quit does nothing
    /// inside the editor.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) // Pause the game if Escape is pressed
        {
            if(isInMainMenu)
            {
                QuitGame(); // Quit the game if in the menu
            }
            else
            {
                mainMenuUI.SetActive(true); // Enable the pause menu UI
                mainMenuCamera.gameObject.SetActive(true); // Switch to the pause menu camera
                playerCamera.gameObject.SetActive(false); // Disable the player
                // Frees the pointer so it can reach the buttons.
                Cursor.lockState = CursorLockMode.None;
                isInMainMenu = true; // Update the isInMainMenu variable to indicate that we are in the main menu
            }
        }
    }

    public void QuitGame()
    {
        // Quit game action
        Application.Quit();
    }

    public void StartGame()
    {
        // Disable main menu UI
        mainMenuUI.SetActive(false);

        // Switch to the player camera
        playerCamera.gameObject.SetActive(true); // Enable the player camera
        // The player camera goes on before the menu camera goes off.
        mainMenuCamera.gameObject.SetActive(false); // Disable the main menu camera
        isInMainMenu = false; // Update the isInMainMenu variable
        // A locked pointer stays centred and hidden while mouse deltas drive the view.
        Cursor.lockState = CursorLockMode.Locked; // Lock the cursor for gameplay
    }
}
