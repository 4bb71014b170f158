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
    AbilityObject.smallIconNeeded += (System.Action) (() => this.SetEffectIcon("icon_summon_" + this.Colored.ToString().ToLower() + "_small"));
    AbilityObject.largeIconNeeded += (System.Action) (() => this.SetEffectIcon("icon_summon_" + this.Colored.ToString().ToLower() + "_large"));
  }
}
