/*
 * On Start, sets this object's Text to the current-language string stored under LanguageIndex.
 * Nothing happens if there is no Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageAutoSet : MonoBehaviour {
    Text TextContent;
    public int LanguageIndex;
    void Start () {
        TextContent = GetComponent<Text>();
        if(TextContent != null)
        TextContent.text = LanguageProperty.CurrentLanguage[LanguageIndex];
    }
}
