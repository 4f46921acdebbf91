/*
 * Kills the player outright on contact: a collision with a Player-tagged object zeroes the shared
 * HealthBar health and asks RestartScene3 to run its out-of-lives reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class FireTouchPlayer : MonoBehaviour
{
    public int currentHP;

   void Start()
    {   

    }
    void Update()
    {
        currentHP = HealthBar.hpbarInstance.health;
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        {
            currentHP = 0;
            HealthBar.hpbarInstance.health = currentHP;
            RestartScene3.restartscene3Instance.noLives();
        }
    }
}
