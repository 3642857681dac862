// The level as the start builds it, and the rules its scripts rest on.
using UnityEngine;
using Xunit;

// The engine stand-in is one shared state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class NivelTests
{
    /// <summary>
    /// xUnit makes a new instance per fact, so each test gets a freshly built level.
    /// </summary>
    readonly EscenaNivel e = EscenaNivel.Construir();
    /// <summary>
    /// Short name for the level's HUD script.
    /// </summary>
    InterfacePrincipal Hud => e.m_interfacePrincipal;

    public NivelTests()
    {
        // The level runs one 0.02 s frame before any fact begins.
        Engine.Step(0.02f);
    }

    /// <summary>
    /// Pulls and releases the trigger, then waits. The default 0.6 s is long enough for the next
    /// shot, since the first fact shows an immediate second pull firing nothing.
    /// </summary>
    void Disparar(float segundos = 0.6f)
    {
        e.m_armaPlayer.ShooterStart();
        e.m_armaPlayer.ShooterStop();
        Engine.Step(segundos);
    }

    /// <summary>
    /// Sends the enemy attack object's trigger message with the player's collider; Enter takes a
    /// life and Stay does not.
    /// </summary>
    void Atacar(string mensaje = "OnTriggerEnter")
    {
        e.m_ataque.SendMessage(mensaje, e.m_colliderPlayer);
    }

    [Fact]
    public void FireSpendsAmmoHitsTheEnemyAndReloadsWhenEmpty()
    {
        ArmaPlayer arma = e.m_armaPlayer;
        // The first pistol shot turns 100 rounds into 99 and the enemy's 3 lives into 2.
        arma.ShooterStart();
        Assert.Equal("99", Hud.m_textMunicionPistola.text);
        Assert.Equal(2, e.m_enemyHealt.m_vidas);
        Assert.True(arma.m_fxPistola.activeSelf);
        // The shot sets the high-pass cutoff to one of three values.
        Assert.Contains(e.m_player.GetComponent<AudioHighPassFilter>().cutoffFrequency, new[] { 50f, 100f, 200f });
        Assert.True(e.m_camaraTarget.GetComponent<Animator>().GetBool("disparocamara"));
        // A second pull with no wait fires nothing, so the ammo stays at 99.
        arma.ShooterStart();
        Assert.Equal("99", Hud.m_textMunicionPistola.text);
        arma.ShooterStop();
        Assert.False(arma.m_fxPistola.activeSelf);

        // After 0.6 s the next pull fires, leaving 98 rounds and the enemy at 1 life.
        Engine.Step(0.6f);
        arma.ShooterStart();
        Assert.Equal("98", Hud.m_textMunicionPistola.text);
        Assert.Equal(1, e.m_enemyHealt.m_vidas);

        // Taking 98 rounds leaves 0, and a pull then does no damage, loads the reload clip and
        // keeps the muzzle effect off.
        Hud.MunicionPistola(-98);
        Engine.Step(0.6f);
        arma.ShooterStart();
        Assert.Equal(0, Hud.m_municionPistola);
        Assert.Equal(1, e.m_enemyHealt.m_vidas);
        Assert.Equal(arma.m_recargar, e.m_player.GetComponent<AudioSource>().clip);
        Assert.False(arma.m_fxPistola.activeSelf);
        // The reload clip (0.3 s) is the one playing, not the last shot's (0.2 s).
        Engine.Step(0.25f);
        Assert.True(e.m_player.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void GunsCostAndDamageOneTwoAndFourAndAmmoStopsAtZero()
    {
        // 20 lives leave room for all three guns' damage without a kill.
        e.m_enemyHealt.m_vidas = 20;
        // The first switch goes to the rifle, whose shot shows 98 and takes 2 lives, 20 to 18.
        Hud.CambiarArma();
        // The rifle's own clip (0.1 s) plays, not the pistol's (0.2 s).
        Disparar(0.15f);
        Assert.False(e.m_player.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("98", Hud.m_textMunicionFusil.text);
        Assert.Equal(18, e.m_enemyHealt.m_vidas);
        Hud.CambiarArma();
        // The shotgun with 3 rounds still fires, its count stops at 0, and it takes 4 lives, 18 to
        // 14.
        Hud.m_municionEscopeta = 3;
        Disparar();
        Assert.Equal("0", Hud.m_textMunicionEscopeta.text);
        Assert.Equal(14, e.m_enemyHealt.m_vidas);
        // The third switch is back on the pistol: one round and one life, 14 to 13.
        Hud.CambiarArma();
        Disparar();
        Assert.Equal("99", Hud.m_textMunicionPistola.text);
        Assert.Equal(13, e.m_enemyHealt.m_vidas);
    }

    [Fact]
    public void SwitchGunCyclesRifleShotgunPistol()
    {
        Animator anim = e.m_player.GetComponent<Animator>();
        ArmaPlayer arma = e.m_armaPlayer;
        // Switching goes pistol, rifle, shotgun and back to pistol. Each switch sets the gun's
        // damage (2, 4, 1), shows only its model and HUD panel, and sets its animator flag.
        Hud.CambiarArma();
        Assert.Equal(2, arma.m_restaVidasEnemy);
        Assert.True(arma.m_armaFusil.activeSelf && Hud.m_UIFusil[0].activeSelf && anim.GetBool("fusil"));
        Assert.False(arma.m_armaPistola.activeSelf || Hud.m_UIPistola[0].activeSelf || anim.GetBool("escopeta"));
        Hud.CambiarArma();
        Assert.Equal(4, arma.m_restaVidasEnemy);
        Assert.True(arma.m_armaEscopeta.activeSelf && Hud.m_UIEscopeta[0].activeSelf && anim.GetBool("escopeta"));
        Assert.False(arma.m_armaFusil.activeSelf || Hud.m_UIFusil[0].activeSelf || anim.GetBool("pistola"));
        Hud.CambiarArma();
        Assert.Equal(1, arma.m_restaVidasEnemy);
        Assert.True(arma.m_armaPistola.activeSelf && Hud.m_UIPistola[0].activeSelf && anim.GetBool("pistola"));
        Assert.False(arma.m_armaEscopeta.activeSelf || Hud.m_UIEscopeta[0].activeSelf);
    }

    [Fact]
    public void KillsScoreGiveALifeEveryTenthAndBringSuppliesBackAfter500()
    {
        // Three pistol shots take the enemy's 3 lives. The kill count, padded with two spaces,
        // moves only on the third shot, when the enemy goes inactive.
        Disparar();
        Disparar();
        Assert.Equal("  0", Hud.m_contenemy.text);
        Disparar();
        Assert.False(e.m_enemigo.activeSelf);
        Assert.Equal("  1", Hud.m_contenemy.text);
        // Damage to the inactive enemy scores nothing, so the score stays 1.
        e.m_enemyHealt.Damage(3);
        Assert.Equal(1, Hud.m_sumapuntos);
        // Re-enabling the enemy restores its 3 lives, so each Damage(3) in the loop is a kill.
        e.m_enemigo.SetActive(true);
        Assert.Equal(3, e.m_enemyHealt.m_vidas);

        // Taking the box and waiting 2.1 s leaves it inactive, so the loop can tell when it comes
        // back.
        e.m_cajaMunicion.SendMessage("OnTriggerEnter", e.m_colliderPlayer);
        Engine.Step(2.1f);
        // Over kills 2 to 500, lives start at 10 and rise by one at every tenth kill (10 at kill
        // 9, 11 at kill 10), so 500 kills end on 10 + 50 = 60. The box comes back only on kill
        // 500, shown and touchable.
        for (int kill = 2; kill <= 500; kill++)
        {
            e.m_enemyHealt.Damage(3);
            e.m_enemigo.SetActive(true);
            if (kill == 9 || kill == 10)
            {
                Assert.Equal(kill == 9 ? 10 : 11, Hud.m_sumaVidas);
            }
            Assert.Equal(kill == 500, e.m_cajaMunicion.activeSelf);
        }
        Assert.Equal("  500", Hud.m_contenemy.text);
        Assert.Equal("60", Hud.m_vidasPlayer.text);
        Assert.True(e.m_cajaMunicion.GetComponent<Renderer>().enabled && e.m_cajaMunicion.GetComponent<SphereCollider>().enabled);
    }

    [Fact]
    public void AHitTakesLivesPlaysTheDamageAndStopsFiring()
    {
        e.m_armaPlayer.ShooterStart();
        // A hit takes the player from 10 lives to 9. It turns the star, sets the damage and
        // hitcamera flags, lights damage effect 1 and its sound, and turns off the gun's muzzle
        // effect.
        Atacar();
        Assert.Equal("9", Hud.m_vidasPlayer.text);
        Assert.True(Hud.m_estrella.GetComponent<Animator>().GetBool("rotarestrella"));
        Assert.True(e.m_player.GetComponent<Animator>().GetBool("damage"));
        Assert.True(e.m_playerHealt.m_listFxDamage[1].activeSelf && e.m_playerHealt.m_audioDamage.activeSelf);
        Assert.True(e.m_camaraTarget.GetComponent<Animator>().GetBool("hitcamera"));
        Assert.False(e.m_armaPlayer.m_fxPistola.activeSelf);
        // The Stay takes nothing, and the next Enter takes a life, 9 to 8, lighting damage effect
        // 2.
        Atacar("OnTriggerStay");
        Atacar();
        Assert.Equal("8", Hud.m_vidasPlayer.text);
        Assert.True(e.m_playerHealt.m_listFxDamage[2].activeSelf);

        // Each of the two stays takes m_vidas lives, so the label reads 8 minus twice that.
        AttackAtraviesaPlayer atraviesa = new GameObject("Atraviesa", typeof(AttackAtraviesaPlayer)).GetComponent<AttackAtraviesaPlayer>();
        Engine.Step(0.02f);
        atraviesa.gameObject.SendMessage("OnTriggerStay", e.m_colliderPlayer);
        atraviesa.gameObject.SendMessage("OnTriggerStay", e.m_colliderPlayer);
        Assert.Equal((8 - 2 * atraviesa.m_vidas).ToString(), Hud.m_vidasPlayer.text);
    }

    [Fact]
    public void GameOverSavesTheScoreDestroysThePlayerAndLoadsScene2Once()
    {
        // Three shots make one kill, so the score is 1.
        Disparar();
        Disparar();
        Disparar();
        // With 2 lives the third hit finds 0, and the label stays at 0.
        Hud.m_sumaVidas = 2;
        Atacar();
        Atacar();
        Atacar();
        Assert.Equal("0", Hud.m_vidasPlayer.text);
        GameObject fx = e.m_playerHealt.m_fxdestruir;
        Assert.True(fx.activeSelf);
        // The score of 1 is saved as the level score, the carried score and the best.
        Assert.Equal(1, PlayerPrefs.GetInt("PrefsPuntosLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("ScoreGuardado"));
        Assert.Equal(1, PlayerPrefs.GetInt("PrefsPuntosMax"));
        // By 0.2 s the player is destroyed but its destroy effect remains, and scene 2 is asked
        // for between 0.2 s and 5.2 s.
        Engine.Step(0.2f);
        Assert.True(e.m_player == null);
        Assert.True(fx != null);
        Assert.Null(Engine.sceneAsked);
        Engine.Step(5f);
        Assert.Equal(2, Engine.sceneAsked);

        // After the request is cleared, another hit brings no request within 5.1 s, so the
        // game-over load happens only once.
        Engine.sceneAsked = null;
        Atacar();
        Engine.Step(5.1f);
        Assert.Null(Engine.sceneAsked);
    }

    [Fact]
    public void GameOverKeepsABestScoreThatIsNotBeaten()
    {
        // A second level is built on top of the one from the field initializer.
        EscenaNivel.Construir();
        PlayerPrefs.SetInt("PrefsPuntosMax", 5);
        Engine.Step(0.02f);
        InterfacePrincipal hud = GameObject.FindGameObjectWithTag("interfaz").GetComponent<InterfacePrincipal>();
        // Taking 10 lives with no kills ends the game on 0, which does not beat the saved 5. The
        // record label then shows 5, with no space before the colon, unlike the info menu.
        hud.RestarVidas(10);
        Assert.Equal(5, PlayerPrefs.GetInt("PrefsPuntosMax"));
        Assert.Equal("Best Score: 5", hud.m_textRecord.text);
    }

    [Fact]
    public void AmmoBoxGivesItsGunAmmoHidesAndComesBack()
    {
        GameObject caja = e.m_cajaMunicion;
        // A rifle box adds 25 rifle rounds, 100 to 125, and leaves the pistol and shotgun at 100.
        // It hides its renderer, collider and model, and shows its effect with a sound.
        caja.SendMessage("OnTriggerEnter", e.m_colliderPlayer);
        Assert.Equal("125", Hud.m_textMunicionFusil.text);
        Assert.Equal("100", Hud.m_textMunicionPistola.text);
        Assert.Equal("100", Hud.m_textMunicionEscopeta.text);
        Assert.False(caja.GetComponent<Renderer>().enabled || caja.GetComponent<SphereCollider>().enabled || caja.GetComponent<ItemArmas>().m_armaCaja.activeSelf);
        Assert.True(caja.GetComponent<ItemArmas>().m_fxItem.activeSelf && caja.GetComponent<AudioSource>().isPlaying);
        // The box stays active through 1.9 s and is inactive by 2.1 s.
        Engine.Step(1.9f);
        Assert.True(caja.activeSelf);
        Engine.Step(0.2f);
        Assert.False(caja.activeSelf);
        // Re-enabling restores the renderer, collider and model, and the next pickup adds 25 more,
        // for 150.
        caja.SetActive(true);
        Assert.True(caja.GetComponent<Renderer>().enabled && caja.GetComponent<SphereCollider>().enabled && caja.GetComponent<ItemArmas>().m_armaCaja.activeSelf);
        caja.SendMessage("OnTriggerEnter", e.m_colliderPlayer);
        Assert.Equal("150", Hud.m_textMunicionFusil.text);

        caja.SetActive(false);
        // With m_itemFusil off the box adds no rifle rounds, but it still hides when taken.
        caja.GetComponent<ItemArmas>().m_itemFusil = false;
        caja.SetActive(true);
        caja.SendMessage("OnTriggerEnter", e.m_colliderPlayer);
        Assert.Equal(150, Hud.m_municionFusil);
        Assert.False(caja.GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void ExtraLifeAddsALifeAndHides()
    {
        GameObject vida = new GameObject("Vida", typeof(AudioSource), typeof(MeshRenderer), typeof(SphereCollider), typeof(StartVidasHero));
        vida.GetComponent<AudioSource>().clip = EscenaNivel.Clip("vida", 0.5f);
        vida.GetComponent<StartVidasHero>().m_fxHealt = new GameObject("fxHealt");
        vida.GetComponent<StartVidasHero>().m_fxHealt.SetActive(false);
        Engine.Step(0.02f);
        // The extra life takes lives from 10 to 11, plays the HUD's sound and its own, turns the
        // star, shows its effect and hides itself. The object goes inactive by 2.1 s.
        vida.SendMessage("OnTriggerEnter", e.m_colliderPlayer);
        Assert.Equal("11", Hud.m_vidasPlayer.text);
        Assert.True(e.m_interfaz.GetComponent<AudioSource>().isPlaying && vida.GetComponent<AudioSource>().isPlaying);
        Assert.True(Hud.m_estrella.GetComponent<Animator>().GetBool("rotarestrella") && vida.GetComponent<StartVidasHero>().m_fxHealt.activeSelf);
        Assert.False(vida.GetComponent<Renderer>().enabled || vida.GetComponent<SphereCollider>().enabled);
        Engine.Step(2.1f);
        Assert.False(vida.activeSelf);
    }

    [Fact]
    public void TimerCoinMakesItsEffectAndGoesBackOnLeavingOrAfter15s()
    {
        GameObject fx = new GameObject("fxTimer") { tag = "fx" };
        // The template effect sits at y -50, so its copy can be told apart.
        fx.transform.position = new Vector3(0f, -50f, 0f);
        GameObject inicio = new GameObject("Inicio");
        inicio.transform.position = new Vector3(1f, 0f, 1f);
        GameObject moneda = new GameObject("Moneda", typeof(AudioSource), typeof(MeshRenderer), typeof(LanzarMonedas));
        moneda.GetComponent<AudioSource>().clip = EscenaNivel.Clip("moneda", 0.5f);
        moneda.GetComponent<LanzarMonedas>().m_fxTimer = fx;
        moneda.GetComponent<LanzarMonedas>().m_posInicial = inicio.transform;
        moneda.transform.position = new Vector3(4f, 2f, 4f);
        Engine.Step(0.02f);
        // Entering makes a second fx-tagged object, at y 2.5, and hides the coin.
        moneda.SendMessage("OnTriggerEnter", e.m_colliderPlayer);
        GameObject[] efectos = GameObject.FindGameObjectsWithTag("fx");
        Assert.Equal(2, efectos.Length);
        Assert.Equal(2.5f, efectos[1].transform.position.y);
        Assert.False(moneda.GetComponent<Renderer>().enabled);
        // Leaving deactivates the coin and puts it back at m_posInicial.
        moneda.SendMessage("OnTriggerExit", e.m_colliderPlayer);
        Assert.False(moneda.activeSelf);
        Assert.Equal(1f, moneda.transform.position.x);

        moneda.SetActive(true);
        moneda.transform.position = new Vector3(4f, 2f, 4f);
        Assert.True(moneda.GetComponent<Renderer>().enabled);
        // Without a leave, the coin goes inactive between 14.9 s and 15.1 s and is again put back
        // at m_posInicial.
        Engine.Step(14.9f);
        Assert.True(moneda.activeSelf);
        Engine.Step(0.2f);
        Assert.False(moneda.activeSelf);
        Assert.Equal(1f, moneda.transform.position.z);
    }

    [Fact]
    public void HudPausesMutesGoesToTheMenuAndQuits()
    {
        Hud.OptionsMenuPauseOn();
        // While the game is paused, a 1 s step gives a delta time of 0.
        Engine.Step(1f);
        Assert.Equal(0f, Time.deltaTime);
        Hud.OptionsMenuPauseOff();
        // Mute sets every AudioSource's volume to 0 on the next step, and a second call sets them
        // back to 1.
        Hud.MuteAudio();
        Engine.Step(0.02f);
        Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.Equal(0f, a.volume));
        Hud.MuteAudio();
        Engine.Step(0.02f);
        Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.Equal(1f, a.volume));
        Hud.OptionsMenuPauseOn();
        PlayerPrefs.SetInt("PrefsPuntosExtra", 3);
        // Going to the menu while paused resets the time scale to 1, asks for scene 0 and clears
        // the extra points.
        Hud.MenuInicio();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, Engine.sceneAsked);
        Assert.Equal(0, PlayerPrefs.GetInt("PrefsPuntosExtra"));
        Assert.False(Engine.quitAsked);
        // Escape quits only when it is held on a step.
        Engine.keysHeld.Add(KeyCode.Escape);
        Engine.Step(0.02f);
        Assert.True(Engine.quitAsked);
    }
}
