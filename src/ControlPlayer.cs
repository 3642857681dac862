using UnityEngine;

/// <summary>
/// Plays the player's animation for the gun chosen on the interface.
/// </summary>
public class ControlPlayer : MonoBehaviour
{

    private Animator m_anim;

    private void Awake()
    {
        m_anim = GetComponent<Animator>();
    }

    public void AnimPlayerPistola()
    {
        m_anim.SetTrigger("pistola");
    }

    public void AnimPlayerFusil()
    {
        m_anim.SetTrigger("fusil");
    }

    public void AnimPlayerEscopeta()
    {
        m_anim.SetTrigger("escopeta");
    }
}
