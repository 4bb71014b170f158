/*
 * Extends the base card with a subtype, four stat values and three more ability slots. A single
 * constructor fills every field, and the override of the first ability's trigger has an empty
 * body.
 */
using UnityEngine;

internal class CharacterCard : Card
{
  public CharacterCard.Subtype cardSubtype;
  /// <summary>
  /// The four stats are unsigned, so none of them can hold a negative value.
  /// </summary>
  public uint cardDanger;
  public uint cardIntellect;
  public uint cardVitality;
  public uint cardKarma;
  public CardAbilityContainer cardAbility_2;
  public CardAbilityContainer cardAbility_3;
  public CardAbilityContainer cardAbility_4;

  /// <summary>
  /// Parameters are not in field declaration order: subtype comes right after color, and the four
  /// stats follow the abilities. Positional calls must match this list, not the field order.
  /// </summary>
  public CharacterCard(
    uint cardID,
    string cardName,
    Card.Color cardColor,
    CharacterCard.Subtype cardSubtype,
    int cardPoints,
    Sprite cardImage,
    CardAbilityContainer cardAbility_1,
    CardAbilityContainer cardAbility_2,
    CardAbilityContainer cardAbility_3,
    CardAbilityContainer cardAbility_4,
    uint cardDanger,
    uint cardIntellect,
    uint cardVitality,
    uint cardKarma,
    Card.Rarity cardRarity,
    Card.Set cardSet)
  {
    this.cardID = cardID;
    this.cardName = cardName;
    this.cardColor = cardColor;
    this.cardSubtype = cardSubtype;
    this.cardPoints = cardPoints;
    this.cardImage = cardImage;
    this.cardAbility_1 = cardAbility_1;
    this.cardAbility_2 = cardAbility_2;
    this.cardAbility_3 = cardAbility_3;
    this.cardAbility_4 = cardAbility_4;
    this.cardDanger = cardDanger;
    this.cardIntellect = cardIntellect;
    this.cardVitality = cardVitality;
    this.cardKarma = cardKarma;
    this.cardRarity = cardRarity;
    this.cardSet = cardSet;
  }

  public enum Subtype
  {
    None = 0,
    Ammo = 1,
    Bael = 2,
    Bot = 3,
    Daemon = 4,
    Dung = 5,
    Ibar = 6,
    Ilokaj = 7,
    Kop = 8,
    Ligan = 9,
    Nu = 10,
    Ruuk = 11,
    Sol = 12,
    Tal = 13,
    Wak = 14,
    Zomb = 15,
  }

  public override void TriggerCardAbility_1()
  {
  }
}
