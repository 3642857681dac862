/*
 * Runs the in-game HUD and match state: score, lives, per-weapon ammo, weapon selection, global
 * mute, pause and the end of the match. Each public method changes a counter and refreshes its UI
 * Text at once. The player and its control, weapon and health components are found in Awake.
 * Weapon changes go to the player's animation and weapon scripts while the HUD icon groups are
 * toggled. When lives run out, the score and best score are saved to PlayerPrefs, the player is
 * destroyed and scene 2 loads five seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InterfacePrincipal : MonoBehaviour {
    [Space (5), TextArea (2, 4)]
    public string Descripcion;
    [Space (5)]
    public Text m_contenemy;
    [Space (5)]
    public Text m_vidasPlayer;
    [Space (5)]
    public int m_sumaVidas = 10;
    [Space (5)]
    [Space (5)]
    [Space (5)]
    [Space (5)]
    [Space (5)]
    public Text m_textRecord;
    [Space (5)]
    public GameObject m_estrella;
    [Space (5)]
    public int m_sumapuntos;
    [Space (5)]
    public int m_puntoExtras;
    /// <summary>
    /// Loaded from PlayerPrefs in Start; GameOver compares the final score against it to decide
    /// whether to store a new best.
    /// </summary>
    [Space (5)]
    public int m_recordMax; //record de puntos
    [Space (5)]
    public GameObject[] m_UIPistola; //array de imagenes UI de la arma
    [Space (5)]
    public GameObject[] m_UIFusil; //array de imagenes UI de la arma
    [Space (5)]
    public GameObject[] m_UIEscopeta; //array de imagenes UI de la arma
    [Space (5)]
    public Text m_textMunicionPistola;
    [Space (5)]
    public Text m_textMunicionFusil;
    [Space (5)]
    public Text m_textMunicionEscopeta;
    [Space (5)]
    public int m_municionPistola = 100;
    [Space (5)]
    public int m_municionFusil = 100;
    [Space (5)]
    public int m_municionEscopeta = 100;
    [Space (5)]
    public AudioClip m_audioVidasExtras; //audio para cuando gana una vida
    private PlayerHealt m_scriptPlayerHealt; //ref script player healt
    private ControlPlayer m_scriptControlPlayer; //ref script control player
    private ArmaPlayer m_scriptArmaDisparo; //ref script player
    private GameObject m_player; //ref player
    private GameObject[] m_enemys; //ref array enemigos
    private Animator m_animEstrella;
    private AudioSource m_audioVarios;
    private int m_minuto; //bariable minutos
    private int m_fx;
    private float m_cont; //variable contador
    /// <summary>
    /// Mute cycle counter for MuteAudio: 1 means sound on, 2 means muted, and reaching 3 wraps back
    /// to 1.
    /// </summary>
    private int m_contsound = 1;
    private bool m_audio = true;
    /// <summary>
    /// Counts SumaVidas calls toward the next bonus life; SumaVidasMenu turns 10 of them into one
    /// life.
    /// </summary>
    private int m_vidasExtras;
    /// <summary>
    /// Weapon cycle index for CambiarArma: 1 pistol, 2 rifle, 3 shotgun, with 3 stored back as 0 so
    /// the next increment lands on 1.
    /// </summary>
    private int m_cambiarArma;
    private GameObject[] m_suministros; //vida, municion, parar el tiempo
    private int m_contadorSuministros; //cuando se llega a 500 se restaura los suministros
    private const int maxRestaurar = 500; //el maximo hasta restaurar los suministros
    /// <summary>
    /// Set on the first game over so the save and the delayed scene change happen once even if
    /// RestarVidas keeps being called.
    /// </summary>
    private bool gameEnd;

    /// <summary>
    /// References are fetched in Awake so they exist before any Start runs; a Player-tagged object
    /// with ControlPlayer, ArmaPlayer and PlayerHealt, and an assigned m_estrella, are needed here.
    /// </summary>
    private void Awake () {
        //referencias
        m_player = GameObject.FindGameObjectWithTag ("Player");
        m_scriptControlPlayer = m_player.GetComponent<ControlPlayer>();
        m_scriptArmaDisparo = m_player.GetComponent <ArmaPlayer> ();
        m_scriptPlayerHealt = m_player.GetComponent<PlayerHealt>();
        // FindGameObjectsWithTag returns only active objects, so supply items must be active when
        // Awake runs or RestaurarSuministros will never bring them back.
        m_suministros = GameObject.FindGameObjectsWithTag ("Suministros");
        m_audioVarios = GetComponent<AudioSource> ();
        m_animEstrella = m_estrella.GetComponent<Animator> ();
    }

    // Use this for initialization
    void Start () {
        m_cambiarArma = 1;
        m_textMunicionPistola.text = m_municionPistola.ToString ();
        m_textMunicionFusil.text = m_municionFusil.ToString ();
        m_textMunicionEscopeta.text = m_municionEscopeta.ToString ();
        // PlayerPrefs.GetInt returns 0 when the key was never saved, so the first run shows a best
        // score of 0.
        m_recordMax = PlayerPrefs.GetInt ("PrefsPuntosMax");
        m_textRecord.text = "Best Score: " + m_recordMax.ToString ();
        m_contenemy.text = "  " + m_sumapuntos.ToString ("0");
        gameEnd = false;
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKey (KeyCode.Escape)) {
            Application.Quit (); //si se presiona la tecla esc en desktop cierra el programa
        }
        if (Input.backButtonLeavesApp) {
            Application.Quit ();
        }
        // Every frame all AudioSources in the scene get full or zero volume from m_audio, so
        // sources created later also follow the mute state.
        if (m_audio == true) {
            AudioSource[] audios = GameObject.FindObjectsOfType<AudioSource> ();
            foreach (AudioSource _audio in audios) {
                _audio.volume = 1;
            }
        }
        if (m_audio == false) {
            AudioSource[] audios = GameObject.FindObjectsOfType<AudioSource> ();
            foreach (AudioSource _audio in audios) {
                _audio.volume = 0;
            }
        }
    }

    /// <summary>
    /// Each call advances one weapon; from the 1 set in Start, calls give rifle (2), shotgun (3,
    /// stored as 0), then pistol (1) again, switching animation, weapon script and all three icon
    /// groups together.
    /// </summary>
    public void CambiarArma()
    {
        m_cambiarArma++;
        if (m_cambiarArma == 1)
        {
            m_scriptControlPlayer.AnimPlayerPistola(); //cambiar arma pistola
            m_scriptArmaDisparo.CambiarArma(true, false, false); //cambiar arma pistola
            foreach (GameObject item in m_UIPistola) //LOOP Pistola
            {
                item.SetActive(true);
            }
            foreach (GameObject item in m_UIFusil) //LOOP Fusil
            {
                item.SetActive(false);
            }
            foreach (GameObject item in m_UIEscopeta) //LOOP Escopeta
            {
                item.SetActive(false);
            }
        }
        if (m_cambiarArma == 2)
        {
            m_scriptControlPlayer.AnimPlayerFusil();
            m_scriptArmaDisparo.CambiarArma(false, true, false); //cambiar arma fusil
            foreach (GameObject item in m_UIPistola) //LOOP Pistola
            {
                item.SetActive(false);
            }
            foreach (GameObject item in m_UIFusil) //LOOP Fusil
            {
                item.SetActive(true);
            }
            foreach (GameObject item in m_UIEscopeta) //LOOP Escopeta
            {
                item.SetActive(false);
            }
        }
        if (m_cambiarArma == 3)
        {
            m_scriptControlPlayer.AnimPlayerEscopeta();
            m_scriptArmaDisparo.CambiarArma(false, false, true); //cambiar arma escopeta
            // Reset to 0 rather than 1 because the next call increments before testing, which
            // selects the pistol.
            m_cambiarArma = 0;
            foreach (GameObject item in m_UIPistola) //LOOP Pistola
            {
                item.SetActive(false);
            }
            foreach (GameObject item in m_UIFusil) //LOOP Fusil
            {
                item.SetActive(false);
            }
            foreach (GameObject item in m_UIEscopeta) //LOOP Escopeta
            {
                item.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Adds a signed amount, so a negative value spends ammo; the result is clamped at 0, e.g. 3
    /// plus -5 gives 0, and the text is refreshed.
    /// </summary>
    public void MunicionPistola(int pistola)
    {
        m_municionPistola = m_municionPistola + pistola;
        if (m_municionPistola <= 0)
        {
            m_municionPistola = 0;
        }
        m_textMunicionPistola.text = m_municionPistola.ToString();
    }

    public void MunicionFusil(int fusil)
    {
        m_municionFusil = m_municionFusil + fusil;
        if (m_municionFusil <= 0)
        {
            m_municionFusil = 0;
        }
        m_textMunicionFusil.text = m_municionFusil.ToString();
    }

    public void MunicionEscopeta(int escopeta)
    {
        m_municionEscopeta = m_municionEscopeta + escopeta;
        if (m_municionEscopeta <= 0)
        {
            m_municionEscopeta = 0;
        }
        m_textMunicionEscopeta.text = m_municionEscopeta.ToString();
    }

    public void SumaPuntos () {
        m_sumapuntos++;
        SumaPuntosMenu ();
    }

    /// <summary>
    /// Counts calls and, on the 500th, reactivates every supply found in Awake, re-enables its
    /// Renderer and SphereCollider, and restarts the count.
    /// </summary>
    public void RestaurarSuministros()
    {
        m_contadorSuministros += 1;
        if (m_contadorSuministros >= maxRestaurar)
        {
            foreach (GameObject item in m_suministros) //LOOP Suministros
            {
                item.SetActive (true); 
                item.GetComponent<Renderer>().enabled = true;
                item.GetComponent<SphereCollider>().enabled = true;
            }
            m_contadorSuministros = 0;
        }
    }

    public void SumaPuntosMenu () {
        m_contenemy.text = "  " + m_sumapuntos.ToString ("0");
    }

    /// <summary>
    /// Subtracts the given damage, plays the star animation, refreshes the lives text and then
    /// checks for game over, in that order.
    /// </summary>
    public void RestarVidas (int m_restar) {
        m_sumaVidas = m_sumaVidas - m_restar;
        m_animEstrella.SetTrigger ("rotarestrella"); //rotar estrella
        RestarVidasMenu ();
        GameOver ();
    }
    public void RestarVidasMenu () {

        // Negative totals are not shown; GameOver writes "0" instead when lives run out.
        if (m_sumaVidas >= 0) {
            m_vidasPlayer.text = m_sumaVidas.ToString ();
        }
    }

    /// <summary>
    /// Every 10 calls grant one life: the tenth call raises m_vidasExtras to 10, then SumaVidasMenu
    /// adds the life, plays the sound and resets the count to 0.
    /// </summary>
    public void SumaVidas () {
        m_vidasExtras += 1; //cada entrada suma +
        SumaVidasMenu ();
    }
    /// <summary>
    /// Grants a life immediately, bypassing the 10-call counter.
    /// </summary>
    public void SumaVidasExtras () {
        m_sumaVidas += 1;
        m_audioVarios.clip = m_audioVidasExtras;
        m_audioVarios.Play ();
        m_animEstrella.SetTrigger ("rotarestrella");
        m_vidasPlayer.text = m_sumaVidas.ToString ();
    }
    public void SumaVidasMenu () {
        if (m_vidasExtras >= 10) {
            m_sumaVidas += 1;
            m_vidasExtras = 0;
            m_audioVarios.clip = m_audioVidasExtras;
            m_audioVarios.Play ();
            m_animEstrella.SetTrigger ("rotarestrella");
            m_vidasPlayer.text = m_sumaVidas.ToString (); //cuando llegue a 10 le suma una y luego la deja en 0
        }
    }

    /// <summary>
    /// Setting timeScale to 0 freezes physics and scaled-time movement until OptionsMenuPauseOff
    /// restores 1.
    /// </summary>
    public void OptionsMenuPauseOn () {
        Time.timeScale = 0;
    }

    public void OptionsMenuPauseOff () {
        Time.timeScale = 1;
    }
    public void MenuInicio () {
        // timeScale is global and survives scene loads, so it is reset before returning to scene 0
        // in case the game was paused.
        Time.timeScale = 1;
        PlayerPrefs.SetInt ("PrefsPuntosExtra", 0);
        SceneManager.LoadScene (0);
    }
    /// <summary>
    /// Each call toggles mute: 1 to 2 mutes, 2 to 3 unmutes and wraps back to 1; Update applies the
    /// change to all audio.
    /// </summary>
    public void MuteAudio () {
        m_contsound++;
        if (m_contsound == 2){
            m_audio = false;
        }
        if (m_contsound == 3){
            m_audio = true;
            m_contsound = 1;
        }

    }
    public void GameOver () {
        // Runs after every hit but acts only the first time lives reach 0 or less.
        if (m_sumaVidas <= 0 && !gameEnd){
            gameEnd = true;
            m_vidasPlayer.text = "0";
            // The score screens read the score reached and the best score from here.
            PlayerPrefs.SetInt ("PrefsPuntosLevel", m_sumapuntos);
            PlayerPrefs.SetInt ("ScoreGuardado", m_sumapuntos);
            // The best score is written only when beaten; m_recordMax in memory stays unchanged.
            if (m_sumapuntos > m_recordMax) {
                PlayerPrefs.SetInt ("PrefsPuntosMax", m_sumapuntos);
            }
            m_scriptPlayerHealt.DestruirPlayer();
            // Invoke counts scaled time, so the five-second delay stalls while timeScale is 0.
            Invoke ("TerminarPartida", 5);
        }
    }
    /// <summary>
    /// Loads scene index 2 and cancels any remaining Invoke calls on this component.
    /// </summary>
    void TerminarPartida () {
        SceneManager.LoadScene (2);
        CancelInvoke ();
    }

    public void SalirGame () {
        Application.Quit ();
    }
}
