/*
 * Effect whose check always returns false and whose trigger does nothing for any target. Its
 * constructor fills Icons with a fixed name table, while the event handlers build their names from
 * Colored.
 */
using System;
using UnityEngine;

class DumpCard : AbilityEffect
{
    public override bool CheckAbility()
    {
        return false;
    }

    public override void TriggerAbility()
    {
        switch (Targetting)
        {
            case Target.ME:
                break;
            case Target.OPP:
                break;
            case Target.ALL:
                break;
            default:
                break;
        }
    }

    public DumpCard()
    {
        Icons = new string[] { "icon_minus_large", 
            "icon_card_orange_small", "icon_card_orange_large", 
            "icon_card_orange_small", "icon_card_orange_large", 
            "icon_card_xenno_small", "icon_card_xenno_large", 
            "icon_card_guardian_small", "icon_card_guardian_large",
            "icon_card_any_small", "icon_card_any_large",
            "icon_card_mercenary_small", "icon_card_mercenary_large",
            "icon_card_outlaw_small", "icon_card_outlaw_large",
            "icon_card_unliving_small", "icon_card_unliving_large",
            "icon_ammo", "icon_bael", "icon_bot", "icon_daemon", "icon_dung",
            "icon_ibar", "icon_ilokaj", "icon_kop", "icon_ligan", "icon_nu",
            "icon_ruuk", "icon_sol", "icon_tal", "icon_wak", "icon_zomb"};
        // Names are built when the events fire, so a Colored set after construction is the one
        // used. For example, Card.Color.Any gives icon_card_any_small and then
        // icon_card_any_large.
        AbilityObject.smallIconNeeded += () => SetEffectIcon("icon_card_" + Colored.ToString().ToLower() + "_small");
        AbilityObject.largeIconNeeded += () => SetEffectIcon("icon_card_" + Colored.ToString().ToLower() + "_large");
    }
}
