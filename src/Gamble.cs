/*
 * Effect whose check always returns false and whose trigger does nothing. Icon names use NumVal as
 * is, not its absolute value: NumVal 2 gives icon_gamble_2_small, while a negative value keeps its
 * minus sign in the name.
 */
using UnityEngine;

class Gamble : AbilityEffect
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
    public Gamble()
    {
        AbilityObject.smallIconNeeded += () => SetEffectIcon("icon_gamble_" + NumVal.ToString() + "_small");
        AbilityObject.largeIconNeeded += () => SetEffectIcon("icon_gamble_" + NumVal.ToString() + "_large");
    }
}
