internal class Prophet : AbilityEffect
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

  public Prophet()
  {
    AbilityObject.smallIconNeeded += (System.Action) (() => this.SetEffectIcon("icon_prophet_" + this.Colored.ToString() + "_small"));
    AbilityObject.largeIconNeeded += (System.Action) (() => this.SetEffectIcon("icon_prophet_" + this.Colored.ToString() + "_large"));
  }
}
