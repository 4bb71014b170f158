/*
 * Holds the fields all cards share and the enums for color, rarity and set; subclasses may
 * override the first ability's trigger, which does nothing in this class.
 */
using UnityEngine;

public abstract class Card
{
  public uint cardID;
  public string cardName;
  public Card.Color cardColor;
  public int cardPoints;
  public Sprite cardImage;
  public CardAbilityContainer cardAbility_1;
  public Card.Rarity cardRarity;
  public Card.Set cardSet;

  public enum Color
  {
    None = 0,
    Guardian = 1,
    Mercenary = 2,
    Outlaw = 3,
    Unliving = 4,
    Xenno = 5,
    Any = 6,
  }

  public enum Rarity
  {
    /// <summary>
    /// Numbering starts at 1, so a default or unset Rarity value of 0 matches no named member.
    /// </summary>
    Common = 1,
    Uncommon = 2,
    Rare = 3,
    Guru = 4,
  }

  public enum Set
  {
    Basic = 0,
    Centropolis = 1,
    Collector = 2,
    Coraab = 3,
    Creep = 4,
    Orbitala = 5,
  }

  public virtual void TriggerCardAbility_1()
  {
  }
}
