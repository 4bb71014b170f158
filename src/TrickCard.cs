/*
 * A card with a single ability. The constructor copies its arguments into the fields inherited
 * from Card and sets no subtype or stats.
 */
using UnityEngine;

class TrickCard : Card
{

    public TrickCard(uint cardID, string cardName, Card.Color cardColor, int cardPoints, Sprite cardImage, CardAbilityContainer cardAbility_1, Card.Rarity cardRarity, Card.Set cardSet)
    {
        this.cardID = cardID;
        this.cardName = cardName;
        this.cardColor = cardColor;
        this.cardPoints = cardPoints;
        this.cardImage = cardImage;
        this.cardAbility_1 = cardAbility_1;
        this.cardRarity = cardRarity;
        this.cardSet = cardSet;

    }

    public override void TriggerCardAbility_1()
    {



    }

}
