internal class Restart : AbilityEffect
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

  public Restart()
  {
    AbilityObject.smallIconNeeded += (System.Action) (() => this.SetEffectIcon("icon_reset_" + this.SelectedStat.ToString().ToLower() + "_small"));
    AbilityObject.largeIconNeeded += (System.Action) (() => this.SetEffectIcon("icon_reset_" + this.SelectedStat.ToString().ToLower() + "_large"));
  }
}
