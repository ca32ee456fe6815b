using UnityEngine;
using System.Collections;

[System.Serializable]
public class zombieWeapon : MonoBehaviour
{
    private float health = 100;

    /// <summary>
    /// Takes the damage, hides the weapon for 0.1 s as a blink, then removes it at 0 or below.
    /// </summary>
    public IEnumerator hit(int damage)
    {
        health -= damage;
        renderer.enabled = false;
        yield return new WaitForSeconds(0.1f);
        renderer.enabled = true;
        if(health <= 0)
            Destroy(gameObject);
    }
}
