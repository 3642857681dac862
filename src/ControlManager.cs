/*
 * Holds an inspector description and two GameObject references; its Start and Update are empty.
 */
using UnityEngine;

public class ControlManager : MonoBehaviour
{
    [Space(5), TextArea(2, 4)]
    public string Descripcion;
    void Start()
    {

    }
    void Update()
    {

    }

    [Space(5)]
    public GameObject m_spawns;

    [Space(5)]
    public GameObject m_enemysDestroy;
}
