/// <summary>
/// An ability effect whose check returns false; its icon handlers build a reset icon name from
/// SelectedStat, lowercased and read each time the event fires, ending in _small or _large.
/// </summary>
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
    AbilityObject.smallIconNeeded += () => SetEffectIcon("icon_reset_" + SelectedStat.ToString().ToLower() + "_small");
    AbilityObject.largeIconNeeded += () => SetEffectIcon("icon_reset_" + SelectedStat.ToString().ToLower() + "_large");
  }
}
