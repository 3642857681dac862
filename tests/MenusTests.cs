// The menu scenes, built as they hold their scripts.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenusTests
{
    public MenusTests()
    {
        // xUnit builds a new instance per fact, so each test starts from this reset.
        Engine.Reset();
    }

    /// <summary>
    /// Builds a bare object named after T with T attached and returns that component.
    /// </summary>
    static T Menu<T>() where T : Component => new GameObject(typeof(T).Name, typeof(T)).GetComponent<T>();

    [Fact]
    public void StartMenuButtons()
    {
        // A leftover extra score of 7 is cleared to 0 by the start menu's first step.
        PlayerPrefs.SetInt("PrefsPuntosExtra", 7);
        MenuInicio menu = Menu<MenuInicio>();
        Engine.Step(0.02f);
        Assert.Equal(0, PlayerPrefs.GetInt("PrefsPuntosExtra"));
        menu.StartGame();
        // sceneAsked holds a build index here and a scene name in SceneFlow, so the asserts
        // compare it with an int or a string as needed.
        Assert.Equal(4, Engine.sceneAsked);
        menu.MenuInfo();
        Assert.Equal(3, Engine.sceneAsked);
        menu.PayCofeeMy();
        // Only substrings of the opened addresses are checked.
        Assert.Contains("ko-fi", Engine.urlOpened);
        menu.PuntuarPlayStore();
        Assert.Contains("details?id=", Engine.urlOpened);
        menu.SalirJuego();
        Assert.True(Engine.quitAsked);
    }

    [Fact]
    public void InfoMenuShowsAndResetsTheBestScore()
    {
        PlayerPrefs.SetInt("PrefsPuntosMax", 42);
        MenuInfo menu = Menu<MenuInfo>();
        menu.m_textPuntosMax = EscenaNivel.Texto("PuntosMax", "");
        Engine.Step(0.02f);
        // The saved best is shown as "Best Score : " followed by the number.
        Assert.Equal("Best Score : 42", menu.m_textPuntosMax.text);
        // Resetting zeroes the saved best, and the label shows 0 after the next step.
        menu.ResetPuntosMaximos();
        Engine.Step(0.02f);
        Assert.Equal("Best Score : 0", menu.m_textPuntosMax.text);
        Assert.Equal(0, PlayerPrefs.GetInt("PrefsPuntosMax"));
        menu.PrivacyPolicy();
        Assert.EndsWith("privacy", Engine.urlOpened);
        menu.MenuInicio();
        Assert.Equal(0, Engine.sceneAsked);
        PlayerPrefs.SetInt("PrefsPuntosMax", 42);
        // MainMenuEvents zeroes the same key with no step needed.
        Menu<MainMenuEvents>().ResetPuntosMax();
        Assert.Equal(0, PlayerPrefs.GetInt("PrefsPuntosMax"));
    }

    [Fact]
    public void ScoreScreensShowTheSavedScoresAndCountUp()
    {
        PlayerPrefs.SetInt("PrefsPuntosLevel", 12);
        PlayerPrefs.SetInt("ScoreGuardado", 12);
        PlayerPrefs.SetInt("PrefsPuntosMax", 30);
        MenuGameOver gameOver = Menu<MenuGameOver>();
        gameOver.m_textPuntosLevel = EscenaNivel.Texto("Level", "");
        gameOver.m_textPuntosMax = EscenaNivel.Texto("Max", "");
        gameOver.m_objects = new[] { new GameObject("Botones") };
        gameOver.m_objects[0].SetActive(false);
        MenuPuntuacion puntuacion = Menu<MenuPuntuacion>();
        puntuacion.m_textPuntosLevel = EscenaNivel.Texto("Level", "");
        puntuacion.m_textPuntosMax = EscenaNivel.Texto("Max", "");
        SumarPuntuacion sumar = Menu<SumarPuntuacion>();
        sumar.m_maxpuntos = EscenaNivel.Texto("Cuenta", "");
        sumar.m_inicio = new GameObject("Inicio");
        sumar.m_leves = new GameObject("Niveles");

        // The counter climbs 5 per second from 0, reading 5 at 1 s and 10 at 2 s, and by 2.5 s it
        // has stopped at the saved 12.
        Engine.Step(1f);
        Assert.Equal("SCORE: 12", gameOver.m_textPuntosLevel.text);
        Assert.Equal("BEST SCORE: 30", puntuacion.m_textPuntosMax.text);
        Assert.Equal("5", sumar.m_maxpuntos.text);
        Engine.Step(1f);
        Assert.Equal("10", sumar.m_maxpuntos.text);
        Engine.Step(0.5f);
        Assert.Equal("12", sumar.m_maxpuntos.text);
        Assert.False(gameOver.m_objects[0].activeSelf || sumar.m_inicio.activeSelf);
        // The game-over buttons appear between 2.5 s and 3.1 s, and the start and level objects
        // appear by 5.6 s.
        Engine.Step(0.6f);
        Assert.True(gameOver.m_objects[0].activeSelf);
        Engine.Step(2.5f);
        Assert.True(sumar.m_inicio.activeSelf && sumar.m_leves.activeSelf);

        // RestarPuntos zeroes the saved score that the counter climbs to.
        sumar.RestarPuntos();
        Assert.Equal(0, PlayerPrefs.GetInt("ScoreGuardado"));
        PlayerPrefs.SetInt("PrefsPuntosExtra", 4);
        // Leaving game over asks for scene 2 and clears the extra points.
        gameOver.MenuPuntuacion();
        Assert.Equal(2, Engine.sceneAsked);
        Assert.Equal(0, PlayerPrefs.GetInt("PrefsPuntosExtra"));
        puntuacion.Loading();
        Assert.Equal(4, Engine.sceneAsked);
        puntuacion.MenuInicio();
        Assert.Equal(0, Engine.sceneAsked);
    }

    [Fact]
    public void SceneFlow()
    {
        Menu<PresentacionCargar>();
        // The intro asks for nothing at 7.9 s and asks for MenuInicio by name at 8.1 s.
        Engine.Step(7.9f);
        Assert.Null(Engine.sceneAsked);
        Engine.Step(0.2f);
        Assert.Equal("MenuInicio", Engine.sceneAsked);

        // Reset again so the second half starts as a new fact would.
        Engine.Reset();
        Menu<TransicionCarga>();
        Engine.Step(0.02f);
        Assert.Equal(1, Engine.sceneAsked);
        CargarNiveles niveles = Menu<CargarNiveles>();
        // Each NivelN asks for scene N + 1, so 1 gives 2, 3 gives 4 and 5 gives 6.
        niveles.Nivel1();
        Assert.Equal(2, Engine.sceneAsked);
        niveles.Nivel3();
        Assert.Equal(4, Engine.sceneAsked);
        niveles.Nivel5();
        Assert.Equal(6, Engine.sceneAsked);
        QuitGame salir = Menu<QuitGame>();
        salir.NivelInicio();
        Assert.Equal(1, Engine.sceneAsked);
        // QuitGame quits only on a step with Escape held.
        Engine.Step(0.02f);
        Assert.False(Engine.quitAsked);
        Engine.keysHeld.Add(KeyCode.Escape);
        Engine.Step(0.02f);
        Assert.True(Engine.quitAsked);
    }
}
