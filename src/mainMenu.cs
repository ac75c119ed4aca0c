/// <summary>
/// Runs the title menu as a set of boolean panel flags that OnGUI checks in turn on every GUI pass,
/// where each button clears its own flag and sets the next panel's. Start measures the screen,
/// places and colours the GUIText items, loads saved coins, scores and car choice from PlayerPrefs,
/// and picks font sizes. Multiplayer uses Unity's legacy Network and MasterServer: hosting starts
/// and registers a server, joining requests the host list, Update polls it into hostData, and OnGUI
/// turns each host into a join button.
/// </summary>
[System.Serializable]
public class mainMenu : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIStyle menuStyle;
    public bool singlePlayer;
    public bool multiPlayer = false;
    public bool menuDisplay = true;
    public bool hostingGame = false;
    public bool joiningGame = false;
    public bool credits;
    /// <summary>
    /// Set false in Start and true just before a networked game loads scene 1; being static, it
    /// stays readable after the scene changes.
    /// </summary>
    public static object multiplayerGame;
    public bool serverRefreshing = false;
    /// <summary>
    /// Stays null until the first non-empty poll in Update, which is why OnGUI checks it before
    /// listing hosts.
    /// </summary>
    public UnityEngine.HostData[] hostData;
    public UnityEngine.GUIText StatusText;
    public UnityEngine.GUIText loadingText;
    public UnityEngine.GUIText coinText;
    public UnityEngine.GUIText creditsText01;
    public UnityEngine.GUIText creditsText02;
    public UnityEngine.GUIText creditsText03;
    public UnityEngine.GUIText creditsText04;
    public UnityEngine.GUIText classicScoreText;
    public UnityEngine.GUIText motorwayScoreText;
    public UnityEngine.Texture facebookButton;
    public UnityEngine.GUITexture carnageLogo;
    public UnityEngine.GameObject coinObject;
    public int classicScore;
    public int motorwayScore;
    public bool hiScoreDisplay;
    public int totalCoins;
    public int carSelection;
    public int totalWidth;
    public int totalHeight;
    public int tenthWidth;
    public int tenthHeight;
    public int zeroWidth;
    public int zeroHeight;
    public int creditSelection;
    public UnityEngine.Color color;
    public int fontSizeSmall;
    public int fontSizeMedium;
    public int fontSizeLarge;
    /// <summary>
    /// Numbers connections from 0 in OnPlayerConnected and is never reset.
    /// </summary>
    private int playerCount = 0;
    public virtual void Start()
    {
        // calculateSizes must run before objectPositioning, which reads the tenth and zero sizes,
        // and getValues before totalCoins is shown below.
        calculateSizes();
        objectPositioning();
        getValues();
        textColour();
        // A 480-wide screen gets 15, 35 and 50; an 800-wide one gets 25, 50 and 75. fontSize then
        // applies them.
        if(totalWidth < 500)
        {
            fontSizeSmall = 15;
            fontSizeMedium = 35;
            fontSizeLarge = 50;
        }
        else
        {
            fontSizeSmall = 25;
            fontSizeMedium = 50;
            fontSizeLarge = 75;
        }
        fontSize();
        coinText.text = totalCoins.ToString();
        multiplayerGame = false;
    }
    
    public virtual void Awake()
    {
    }
    
    public virtual void Update()
    {
        var refreshing = true;
        // RefreshServers sets serverRefreshing; once the host list is non-empty the flag is
        // cleared, so hostData is filled once per refresh, while an empty list keeps polling every
        // frame.
        if(serverRefreshing == refreshing && UnityEngine.MasterServer.PollHostList().Length > 0)
        {
            serverRefreshing = false;
            hostData = UnityEngine.MasterServer.PollHostList();
        }
    }
    
    public virtual void OnGUI()
    {
        var showMenu = true;
        // halfScreenHeight is a quarter of the height and marks the top of the button column. On
        // 800 by 480, buttons are 400 wide at x 200 and 53 high, stacked at y 120, 173, 226 and so
        // on, and each Back button sits at (50, 40, 100, 53).
        var halfScreenWidth = UnityEngine.Screen.width / 2;
        var halfScreenHeight = UnityEngine.Screen.height / 4;
        var buttonWidth = UnityEngine.Screen.width / 2;
        var buttonHeight = UnityEngine.Screen.width / 15;
        // Because the blocks below are checked in the same pass, a panel whose flag a button just
        // set is drawn at once.
        if(singlePlayer == false && multiPlayer == false && menuDisplay == showMenu)
        {
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth - (buttonWidth / 2), halfScreenHeight, buttonWidth, buttonHeight), "Play", menuStyle))
            {
                singlePlayer = true;
                menuDisplay = false;
            }
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth - (buttonWidth / 2), halfScreenHeight + buttonHeight, buttonWidth, buttonHeight), "Garage", menuStyle))
            {
                // Clears the coin display and shows the loading text before scene 3 is requested.
                LoadingGame();
                UnityEngine.Application.LoadLevel(3);
            }
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth - (buttonWidth / 2), halfScreenHeight + (buttonHeight * 2), buttonWidth, buttonHeight), "Hi-Scores", menuStyle))
                hiScores();
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth - (buttonWidth / 2), halfScreenHeight + (buttonHeight * 3), buttonWidth, buttonHeight), "Credits", menuStyle))
            {
                credits = true;
                menuDisplay = false;
            }
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth - (buttonWidth / 2), halfScreenHeight + (buttonHeight * 4), buttonWidth, buttonHeight), "Multiplayer", menuStyle))
            {
                multiPlayer = true;
                menuDisplay = false;
            }
            // The "label" style draws the texture as a plain image in the top-left corner;
            // clicking it opens an external web page.
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(10, 10, 150, 150), facebookButton, "label"))
                UnityEngine.Application.OpenURL("https://www.facebook.com/caltavio");
        }
        // Classic loads scene 1 and Motorway Mayhem scene 2, each after LoadingGame.
        if(singlePlayer == showMenu)
        {
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth - (buttonWidth / 2), halfScreenHeight, buttonWidth, buttonHeight), "Classic", menuStyle))
            {
                singlePlayer = false;
                LoadingGame();
                UnityEngine.Application.LoadLevel(1);
            }
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth - (buttonWidth / 2), halfScreenHeight + buttonHeight, buttonWidth, buttonHeight), "Motorway Mayhem", menuStyle))
            {
                singlePlayer = false;
                LoadingGame();
                UnityEngine.Application.LoadLevel(2);
            }
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth / 8, halfScreenHeight / 3, buttonWidth / 4, buttonHeight), "Back", menuStyle))
            {
                singlePlayer = false;
                multiPlayer = false;
                menuDisplay = true;
            }
        }
        if(multiPlayer == showMenu)
        {
            // Host and Join hand off to the hosting and joining panels and start the server or the
            // host list request.
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth - (buttonWidth / 2), halfScreenHeight, buttonWidth, buttonHeight), "Host Game", menuStyle))
            {
                multiPlayer = false;
                hostingGame = true;
                StartServer();
            }
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth - (buttonWidth / 2), halfScreenHeight + buttonHeight, buttonWidth, buttonHeight), "Join Game", menuStyle))
            {
                multiPlayer = false;
                joiningGame = true;
                RefreshServers();
            }
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth / 8, halfScreenHeight / 3, buttonWidth / 4, buttonHeight), "Back", menuStyle))
            {
                multiPlayer = false;
                menuDisplay = true;
            }
        }
        if(joiningGame == showMenu)
        {
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth - (buttonWidth / 2), halfScreenHeight, buttonWidth, buttonHeight), "Refresh Games", menuStyle))
                RefreshServers();
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth / 8, halfScreenHeight / 3, buttonWidth / 4, buttonHeight), "Back", menuStyle))
            {
                multiPlayer = true;
                joiningGame = false;
            }
            if(hostData != null)
            {
                
                for (int i = 0; i < hostData.Length; ++i)
                {
                    // Hosts are listed one row each below Refresh Games, at (i + 1) button
                    // heights, so the first sits at y 173 on 800 by 480. Choosing one marks the
                    // game networked, connects and loads scene 1.
                    if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth - (buttonWidth / 2), halfScreenHeight + (buttonHeight * (i + 1)), buttonWidth, buttonHeight), hostData[i].gameName, menuStyle))
                    {
                        multiplayerGame = true;
                        UnityEngine.Network.Connect(hostData[i]);
                        UnityEngine.Application.LoadLevel(1);
                    }
                }
            }
        }
        if(hostingGame == showMenu)
        {
            // With &&, the Classic button is not drawn until Network.isServer is true, so the host
            // can start only once the server is up.
            if(UnityEngine.Network.isServer && UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth - (buttonWidth / 2), halfScreenHeight, buttonWidth, buttonHeight), "Classic", menuStyle))
            {
                multiplayerGame = true;
                UnityEngine.Application.LoadLevel(1);
            }
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth / 8, halfScreenHeight / 3, buttonWidth / 4, buttonHeight), "Back", menuStyle))
            {
                multiPlayer = true;
                hostingGame = false;
                // Leaving the hosting panel shuts the server and removes its master server listing
                // before returning to the multiplayer panel.
                UnityEngine.Network.Disconnect();
                UnityEngine.MasterServer.UnregisterHost();
            }
        }
        if(hiScoreDisplay == showMenu)
        {
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth / 8, halfScreenHeight / 3, buttonWidth / 4, buttonHeight), "Back", menuStyle))
            {
                menuDisplay = true;
                classicScoreText.text = string.Empty;
                motorwayScoreText.text = string.Empty;
                hiScoreDisplay = false;
            }
        }
        if(credits == showMenu)
        {
            // The credit lines are rewritten on every pass while the panel is open, and Back
            // blanks them.
            creditsUpdate();
            if(UnityEngine.GUI.Button(new UnityEngine.Rect(halfScreenWidth / 8, halfScreenHeight / 3, buttonWidth / 4, buttonHeight), "Back", menuStyle))
            {
                credits = false;
                menuDisplay = true;
                creditsText01.text = string.Empty;
                creditsText02.text = string.Empty;
                creditsText03.text = string.Empty;
                creditsText04.text = string.Empty;
            }
        }
    }
    
    public virtual void StartServer()
    {
        // typeof never yields null, so Use_NAT is false and the server starts without NAT
        // punchthrough.
        var Use_NAT = typeof(UnityEngine.Network) == null;
        // Allows 2 connections on port 25000; RegisterHost lists the server under the same game
        // type that RefreshServers requests.
        UnityEngine.Network.InitializeServer(2, 25000, Use_NAT);
        UnityEngine.MasterServer.RegisterHost("Carnage", "Classic", "2 Players");
    }
    
    public virtual void OnServerInitialized()
    {
        UnityEngine.Debug.Log("Server Started");
    }
    
    public virtual void OnMasterServerEvent(UnityEngine.MasterServerEvent mse)
    {
        if(mse == UnityEngine.MasterServerEvent.RegistrationSucceeded)
        {
            UnityEngine.Debug.Log("Server Registered");
        }
    }
    
    public virtual void RefreshServers()
    {
        UnityEngine.MasterServer.RequestHostList("Carnage");
        serverRefreshing = true;
    }
    
    public virtual void OnPlayerConnected(UnityEngine.NetworkPlayer player)
    {
        // The first connection is logged as Player 0, the next as Player 1.
        var name = ("Player " + playerCount);
        playerCount += 1;
        UnityEngine.Debug.Log((((name + " connected from ") + player.ipAddress) + ":") + player.port);
    }
    
    public virtual void LoadingGame()
    {
        coinText.text = string.Empty;
        loadingText.text = "Loading";
        coinObject.SetActive(false);
        // With menuDisplay false no main panel is drawn while the scene loads.
        menuDisplay = false;
    }
    
    public virtual void hiScores()
    {
        menuDisplay = false;
        hiScoreDisplay = true;
        classicScoreText.text = ("Classic: " + classicScore);
        motorwayScoreText.text = ("Motorway Mayhem: " + motorwayScore);
    }
    
    public virtual void calculateSizes()
    {
        totalHeight = UnityEngine.Screen.height;
        totalWidth = UnityEngine.Screen.width;
        tenthHeight = (totalHeight / 10);
        tenthWidth = (totalWidth / 10);
        zeroHeight = (totalHeight - totalHeight);
        zeroWidth = (totalWidth - totalWidth);
    }
    
    public virtual void getValues()
    {
        // On first run the car choice defaults to 1 and is saved; the other keys read as 0 when
        // absent, since GetInt returns 0 then.
        if(!UnityEngine.PlayerPrefs.HasKey("Current Car"))
        {
            carSelection = 1;
            UnityEngine.PlayerPrefs.SetInt("Current Car", carSelection);
        }
        totalCoins = UnityEngine.PlayerPrefs.GetInt("Total Coins");
        classicScore = UnityEngine.PlayerPrefs.GetInt("Classic Score");
        motorwayScore = UnityEngine.PlayerPrefs.GetInt("Motorway Score");
        carSelection = UnityEngine.PlayerPrefs.GetInt("Current Car");
    }
    
    public virtual void textColour()
    {
        coinText.material.color = UnityEngine.Color.black;
        classicScoreText.material.color = UnityEngine.Color.black;
        motorwayScoreText.material.color = UnityEngine.Color.black;
        creditsText01.material.color = UnityEngine.Color.black;
        creditsText02.material.color = UnityEngine.Color.black;
        creditsText03.material.color = UnityEngine.Color.black;
        creditsText04.material.color = UnityEngine.Color.black;
        loadingText.material.color = UnityEngine.Color.black;
    }
    
    public virtual void objectPositioning()
    {
        // zeroWidth and zeroHeight are 0, so offsets are relative to each text's anchor; on a
        // 480-high screen the four credit lines sit at 48, 0, -48 and -96.
        creditsText01.pixelOffset = new UnityEngine.Vector2(zeroWidth, (zeroHeight + tenthHeight));
        creditsText02.pixelOffset = new UnityEngine.Vector2(zeroWidth, zeroHeight);
        creditsText03.pixelOffset = new UnityEngine.Vector2(zeroWidth, (zeroHeight - tenthHeight));
        creditsText04.pixelOffset = new UnityEngine.Vector2(zeroWidth, (zeroHeight - (tenthHeight * 2)));
        classicScoreText.pixelOffset = new UnityEngine.Vector2(zeroWidth, (zeroHeight + tenthHeight));
        motorwayScoreText.pixelOffset = new UnityEngine.Vector2(zeroWidth, zeroHeight);
        // For 800 by 480 the logo inset is (-200, 120, 400, 120), half the screen wide and centred
        // on its anchor.
        carnageLogo.pixelInset = new UnityEngine.Rect((zeroWidth - (totalWidth / 4)), (totalHeight / 4), (totalWidth / 2), (totalHeight / 4));
        // coinText sits four tenths right and three tenths up, (320, 144) on 800 by 480.
        coinText.pixelOffset = new UnityEngine.Vector2((zeroWidth + (tenthWidth * 4)), (zeroHeight + (tenthHeight * 3)));
        loadingText.pixelOffset = new UnityEngine.Vector2(zeroWidth, zeroHeight);
    }
    
    public virtual void creditsUpdate()
    {
        // Fills the four credit lines with fixed role and name strings.
        creditsText01.text = "Programming: Jordan Vale";
        creditsText02.text = "Graphics: Jordan Vale";
        creditsText03.text = "Music: Robin Hale";
        creditsText04.text = "Ideas Guy: Casey Moor";
    }
    
    public virtual void fontSize()
    {
        // Coin and loading texts use the large size and the rest the medium one; fontSizeSmall is
        // not applied.
        coinText.fontSize = fontSizeLarge;
        classicScoreText.fontSize = fontSizeMedium;
        motorwayScoreText.fontSize = fontSizeMedium;
        creditsText01.fontSize = fontSizeMedium;
        creditsText02.fontSize = fontSizeMedium;
        creditsText03.fontSize = fontSizeMedium;
        creditsText04.fontSize = fontSizeMedium;
        loadingText.fontSize = fontSizeLarge;
    }
    
}
