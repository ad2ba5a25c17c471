/*
 * Sends Damage with dmg up the hierarchy of any non-trigger collider tagged Enemy that enters.
 */
using UnityEngine;

public class attackTrigger : MonoBehaviour {

    public int dmg = 50;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (!col.isTrigger && col.CompareTag("Enemy"))
        {
            col.SendMessageUpwards("Damage", dmg);
        
        }
    
    }

}
