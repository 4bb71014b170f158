/*
 * Shows one character card from CharacterCardDatabase.cardList, chosen by displayID.
 * CardInitialization copies the card's fields, writes them into the text meshes and the sprite,
 * and tints the recoloured objects by faction colour. It then hands each of the four abilities to
 * an AbilityObject. Start runs it once. ChangeCard and PullRandomCard pick a new displayID, clear
 * displayCard, destroy the "Card Icon" objects and run it again. The static events go out in a
 * fixed order: subtypeOff or subtypeOn first, then cardLoaded last, once every text is filled in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
class DisplayCharacterCard:MonoBehaviour
{
    public static event Action subtypeOn;
    public static event Action subtypeOff;
    public static event Action PinNeeded;
    public static event Action cardLoaded;


    public int displayID;

    /// <summary>
    /// Holds the card now on screen, and every read uses index 0. It must be cleared before each
    /// reload, or index 0 would still hold the old card.
    /// </summary>
    public List<CharacterCard> displayCard = new List<CharacterCard>();

    [HideInInspector] public Card.Color cardColor;
    [HideInInspector] public CharacterCard.Subtype cardSubtype;
    [HideInInspector] public Card.Rarity cardRarity;

    [HideInInspector] public uint cardID;
    [HideInInspector] public string cardName;
    [HideInInspector] public int cardPoints;
    [HideInInspector] public Sprite cardImage;

    [HideInInspector] public CardAbilityContainer cardAbility_1;
    [HideInInspector] public CardAbilityContainer cardAbility_2;
    [HideInInspector] public CardAbilityContainer cardAbility_3;
    [HideInInspector] public CardAbilityContainer cardAbility_4;

    [HideInInspector] public uint cardDanger;
    [HideInInspector] public uint cardIntellect;
    [HideInInspector] public uint cardVitality;
    [HideInInspector] public uint cardKarma;
    
    [HideInInspector] public Card.Set cardSet;


    public TMPro.TextMeshPro nameText;
    public TMPro.TextMeshPro subtypeText;
    public TMPro.TextMeshPro pointsText;
    public SpriteRenderer spriteRenderer;
    
    public TMPro.TextMeshPro dangerText;
    public TMPro.TextMeshPro intellectText;
    public TMPro.TextMeshPro vitalityText;
    public TMPro.TextMeshPro karmaText;
    public TMPro.TextMeshPro setText;
    
    /// <summary>
    /// Each entry needs a SpriteRenderer, or the tint loop throws a NullReferenceException.
    /// </summary>
    public GameObject[] recoloredObjects;

    /// <summary>
    /// Needs at least four entries, each with an AbilityObject, because the ability loop writes
    /// indices 0 to 3.
    /// </summary>
    public GameObject[] abilityContainers;

    private void Start()
    {
        CardInitialization();
    }

    void Update()
    {

    }

    private void CardInitialization()
    {
        // Throws if displayID is outside the range of cardList.
        displayCard.Add(CharacterCardDatabase.cardList[displayID]);

        cardID = displayCard[0].cardID;
        cardName = displayCard[0].cardName;
        cardPoints = displayCard[0].cardPoints;

        cardDanger = displayCard[0].cardDanger;
        cardIntellect = displayCard[0].cardIntellect;
        cardVitality = displayCard[0].cardVitality;
        cardKarma = displayCard[0].cardKarma;
        cardSet = displayCard[0].cardSet;

        cardColor = displayCard[0].cardColor;
        cardSubtype = displayCard[0].cardSubtype;
        cardRarity = displayCard[0].cardRarity;



        nameText.text = cardName;

        cardAbility_1 = displayCard[0].cardAbility_1;
        cardAbility_2 = displayCard[0].cardAbility_2;
        cardAbility_3 = displayCard[0].cardAbility_3;
        cardAbility_4 = displayCard[0].cardAbility_4;
        
        subtypeText.text = cardSubtype.ToString();
        pointsText.text = cardPoints.ToString();

        spriteRenderer.sprite = displayCard[0].cardImage;

        dangerText.text = cardDanger.ToString();
        // Rebuilds the text mesh now, even when the object is inactive, so the new text takes
        // effect at once instead of waiting for the next frame's update.
        dangerText.ForceMeshUpdate(true);

        intellectText.text = cardIntellect.ToString();
        intellectText.ForceMeshUpdate(true);

        // The trailing "%" is only for display; ShowStatsRarity and StatsComparison remove the
        // last character before they parse the number.
        vitalityText.text = cardVitality.ToString() + "%";
        vitalityText.ForceMeshUpdate(true);

        karmaText.text = cardKarma.ToString();
        karmaText.ForceMeshUpdate(true);

        setText.text = cardSet.ToString();
        setText.ForceMeshUpdate(true);

        // White is kept for any colour that no case below handles.
        Color32 setColor = new Color32(255, 255, 255, 255);

        switch (cardColor)
        {
            case Card.Color.None:
                setColor = new Color32(255, 255, 255, 255);
                break;
            case Card.Color.Guardian:
                setColor = new Color32(30, 184, 253, 255);
                break;
            case Card.Color.Mercenary:
                setColor = new Color32(184, 176, 171, 255);
                break;
            case Card.Color.Outlaw:
                setColor = new Color32(194, 6, 23, 255);
                break;
            case Card.Color.Unliving:
                setColor = new Color32(192, 181, 35, 255);
                break;
            case Card.Color.Xenno:
                setColor = new Color32(126,176,18,255);
                break;
        }


        // A card with a subtype raises subtypeOff, and a card whose subtype is None raises
        // subtypeOn.
        if (cardSubtype != CharacterCard.Subtype.None)
        {
            subtypeOff?.Invoke();
        }
        else
        {
            subtypeOn?.Invoke();
        }

        foreach (GameObject recoloredObject in recoloredObjects)
        {
            recoloredObject.GetComponent<SpriteRenderer>().color = setColor;
        }


        var cardAbilitiesArray = new CardAbilityContainer[] { cardAbility_1, cardAbility_2, cardAbility_3, cardAbility_4 };

        // The abilities go in order, so cardAbility_1 goes to abilityContainers[0]; each container
        // gets its data before DrawAbilityContainer is called.
        for (int i = 0; i < cardAbilitiesArray.Count(); i++)
        {
            abilityContainers[i].GetComponent<AbilityObject>().Container = cardAbilitiesArray[i];
            abilityContainers[i].GetComponent<AbilityObject>().DrawAbilityContainer();
        }

        // Raised last, because listeners such as ShowStatsRarity read the stat texts written
        // above.
        cardLoaded?.Invoke();
    }

    public void ChangeCard(int newID)
    {

        // Steps through the cards and wraps within 0 to 33. The +34 keeps the left side from going
        // negative, since C# % keeps the dividend's sign. For example, displayID 0 with newID -1
        // gives 33 % 34 = 33, and displayID 33 with newID 1 gives 34 % 34 = 0.
        displayID = (displayID + newID + 34) % 34;

        displayCard.Clear();

        // Collects every descendant of the "Player" object tagged "Card Icon", inactive ones
        // included, and destroys them. Unity destroys them at the end of the frame, not right
        // away.
        var cardIcons = GameObject.FindGameObjectWithTag("Player").GetComponentsInChildren<Transform>(true)
            .Where(t => t.CompareTag("Card Icon"))
            .Select(t => t.gameObject)
            .ToArray();

        foreach (var cardIcon in cardIcons)
        {
            Destroy(cardIcon);
        }

        CardInitialization();
    }

    public void PullRandomCard()
    {

        // The integer overload of Random.Range excludes its upper bound, so this gives 0 to 33.
        displayID = UnityEngine.Random.Range(0, 34);

        displayCard.Clear();

        // Works like ChangeCard, but clears icons under the object tagged "Enemy Card".
        var cardIcons = GameObject.FindGameObjectWithTag("Enemy Card").GetComponentsInChildren<Transform>(true)
            .Where(t => t.CompareTag("Card Icon"))
            .Select(t => t.gameObject)
            .ToArray();

        foreach (var cardIcon in cardIcons)
        {
            Destroy(cardIcon);
        }

        CardInitialization();
    }

}
