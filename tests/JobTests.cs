/*
 * Starts scenes through Player with profiles written for each test, then checks the printed lines
 * and the PlayerPrefs values left in memory. Play writes the profile to a temporary file, builds
 * the scene from it, runs the typed lines and returns what was shown. Score and Hearts read u1's
 * values afterwards. Player.Handle can carry a scene further after Play, as the wheel test does.
 * PlayerPrefs.Save is never called, so the tests write nothing back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds and plays its scene as play/ does, from a profile written fresh to a file.
public class JobTests
{
    /// <summary>
    /// Each space-separated pair becomes one line of the profile: user u1, named Ana, with 3 hearts
    /// and a score of 5.
    /// </summary>
    private const string Ana = "currentUser=u1 u1Name=Ana Hearts=3 u1CurrentScore=5";
    private StringWriter output;

    private List<string> Play(string scene, string profile, params string[] lines)
    {
        string prefs = Path.GetTempFileName();
        // An empty profile writes one blank line, which PlayerPrefs.Load skips because no key
        // comes before an '='.
        File.WriteAllLines(prefs, profile.Split(' '));
        output = new StringWriter();
        Player.Start(scene.Split(' '), output, prefs);
        // Player.Start has already read the values into memory, so the file can go before any line
        // is played.
        File.Delete(prefs);
        // With no lines, Run reads nothing and no frame runs, so only Awake and Start can show
        // anything.
        Player.Run(new StringReader(string.Join("\n", lines)));
        return Shown();
    }

    private List<string> Shown() => output.ToString().Split(output.NewLine, StringSplitOptions.RemoveEmptyEntries).ToList();

    /// <summary>
    /// A missing or non-numeric value reads as 0.
    /// </summary>
    private static int Score => PlayerPrefs.GetInt("u1CurrentScore");
    private static int Hearts => PlayerPrefs.GetInt("Hearts");

    [Theory]
    [InlineData("CaminoRandomizer", 0, "sabiasQueAnim", "CaminoSabiasQue[1-5]")]
    [InlineData("CaminoRandomizer", 1, "esCiertoQueAnim", "CaminoEsCiertoQue[1-5]")]
    [InlineData("CaminoRandomizer", 2, "spinAgainText", "CaminoWheel")]
    [InlineData("CaminoRandomizer", 3, "personajesAnim", "CaminoPersonajes[1-5]")]
    [InlineData("CaminoRandomizer", 4, "sabiasQueAnim", "CaminoSabiasQue[1-5]")]
    [InlineData("CaminoRandomizer", 5, "esCiertoQueAnim", "CaminoEsCiertoQue[1-5]")]
    [InlineData("CaminoRandomizer", 6, "spinAgainText", "CaminoWheel")]
    [InlineData("CaminoRandomizer", 7, "personajesAnim", "CaminoPersonajes[1-5]")]
    [InlineData("VidaRandomizer", 0, "surpriseAnim", "VidaSorpresa[1-5]")]
    [InlineData("VidaRandomizer", 1, "spinAgainAnim", "VidaWheel")]
    [InlineData("VidaRandomizer", 2, "jesusAnim", "VidaSabiasQueJesus[1-5]")]
    [InlineData("VidaRandomizer", 3, "promisegainAnim", "VidaPromesa[1-5]")]
    [InlineData("VidaRandomizer", 4, "surpriseAnim", "VidaSorpresa[1-5]")]
    [InlineData("VidaRandomizer", 5, "spinAgainAnim", "VidaWheel")]
    [InlineData("VidaRandomizer", 6, "jesusAnim", "VidaSabiasQueJesus[1-5]")]
    [InlineData("VidaRandomizer", 7, "promisegainAnim", "VidaPromesa[1-5]")]
    public void A_wheel_shows_its_sector_and_loads_that_round_4_seconds_later(string wheel, int sector, string animation, string scene)
    {
        // The sector goes in as an int. At 1/32 s per frame, wait 3.8 runs 122 frames, since a
        // 123rd would start at 3.8125. With the trailing frame after each line, that makes 124
        // frames, or 3.875 s.
        var shown = Play(wheel + " numberofLevels=5", Ana, "GameMaster SelectRandomGame " + sector, "wait 3.8");
        // The whole output must be these three lines, so no scene line may have been shown yet.
        Assert.Equal(new[] { "userText: Ana", "scoreText: SCORE 5/20", "show " + animation }, shown);
        Assert.False(GameObject.Find("button").GetComponent<Button>().interactable);
        // Seven more frames plus the trailing one bring the clock to 4.125 s.
        Player.Handle("wait 0.2");
        // Any number from 1 to 5 is accepted, so the name is matched as a pattern.
        Assert.Matches("^" + scene + "$", SceneManager.requestedScene);
    }

    [Theory]
    [InlineData("CaminoEsCiertoQue rightAnswer=2", "Button2Press", 8, 3, "sound winSound|show rightAnswerText|helpScoreText: -1|scoreResultText: +4|finalScoreText: 3")]
    [InlineData("CaminoEsCiertoQue rightAnswer=2", "Button4Press", 5, 2, "sound looseSound|show wrongAnswerText|ResultScoreText: 0")]
    [InlineData("VidaPromesa rightAnswer=3", "Button3Press", 8, 3, "sound winSound|show rightAnswerText|helpScoreText: -1|scoreResultText: +4|finalScoreText: 3")]
    [InlineData("VidaPromesa rightAnswer=3", "Button1Press", 5, 2, "sound looseSound|show wrongAnswerText|ResultScoreText: 0")]
    public void An_option_round_pays_4_less_hints_for_the_right_option_and_a_heart_for_a_wrong_one(string round, string option, int score, int hearts, string result)
    {
        // With Help1 first, a right option gives 5 + 4 - 1 = 8 with 3 hearts left. A wrong option
        // keeps the score at 5 and drops the hearts to 2.
        var shown = Play(round, Ana, "GameMaster Help1", "GameMaster " + option, "GameMaster ContinuePressUp");
        Assert.Equal((score, hearts), (Score, Hearts));
        Assert.All(result.Split('|'), line => Assert.Contains(line, shown));
    }

    [Theory]
    [InlineData("pick dropDownSex 1|GameMaster CheckSex|pick dropDownNames 2 Moisés|GameMaster CheckName", 9, 3, "show dropDownNames|show rightAnswerText|finalScoreText: 4")]
    [InlineData("pick dropDownSex 1|GameMaster CheckSex|pick dropDownNames 3 Moses|GameMaster CheckName", 9, 3, "show dropDownNames|show rightAnswerText|finalScoreText: 4")]
    [InlineData("pick dropDownSex 1|GameMaster CheckSex|pick dropDownNames 1 Aarón|GameMaster CheckName", 5, 2, "show dropDownNames|show wrongAnswerText")]
    [InlineData("pick dropDownSex 0|GameMaster CheckSex", 5, 2, "hide dropDownNames|show wrongAnswerText|sound looseSound")]
    public void CaminoPersonajes_asks_the_sex_then_the_name_in_either_language(string lines, int score, int hearts, string result)
    {
        // The index sets the pick, and the words after it become the caption. Moisés at 2 and
        // Moses at 3 both give 5 + 4 = 9. Aarón, or a wrong sex, costs a heart.
        var shown = Play("CaminoPersonajes sexAnswer=1 nameAnswerEsp=Moisés nameAnswerEng=Moses", Ana, lines.Split('|'));
        Assert.Equal((score, hearts), (Score, Hearts));
        Assert.All(result.Split('|'), line => Assert.Contains(line, shown));
    }

    [Theory]
    [InlineData("pick chapAns 3|GameMaster ConfirmChapter false|pick verAns 15|ButtonOk4 PointerUp", 8, 3, "show rightAnswerText|bookResultScoreText: 0|finalScoreText: 3")]
    [InlineData("pick chapAns 2|GameMaster ConfirmChapter false", 5, 2, "show wrongAnswerText|testamentResultScoreText: |finalScoreText: 0")]
    public void VidaSabiasQueJesus_scores_each_right_step_and_nothing_after_a_wrong_one(string lines, int score, int hearts, string result)
    {
        // ButtonOk4 gets its own object. The shared opening picks testament 1, the right one, and
        // sends false and true as bools. Right chapter and verse reach 5 + 3 = 8.
        var shown = Play("VidaSabiasQueJesus ButtonOk4 rightTestamentAnswer=1 rightChapterAnswer=3 rightVerseAnswer=15", Ana,
            new[] { "pick testamentDropDown 1", "GameMaster ConfirmTestament false", "GameMaster ConfirmBook true" }
                .Concat(lines.Split('|')).ToArray());
        Assert.Equal((score, hearts), (Score, Hearts));
        // A Text prints only when its value changes, and it starts empty. So a blank
        // testamentResultScoreText line means that text was set and then cleared.
        Assert.All(result.Split('|'), line => Assert.Contains(line, shown));
    }

    [Theory]
    [InlineData("CaminoEsCiertoQue")]
    [InlineData("CaminoPersonajes")]
    [InlineData("VidaPromesa")]
    [InlineData("VidaSabiasQueJesus")]
    public void A_round_alerts_at_30_and_10_seconds_and_times_out_once_past_zero(string round)
    {
        // At most 3200 frames, fewer once a scene is asked for.
        var shown = Play(round, Ana, "wait 100");
        // Each alert is these three lines in this order, counted from the first time that number
        // shows.
        Assert.Equal(new[] { "timerText: 30", "timerText turns yellow", "sound beep" }, shown.SkipWhile(line => line != "timerText: 30").Take(3));
        Assert.Equal(new[] { "timerText: 10", "timerText turns red", "sound tictac" }, shown.SkipWhile(line => line != "timerText: 10").Take(3));
        Assert.Single(shown, "show timeUpText");
        Assert.True(shown.IndexOf("show timeUpText") > shown.IndexOf("timerText: 0"));
        // Timing out keeps the score and costs one heart.
        Assert.Equal((5, 2), (Score, Hearts));
    }

    [Theory]
    [InlineData("CaminoEsCiertoQue", "GameMaster NextPressUp", "CaminoVictory", "CaminoWheel")]
    [InlineData("CaminoPersonajes", "GameMaster NextLevel", "CaminoVictory", "CaminoWheel")]
    [InlineData("VidaPromesa", "GameMaster NextPressUp", "Victory", "VidaWheel")]
    [InlineData("VidaSabiasQueJesus", "GameMaster NextLevel", "Victory", "VidaWheel")]
    [InlineData("SoundBoard ContinueButton", "ContinueButton PointerUp", "CaminoVictory", "CaminoWheel")]
    public void Leaving_a_round_loses_without_hearts_wins_at_20_and_else_spins_again(string scene, string next, string victory, string wheel)
    {
        // Each Play starts afresh from its own profile. With no hearts, even a score of 25 loses.
        Play(scene, "currentUser=u1 Hearts=0 u1CurrentScore=25", next);
        Assert.Equal("Lose", SceneManager.requestedScene);
        Play(scene, "currentUser=u1 Hearts=1 u1CurrentScore=20", next);
        // Reaching 20 wins and resets the score to 0.
        Assert.Equal((victory, 0), (SceneManager.requestedScene, Score));
        Play(scene, "currentUser=u1 Hearts=1 u1CurrentScore=19", next);
        Assert.Equal((wheel, 19), (SceneManager.requestedScene, Score));
    }

    [Fact]
    public void GenericButton_swaps_its_sprite_plays_the_press_sounds_and_sends_its_method()
    {
        // The whole output is the press, then the release and the sent method.
        var shown = Play("SoundBoard GenericButton method=PlayWinSound", "", "GenericButton PointerDown", "GenericButton PointerUp");
        Assert.Equal(new[] { "sound buttonInPressSound", "GenericButton sprite downSprite",
            "sound buttonOutPressSound", "GenericButton sprite upSprite", "sound winSound" }, shown);
    }

    [Theory]
    [InlineData("HeartsIndicator", "Hearts=3", "show Heart1|show Heart2|show Heart3")]
    [InlineData("HeartsIndicator", "Hearts=2", "show Heart1|show Heart2|hide Heart3")]
    [InlineData("HeartsIndicator", "Hearts=1", "show Heart1|hide Heart2|hide Heart3")]
    [InlineData("HeartsIndicator", "Hearts=0", "")]
    [InlineData("JesusIndicator", "currentUser=u1 u1CurrentScore=9", "show j|show e")]
    [InlineData("JesusIndicator", "currentUser=u1 u1CurrentScore=16", "show j|show e|show s|show u")]
    [InlineData("AnimationAudio", "", "sound introSound")]
    public void A_scene_start_shows_the_saved_hearts_and_letters_and_plays_its_intro(string scene, string profile, string shown)
    {
        // Hearts=0 expects no line at all.
        Assert.Equal(shown.Split('|', StringSplitOptions.RemoveEmptyEntries), Play(scene, profile));
    }

    [Theory]
    [InlineData("Nobody PointerUp")]
    [InlineData("GameMaster Fly")]
    [InlineData("GameMaster")]
    public void Play_reports_an_unknown_object_method_or_line(string line)
    {
        // One error line each: an object not found, a method no script on GameMaster has, and a
        // one-word line.
        Assert.StartsWith("error: ", Assert.Single(Play("SoundBoard", "", line)));
        Assert.Equal(1, PlayerLoop.errors);
    }

    [Theory]
    [InlineData("Nothing")]
    [InlineData("SoundBoard nothing=1")]
    public void Play_refuses_an_unknown_script_or_field(string scene)
    {
        // Player.Start throws inside Play, for a name that is not a MonoBehaviour type and for a
        // field no script serializes.
        Assert.Throws<ArgumentException>(() => Play(scene, ""));
    }
}
