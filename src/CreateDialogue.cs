/*
 * Runs a scripted talk: each X press shows the next line and highlights the speaker that the
 * line's prefix names. The other portraits are tinted black and their animators paused. After the
 * last line it hides the dialogue UI, turns off the fairy's DialogueTrigger and starts a
 * countdown. The countdown takes exchangeRate hearts from the scene score read from LoadHeart2,
 * saves the result to PlayerPrefs and shows the ability screen, the water blade and the boss
 * trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class CreateDialogue : MonoBehaviour
{
    public int num = 0;
    public Text storylineText;
    public List<string> texts;
    public string[] getText;
    public int exchangeRate = 5;
    public static CreateDialogue dialogue1;
    public Image playerIcon;
    public Image fairyHead;
    public Image fairyBody;
    public Image fairyWing;
    
    public GameObject fairyIcon;
    public GameObject interactionSign;
    public GameObject TextBorder;
    public GameObject Sparkles;
    public GameObject fairySprite;

    public Color imageColor;
    public Color originalColor;

    public GameObject ClonePlayer;

    public int totalHeart;
    public int newHeart;

    public GameObject LifeManager;

    public GameObject newAbilityScreen;
    public GameObject waterBlade;

    public GameObject bossTrigger;

    // Start is called before the first frame update
    void Start()
    {
        // The list is copied into an array once, so later changes to texts do not change the lines
        // shown.
        getText = new string[texts.Count];
        texts.CopyTo(getText);
        // The first instance to start becomes dialogue1, and later instances leave it unchanged.
        if (dialogue1 == null)
        {
            dialogue1 = this;
        }

        // Black hides the silent speaker's portrait, and white shows the sprite's own colors.
        imageColor = Color.black;
        originalColor = Color.white;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.X))
        {
            onScreenText();
        }

        // This is read every frame, so the countdown acts on whatever clone SpawnPlayer holds when
        // it runs.
        ClonePlayer = SpawnPlayer.spawnPlayerInstance.clonePlayer;

        // The countdown subtracts exchangeRate from the value held here; for example 7 hearts with
        // a rate of 5 leave 2.
        totalHeart = LoadHeart2.heart2Instance.scene3Score;

    }

    public void onScreenText()
    {
        // Once the lines have run out, X does nothing.
        if (num >= getText.Length)
            return;
        if(getText[num].ToString() != null)
        {
            print(getText[num]);
            storylineText.text = getText[num].ToString();
            // Lines are matched by substring, so a line containing both prefixes counts as the
            // player's. A line with neither prefix leaves the portraits as they were.
            if (getText[num].Contains("You: "))
            {
                fairyHead.color = imageColor;
                fairyWing.color = imageColor;
                fairyBody.color = imageColor;
                fairyHead.gameObject.GetComponent<Animator>().enabled = false;
                fairyWing.gameObject.GetComponent<Animator>().enabled = false;
                fairyBody.gameObject.GetComponent<Animator>().enabled = false;

                playerIcon.color = originalColor;
                playerIcon.gameObject.GetComponent<Animator>().enabled = true;
            }
            else if (getText[num].Contains("Fairy: "))
            {
                playerIcon.color = imageColor;
                playerIcon.gameObject.GetComponent<Animator>().enabled = false;
                fairyHead.color = originalColor;
                fairyWing.color = originalColor;
                fairyBody.color = originalColor;
                fairyHead.gameObject.GetComponent<Animator>().enabled = true;
                fairyWing.gameObject.GetComponent<Animator>().enabled = true;
                fairyBody.gameObject.GetComponent<Animator>().enabled = true;
            }

            num++;
        }

        if(getText.Length <= num)
        {
            playerIcon.gameObject.SetActive(false);
            fairyIcon.gameObject.SetActive(false);
            interactionSign.gameObject.SetActive(false);
            TextBorder.SetActive(false);
            // With the trigger off, pressing X near the fairy no longer reopens the dialogue UI.
            fairySprite.gameObject.GetComponent<DialogueTrigger>().enabled = false;
            StartCoroutine(countdown());
        }
    }

    IEnumerator countdown()
    {
        Sparkles.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        Sparkles.SetActive(false);
        // No lower bound is applied here: 3 hearts with a rate of 5 give -2.
        newHeart = totalHeart - exchangeRate;
        LoadHeart2.heart2Instance.scene3Text.text = "x " + newHeart;
        // The result is stored under water_blade_heart in PlayerPrefs, so it lasts beyond this
        // scene.
        PlayerPrefs.SetInt("water_blade_heart", newHeart);
        PlayerPrefs.Save();
        print("Saved" + PlayerPrefs.GetInt("water_blade_heart"));
        LifeManager.gameObject.SetActive(true);
        newAbilityScreen.SetActive(true);
        ClonePlayer.gameObject.GetComponent<PlayerMovement>().enabled = false;
        print("Player is starting to move again");

        fairySprite.SetActive(false);
        waterBlade.SetActive(true);
        bossTrigger.SetActive(true);
    }
}
