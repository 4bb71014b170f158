/*
 * Each frame, keeps the number of child "Rarity Pin" objects equal to the integer value of
 * cardRarity plus one, on the DisplayCharacterCard two parents up. Nothing happens when that
 * component is missing.
 */
using System.Linq;
using UnityEngine;

public class SetRarityPins : MonoBehaviour
{

    public GameObject pinPrefab;

    public GameObject targetObject;



    void Awake()
    {
    }

    void DrawPin()
    {

    }

    // Update is called once per frame
    void Update()
    {
        var targetCard = transform.parent.parent.GetComponent<DisplayCharacterCard>();

        if (targetCard != null)
        {
            var existingPins = gameObject.GetComponentsInChildren<Transform>(true)
                .Where(t => t.CompareTag("Rarity Pin"))
                .Select(t => t.gameObject)
                .ToArray();

            // Removes only one surplus pin per frame. Destroy is deferred, so a large drop takes
            // several frames.
            if ((int)targetCard.cardRarity + 1 < existingPins.Count())
            {
                Destroy(existingPins[existingPins.Length - 1]);
            }

            // Counts the pins again on each pass and adds them until there are enough; for
            // example, a rarity value of 2 means three pins.
            while (targetCard != null && (int)targetCard.cardRarity + 1 > gameObject.GetComponentsInChildren<Transform>(true)
                .Where(t => t.CompareTag("Rarity Pin"))
                .Select(t => t.gameObject)
                .ToArray().Count())
            {
                Instantiate(pinPrefab, gameObject.transform);
            }
        }

        



    }
}
