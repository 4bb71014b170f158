/*
 * Data for one card's ability: a condition list and a resolution list, either of which may be
 * null, plus a champion-or-trick flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardAbilityContainer
{
    [HideInInspector]
    public List<AbilityEffect> conditionAbilities;
    [HideInInspector]
    public List<AbilityEffect> resolutionAbilities;
    
    [HideInInspector]
    public bool passiveORactive;
}
