/*
 * Picks one half of a bilingual label: the text after the first '|' on Portuguese systems and the
 * text before it otherwise. Runs at Start and on Refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class Translate : MonoBehaviour {

    Text texto;

	// Use this for initialization
	void Start () {
        Refresh();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Refresh() {
        texto = gameObject.GetComponent<Text>();
        TranslateText(texto);
    }

    void TranslateText(Text textRef) {
        string textoRest = textRef.text;
        int tam = textoRest.Length;
        int x = textoRest.IndexOf("|");

        if (x > -1) 
        {
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                // For example, "Medals|Medalhas" becomes "Medalhas". Labels without '|' are left
                // as they are, including ones already translated.
                textRef.text = textoRest.Substring(x+1, tam - (x+1) );
            }
            else
            {
                textRef.text = textoRest.Substring(0, x);
            }
        }
    }
}
