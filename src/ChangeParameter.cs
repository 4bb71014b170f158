/*
 * Effect whose check always returns false and whose trigger does nothing. AbilityObject draws it
 * with the boost prefab from NumVal and SelectedStat, without reading IconList.
 */
using UnityEngine;

class ChangeParameter : AbilityEffect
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
}
