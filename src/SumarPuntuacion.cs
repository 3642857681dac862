/*
 * Counts the displayed score up from 0 to the value saved under ScoreGuardado. Once it arrives,
 * m_leves and m_inicio are shown after a 3 second wait. RestarPuntos zeroes the saved score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SumarPuntuacion : MonoBehaviour
{


    [Space(5), TextArea(2, 4)]
    public string Descripcion;

    public int m_recuperarpuntos;

    public int m_contpuntos;


    [Space(5)]
    public Text m_maxpuntos;

    [Space(5)]
    public GameObject m_inicio;
    [Space(5)]
    public GameObject m_leves;

    // Start is called before the first frame update
    void Start()
    {
        m_recuperarpuntos = PlayerPrefs.GetInt("ScoreGuardado");

        m_leves.SetActive(false);
        m_inicio.SetActive(false);

 
    }

    // Update is called once per frame
    void Update()
    {

        // The count rises by 5 per frame regardless of frame time. A saved 1000 takes 200 frames,
        // and the clamp below stops overshoot when the total is not a multiple of 5.
        m_contpuntos += 5;
        if (m_contpuntos >= m_recuperarpuntos)
        {

            m_contpuntos = m_recuperarpuntos;
            StartCoroutine("Pausa");
        }
        m_maxpuntos.text = m_contpuntos.ToString();




    }

    IEnumerator Pausa()
    {
        yield return new WaitForSeconds(3.0f);

        m_leves.SetActive(true);
        m_inicio.SetActive(true);
 
    }

    public void RestarPuntos()
    {

        PlayerPrefs.SetInt("ScoreGuardado", 0);
    }

}
