/*
 * Shows a rarity badge for one stat of the card. When DisplayCharacterCard.cardLoaded fires, the
 * stat is parsed back out of statsText and placed in a band. Common hides the badge, and the
 * higher bands show it with a sprite loaded from Resources. The event is static, so every instance
 * checks again whenever any DisplayCharacterCard loads, until it is destroyed.
 */
using UnityEngine;

//this script used for showing rarity sprite based on the card's stats

public class ShowStatsRarity : MonoBehaviour
{
    //enumerator. Selects card stats values, as in the inspector. Matches with card stats in DisplayCharacterCard.cs
    public enum CardStat
    {
        /// <summary>
        /// Unity stores enum choices made in the inspector by integer, so reordering these would
        /// change which stat each instance has selected.
        /// </summary>
        Danger, Intellect, Vitality, Karma
    };

    //used for assinging rarity sprite based on certain stat
    private enum Rarity
    {
        Common, Uncommon, Rare, Guru
    };

    //target container of rarity sprite
    public GameObject targetObject;
    //target rarity sprite renderer
    public SpriteRenderer targetRenderer;
    //self textmesh pro/stat value
    public TMPro.TextMeshPro statsText;
    //selects stat for rarity sprite reaction
    public CardStat selectedStat;
    //creates rarity for script
    private Rarity statRarity;


    void Awake()
    {
        //event. Triggers CheckValueRange when card was loaded. Subscribes to event in DisplayCharacterCard
        DisplayCharacterCard.cardLoaded += CheckValueRange;
    }

    void OnDestroy()
    {
        DisplayCharacterCard.cardLoaded -= CheckValueRange;
    }

    /// <summary>
    /// Checks stat value. Assigns stat to certain rarity, depending on the previously assigned stat and value range. 
    /// </summary>
    void CheckValueRange()
    {
        //checks the selected stat 
        switch (selectedStat)
        {
            // Takes no action; no CardStat value reaches it.
            default:
                break;
            //if it is Danger stat...
            case CardStat.Danger:
                //if the stat value is in Common range
                if (System.Convert.ToInt16(statsText.text) == Mathf.Clamp(System.Convert.ToInt16(statsText.text), 0, 5))
                {
                    // A value lies in a band exactly when clamping it to that band leaves it
                    // unchanged. Danger bands are 0–5, 6–8, 9–14 and 15 or more. For example, 7
                    // clamps to 5 here and fails, then clamps to 7 in 6–8, so it is Uncommon.
                    // Convert.ToInt16 throws for text that is not a number or is above 32767.
                    SetRaritySprite(Rarity.Common);
                }
                //if the stat value is in Uncommon range
                else if (System.Convert.ToInt16(statsText.text) == Mathf.Clamp(System.Convert.ToInt16(statsText.text), 6, 8))
                {
                    SetRaritySprite(Rarity.Uncommon);
                }
                //if the stat value is in Rare range
                else if (System.Convert.ToInt16(statsText.text) == Mathf.Clamp(System.Convert.ToInt16(statsText.text), 9, 14))
                {
                    SetRaritySprite(Rarity.Rare);
                }
                //if the stat value is in Guru range
                else
                {
                    // Reached for 15 or more, and also for negative values, since those fail every
                    // band.
                    SetRaritySprite(Rarity.Guru);
                }

                break;
            //if it is Intellect stat...
            case CardStat.Intellect:
                //if the stat value is in Common range
                if (System.Convert.ToInt16(statsText.text) == Mathf.Clamp(System.Convert.ToInt16(statsText.text), 0, 119))
                {
                    // Intellect bands are 0–119, 120–159, 160–299, and 300 or more for Guru.
                    SetRaritySprite(Rarity.Common);
                }
                //if the stat value is in Uncommon range
                else if (System.Convert.ToInt16(statsText.text) == Mathf.Clamp(System.Convert.ToInt16(statsText.text), 120, 159))
                {
                    SetRaritySprite(Rarity.Uncommon);
                }
                //if the stat value is in Rare range
                else if (System.Convert.ToInt16(statsText.text) == Mathf.Clamp(System.Convert.ToInt16(statsText.text), 160, 299))
                {
                    SetRaritySprite(Rarity.Rare);
                }
                //if the stat value is in Guru range
                else
                {
                    SetRaritySprite(Rarity.Guru);
                }

                break;
            //if it is Vitality stat...
            case CardStat.Vitality:
                //removes "%" symbol from the string/text
                string vitalityString = statsText.text.Remove(statsText.text.Length - 1, 1);

                //if the stat value is in Common range
                if (System.Convert.ToInt16(vitalityString) == Mathf.Clamp(System.Convert.ToInt16(vitalityString), 0, 67))
                {
                    // Vitality bands are 0–67, 68–88, 89–99, and 100 or more for Guru; for
                    // example, "90%" becomes 90, which is Rare.
                    SetRaritySprite(Rarity.Common);
                }
                //if the stat value is in Uncommon range
                else if (System.Convert.ToInt16(vitalityString) == Mathf.Clamp(System.Convert.ToInt16(vitalityString), 68, 88))
                {
                    SetRaritySprite(Rarity.Uncommon);
                }
                //if the stat value is in Rare range
                else if (System.Convert.ToInt16(vitalityString) == Mathf.Clamp(System.Convert.ToInt16(vitalityString), 89, 99))
                {
                    SetRaritySprite(Rarity.Rare);
                }
                //if the stat value is in Guru range
                else
                {
                    SetRaritySprite(Rarity.Guru);
                }

                break;
            //if it is Karma stat...
            case CardStat.Karma:
                //if the stat value is in Common range
                if (System.Convert.ToInt16(statsText.text) == Mathf.Clamp(System.Convert.ToInt16(statsText.text), 0, 11))
                {
                    // Karma bands are 0–11, 12–16, 17–29, and 30 or more for Guru.
                    SetRaritySprite(Rarity.Common);
                }
                //if the stat value is in Uncommon range
                else if (System.Convert.ToInt16(statsText.text) == Mathf.Clamp(System.Convert.ToInt16(statsText.text), 12, 16))
                {
                    SetRaritySprite(Rarity.Uncommon);
                }
                //if the stat value is in Rare range
                else if (System.Convert.ToInt16(statsText.text) == Mathf.Clamp(System.Convert.ToInt16(statsText.text), 17, 29))
                {
                    SetRaritySprite(Rarity.Rare);
                }
                //if the stat value is in Guru range
                else
                {
                    SetRaritySprite(Rarity.Guru);
                }
                break;
        }
    }

    /// <summary>
    /// Assigns rarity sprite based on received rarity
    /// </summary>
    /// <param name="rarity">rarity to receive. Example - "Common"</param>
    void SetRaritySprite(Rarity rarity)
    {
        // Common hides the badge. The other rarities show it and choose a sprite: rarity1 for
        // Uncommon, rarity2 for Rare and rarity3 for Guru.
        switch (rarity)
        {
            default:
                break;
            //if it is Common…
            case Rarity.Common:
                //disables target rarity object
                targetObject?.SetActive(false);
                break;
            //if it is Uncommon…
            case Rarity.Uncommon:
                //enables target rarity object
                targetObject?.SetActive(true);
                //assign sprite assigned in Resources folder
                targetRenderer.sprite = Resources.Load<Sprite>("Graphics/Cards/Original Card/rarity1");
                break;
            //if it is Rare…
            case Rarity.Rare:
                //see Uncommon
                targetObject?.SetActive(true);
                targetRenderer.sprite = Resources.Load<Sprite>("Graphics/Cards/Original Card/rarity2");
                break;
            //if it is Guru…
            case Rarity.Guru:
                //see Uncommon
                targetObject?.SetActive(true);
                targetRenderer.sprite = Resources.Load<Sprite>("Graphics/Cards/Original Card/rarity3");
                break;
        }
    }
}
