/*
 * Each enable shows the object and starts a 15 second lifetime. A Player entering the trigger
 * hides it, plays its sound and spawns m_fxTimer half a unit above. The player leaving the
 * trigger, or the lifetime running out, deactivates it and moves it back to m_posInicial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[RequireComponent(typeof(AudioSource))]


public class LanzarMonedas : MonoBehaviour
{
    private SphereCollider m_spereCollider;
    private AudioSource m_audio;
    private GameObject m_interfaz;
    private MeshRenderer m_renderer;
    private int m_sumatime = 10;
    public GameObject m_fxTimer;
    public Transform m_posInicial;

    void Awake()
    {
        m_renderer = GetComponent<MeshRenderer>();

        m_audio = GetComponent<AudioSource>();


    }
    void OnEnable()
    {
        m_renderer.enabled = true;
        StartCoroutine("BotarMonedas");
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Player"))
        {

            m_renderer.enabled = false;

            m_audio.Play();

            Vector3 pos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);

            Instantiate(m_fxTimer, pos, transform.rotation);

        }

    }
    void OnTriggerExit(Collider other)
    {

        if (other.CompareTag("Player"))
        {


            // Deactivating stops the running BotarMonedas coroutine, so the next OnEnable starts a
            // fresh 15 second timer.
            this.gameObject.SetActive(false);
            transform.position = m_posInicial.position;



        }
    }

    IEnumerator BotarMonedas()
    {
        yield return new WaitForSeconds(15.0f);
        this.gameObject.SetActive(false);
        transform.position = m_posInicial.position;



    }
}
