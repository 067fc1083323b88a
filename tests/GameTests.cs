using System.Diagnostics;
using Xunit;

// Each test runs the start in a fresh process: the scripts keep their state in statics.
public class GameTests
{
    /// <summary>
    /// Menu, photo with a picked picture, gender Male, then the hitting scene. photo.png must sit
    /// in the run directory.
    /// </summary>
    const string ToHitting = "Next\npick photo.png\nNext\nMale\nNext\n";

    static string[] Play(string input, params string[] args)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory };
        start.ArgumentList.Add("Game.dll");
        foreach (var arg in args) start.ArgumentList.Add(arg);
        using var game = Process.Start(start)!;
        game.StandardInput.Write(input);
        game.StandardInput.Close();
        var output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        Assert.Equal(0, game.ExitCode);
        // Blank lines are dropped, so indexes count only lines that have text.
        return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    static string[] Screens(string[] output) => output.Where(l => l.StartsWith("scene ")).ToArray();

    [Fact]
    public void NavigationMovesBetweenScenesAndBackFromMenuQuits()
    {
        var output = Play(ToHitting + "Reload\nBack\nescape\nBack\nNext\n");
        // One screen comes first and one after each line. Back from scene 3 leads to 1 and Back
        // from the menu quits, so the final Next is never read. The quit message comes just before
        // the last screen.
        Assert.Equal(new[] { "0", "1", "1", "2", "2", "3", "3", "1", "0", "0" }, Screens(output).Select(l => l.Split(' ')[1]));
        Assert.Equal("Application quit", output[^2]);
    }

    [Fact]
    public void ButtonShrinksWhilePressed()
    {
        var output = Screens(Play("press More games\nrelease More games\n"));
        Assert.Equal("scene 0 menu: [More games pressed] [Next] [Back]", output[1]);
        Assert.Equal("scene 0 menu: [More games] [Next] [Back]", output[2]);
    }

    [Fact]
    public void MoreGamesOpensTheDeveloperPage()
    {
        // Spaces in the account name become plus signs in the link.
        Assert.Contains("Open URL https://play.google.com/store/apps/developer?id=Two+Word+Studio", Play("More games\n", "b", "i", "Two Word Studio"));
    }

    [Fact]
    public void OnlyTheFirstAdOwnerRequestsAds()
    {
        // Returning to the menu must not request the banner again.
        Assert.Single(Play("Next\nBack\nNext\n"), l => l.StartsWith("Ad: banner shown"));
    }

    [Fact]
    public void BannerShowsAtTheBottomOrReportsTheFailure()
    {
        Assert.Equal("Ad: banner shown at Bottom", Play("\n")[1]);
        Assert.Contains("Interstitial Failed to load: no ad unit id", Play("\n", "", "i"));
    }

    [Fact]
    public void EachPhotoSceneLoadShowsOneInterstitial()
    {
        var output = Play("Next\nBack\nNext\n");
        Assert.Equal("Ad: interstitial shown", output[2]);
        Assert.StartsWith("scene 1", output[3]);
        Assert.Equal("Ad: interstitial shown", output[5]);
        Assert.Equal(2, output.Count(l => l == "Ad: interstitial shown"));
        // An empty interstitial id shows no interstitial.
        Assert.DoesNotContain("Ad: interstitial shown", Play("Next\n\n", "b", ""));
    }

    [Fact]
    public void PickedPhotoFitsTheBrushAreaAndEnablesNext()
    {
        var output = Screens(Play("Next\nNext\npick missing.png\npick photo.png\n"));
        Assert.Contains("[Next disabled]", output[2]);
        Assert.Contains("[Next disabled]", output[3]);
        Assert.Contains("[Pick] [Next] [Back] | picture 256x192 at (0, 0, 0), 0 transparent", output[4]);
    }

    [Fact]
    public void BrushMovesErasesAndRestores()
    {
        var output = Screens(Play("Next\npick photo.png\nErase\ndown 0 0\ndrag 128 96\nup\nRestore\ndown 0 0\nup\nMove\ndown 10 10\ndrag 60 0\n\nup\n"));
        Assert.Contains("[Move] [Erase yellow] [Restore]", output[3]);
        Assert.EndsWith("at (0, 0, 0), 2821 transparent", output[4]);
        Assert.EndsWith("at (0, 0, 0), 3496 transparent", output[5]);
        Assert.EndsWith("at (0, 0, 0), 675 transparent", output[8]);
        Assert.Contains("[Move yellow] [Erase] [Restore]", output[10]);
        // Moving from 10 10 to 60 0 shifts the picture by (50, -10).
        Assert.EndsWith("at (50, -10, 0), 675 transparent", output[14]);
    }

    [Fact]
    public void ApplyMakesTheEditedPictureTheFace()
    {
        var output = Screens(Play("Next\npick photo.png\nErase\ndown 0 0\nup\nMove\ndown 0 0\ndrag 50 0\nup\nNext\nMale\nNext\n"));
        Assert.StartsWith("scene 2 gender:", output[10]);
        // A 50-pixel shift on a 256 wide picture gives pivot x 0.5 - 50/256 = 0.3046875.
        Assert.EndsWith("face 256x192 pivot (0.3046875, 0.5), 2821 transparent", output[12]);
    }

    [Fact]
    public void GenderChoiceHighlightsAndEnablesNext()
    {
        var output = Screens(Play("Next\npick photo.png\nNext\nMale\nFemale\n"));
        Assert.StartsWith("scene 2 gender: [Male] [Female] [Next disabled]", output[3]);
        Assert.StartsWith("scene 2 gender: [Male yellow] [Female] [Next]", output[4]);
        Assert.StartsWith("scene 2 gender: [Male] [Female yellow] [Next]", output[5]);
    }

    [Fact]
    public void HitsCountPlayASoundAndPushTheVictim()
    {
        var output = Play("Next\npick photo.png\nNext\nFemale\nNext\nhit 1 2\nhit 1 2\nReload\nhit 1 2\n");
        var screens = Screens(output);
        Assert.Contains("victim Female, hits , force 5, velocity (0, 0, 0), spin (0, 0, 0), face 256x192", screens[5]);
        // Each hit at force 5 adds (0, 0, -5). An offset of (1, 2) gives a cross product of (-10,
        // 5, 0), doubled over two hits.
        Assert.Contains("hits 2, force 5, velocity (0, 0, -10), spin (-20, 10, 0)", screens[7]);
        // Reload resets both the hit count and the velocity.
        Assert.Contains("hits 1, force 5, velocity (0, 0, -5)", screens[9]);
        Assert.Equal(3, output.Count(l => l is "Sound punch" or "Sound slap" or "Sound kick"));
    }

    [Fact]
    public void SliderSetsTheForce()
    {
        var output = Screens(Play(ToHitting + "force 0.5\nhit 0 0\n"));
        Assert.Contains("force 20, velocity (0, 0, -20)", output[7]);
    }
}
