/*
 * Each X press shows the next line from the inspector list in the story text, until the list runs
 * out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CreateDialogue2 : MonoBehaviour
{
    public int num = 0;
    public Text storylineText;
    public List<string> texts;
    public string[] getText;
    // Start is called before the first frame update
    void Start()
    {
        getText = new string[texts.Count];
        texts.CopyTo(getText);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.X))
        {
            onScreenText();
        }
    }

    public void onScreenText()
    {
        if (num >= getText.Length)
            return;
        if (getText[num].ToString() != null)
        {
            print(getText[num]);
            storylineText.text = getText[num].ToString();
            num++;
        }

        // On the last line this turns off the CreateDialogue on this object. This component stays
        // enabled, but the guard above makes any further presses do nothing.
        if (getText.Length <= num)
        {
            gameObject.GetComponent<CreateDialogue>().enabled = false;
        }
    }
}
