using UnityEngine;

public class startServer : MonoBehaviour {

    /* startServer
     * This script finds a match to host and then starts a server
     */

    public GUIText StatusText;          // GUIText field for showing conenction status
    public static bool multiplayerReady; // Bool for determining if match is ready to start
    public static bool loadGame;

    public bool serverRefreshing; // bool for determining if server is currently looking for games
    public HostData[] hostData;

    //var button variables used for main menu navigation 
    public float btnX;
    public float btnY;
    public float btnW;
    public float btnH;

    int playerCount;


    void Start()
    {
        //configure button variables 
        btnX = Screen.width * 0.05f;
        btnY = Screen.width * 0.1f;
        btnW = Screen.width * 0.15f;
        btnH = Screen.height * 0.3f;

        RefreshServers();

    }

    //check if we've found any matches to join
    void Update()
    {
        // Polls only while a refresh is pending and stops at the first non-empty list. If no hosts
        // are found it keeps polling every frame, and hostData stays null.
        if ((serverRefreshing == true) && (MasterServer.PollHostList().Length > 0))
        {
            serverRefreshing = false;
            StatusText.text = "Found " + MasterServer.PollHostList().Length + " games";
            hostData = MasterServer.PollHostList();
        }

    }

    void OnGUI()
    {
        // The lobby buttons show only while neither hosting nor connected. Once hosting, only
        // Start Game is drawn.
        if(!Network.isClient && !Network.isServer )
        {
            // Start a new server
            if (GUI.Button(new Rect(btnX,btnY , btnW, btnH), "Host Game")) 
            {
                Debug.Log("Starting Server");
                StartServer();
            }

            //Refresh List of Servers 
            if (GUI.Button(new Rect(btnX, btnY * 2 + btnH / 2, btnW, btnH), "Refresh Games"))
            {
                Debug.Log("Refreshing Games");
                RefreshServers();
            }

            //quit to menu
            if (GUI.Button(new Rect(btnX, btnY - btnH / 1.5f, btnW, btnH / 2), "Return to Menu"))
            {
                Debug.Log("Return to Menu");
                Destroy(gameObject);
                Application.LoadLevel(0);
            }

            // List active games if we've found some to join 
            if (hostData != null)
            {
                for (int i = 0; i < hostData.Length; i++)
                {
                    // Entries stack by btnH per index. On a 1000x600 screen, btnY*1.2 is 120 and
                    // btnH is 180, so entry 2 sits at y 480.
                    if (GUI.Button(new Rect(btnX * 1.5f + (btnW), btnY*1.2f + (btnH * i), btnW * 3, btnH*0.5f), hostData[i].gameName))
                    {
                        Network.Connect(hostData[i]);
                        // The scene loads right after the connect request. This object survives
                        // the load because of DontDestroyOnLoad in Awake.
                        Application.LoadLevel (2);
                    }

                }
            }
        }

        //if server, check if we're ready to start 
        if (Network.isServer)
        {
            //enable a button to start the game
            if (GUI.Button(new Rect(btnX * 4, btnY, btnW, btnH / 2), "Start Game"))
            {
                Application.LoadLevel(2);
            }

        }
       
    }


    public virtual void StartServer() // Start a new server and register it with master server
    {
        // Allows 2 connections on port 25000. The "Carnage" type must match RequestHostList in
        // RefreshServers, or the host never appears in the list.
        Network.InitializeServer(2, 25000, false);
        MasterServer.RegisterHost("Carnage", "Football", "2 Players");

    }

    public virtual void OnServerInitialized()  //confirm that server has started 
    {
        Debug.Log("Server Started");

    }

    public virtual void OnMasterServerEvent(MasterServerEvent mse) //confirm that connection to master server is successful
    {
        if (mse == MasterServerEvent.RegistrationSucceeded)
        {
            Debug.Log("Server Registered");

        }
    }

    public virtual void RefreshServers() // Refresh Server List
     {
        // This type string must match the one passed to RegisterHost.
        MasterServer.RequestHostList("Carnage");
         serverRefreshing = true;

     }

    void OnPlayerConnected(NetworkPlayer player) // Create a log entry everytime a player connects
    {
        // Post-increment means the first connecting player is logged as "Player 0".
        string log = "Player " + playerCount++;
        Debug.Log(log + " connected from " + player.ipAddress + ":" + player.port);
    }



    // Use this for initialization
    void Awake()
    {
        // Keeps the lobby object across level loads so network callbacks still reach it.
        DontDestroyOnLoad(transform.gameObject);

    }

}
