// Builds level 0, the main menu, and level 3, the garage, as their scenes hold them.
using UnityEngine;

public static class Menu
{
    public static void Build()
    {
        // mainMenu is handed every text, texture and object it uses. Only the music sits on an
        // object of its own.
        var menu = Make.Object("Main Menu").AddComponent<mainMenu>();
        menu.menuStyle = new GUIStyle();
        menu.StatusText = Make.Text("StatusText");
        menu.loadingText = Make.Text("LoadingText");
        menu.coinText = Make.Text("CoinText");
        menu.creditsText01 = Make.Text("CreditsText01");
        menu.creditsText02 = Make.Text("CreditsText02");
        menu.creditsText03 = Make.Text("CreditsText03");
        menu.creditsText04 = Make.Text("CreditsText04");
        menu.classicScoreText = Make.Text("ClassicScoreText");
        menu.motorwayScoreText = Make.Text("MotorwayScoreText");
        menu.facebookButton = Make.Texture("facebook");
        menu.carnageLogo = Make.Object("Logo").AddComponent<GUITexture>();
        // The coin is placed 2 up and 5 along z from the origin.
        menu.coinObject = Make.Object("Coin", 0, 2, 5);
        menu.coinObject.AddComponent<e>();
        Make.Object("Menu Audio").AddComponent<menuAudio>().menuMusic = Make.Sound("MenuMusic");
    }

    public static void BuildGarage()
    {
        var garage = Make.Object("Garage").AddComponent<garageButtons>();
        garage.menuStyle = new GUIStyle();
        garage.coinText = Make.Text("CoinText");
        garage.purchaseText = Make.Text("PurchaseText");
        garage.speedText = Make.Text("SpeedText");
        garage.strengthText = Make.Text("StrengthText");
        // Car1 to Car5 all stand at one spot, (0, 0, 10).
        for (int i = 1; i <= 5; i++)
            Make.Object("Car" + i, 0, 0, 10).AddComponent<e>();
    }
}
