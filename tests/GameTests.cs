/*
 * Runs the built host as a child process, types commands into its standard input and checks the
 * lines it prints. Play starts the host, writes the whole script at once and closes input, so the
 * host's read loop ends. It then returns all of the output. WWW_BASE sends every web request to a
 * port on this machine: by default a free port with nothing listening, or a Python file server
 * that one test starts to serve the feed. The cover, level1 and level2 prefixes wait out the
 * splash and then switch scenes from the cover.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>Each test starts the game as a player would and types its commands.</summary>
public class GameTests
{
    /// <summary>
    /// A 3.3-second wait gets past the splash. The splash test's waits add up to
    /// 0.79+0.01+0.49+0.01+1.99+0.01 = 3.3 s, and the cover loads in the last of them.
    /// </summary>
    const string cover = "wait 3.3\n";
    const string level1 = cover + "click ChangeScene _playLevel1\n";
    const string level2 = cover + "click ChangeScene _playLevel2\n";

    /// <summary>
    /// Binding to port 0 lets the system choose an unused port. The listener is stopped so the port
    /// is released for the caller.
    /// </summary>
    static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>The game's printed lines; the feed is asked at wwwBase, by default a port where nothing is served.</summary>
    static string Play(string commands, string wwwBase = null)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        // Without a server, the free port has nothing listening, so every web request in the game
        // ends with a connection error.
        start.Environment["WWW_BASE"] = wwwBase ?? "http://127.0.0.1:" + FreePort();
        using Process game = Process.Start(start);
        game.StandardInput.Write(commands);
        // Closing input makes the host's ReadLine return null, so the host exits after the last
        // command.
        game.StandardInput.Close();
        // All output is read before WaitForExit, so a child that has filled its output pipe is not
        // left waiting.
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        return output;
    }

    [Fact]
    public void SplashPlaysJumpAndSwipeThenLoadsTheCover()
    {
        // Each "mark" is an unknown command and prints "cannot: mark", which splits the output
        // into time slices. The jump sound falls between 0.79 and 0.80 s, the swipe between 1.29
        // and 1.30 s, and the cover between 3.29 and 3.30 s.
        string output = Play("wait 0.79\nmark\nwait 0.01\nmark\nwait 0.49\nmark\nwait 0.01\nmark\nwait 1.99\nmark\nwait 0.01\n");
        Assert.StartsWith("scene _preloader\ncannot: mark\nsound jump\ncannot: mark\ncannot: mark\nsound swipe\ncannot: mark\ncannot: mark\nscene _cover\n", output);
    }

    [Fact]
    public void SoundsPlayByName()
    {
        string[] clips = "btnClick bubbleClick dop laptegol laptecurge tictac open jump mesteca ouspart blender swipe zmeuradrop".Split(' ');
        // No waits are typed, so every click goes to the preloader's scripts. Each known clip
        // prints its own name, and the two extra names together add a single collectCoin line.
        string output = Play(string.Concat(clips.Select(c => "click PlaySound " + c + "\n")) + "click PlaySound brandText\nclick PlaySound unknown\n");
        Assert.Equal("scene _preloader\n" + string.Concat(clips.Select(c => "sound " + c + "\n")) + "sound collectCoin\n", output);
    }

    [Fact]
    public void SoundButtonPausesEverySceneAndKeepsItsIcon()
    {
        // The pause set on the cover survives the scene change because statics outlive LoadScene,
        // so level one's button starts as SndOff. Toggling it again turns sound back on, and the
        // click sound plays.
        string output = Play(cover + "click SoundControllerFunc\nclick Ics\nclick ChangeScene _playLevel1\nclick SoundControllerFunc\nclick MoreGamesFinish\n");
        Assert.EndsWith("sprite SoundBtn SndOff\nhide morePanel\nscene _playLevel1\nlog AdmobManager: rewarded video asked for\n"
            + "sprite SoundBtn SndOff\nsprite SoundBtn SndOn\nsound bubbleClick\nurl market://details?id=com.icecreammaker\n", output);
    }

    [Fact]
    public void MoreGamesFillsItsSlotsFromTheFeed()
    {
        // The feed folder is found from the test's output folder, four levels up, under
        // stubs/moregames.
        string feed = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/moregames");
        int port = FreePort();
        using Process server = Process.Start("python3", $"-m http.server {port} --bind 127.0.0.1 --directory {feed}");
        try
        {
            // Polls every 100 ms, for up to about 10 seconds, until the server accepts a
            // connection.
            for (int tries = 0; !Listening(port) && tries < 100; tries++)
            {
                Thread.Sleep(100);
            }
            // Each texture line prints the byte count of the downloaded icon, so the check
            // compares it with the file sizes on disk.
            string output = Play(cover + "click MoregamesBtn\nclick ico2\n", "http://127.0.0.1:" + port);
            string icons = Path.Combine(feed, "android/apps/icons/");
            Assert.Contains($"texture img1 {new FileInfo(icons + "cookieoven.png").Length}\ntexture img2 {new FileInfo(icons + "pizzaparty.png").Length}\n"
                + $"texture img3 {new FileInfo(icons + "juicebar.png").Length}\n", output);
            Assert.EndsWith("show morePanel\nsound bubbleClick\nurl market://details?id=com.example.pizzaparty\nhide morePanel\n", output);
        }
        finally
        {
            // The kill runs in finally, so a failed assertion does not leave the server running.
            server.Kill();
        }
        // With the server gone, the fetch logs an error, no texture is set, and a click on ico1
        // opens an empty URL.
        string unreachable = Play(cover + "click ico1\n");
        Assert.Contains("log ERROR: ", unreachable);
        Assert.DoesNotContain("texture", unreachable);
        Assert.EndsWith("url \nhide morePanel\n", unreachable);
    }

    static bool Listening(int port)
    {
        try
        {
            using TcpClient client = new TcpClient("127.0.0.1", port);
            return true;
        }
        catch (SocketException)
        {
            return false;
        }
    }

    [Fact]
    public void ChangeSceneLoadsTheNamedSceneAndEndsTheOldOne()
    {
        // The MeniuGlob click turns M1 off, and the scene change to the cover ends the menu's
        // pending coroutine, so Glob never shows, even after a one-second wait.
        string output = Play(level2 + "click MeniuGlob\nclick ChangeScene _cover\nwait 1\nclick ChangeScene _playLevel1\nclick ChangeScene _playLevel2\nclick ChangeScene nowhere\n");
        Assert.Contains("sound bubbleClick\nscene _playLevel2\n", output);
        Assert.Contains("sound bubbleClick\nbutton M1 off\nsound bubbleClick\nscene _cover\n", output);
        Assert.Contains("sound bubbleClick\nscene _playLevel1\n", output);
        Assert.DoesNotContain("show Glob", output);
        // A scene name with no builder fails at the dictionary lookup, before anything is cleared.
        // The click sound has already played, the error is printed after "cannot", and the current
        // scene stays loaded.
        Assert.Contains("sound bubbleClick\nscene _playLevel2\nlog AdmobManager: rewarded video asked for\nshow FinishBtn\nsprite SoundBtn SndOn\nsound bubbleClick\ncannot: click ChangeScene nowhere", output);
    }

    [Fact]
    public void LevelOneMakesTheIceCreamStepByStep()
    {
        // Each wait is long enough for the step before it to finish its delayed actions. The first
        // OFFFunc click and the first Zmeura drag come before their steps on purpose.
        string output = Play(level1 + @"click OFFFunc
drag Zmeura DropZmeuraZone
click bolMicAlbastru
click sticlaLapte
wait 0.35
drag DragLapte DropLapte
wait 2.4
click OFFFunc
wait 1.8
click ZaharFunc
click ZaharmareFunc
wait 0.5
drag DragLingurita DropLingurita
wait 1.35
drag DragLinguritaZahar DropLinguritaZahar
wait 5.3
click CofragClick
click SpargeOu1
wait 0.4
click CofragClick2
click SpargeOu2
wait 0.4
drag DragLingurita2 DropBolZone
wait 1.9
click CutieMovFunc
click CutieMovDeschideCapac
drag DragLingurita3 DropPraf
wait 1.35
drag LinguritaPrafReapare DropLinguritaPrafBolZone
wait 7.15
drag Zmeura DropZmeuraZone
wait 1.2
click StartBlenderFunc
wait 1.2
drag BolBlender DropMixtZone
wait 1.2
click ClickMixer
drag DragMixer DropMixerZone
wait 1.8
click CastronFunc
wait 0.4
drag Bol DropInghetataZone
wait 3.3
click DeschideFrigider
drag DragCaserola DropFrigiderZone
wait 2
");
        // The tap and the drag before their steps do nothing.
        Assert.Contains("scene _playLevel1\nlog AdmobManager: rewarded video asked for\nsprite SoundBtn SndOn\nsound bubbleClick\nshow bolAlbastru\n", output);
        Assert.Contains("hide DropLinguritaPrafBolZone\nhide FarfurieZmeura\n", output);
        Assert.Contains("hide DropMixtZone\n", output);
        // The fridge step ends the level: the door closes, Finish shows, and the fridge drop zone
        // hides.
        Assert.EndsWith("hide UsaDeschisa\nshow Finish\nsound bubbleClick\nsound bubbleClick\nsound bubbleClick\nsound bubbleClick\nhide DropFrigiderZone\n", output);
        Assert.DoesNotContain("cannot", output);
    }

    [Fact]
    public void LevelOneFinishOpensTheStoreLink()
    {
        Assert.EndsWith("sound bubbleClick\nurl market://details?id=com.icecreammaker\n", Play(level1 + "click MoreGamesFinish\n"));
    }

    [Fact]
    public void LevelTwoDecoratesFromOneMenuAtATime()
    {
        // The waits let each menu's show-and-jump coroutine run before the next menu is opened.
        string output = Play(level2 + "click MeniuGlob\nwait 0.36\nclick MeniuToping\nwait 0.3\nclick MeniuFrisca\nwait 1.5\nclick DoFrisca1\nwait 0.25\nclick DoFrisca2\nwait 0.25\n"
            + "click x1\nclick MeniuFrisca\nwait 1.5\nclick MeniuBomboane\nclick DoBomboane1\nclick DoBomboane2\nclick MeniuSmile\nclick DoSmile1\nclick DoSmile2\n"
            + "click MeniuDecoratiuni\nclick Dec1Btn\nclick Dec2Btn\nclick x4\n");
        Assert.Contains("show Glob\nsound jump\nbutton M2 on\nsound bubbleClick\nbutton M2 off\nshow Toping\nsound jump\nbutton M3 on\n", output);
        // The cream that was chosen first goes back to the menu, and its jump sounds again.
        Assert.Contains("hide MeniuFrisca2\nshow ApareFrisca2\nsound swipe\nshow MeniuFrisca1\nhide ApareFrisca1\n", output);
        Assert.Contains("hide Meniu2\nbutton M3 on\nsound bubbleClick\nsound bubbleClick\nbutton M3 off\nbutton M4 on\nbutton M5 on\nbutton M6 on\nshow Meniu2\nsound jump\nsound jump\nbutton M3 on\n", output);
        Assert.Contains("hide Meniu2\nshow Meniu3\nshow AparBomboane1\nhide MeniuBomboane1\nsound bubbleClick\nshow AparBomboane2\nhide MeniuBomboane2\n", output);
        // A candy, once placed, stays placed when a second one is chosen, unlike the creams and
        // smiles, which swap.
        Assert.DoesNotContain("hide AparBomboane1", output);
        Assert.Contains("hide Meniu3\nshow Meniu4\nhide Meniusmile1\nshow AparSmile1\nsound bubbleClick\nhide Meniusmile2\nshow AparSmile2\nsound bubbleClick\nshow Meniusmile1\nhide AparSmile1\n", output);
        // x4 closes the decorations panel Meniu5 and turns M6 back on.
        Assert.EndsWith("hide Meniu4\nshow Meniu5\nsound bubbleClick\nshow Dec1\nsound bubbleClick\nshow Dec2\nhide Meniu5\nbutton M6 on\nsound bubbleClick\n", output);
    }

    [Fact]
    public void LevelTwoFinishShowsReplayAndHomeAndReplayBringsTheMenusBack()
    {
        string output = Play(level2 + "click FinishBtnFunc\nclick ReplayBtnFunc\n");
        // Finish hides the menus and their buttons, closes the panels and turns the buttons back
        // on. Replay shows the menu and its buttons again but leaves the panels closed.
        Assert.EndsWith("sound bubbleClick\nhide FinishBtn\nshow ReplayBtn\nshow HomeBtn\nhide MeniuMare\nhide M1\nhide M2\nhide M3\nhide M4\nhide M5\nhide M6\n"
            + "hide Meniu2\nhide Meniu3\nhide Meniu4\nhide Meniu5\nbutton M3 on\nbutton M4 on\nbutton M5 on\nbutton M6 on\n"
            + "sound bubbleClick\nshow FinishBtn\nhide ReplayBtn\nhide HomeBtn\nshow MeniuMare\nshow M1\nshow M2\nshow M3\nshow M4\nshow M5\nshow M6\n", output);
    }

    [Fact]
    public void EachLevelAsksForARewardedVideo()
    {
        string output = Play(level1 + "click ChangeScene _playLevel2\n");
        // The request is logged right after each level's scene line, one for each level.
        Assert.Contains("scene _playLevel1\nlog AdmobManager: rewarded video asked for\n", output);
        Assert.Contains("scene _playLevel2\nlog AdmobManager: rewarded video asked for\n", output);
    }

    [Fact]
    public void CommandsThatCantBeCarriedOutSayItAndHiddenObjectsDontDrag()
    {
        string output = Play(level1 + "jump\nclick Nothing\ndrag Nothing DropLapte\nwait -1\ndrag DragLapte DropLapte\nclick OFFFunc\n");
        // Four bad commands each print "cannot", in order: an unknown verb, a method no script
        // has, an unknown object and a negative wait. The drag of the hidden DragLapte and the
        // early OFFFunc click print nothing.
        Assert.EndsWith("sprite SoundBtn SndOn\ncannot: jump\ncannot: click Nothing\ncannot: drag Nothing DropLapte\ncannot: wait -1\n", output);
    }
}
