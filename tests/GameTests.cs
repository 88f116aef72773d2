using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-ins hold static state: the scene, PlayerPrefs, Time, Input.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, as a scene load leaves it.
public abstract class SceneTest
{
    protected static PlayGamesPlatform games = PlayGamesPlatform.Instance;
    protected const string board = "LEADERBOARD_ID_PLACEHOLDER";

    protected SceneTest()
    {
        // Loading a scene destroys every object and sets the active name back to the empty string,
        // which the splash test checks against.
        SceneManager.LoadScene("");
        PlayerPrefs.DeleteAll();
        // Releasing each key empties the held set; the pressed set is emptied only by a frame,
        // which every test that presses a key runs right afterwards.
        foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
            Input.SetKey(key, false);
        // One chained assignment sets all four flags to false.
        Advertisement.isShowing = Advertisement.ready = games.localUser.authenticated = Player.morreu = false;
        games.scores.Clear();
        games.shownLeaderboard = null;
        Player.vida = respawinimigos.wave = respawinimigos.highscore = 0;
    }

    protected static string Output(Action action)
    {
        var old = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        // The finally block puts the old writer back even when the action throws, so later tests
        // still write to the real console.
        try { action(); } finally { Console.SetOut(old); }
        return output.ToString();
    }

    protected static void Frame(int frames = 1, float deltaTime = 0.1f)
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame(deltaTime);
    }

    protected static bool In(Animator animator, string state) => animator.GetCurrentAnimatorStateInfo(0).IsName(state);
    protected static string Scene => SceneManager.GetActiveScene().name;

    // While an ad shows, a frame stops time and sound; with none, and no active "pause", they run again.
    protected static void AdStopsTimeAndSound()
    {
        Advertisement.isShowing = true;
        // One frame while an ad is showing is expected to drop both timeScale and volume to 0.
        Frame();
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
        Advertisement.isShowing = false;
        var pause = new GameObject("pause");
        // An active object named pause keeps time stopped even with no ad; only timeScale is
        // checked at this step.
        Frame();
        Assert.Equal(0f, Time.timeScale);
        // Once pause is inactive, GameObject.Find no longer returns it, and the next frame is
        // expected to bring time and sound back to 1.
        pause.SetActive(false);
        Frame();
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
    }
}

public class SplashTests : SceneTest
{
    [Fact]
    public void LoadsTheMenuOnceTheAnimationReachesSplash2()
    {
        var go = new GameObject("splash");
        var anim = go.AddComponent<splash>().splashanim = go.AddComponent<Animator>();
        go.SendMessage("Start");
        Frame();
        // After one frame the frame rate is already 300, but the scene name is still empty: no
        // scene has been loaded yet.
        Assert.Equal((300, ""), (Application.targetFrameRate, Scene));
        anim.Play("splash2");
        Frame();
        Assert.Equal("menu", Scene);
    }
}

public class MenuTests : SceneTest
{
    controlemenu menu;
    Button[] graficos = new Button[4];

    public MenuTests()
    {
        menu = new GameObject("menu").AddComponent<controlemenu>();
        menu.highscore = menu.gameObject.AddComponent<Text>();
        menu.bttmutar = menu.gameObject.AddComponent<Image>();
        menu.graficosanim = menu.gameObject.AddComponent<Animator>();
        for (int i = 0; i < 4; i++)
            graficos[i] = new GameObject("grafico").AddComponent<Button>();
        (menu.btgrafico1, menu.btgrafico2, menu.btgrafico3, menu.btgrafico4) = (graficos[0], graficos[1], graficos[2], graficos[3]);
        // This is saved before any test sends Start, since Start is expected to show it and
        // ranking to report it.
        PlayerPrefs.SetInt("highscore", 1234);
    }

    [Fact]
    public void StartShowsTheSavedHighscoreAndSignInIsRefused()
    {
        Assert.Contains("Sign-in failed", Output(() => menu.gameObject.SendMessage("Start")));
        Frame();
        Assert.Equal("HIGHSCORE: 00001234", menu.highscore.text);
        menu.start();
        Assert.Equal("jogo", Scene);
    }

    [Fact]
    public void QualityButtonsSetSaveAndLockTheChosenLevel()
    {
        // With the prefs emptied and no Start sent, a single frame is expected to save qualidade
        // as 2.
        Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("qualidade"));
        // Each pick pairs the level it sets with the value it saves; btlow sets level 0 but saves
        // 1, while the other three save their own level.
        var choices = new (Action pick, int level, int saved)[] { (menu.btlow, 0, 1), (menu.btmedio, 2, 2), (menu.btalto, 4, 4), (menu.btultra, 5, 5) };
        for (int i = 0; i < 4; i++)
        {
            choices[i].pick();
            Assert.Equal((choices[i].level, choices[i].saved), (QualitySettings.GetQualityLevel(), PlayerPrefs.GetInt("qualidade")));
            // Setting level 3 by hand checks that the next frame restores the picked level from
            // the saved choice, so a saved 1 leads back to level 0.
            QualitySettings.SetQualityLevel(3, true);
            Frame();
            Assert.Equal(choices[i].level, QualitySettings.GetQualityLevel());
            // Only the picked button is locked; for example i = 2, btalto, expects true, true,
            // false, true.
            Assert.Equal(new[] { i != 0, i != 1, i != 2, i != 3 }, Array.ConvertAll(graficos, b => b.interactable));
        }
        menu.btgraficos();
        Assert.True(In(menu.graficosanim, "entrou"));
        menu.saiugrafico();
        Assert.True(In(menu.graficosanim, "saiu"));
    }

    [Fact]
    public void MuteFlipsTheSavedChoiceAndTheVolume()
    {
        menu.btmutar();
        Frame();
        // The sprite names come from Resources.Load, which gives null when no file of that name
        // sits in Resources, so these asserts need those files beside the build.
        Assert.Equal((1, "mutado", 0f), (PlayerPrefs.GetInt("musicafundo"), menu.bttmutar.sprite.name, AudioListener.volume));
        menu.btmutar();
        Frame();
        Assert.Equal((0, "mutar", 1f), (PlayerPrefs.GetInt("musicafundo"), menu.bttmutar.sprite.name, AudioListener.volume));
    }

    [Fact]
    public void RankingSignsInOrReportsTheHighscore()
    {
        // Start is sent first; while nobody is signed in, ranking is expected to print a failure
        // and report nothing.
        menu.gameObject.SendMessage("Start");
        Assert.Contains("Sign-in failed", Output(menu.ranking));
        Assert.Empty(games.scores);
        games.localUser.authenticated = true;
        menu.ranking();
        // Once signed in, ranking is expected to report the saved 1234 and open that board.
        Assert.Equal((1234, board), (games.scores[board], games.shownLeaderboard));
    }

    [Fact]
    public void PrivacyOpensThePolicy()
    {
        Assert.Contains("http://privacy.example/privacy_policy.html", Output(menu.privacy));
    }

    [Fact]
    public void AnAdStopsTimeAndSound() => AdStopsTimeAndSound();
}

public class GraphicsListTests : SceneTest
{
    [Fact]
    public void EachQualityNameIsAButtonThatSetsItsLevel()
    {
        var go = new GameObject("graficos");
        go.AddComponent<controlegrafico>();
        for (int i = 0; i < QualitySettings.names.Length; i++)
        {
            GUILayout.clicked = QualitySettings.names[i];
            go.SendMessage("OnGUI");
            Assert.Equal(i, QualitySettings.GetQualityLevel());
        }
    }
}

public class WalkTests : SceneTest
{
    /// <summary>
    /// The parameter is dynamic so that cima and baixo, which share these member names, can go
    /// through one path.
    /// </summary>
    static void Walk(dynamic walker, float step, float facing)
    {
        var personagem = walker.personagem = new GameObject("personagem");
        var anim = walker.personagemanim = personagem.AddComponent<Animator>();
        walker.speed = 2f;
        walker.OnPointerDown(null);
        // Speed 2 over two half-second frames is 1 second of walking, so z is expected to move by
        // 2 times step, that is 2 for cima or -2 for baixo.
        Frame(2, 0.5f);
        Assert.Equal((2 * step, facing, true), (personagem.transform.localPosition.z, personagem.transform.localEulerAngles.y, In(anim, "andando")));
        walker.OnPointerUp(null);
        // After release a further frame is expected to leave z where it was and set the idle
        // state.
        Frame(1, 0.5f);
        Assert.Equal((2 * step, true), (personagem.transform.localPosition.z, In(anim, "idle")));
    }

    [Fact]
    public void HoldingCimaWalksForward() => Walk(new GameObject("cima").AddComponent<cima>(), 1, 0);

    [Fact]
    public void HoldingBaixoWalksBack() => Walk(new GameObject("baixo").AddComponent<baixo>(), -1, 180);

    [Fact]
    public void ShootingSpawnsAShotAtTheMuzzleWithABriefLight()
    {
        var shooter = new GameObject("cima").AddComponent<cima>();
        shooter.tiro = new GameObject("tiro");
        shooter.lugartiro = new GameObject("lugartiro");
        shooter.lugartiro.transform.position = new Vector3(1, 2, 3);
        shooter.luztiro = new GameObject("luz");
        shooter.atirar();
        var position = GameObject.Find("tiro(Clone)").transform.position;
        // The shot's copy is expected at lugartiro's position, with the light switched on.
        Assert.Equal((1f, 2f, 3f, true), (position.x, position.y, position.z, shooter.luztiro.activeSelf));
        Frame(1, 0.05f);
        Assert.True(shooter.luztiro.activeSelf);
        // The light is expected to outlast one 0.05-second frame but not two.
        Frame(1, 0.05f);
        Assert.False(shooter.luztiro.activeSelf);
    }
}

public class BarrelTests : SceneTest
{
    [Theory]
    [InlineData("tiro", true)]
    [InlineData("explosao", true)]
    [InlineData("explosaoinimigo", true)]
    [InlineData("tiroinimigo", true)]
    [InlineData("chao", false)]
    public void ShotsAndExplosionsBlowItUp(string tag, bool explodes)
    {
        var go = new GameObject("barril");
        var anim = go.AddComponent<Animator>();
        go.AddComponent<barril>().someplosao = new GameObject("som");
        go.SendMessage("Start");
        // The other object only needs a tag; four of the tags are expected to trigger the
        // explosion state and spawn a copy of the sound object at once.
        go.SendMessage("OnCollisionEnter", new Collision(new GameObject("outro") { tag = tag }));
        Assert.Equal((explodes, explodes), (In(anim, "explodiu"), GameObject.Find("som(Clone)") != null));
        Frame();
        // The barrel is expected to be gone only after one 0.1-second frame, not during the
        // collision itself.
        Assert.Equal(explodes, !go);
    }
}

public class BarrelButtonTests : SceneTest
{
    btbarril bt;

    public BarrelButtonTests()
    {
        bt = new GameObject("btbarril").AddComponent<btbarril>();
        bt.gameObject.AddComponent<Button>();
        bt.gameObject.AddComponent<Image>();
        bt.txtlock = new GameObject("lock").AddComponent<Text>();
        bt.barrilamo = new GameObject("amo").AddComponent<Text>();
        bt.tiros = bt.gameObject.AddComponent<AudioSource>();
        bt.municao = new GameObject("municao");
        bt.direcao = new GameObject("direcao");
        bt.direcao.transform.position = new Vector3(4, 0, 5);
        // The prefab is a bare object, so each drop shows up as prefab(Clone).
        bt.barril = new GameObject("prefab");
        bt.gameObject.SendMessage("Start");
    }

    static GameObject Dropped() => GameObject.Find("prefab(Clone)");
    (string, bool, bool) Shown() => (bt.GetComponent<Image>().sprite.name, bt.txtlock.gameObject.activeSelf, bt.municao.activeSelf);

    [Fact]
    public void LockedBelowWaveSix()
    {
        Frame();
        Assert.Equal(("itemtravado", true, false), Shown());
        bt.OnPointerDown(null);
        // While locked, a press drops nothing and the count is expected to stay at 10.
        Assert.Equal((null, 10), (Dropped(), btbarril.amobarril));
    }

    [Fact]
    public void FromWaveSixAPressOrXDropsABarrel()
    {
        respawinimigos.wave = 6;
        Frame();
        Assert.Equal(("barril", false, true), Shown());
        bt.OnPointerDown(null);
        var position = Dropped().transform.position;
        // The drop copies the barrel to direcao's x and z, 4 and 5, and plays the dropbarril clip.
        Assert.Equal((4f, 5f, "dropbarril", true), (position.x, position.z, bt.tiros.clip.name, bt.tiros.isPlaying));
        Frame();
        Assert.Equal("9", bt.barrilamo.text);
        // The first barrel is destroyed so that Dropped can only find a barrel dropped by the X
        // key.
        UnityEngine.Object.Destroy(Dropped());
        Input.SetKey(KeyCode.X, true);
        Frame();
        // The X press is seen in Update as a key down, dropping a second barrel and taking the
        // count from 9 to 8.
        Assert.Equal((true, 8), (Dropped() != null, btbarril.amobarril));
    }

    [Fact]
    public void NoDropWithoutAmmoOrWhenDeadAndAmmoHeldToTen()
    {
        respawinimigos.wave = 6;
        btbarril.amobarril = 0;
        // At 0 barrels the press drops nothing.
        bt.OnPointerDown(null);
        btbarril.amobarril = 15;
        Player.morreu = true;
        bt.OnPointerDown(null);
        Input.SetKey(KeyCode.X, true);
        Frame();
        // With morreu set, neither the press nor X drops anything, and a frame is expected to cut
        // the count from 15 down to 10.
        Assert.Equal((null, "10"), (Dropped(), bt.barrilamo.text));
    }
}

public class PickUpTests : SceneTest
{
    // Touches a new box, first with another tag, then by the player: true when the player took it and it is gone, with its sound spawned.
    static bool Taken(MonoBehaviour box)
    {
        // This relies on each box's sound field being the first public field that GetFields
        // returns.
        box.GetType().GetFields()[0].SetValue(box, new GameObject("som"));
        foreach (var tag in new[] { "inimigo", "player" })
            box.gameObject.SendMessage("OnTriggerEnter", new GameObject("toca") { tag = tag }.AddComponent<Collider>());
        // A box that was taken must have spawned a copy of its sound, and a box left in place must
        // not have.
        Assert.Equal(!box, GameObject.Find("som(Clone)") != null);
        return !box;
    }

    [Fact]
    public void BarrelBoxGivesTwoBarrelsBelowTen()
    {
        btbarril.amobarril = 10;
        // At 10 barrels the box is refused; at 4 it is taken and adds 2, making 6.
        Assert.False(Taken(new GameObject("caixa").AddComponent<caixabarril>()));
        btbarril.amobarril = 4;
        Assert.True(Taken(new GameObject("caixa").AddComponent<caixabarril>()));
        Assert.Equal(6, btbarril.amobarril);
    }

    [Fact]
    public void AmmoBoxGivesEachGunWhileAnyIsBelowFull()
    {
        (controles.amouzi, controles.amoshot, controles.amolaser) = (200, 60, 20);
        Assert.False(Taken(new GameObject("caixa").AddComponent<caixamunicao>()));
        controles.amolaser = 19;
        // At 200, 60 and 20 the box is refused; once the last counter drops to 19 it is taken,
        // adding 15, 5 and 3 to give 215, 65 and 22.
        Assert.True(Taken(new GameObject("caixa").AddComponent<caixamunicao>()));
        Assert.Equal((215, 65, 22), (controles.amouzi, controles.amoshot, controles.amolaser));
    }

    [Fact]
    public void HealthBoxGivesTwoLifeBelowTen()
    {
        Player.vida = 10;
        Assert.False(Taken(new GameObject("caixa").AddComponent<caixasaude>()));
        Player.vida = 3;
        // At vida 10 the box is refused; at 3 it is taken and adds 2, making 5.
        Assert.True(Taken(new GameObject("caixa").AddComponent<caixasaude>()));
        Assert.Equal(5, Player.vida);
    }
}

public class GameOverTests : SceneTest
{
    botoesgameover buttons;

    public GameOverTests() => buttons = new GameObject("gameover").AddComponent<botoesgameover>();

    [Fact]
    public void RestartAndMenuLoadTheirScenesAfterAnAd()
    {
        buttons.restart();
        Assert.Equal(("jogo", false), (Scene, Advertisement.isShowing));
        Advertisement.ready = true;
        buttons.menu();
        Assert.Equal(("menu", true), (Scene, Advertisement.isShowing));
    }

    [Fact]
    public void RankReportsTheHighscoreOnlyWhenSignedIn()
    {
        // The game-over rank is expected to report this static value, unlike the menu's ranking,
        // which reports the saved PlayerPrefs highscore.
        respawinimigos.highscore = 500;
        buttons.rank();
        Assert.Empty(games.scores);
        games.localUser.authenticated = true;
        buttons.rank();
        Assert.Equal((500, board), (games.scores[board], games.shownLeaderboard));
    }

    [Fact]
    public void AnAdStopsTimeAndSound() => AdStopsTimeAndSound();
}

public class WheelTests : SceneTest
{
    [Fact]
    public void ArrowsSpinTheWheelAndTheMotionAmountFollows()
    {
        var body = new GameObject("roda").AddComponent<Rigidbody>();
        var wheel = body.gameObject.AddComponent<ExampleWheelController>();
        wheel.acceleration = 50;
        var material = (wheel.motionVectorRenderer = new GameObject("motion").AddComponent<Renderer>()).material;
        body.gameObject.SendMessage("Start");
        Assert.Equal(100, body.maxAngularVelocity);
        Input.SetKey(KeyCode.UpArrow, true);
        Frame();
        // A -5 after one 0.1-second frame means -50 times deltaTime is added to x each frame while
        // Up is held, and the motion amount is expected at 0.05.
        Assert.Equal((-5f, 0.05f), (body.angularVelocity.x, material.GetFloat(Shader.PropertyToID("_MotionAmount"))));
        Frame(2, 1);
        Assert.Equal((-100f, 0.25f), (body.angularVelocity.x, material.GetFloat(Shader.PropertyToID("_MotionAmount"))));
        Input.SetKey(KeyCode.UpArrow, false);
        Input.SetKey(KeyCode.DownArrow, true);
        Frame(1, 1);
        // Down held for 1 second adds +50, taking -100 to -50.
        Assert.Equal(-50f, body.angularVelocity.x);
    }
}
