/*
 * Draws the player's hit points as a row of heart images and exposes the first instance as
 * hpbarInstance, through which other scripts read and write health. Hearts are hidden in Start and
 * shown again from the first Update on.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{

    public int health;
    public int maxNumHP;

    public Image[] hearts;
    public Sprite fullHeart;
    public Sprite emptyHeart;
    public static HealthBar hpbarInstance;
    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0; i < hearts.Length; i++)
        {
            hearts[i].gameObject.SetActive(false);
        }
        if(hpbarInstance == null)
        {
            hpbarInstance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(health > maxNumHP)
        {
            health = maxNumHP;
        }
        // With health 2, maxNumHP 3 and five hearts, hearts 0 and 1 are full and heart 2 is empty;
        // hearts 3 and 4 keep their GameObject active but their Image disabled.
        for(int i = 0; i < hearts.Length; i++)
        {
            hearts[i].gameObject.SetActive(true);
            if (i < health)
            {
                hearts[i].sprite = fullHeart;
            }
            else
            {
                hearts[i].sprite = emptyHeart;
            }

            if (i < maxNumHP)
            {
                hearts[i].enabled = true;
            }
            else
            {
                hearts[i].enabled = false;
            }
        }
    }
}
