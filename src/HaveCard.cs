/*
 * Effect whose check always returns false and whose trigger does nothing. It subscribes only to
 * the small event, adding one card icon named from Colored, for example icon_card_any_small for
 * Card.Color.Any.
 */
using System;
using UnityEngine;

public class HaveCard : AbilityEffect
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
    public HaveCard() {
        AbilityObject.smallIconNeeded += () => SetEffectIcon("icon_card_" + Colored.ToString().ToLower() + "_small");
    }
}
