// Jobs 1 to 5 (the main menu) and 9 to 11 (the garage), played through levels 0 and 3.
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuDrawsItsButtonsShowsTheCoinsAndPlaysMusic()
    {
        using var g = new Game("0", ("Total Coins", 120), ("Current Car", 3));
        // The menu lists Play, Garage, Hi-Scores and Credits in that order, with the social button
        // last, and shows the banked coins.
        Assert.Matches(@"buttons: Play \| Garage \| Hi-Scores \| Credits \|.* facebook", g.Output);
        Assert.Contains("text: CoinText: 120", g.Output);
        Assert.Contains("sound: MenuMusic", g.Output);
        // The menu's carSelection is read from the saved Current Car.
        Assert.Equal(3, Game.Find("Main Menu").GetComponent<mainMenu>().carSelection);
    }

    [Theory]
    [InlineData("Classic", 1)]
    [InlineData("Motorway Mayhem", 2)]
    public void PlayShowsLoadingAndLoadsTheMode(string mode, int level)
    {
        using var g = new Game();
        Assert.Contains("buttons: Classic | Motorway Mayhem | Back", g.Do("click Play"));
        string shown = g.Do("click " + mode);
        // Carriage returns are dropped so the match can span lines. The loading text is printed
        // before the buttons are drawn again, and the level is loaded after both.
        Assert.Contains("text: LoadingText: Loading\nbuttons: Classic | Motorway Mayhem | Back\nlevel: " + level, shown.Replace("\r", ""));
    }

    [Fact]
    public void BackFromPlayReturnsToTheMenu()
    {
        using var g = new Game();
        // Back restores the main buttons.
        Assert.Matches(@"buttons: Play \| Garage", g.Do("click Play", "click Back"));
    }

    [Fact]
    public void HiScoresShowTheSavedBestScoresUntilBack()
    {
        using var g = new Game("0", ("Classic Score", 7), ("Motorway Score", 4));
        // Each best score is read from its saved key and shown until Back.
        string shown = g.Do("click Hi-Scores");
        Assert.Contains("text: ClassicScoreText: Classic: 7", shown);
        Assert.Contains("text: MotorwayScoreText: Motorway Mayhem: 4", shown);
        Assert.DoesNotContain("Classic:", g.Do("click Back"));
    }

    [Fact]
    public void CreditsShowFourLinesUntilBack()
    {
        using var g = new Game();
        string shown = g.Do("click Credits");
        Assert.Contains("text: CreditsText01: Programming: Jordan Vale", shown);
        Assert.Contains("text: CreditsText04: Ideas Guy: Casey Moor", shown);
        Assert.DoesNotContain("CreditsText", g.Do("click Back"));
    }

    [Fact]
    public void FacebookButtonOpensItsPage()
    {
        using var g = new Game();
        Assert.Contains("url: https://www.facebook.com/caltavio", g.Do("click facebook"));
    }

    [Fact]
    public void GarageBrowsesCarsWithTheirStatsAndPrice()
    {
        // Car three is marked owned, so the second Next shows Use Car instead of a price.
        using var g = new Game("0", ("Car Three Owned", 1));
        g.Do("click Garage");
        // One Next from the default car 1 selects car 2: speed 2, strength 1, price 50, with only
        // its model active.
        string shown = g.Do("click Next");
        Assert.Contains("text: SpeedText: Speed: 2", shown);
        Assert.Contains("text: StrengthText: Strength: 1", shown);
        Assert.Contains("text: PurchaseText: Unlock for 50 Coins", shown);
        Assert.Contains("buttons: Previous | Next | Buy Car", shown);
        Assert.True(Game.Find("Car2").activeSelf);
        Assert.False(Game.Find("Car1").activeSelf);
        shown = g.Do("click Next");
        // An owned car shows no price line.
        Assert.DoesNotContain("PurchaseText", shown);
        Assert.Contains("buttons: Previous | Next | Use Car", shown);
    }

    [Fact]
    public void GarageSelectionStopsAtCarsOneAndFive()
    {
        using var g = new Game("3", ("Current Car", 1));
        // Previous at car 1 stays at car 1, and five Next presses stop at car 5, with strength 3.
        Assert.Contains("text: SpeedText: Speed: 1", g.Do("click Previous"));
        string shown = g.Do("click Next", "click Next", "click Next", "click Next", "click Next");
        Assert.Contains("text: StrengthText: Strength: 3", shown);
        Assert.Equal(5, Game.Find("Garage").GetComponent<garageButtons>().carSelection);
        Assert.True(Game.Find("Car5").activeSelf);
    }

    [Fact]
    public void BuyingACarSpendsItsPriceSavesAndUsesIt()
    {
        using var g = new Game("0", ("Total Coins", 130));
        // Two Next presses reach car 3. Buying it spends 100 of the 130 coins, saves ownership and
        // selection, and reloads the menu, which then shows 30.
        g.Do("click Garage", "click Next", "click Next");
        Assert.Contains("level: 0", g.Do("click Buy Car"));
        Assert.Equal(30, PlayerPrefs.GetInt("Total Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car Three Owned"));
        Assert.Equal(3, PlayerPrefs.GetInt("Current Car"));
        Assert.Contains("text: CoinText: 30", g.Output);
    }

    [Fact]
    public void BuyingWithoutEnoughCoinsChangesNothing()
    {
        using var g = new Game("3", ("Current Car", 1), ("Total Coins", 240));
        // Three Next presses reach car 4, whose price is above 240 coins. The coins, the buttons
        // and level 3 stay as they were, and nothing is saved.
        string shown = g.Do("click Next", "click Next", "click Next", "click Buy Car");
        Assert.Contains("text: CoinText: 240", shown);
        Assert.Contains("buttons: Previous | Next | Buy Car", shown);
        Assert.Equal(0, PlayerPrefs.GetInt("Car Four Owned"));
        Assert.Equal(3, Engine.Level);
    }

    [Fact]
    public void UseCarStoresItShowsLoadingAndLoadsTheMenu()
    {
        using var g = new Game("3", ("Current Car", 1), ("Car Two Owned", 1));
        // With car 2 owned, Use Car saves 2 as the current car, shows Loading in the price line
        // and loads the menu.
        string shown = g.Do("click Next", "click Use Car");
        Assert.Contains("text: PurchaseText: Loading", shown);
        Assert.Contains("level: 0", shown);
        Assert.Equal(2, PlayerPrefs.GetInt("Current Car"));
    }
}
