/*
 * Each frame, compares the subtype text with the name of Subtype.None and shows or hides
 * targetObject.
 */
using UnityEngine;

public class OnOffObject : MonoBehaviour
{
    //a game object to be turned off/on
    public GameObject targetObject;
    //subtype textmeshpro to check for subtype text (on/none)
    public TMPro.TextMeshPro subtypeText;

    // Update is called once per frame
    void Update()
    {
        //if the card has no subtype...
        if (subtypeText.text == CharacterCard.Subtype.None.ToString())
        {
            // Hides by scaling to zero rather than deactivating, so the object and its scripts
            // stay active.
            targetObject.transform.localScale = new Vector3(0, 0, 0);
        }
        //if the card has a subtype
        else 
        {
            targetObject.transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
