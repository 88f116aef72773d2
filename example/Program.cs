// The program's start: plays the engine's part for the game's three scenes, which are not written,
// building each scene's objects in code and delivering Start, frames, presses and collisions.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        splash();
        menu();
        jogo();
    }

    static void splash()
    {
        var go = new GameObject("splash");
        // The assignment's value is the Animator, so anim and the splash script's splashanim field
        // hold the same component.
        var anim = go.AddComponent<splash>().splashanim = go.AddComponent<Animator>();
        // Frames never call Start, so it is sent by hand once the fields it may read are set.
        go.SendMessage("Start");
        // Three half-second frames give Update, and any wait Start began, 1.5 seconds to run
        // before the animator is put in splash2.
        for (int i = 0; i < 3; i++)
            Engine.Frame(0.5f);
        anim.Play("splash2");
        Engine.Frame(0.5f);
        Console.WriteLine("splash -> scene: " + SceneManager.GetActiveScene().name);
    }

    static void menu()
    {
        // This is saved before Start so that Start can read it; the tests expect 1234 to show as
        // HIGHSCORE: 00001234.
        PlayerPrefs.SetInt("highscore", 4200);
        var go = new GameObject("menu");
        var menu = go.AddComponent<controlemenu>();
        menu.highscore = go.AddComponent<Text>();
        menu.bttmutar = go.AddComponent<Image>();
        menu.graficosanim = go.AddComponent<Animator>();
        // Each quality button sits on its own object; the tests expect the chosen level's button
        // to be made non-interactable.
        menu.btgrafico1 = new GameObject("low").AddComponent<Button>();
        menu.btgrafico2 = new GameObject("medio").AddComponent<Button>();
        menu.btgrafico3 = new GameObject("alto").AddComponent<Button>();
        menu.btgrafico4 = new GameObject("ultra").AddComponent<Button>();
        go.SendMessage("Start");
        // The tests read Start's results only after a frame has run.
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Console.WriteLine("menu: " + menu.highscore.text + ", quality " + QualitySettings.names[QualitySettings.GetQualityLevel()]);
        // The tests expect btalto to set level 4, so the next line prints names[4], Very High, and
        // btmutar from the unmuted state to leave the volume at 0 after a frame.
        menu.btalto();
        menu.btmutar();
        Engine.Frame(0.1f);
        Console.WriteLine("menu: quality " + QualitySettings.names[QualitySettings.GetQualityLevel()] + ", volume " + AudioListener.volume);
        // The tests expect start to load the jogo scene.
        menu.start();
        Console.WriteLine("menu -> scene: " + SceneManager.GetActiveScene().name);
    }

    static void jogo()
    {
        // The player tag is what the pickup boxes react to; its Collider is handed to the health
        // box further down.
        var personagem = new GameObject("personagem") { tag = "player" };
        var player = personagem.AddComponent<Collider>();
        var cima = new GameObject("cima").AddComponent<cima>();
        cima.personagem = personagem;
        cima.personagemanim = personagem.AddComponent<Animator>();
        // In the tests the character's z grows by speed times the time held, so five 0.2-second
        // frames at speed 3 should print about 3.
        cima.speed = 3;
        // The tiro tag is one of the tags the barrel test expects to blow a barrel up; this object
        // hits the barrel further down.
        cima.tiro = new GameObject("tiro") { tag = "tiro" };
        cima.lugartiro = new GameObject("lugartiro");
        cima.luztiro = new GameObject("luztiro");
        cima.OnPointerDown(null);
        for (int i = 0; i < 5; i++)
            Engine.Frame(0.2f);
        cima.OnPointerUp(null);
        Console.WriteLine("jogo: character at z " + personagem.transform.position.z);
        // The tests expect the shot's copy to appear at lugartiro's position, so the printed shot
        // z is the character's z plus 1.
        cima.lugartiro.transform.position = new Vector3(0, 1, personagem.transform.position.z + 1);
        cima.atirar();
        // Instantiate names each copy after its original with (Clone) added, which is how the shot
        // is found.
        Console.WriteLine("jogo: shot at z " + GameObject.Find("tiro(Clone)").transform.position.z);

        // The tests expect btbarril to stay locked below wave 6.
        respawinimigos.wave = 6;
        var prefab = new GameObject("barril");
        prefab.AddComponent<Animator>();
        prefab.AddComponent<barril>().someplosao = new GameObject("someplosao");
        prefab.SendMessage("Start");
        var bt = new GameObject("btbarril").AddComponent<btbarril>();
        bt.gameObject.AddComponent<Button>();
        bt.gameObject.AddComponent<Image>();
        bt.txtlock = new GameObject("txtlock").AddComponent<Text>();
        bt.barrilamo = new GameObject("barrilamo").AddComponent<Text>();
        bt.tiros = bt.gameObject.AddComponent<AudioSource>();
        bt.municao = new GameObject("municao");
        bt.direcao = new GameObject("direcao");
        // The tests expect a dropped barrel at direcao's x and z, so this prints (2, 4).
        bt.direcao.transform.position = new Vector3(2, 0, 4);
        bt.barril = prefab;
        bt.gameObject.SendMessage("Start");
        bt.OnPointerDown(null);
        Engine.Frame(0.1f);
        var dropped = GameObject.Find("barril(Clone)");
        Console.WriteLine("jogo: barrels " + bt.barrilamo.text + ", dropped at (" + dropped.transform.position.x + ", " + dropped.transform.position.z + ")");
        // A copy made by Instantiate gets no Start call, so it is sent by hand before the
        // collision.
        dropped.SendMessage("Start");
        dropped.SendMessage("OnCollisionEnter", new Collision(cima.tiro));
        Engine.Frame(0.1f);
        // !dropped goes through Object's bool conversion, which turns false once the object is
        // destroyed.
        Console.WriteLine("jogo: barrel hit, gone: " + !dropped);

        // The tests expect the health box to add 2 when vida is below 10, so 5 becomes 7.
        Player.vida = 5;
        var caixa = new GameObject("caixasaude").AddComponent<caixasaude>();
        caixa.saudesom = new GameObject("saudesom");
        caixa.gameObject.SendMessage("OnTriggerEnter", player);
        Console.WriteLine("jogo: health box taken, vida " + Player.vida);

        // The tests expect restart to load jogo; no ad is ready, so none is shown.
        new GameObject("gameover").AddComponent<botoesgameover>().restart();
        Console.WriteLine("game over, restart -> scene: " + SceneManager.GetActiveScene().name);
    }
}
