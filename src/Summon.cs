/// <summary>
/// An ability effect whose check returns false; its icon handlers build a summon icon name from
/// Colored, read when the event fires and lowercased, unlike the Prophet effect.
/// </summary>
internal class Summon : AbilityEffect
{
  public override bool CheckAbility() => false;

  public override void TriggerAbility()
  {
    switch (this.Targetting)
    {
      case AbilityEffect.Target.ME:
        break;
      case AbilityEffect.Target.OPP:
        break;
      case AbilityEffect.Target.ALL:
        break;
    }
  }

  public Summon()
  {
    AbilityObject.smallIconNeeded += () => SetEffectIcon("icon_summon_" + Colored.ToString().ToLower() + "_small");
    AbilityObject.largeIconNeeded += () => SetEffectIcon("icon_summon_" + Colored.ToString().ToLower() + "_large");
  }
}
