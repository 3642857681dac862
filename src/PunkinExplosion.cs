/*
 * Start records each listed piece's local position and rotation and then hides the piece.
 * Explosion shows all pieces, and two seconds later Reiniciar restores the recorded poses and
 * hides them again, so the same pieces can be reused.
 */
using System.Collections.Generic;
using UnityEngine;

public class PunkinExplosion : MonoBehaviour
{
    public bool enable;
    public List<Transform> posicionInicial = new List<Transform>();

    public List<Vector3> posicion = new List<Vector3>();
    public List<Quaternion> rotation = new List<Quaternion>();

    // Start is called before the first frame update
    void Start()
    {
        // posicion and rotation are filled in posicionInicial order, and Reiniciar relies on that
        // matching index i.
        for (int i = 0; i < posicionInicial.Count; i++)
        {
            posicion.Add(posicionInicial[i].transform.localPosition);
            rotation.Add(posicionInicial[i].transform.localRotation);
            posicionInicial[i].gameObject.SetActive(false);

        }
    }

    public void Explosion()
    {
        for (int i = 0; i < posicionInicial.Count; i++)
        {
            posicionInicial[i].gameObject.SetActive(true);
        }
        Invoke("Reiniciar", 2.0f);
    }
    public void Reiniciar()
    {
        for (int i = 0; i < posicionInicial.Count; i++)
        {
            posicionInicial[i].transform.localPosition = posicion[i];
            posicionInicial[i].transform.localRotation = rotation[i];
            posicionInicial[i].gameObject.SetActive(false);
        }

    }
   
}
