// The start: builds the level, steps frames and plays the player's part, printing the HUD.
using System;
using UnityEngine;

public static class Program
{
    static EscenaNivel s_nivel;

    public static void Main()
    {
        s_nivel = EscenaNivel.Construir();
        // The first step wakes every active script, so EnemyHealt copies its three lives as the
        // maximum and finds the interface before any shot.
        Paso("start", 0.02f);
        ArmaPlayer arma = s_nivel.m_armaPlayer;
        // Ends only once EnemyHealt.Damage deactivates the enemy at zero lives.
        while (s_nivel.m_enemigo.activeSelf)
        {
            arma.ShooterStart();
            Paso("fire", 0.25f);
            arma.ShooterStop();
        }
        s_nivel.m_interfacePrincipal.CambiarArma();
        Paso("switch gun", 0.02f);
        arma.ShooterStart();
        Paso("fire", 0.25f);
        arma.ShooterStop();
        s_nivel.m_cajaMunicion.SendMessage("OnTriggerEnter", s_nivel.m_colliderPlayer);
        Paso("ammo box", 0.02f);
        while (s_nivel.m_interfacePrincipal.m_sumaVidas > 0)
        {
            s_nivel.m_ataque.SendMessage("OnTriggerEnter", s_nivel.m_colliderPlayer);
            Paso("attacked", 0.02f);
        }
        // One long step lets the invokes, coroutines and delayed destroys that fall due within it
        // run.
        Paso("5 s later", 5f);
        // A destroyed object compares equal to null through Object's operator.
        Console.WriteLine("player destroyed: " + (s_nivel.m_player == null));
        Console.WriteLine("scene asked: " + Engine.sceneAsked);
        Console.WriteLine("saved score: " + PlayerPrefs.GetInt("ScoreGuardado") + ", best: " + PlayerPrefs.GetInt("PrefsPuntosMax"));
    }

    /// <summary>
    /// Steps one frame, then prints the HUD texts and the enemy's lives as they stand after it.
    /// </summary>
    static void Paso(string que, float segundos)
    {
        Engine.Step(segundos);
        InterfacePrincipal hud = s_nivel.m_interfacePrincipal;
        Console.WriteLine($"{que,-11} score:{hud.m_contenemy.text,-4} lives: {hud.m_vidasPlayer.text,-3} ammo pistol {hud.m_textMunicionPistola.text}, rifle {hud.m_textMunicionFusil.text}, shotgun {hud.m_textMunicionEscopeta.text}; enemy lives {s_nivel.m_enemyHealt.m_vidas}");
    }
}
