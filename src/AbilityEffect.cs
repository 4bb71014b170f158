/*
 * Base class for card effects. Each effect holds its targeting, subtype, number, color and stat
 * settings, plus a list of icon sprites, and subclasses implement CheckAbility and TriggerAbility.
 * SetEffectIcon looks sprites up by name in the effect-icon atlas and appends them to IconList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

public abstract class AbilityEffect
{
    public enum Target
    {
        ME, OPP, ALL
    }
    public enum Subtype
    {
        None, Ammo, Bael, Bot, Daemon, Dung, Ibar, Ilokaj, Kop, Ligan, Nu, Ruuk, Sol, Tal, Wak, Zomb
    }
    public enum Stat
    {
        Any, Danger, Intellect, Vitality, Karma
    }

    public Target Targetting;
    public Subtype Subtyped { get; set; } //public-ok для ForEachSubtype

    public int NumVal;
    public Card.Color Colored;
    public Stat SelectedStat;
    protected string[] Icons;
    /// <summary>
    /// Filled in call order by SetEffectIcon. AbilityObject reads index 0 as the small icon and
    /// index 1 as the large one.
    /// </summary>
    public List<Sprite> IconList = new List<Sprite>();
    /// <summary>
    /// Loaded from Resources on every construction, so each effect keeps its own reference to the
    /// same atlas asset.
    /// </summary>
    public SpriteAtlas IconAtlas = Resources.Load<SpriteAtlas>("Graphics/Atlas/Atlas_Effect_Icons");

    public abstract bool CheckAbility();
    public abstract void TriggerAbility();

    public void SetEffectIcon(string[] iconArray)
    {
        foreach (var obj in iconArray)
        {
            IconList.Add(IconAtlas.GetSprite(obj));
        }
    }

    public void SetEffectIcon(string s)
    { IconList.Add(IconAtlas.GetSprite(s)); }
}
