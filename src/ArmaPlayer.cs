/*
 * Fires the player's current weapon (pistol, rifle or shotgun). Each shot checks the ammunition
 * held by the tagged interface object and passes it a negative ammo change. It then raycasts
 * forward from one unit above this object, damages any enemy-tagged hit, and plays the weapon clip
 * and muzzle effect. CambiarArma picks the weapon, shows its model and sets damage per hit to 1, 2
 * or 4. ShooterStart randomizes the high-pass filter, kicks the camera animator and calls the
 * matching Shooter method. One AudioSource serves every shot, and its playing state gates
 * ShooterStart.
 */
using UnityEngine;
using UnityEngine.UI;


public class ArmaPlayer : MonoBehaviour
{


    [Space(5)]
    public GameObject m_fxPistola;
    [Space(5)]
    public GameObject m_fxFusil;
    [Space(5)]
    public GameObject m_fxEscopeta;


    [Space(5)]
    public LayerMask m_layer;
    [Space(5)]
    public float disMaxDisparo;
    [Space(5)]
    public int m_restaVidasEnemy;

    Animator m_anim;
    /// <summary>
    /// Ammo changes handed as-is to the matching InterfacePrincipal ammo method on every shot: -1
    /// for the pistol, -2 for the rifle and -4 for the shotgun.
    /// </summary>
    int m_restarMunicionPistola = -1;
    int m_restarMunicionFusil = -2;
    int m_restarMunicionEscopeta = -4;
    AudioSource m_audioShooter;
    public AudioClip m_audioPistola;
    public AudioClip m_audioFusil;
    public AudioClip m_audioEscopeta;
    public AudioClip m_recargar;

    [Space(5)]
    public GameObject m_armaPistola;
    [Space(5)]
    public GameObject m_armaFusil;
    [Space(5)]
    public GameObject m_armaEscopeta;

    RaycastHit m_infoHit;
    GameObject m_objTocado;
    EnemyHealt m_scriptHealt;
    Vector3 m_forward;

    /// <summary>
    /// Weapon flags; CambiarArma leaves at most one true and Awake starts with the pistol, which is
    /// why ShooterStart can test them with separate ifs.
    /// </summary>
    bool m_shooterPistola;
    bool m_shooterFusil;
    bool m_shooterEscopeta;

    [HideInInspector]
    public bool m_balasPistola;

    GameObject m_interfazPrincipal;
    InterfacePrincipal m_scriptInterfazPrincipal;
    Animator m_animCamara;
    GameObject m_camara;




    float m_distorsionAudioArma;

    private void Awake()
    {
        // Both tagged objects must exist when Awake runs, because every shot reads the interface's
        // ammo and triggers the camera animator through these references.
        m_interfazPrincipal = GameObject.FindGameObjectWithTag("interfaz");
        m_scriptInterfazPrincipal = m_interfazPrincipal.GetComponent<InterfacePrincipal>();
        m_shooterPistola = true;

        m_audioShooter = GetComponent<AudioSource>();
        m_anim = GetComponent<Animator>();
        m_camara = GameObject.FindGameObjectWithTag("CameraTarget");
        m_animCamara = m_camara.GetComponent<Animator>();

    }

    void Update()
    {



    }

    public void ShooterStart()
    {

        if (m_shooterPistola)
        {
            // The loop ends once the shared AudioSource is playing. Each Shooter method assigns a
            // clip and calls Play, so a call made while a clip is still sounding fires nothing.
            while (!m_audioShooter.isPlaying)
            {
                DistorsionAudioArma();
                m_animCamara.SetTrigger("disparocamara");
                ShooterPistola();
                
            }

        }

        if (m_shooterFusil)
        {
            while (!m_audioShooter.isPlaying)
            {
                DistorsionAudioArma();
                m_animCamara.SetTrigger("disparocamara");
                ShooterFusil();
                
            }


        }

        if (m_shooterEscopeta)
        {
            while (!m_audioShooter.isPlaying)
            {
                DistorsionAudioArma();
                m_animCamara.SetTrigger("disparocamara");
                ShooterEscopeta();
               
            }

        }
    }
    public void DistorsionAudioArma()
    {
        // The float Range includes both ends, giving a Q in [1, 2.5]. The int Range excludes 4, so
        // m_random is 1, 2 or 3, picking a 50, 100 or 200 Hz cutoff.
        float m_highPassResonanceQ = Random.Range(1f, 2.5f);
        int m_random = Random.Range(1, 4);

        gameObject.GetComponent<AudioHighPassFilter>().highpassResonanceQ = m_highPassResonanceQ;
        if (m_random == 1)
        {
            gameObject.GetComponent<AudioHighPassFilter>().cutoffFrequency = 50f;
        }
        if (m_random == 2)
        {
            gameObject.GetComponent<AudioHighPassFilter>().cutoffFrequency = 100f;
        }
        if (m_random == 3)
        {
            gameObject.GetComponent<AudioHighPassFilter>().cutoffFrequency = 200f;
        }

    }
    public void ShooterStop()
    {
        // Only clears the animator flag and hides all three muzzle effects; nothing in this class
        // sets Shooting to true.
        m_anim.SetBool("Shooting", false);
        m_fxPistola.SetActive(false);
        m_fxEscopeta.SetActive(false);
        m_fxFusil.SetActive(false);



    }

    public void CambiarArma(bool m_pistola, bool m_fusil, bool m_escopeta)
    {
        m_shooterPistola = m_pistola;
        m_shooterFusil = m_fusil;
        m_shooterEscopeta = m_escopeta;

        // Checked in pistol, rifle, shotgun order, and each block clears the other flags, so the
        // first true argument wins: CambiarArma(false, true, true) selects the rifle with damage
        // 2. With all arguments false, no block runs and the models and damage stay as they were.
        if (m_shooterPistola)
        {
            m_shooterFusil = false;
            m_shooterEscopeta = false;

            m_armaPistola.SetActive(true);
            m_armaFusil.SetActive(false);
            m_armaEscopeta.SetActive(false);
            m_restaVidasEnemy = 1;
        }
        if (m_shooterFusil)
        {
            m_shooterPistola = false;
            m_shooterEscopeta = false;

            m_armaPistola.SetActive(false);
            m_armaFusil.SetActive(true);
            m_armaEscopeta.SetActive(false);
            m_restaVidasEnemy = 2;
        }
        if (m_shooterEscopeta)
        {
            m_shooterFusil = false;
            m_shooterPistola = false;

            m_armaPistola.SetActive(false);
            m_armaFusil.SetActive(false);
            m_armaEscopeta.SetActive(true);
            m_restaVidasEnemy = 4;
        }

    }







    public void ShooterPistola()
    {
        if (m_scriptInterfazPrincipal.m_municionPistola > 0)
        {
            m_forward = transform.TransformDirection(Vector3.forward);
            m_scriptInterfazPrincipal.MunicionPistola(m_restarMunicionPistola);
            // Only objects tagged enemy take damage, and the amount is the value CambiarArma last
            // set.
            if (Physics.Raycast(transform.position + transform.up, m_forward.normalized, out m_infoHit, disMaxDisparo))
            {
                m_objTocado = m_infoHit.transform.gameObject;


               


                    if (m_objTocado.CompareTag("enemy"))
                    {
                        m_objTocado.GetComponent<EnemyHealt>().Damage(m_restaVidasEnemy);
                    }
                

            }
            m_audioShooter.clip = m_audioPistola;

            m_audioShooter.Play();

            m_fxPistola.SetActive(true);
        }
       
        else
        {
            // With no ammo left, the reload clip plays through the same AudioSource, which also
            // ends ShooterStart's loop.
            m_audioShooter.clip = m_recargar;
            m_audioShooter.Play();
            m_fxPistola.SetActive(false);
        }
        
    }

    public void ShooterFusil()
    {
        // Same flow as ShooterPistola, with the rifle's ammo count, clip and effect.
        if (m_scriptInterfazPrincipal.m_municionFusil > 0)
        {

            m_forward = transform.TransformDirection(Vector3.forward);
            m_scriptInterfazPrincipal.MunicionFusil(m_restarMunicionFusil);
            if (Physics.Raycast(transform.position + transform.up, m_forward.normalized, out m_infoHit, disMaxDisparo))
            {
                m_objTocado = m_infoHit.transform.gameObject;
                if (m_objTocado.CompareTag("enemy"))
                {
                    m_objTocado.GetComponent<EnemyHealt>().Damage(m_restaVidasEnemy);
                }

            }
            m_audioShooter.clip = m_audioFusil;
            m_audioShooter.Play();
            m_fxFusil.SetActive(true);
        }
        else
        {
            m_audioShooter.clip = m_recargar;
            m_audioShooter.Play();
            m_fxFusil.SetActive(false);
        }

    }

    public void ShooterEscopeta()
    {
        // Same flow as ShooterPistola, with the shotgun's ammo count, clip and effect.
        if (m_scriptInterfazPrincipal.m_municionEscopeta > 0)
        {
            m_forward = transform.TransformDirection(Vector3.forward);
            m_scriptInterfazPrincipal.MunicionEscopeta(m_restarMunicionEscopeta);
            if (Physics.Raycast(transform.position + transform.up, m_forward.normalized, out m_infoHit, disMaxDisparo))
            {
                m_objTocado = m_infoHit.transform.gameObject;
                if (m_objTocado.CompareTag("enemy"))
                {
                    m_objTocado.GetComponent<EnemyHealt>().Damage(m_restaVidasEnemy);
                }

            }
            m_audioShooter.clip = m_audioEscopeta;
            m_audioShooter.Play();
            m_fxEscopeta.SetActive(true);

        }
        else
        {
            m_audioShooter.clip = m_recargar;
            m_audioShooter.Play();
            m_fxEscopeta.SetActive(false);

        }
    }



}
