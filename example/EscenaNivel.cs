// The host's part: builds the shooter level's objects as its scene holds them, with the fields
// that the inspector would set. The start and the tests play on it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class EscenaNivel
{
    public GameObject m_player;
    public GameObject m_interfaz;
    public GameObject m_camaraTarget;
    public GameObject m_enemigo;
    public GameObject m_cajaMunicion;
    public GameObject m_ataque;
    public ArmaPlayer m_armaPlayer;
    public PlayerHealt m_playerHealt;
    public InterfacePrincipal m_interfacePrincipal;
    public EnemyHealt m_enemyHealt;
    public SphereCollider m_colliderPlayer;

    /// <summary>Forgets the engine's state and builds the level; nothing wakes before the first step.</summary>
    public static EscenaNivel Construir()
    {
        Engine.Reset();
        EscenaNivel e = new EscenaNivel();

        // The player at the origin, facing +z, with the pistol in hand.
        e.m_player = new GameObject("Player", typeof(Animator), typeof(AudioSource), typeof(AudioHighPassFilter), typeof(SphereCollider), typeof(ArmaPlayer), typeof(PlayerHealt), typeof(ControlPlayer)) { tag = "Player" };
        e.m_colliderPlayer = e.m_player.GetComponent<SphereCollider>();
        e.m_armaPlayer = e.m_player.GetComponent<ArmaPlayer>();
        ArmaPlayer arma = e.m_armaPlayer;
        arma.m_audioPistola = Clip("pistola", 0.2f);
        arma.m_audioFusil = Clip("fusil", 0.1f);
        arma.m_audioEscopeta = Clip("escopeta", 0.5f);
        arma.m_recargar = Clip("recargar", 0.3f);
        arma.m_fxPistola = Hijo(e.m_player, "fxPistola", false);
        arma.m_fxFusil = Hijo(e.m_player, "fxFusil", false);
        arma.m_fxEscopeta = Hijo(e.m_player, "fxEscopeta", false);
        arma.m_armaPistola = Hijo(e.m_player, "armaPistola", true);
        arma.m_armaFusil = Hijo(e.m_player, "armaFusil", false);
        arma.m_armaEscopeta = Hijo(e.m_player, "armaEscopeta", false);
        arma.disMaxDisparo = 30f;
        arma.m_restaVidasEnemy = 1;
        e.m_playerHealt = e.m_player.GetComponent<PlayerHealt>();
        e.m_playerHealt.m_listFxDamage = Enumerable.Range(0, 10).Select(i => Hijo(e.m_player, "fxDamage" + i, false)).ToList();
        e.m_playerHealt.m_fxdestruir = Hijo(e.m_player, "fxDestruir", false);
        e.m_playerHealt.m_audioDamage = Hijo(e.m_player, "audioDamage", false);

        // The HUD, with one icon per gun and the texts as the scene shows them before Start.
        e.m_interfaz = new GameObject("Interfaz", typeof(AudioSource), typeof(InterfacePrincipal)) { tag = "interfaz" };
        e.m_interfacePrincipal = e.m_interfaz.GetComponent<InterfacePrincipal>();
        InterfacePrincipal hud = e.m_interfacePrincipal;
        hud.m_contenemy = Texto("Puntos", "");
        hud.m_vidasPlayer = Texto("Vidas", "10");
        hud.m_textRecord = Texto("Record", "");
        hud.m_textMunicionPistola = Texto("MunicionPistola", "");
        hud.m_textMunicionFusil = Texto("MunicionFusil", "");
        hud.m_textMunicionEscopeta = Texto("MunicionEscopeta", "");
        hud.m_estrella = new GameObject("Estrella", typeof(Animator));
        hud.m_UIPistola = new[] { new GameObject("UIPistola") };
        hud.m_UIFusil = new[] { new GameObject("UIFusil") };
        hud.m_UIEscopeta = new[] { new GameObject("UIEscopeta") };
        hud.m_audioVidasExtras = Clip("vidaExtra", 1f);

        e.m_camaraTarget = new GameObject("CameraTarget", typeof(Animator)) { tag = "CameraTarget" };

        // An enemy on the line of fire, ten units ahead.
        e.m_enemigo = new GameObject("Enemy", typeof(SphereCollider), typeof(EnemyHealt)) { tag = "enemy" };
        e.m_enemigo.transform.position = new Vector3(0f, 1f, 10f);
        e.m_enemigo.GetComponent<SphereCollider>().radius = 1f;
        e.m_enemyHealt = e.m_enemigo.GetComponent<EnemyHealt>();
        e.m_enemyHealt.m_vidas = 3;

        // A rifle ammo box beside the player, one of the level's supplies.
        e.m_cajaMunicion = new GameObject("CajaFusil", typeof(AudioSource), typeof(MeshRenderer), typeof(SphereCollider), typeof(ItemArmas)) { tag = "Suministros" };
        e.m_cajaMunicion.transform.position = new Vector3(5f, 0f, 0f);
        e.m_cajaMunicion.GetComponent<AudioSource>().clip = Clip("caja", 0.5f);
        ItemArmas caja = e.m_cajaMunicion.GetComponent<ItemArmas>();
        caja.m_armaCaja = Hijo(e.m_cajaMunicion, "ArmaCaja", true);
        caja.m_fxItem = Hijo(e.m_cajaMunicion, "fxItem", false);
        caja.m_itemFusil = true;

        // The attack object that an enemy's animation turns on.
        e.m_ataque = new GameObject("Ataque", typeof(AttackToPlayer));
        return e;
    }

    public static AudioClip Clip(string nombre, float segundos)
    {
        return AudioClip.Create(nombre, (int)(segundos * 44100), 1, 44100, false);
    }

    public static GameObject Hijo(GameObject padre, string nombre, bool activo)
    {
        GameObject hijo = new GameObject(nombre);
        hijo.transform.parent = padre.transform;
        hijo.SetActive(activo);
        return hijo;
    }

    public static Text Texto(string nombre, string texto)
    {
        Text t = new GameObject(nombre, typeof(Text)).GetComponent<Text>();
        t.text = texto;
        return t;
    }
}
