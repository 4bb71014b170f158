/*
 * Builds the visual panel for a card's ability from its CardAbilityContainer. DrawAbilityContainer
 * first picks background and top sprites according to which condition and resolution lists exist.
 * It then adds one targeting arrow per list and fires the two static icon events, so every
 * subscribed effect appends its small and then its large sprite to IconList. Finally it
 * instantiates one prefab per effect, into the large panel when there are only resolutions or into
 * the upper and lower panels when both lists are present. Container must be assigned before
 * drawing, and the icon events must fire before the per-effect step, because that step reads
 * IconList by index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// Container is hidden from the inspector, so it has to be set from code before
/// DrawAbilityContainer is called.
/// </summary>
public class AbilityObject : MonoBehaviour
{
    [HideInInspector]
    public CardAbilityContainer Container; // Типо дата хранилище для самого трика, принимающее и передающее аргументы/параметры для методов событий (тригер/кондишн)

    public GameObject AbilitySpriteObject;
    public GameObject AbilityTopSpriteObject;
    public GameObject ArrowsPanel;
    public GameObject LargePanel;
    public GameObject UpperPanel;
    public GameObject LowerPanel;

    public SpriteAtlas IconAtlas;
    public SpriteAtlas ArrowAtlas;
    public GameObject ArrowPrefab;
    public GameObject IconPrefab;
    public GameObject SubtypePrefab;
    public GameObject NSubtypePrefab;
    public GameObject BoostPrefab;
    public GameObject SummonSubtypePrefab;
    public GameObject ForEachChampionPrefab;
    /// <summary>
    /// Static, so every effect constructed anywhere stays subscribed across all AbilityObject
    /// instances. The handlers read the effect's fields when fired, not when subscribed, so values
    /// set after construction are the ones used in sprite names.
    /// </summary>
    public static event System.Action smallIconNeeded;
    public static event System.Action largeIconNeeded;

    void Awake()
    {
        
    }
    /// <summary>
    /// Entry point for drawing. When both lists are null, only the background step runs.
    /// </summary>
    public void DrawAbilityContainer()
    {
        //Нужно нарисовать фон чтобы понять что это есть
        SetPanelVisuals();
        //Нужно нарисовать панельки для кондишн и ресолюшн панельек
        if (Container.conditionAbilities != null || Container.resolutionAbilities != null)
        {
            SetArrowVisuals();

            // Small fires first, so for an effect whose handlers fire once here, IconList[0] is
            // its small icon and IconList[1] its large one.
            smallIconNeeded?.Invoke();
            largeIconNeeded?.Invoke();

            // When there are only resolution effects, they go to the single large panel. When both
            // lists are non-empty, conditions go to the upper panel and resolutions to the lower
            // one. A condition list with no resolutions draws no effect icons.
            if (Container.conditionAbilities == null && Container.resolutionAbilities.Any())
                SetPanelEffectsVisuals(LargePanel, Container.resolutionAbilities);
            else if (Container.conditionAbilities.Any() && Container.resolutionAbilities?.Any() == true)
            {
                SetPanelEffectsVisuals(UpperPanel, Container.conditionAbilities);
                SetPanelEffectsVisuals(LowerPanel, Container.resolutionAbilities);
            }
        }
    }
    /// <summary>
    /// Chooses background and top sprites from the card kind (passiveORactive false is a trick,
    /// true a champion) and from which lists are present. Branches are tried in order and the first
    /// match wins. When none matches, the sprites are left as they were.
    /// </summary>
    void SetPanelVisuals()
    {
        // Reset first because the modifier branch below left-aligns the upper panel, and that
        // alignment would otherwise carry over to a later draw.
        if (UpperPanel.GetComponent<HorizontalLayoutGroup>().childAlignment != TextAnchor.MiddleCenter)
            UpperPanel.GetComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.MiddleCenter;

        if (!Container.passiveORactive)             //Если это Trick
        {
            if (Container.conditionAbilities == null && Container.resolutionAbilities == null)                                                               //Панельки нет - пустая карта
            {
                AbilitySpriteObject.GetComponent<AbilitySpriteChanger>().SetSprite("Graphics/Atlas/Ability Panels/empty_panel");
                AbilityTopSpriteObject.GetComponent<AbilityTopSpriteChanger>().SetSprite("empty_panel_top");
            }
            else if (Container.conditionAbilities == null && Container.resolutionAbilities.Any())                                                             //Панельки нет, но Resolution есть - пассивка
            {
                AbilitySpriteObject.GetComponent<AbilitySpriteChanger>().SetSprite("Graphics/Atlas/Ability Panels/passive_panel");
                AbilityTopSpriteObject.GetComponent<AbilityTopSpriteChanger>().SetSprite("passive_panel_top");
            }
            else if ((Container.conditionAbilities.First() is Berserk || Container.conditionAbilities.First() is Loss || Container.conditionAbilities.First() is Win) && Container.resolutionAbilities?.Any() == true)         //Panel Tipy Loss, Berserk a Win, если есть Resolution
            {
                // Checked before the Flash branch, so a trick whose first condition is Berserk and
                // whose first resolution is Flash gets the modifier panel, not the flash panel.
                AbilitySpriteObject.GetComponent<AbilitySpriteChanger>().SetSprite("Graphics/Atlas/Ability Panels/modifier_panel");
                AbilityTopSpriteObject.GetComponent<AbilityTopSpriteChanger>().SetSprite("modifier_panel_top");
                UpperPanel.GetComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.MiddleLeft;
            }
            else if (Container.conditionAbilities.Any() && Container.resolutionAbilities?.First() is Flash)                                                                                       //Panel Typa Boost
            {
                // Only the first resolution effect decides. A Flash further down the list does not
                // select this panel.
                AbilitySpriteObject.GetComponent<AbilitySpriteChanger>().SetSprite("Graphics/Atlas/Ability Panels/flash_panel");
                AbilityTopSpriteObject.GetComponent<AbilityTopSpriteChanger>().SetSprite("flash_panel_top");
            }
            else if (Container.conditionAbilities.First() is Whenever && Container.resolutionAbilities?.Any() == true) { 
                AbilitySpriteObject.GetComponent<AbilitySpriteChanger>().SetSprite("Graphics/Atlas/Ability Panels/multi_panel");
                AbilityTopSpriteObject.GetComponent<AbilityTopSpriteChanger>().SetSprite("whenever_panel_top");
            }
            else if (Container.conditionAbilities.Any() && Container.resolutionAbilities?.Any() == true)                                                              //Есть обе панели - activeka
            {
                // Fallback for any other trick whose two lists are both non-empty.
                AbilitySpriteObject.GetComponent<AbilitySpriteChanger>().SetSprite("Graphics/Atlas/Ability Panels/active_panel");
                AbilityTopSpriteObject.GetComponent<AbilityTopSpriteChanger>().SetSprite("condition_panel_top");
            } 
        }
        else                                        //Если это Champion
        {
            // Champions get only two layouts. A champion with conditions but no resolutions
            // matches neither and keeps its current sprites.
            if (Container.conditionAbilities == null && Container.resolutionAbilities?.Any() == true)                                                                 //Панельки нет, но Resolution есть - passiveCard
            {
                AbilitySpriteObject.GetComponent<AbilitySpriteChanger>().SetSprite("Graphics/Atlas/Ability Panels/single_panel");
                AbilityTopSpriteObject.GetComponent<AbilityTopSpriteChanger>().SetSprite("single_panel_top");
            }
            else if (Container.conditionAbilities?.Any() == true && Container.resolutionAbilities?.Any() == true)                                                              //Есть обе панели - activeka
            {
                AbilitySpriteObject.GetComponent<AbilitySpriteChanger>().SetSprite("Graphics/Atlas/Ability Panels/active_panel");
                AbilityTopSpriteObject.GetComponent<AbilityTopSpriteChanger>().SetSprite("active_panel_top");
            }
        }
        
        
    }
    /// <summary>
    /// Adds one arrow per non-null list, using the targeting of that list's first effect only. For
    /// example, Target.OPP selects the sprite named arrows_OPP, so the arrow atlas is looked up by
    /// the Target value's name.
    /// </summary>
    void SetArrowVisuals()
    {
        if(Container.conditionAbilities != null)
        {
            GameObject arrow = Instantiate(ArrowPrefab, ArrowsPanel.transform);
            arrow.GetComponent<SpriteRenderer>().sprite = ArrowAtlas.GetSprite("arrows_" + Container.conditionAbilities.First().Targetting.ToString());
        }
        if(Container.resolutionAbilities != null)
        {
            GameObject arrow = Instantiate(ArrowPrefab, ArrowsPanel.transform);
            arrow.GetComponent<SpriteRenderer>().sprite = ArrowAtlas.GetSprite("arrows_" + Container.resolutionAbilities.First().Targetting.ToString());
        }
    }
    /// <summary>
    /// Instantiates one child under the panel for each effect, choosing the prefab by comparing
    /// ToString. Where a class does not override ToString, this returns the type name, which for
    /// these global-namespace classes is the bare class name such as Flash. Renaming an effect
    /// class or moving it into a namespace would change which branch it takes.
    /// </summary>
    void SetPanelEffectsVisuals(GameObject panel, List<AbilityEffect> effectList)
    {
        for(int i = 0; i < effectList.Count(); i++)
        {
            //Vivod kolichestva plu-minusov, chisel i ikonok effectov
            panel.GetComponent<HorizontalLayoutGroup>().spacing = 0.3f;
            GameObject newEffect = null;
            
            // Whenever draws nothing, and newEffect stays null for it.
            if(effectList[i].ToString() == "Whenever")
            {

            }
            else if (effectList[i].ToString() == "Flash" || effectList[i].ToString() == "ChangeParameter")
            {
                // A NumVal above zero shows a plus, while zero or below shows a minus, and the
                // text is the absolute value. For example, NumVal -2 gives a minus sign and 2, and
                // SelectedStat Vitality selects icon_stats_vitality_large.
                newEffect = Instantiate(BoostPrefab, panel.transform);
                if(effectList[i].NumVal > 0)
                {
                    newEffect.transform.Find("Sign Icon").GetComponent<SpriteRenderer>().sprite = IconAtlas.GetSprite("icon_plus_large");
                } else
                {
                    newEffect.transform.Find("Sign Icon").GetComponent<SpriteRenderer>().sprite = IconAtlas.GetSprite("icon_minus_large");
                }
                newEffect.GetComponentInChildren<TMPro.TextMeshPro>().text = System.Math.Abs(effectList[i].NumVal).ToString();
                newEffect.transform.Find("Effect Icon").GetComponent<SpriteRenderer>().sprite = IconAtlas.GetSprite("icon_stats_" + effectList[i].SelectedStat.ToString().ToLower() + "_large");
                // Lays out the new child now so the panel rebuild at the end sees its final size.
                LayoutRebuilder.ForceRebuildLayoutImmediate(newEffect.GetComponent<RectTransform>());
            } else if ((effectList[i].ToString() == "DumpSubtype" || effectList[i].ToString() == "HaveSubtype") && effectList[i].NumVal > 0)
            {
                // Must stay before the plain subtype branch. A positive NumVal adds the count:
                // NumVal 2 with Subtyped Bot shows 2 and Bot, while NumVal 0 or below falls
                // through to the next branch. The background sprite is IconList[0], the only icon
                // the subtype effects add.
                newEffect = Instantiate(NSubtypePrefab, panel.transform);
                newEffect.transform.Find("Number Icon").GetComponent<TMPro.TextMeshPro>().text = effectList[i].NumVal.ToString();
                newEffect.transform.Find("Subtype Icon").GetComponent<TMPro.TextMeshPro>().text = effectList[i].Subtyped.ToString();
                newEffect.GetComponentInChildren<SpriteRenderer>().sprite = effectList[i].IconList[0];

            }
            else if (effectList[i].ToString() == "DumpSubtype" || effectList[i].ToString() == "HaveSubtype")
            {
                // Shows only the subtype name over the small subtype background.
                newEffect = Instantiate(SubtypePrefab, panel.transform);
                newEffect.GetComponent<TMPro.TextMeshPro>().text = effectList[i].Subtyped.ToString();
                newEffect.GetComponentInChildren<SpriteRenderer>().sprite = effectList[i].IconList[0];

            }
            else if (effectList[i].ToString() == "Summon" && effectList[i].Subtyped != AbilityEffect.Subtype.None)
            {
                // Only a Summon with a subtype gets this prefab, with the subtype name as its
                // text. A Summon with Subtype.None falls through to the last branch.
                newEffect = Instantiate(SummonSubtypePrefab, panel.transform);
                newEffect.transform.Find("Stat Icon").GetComponent<TMPro.TextMeshPro>().text = effectList[i].Subtyped.ToString();
                LayoutRebuilder.ForceRebuildLayoutImmediate(newEffect.GetComponent<RectTransform>());
            }
            else if (effectList[i].ToString() == "ForEachSubtype")
            {
                // Shows only the subtype name. ForEachSubtype adds no icons, so IconList is not
                // read here.
                newEffect = Instantiate(ForEachChampionPrefab, panel.transform);
                newEffect.GetComponent<HorizontalLayoutGroup>().spacing = 0.45f;
                newEffect.transform.Find("Subtype Text").GetComponent<TMPro.TextMeshPro>().text = effectList[i].Subtyped.ToString();
                LayoutRebuilder.ForceRebuildLayoutImmediate(newEffect.GetComponent<RectTransform>());
            }
            else if (effectList[i].ToString() == "ForEachChampion" && effectList[i].Colored != Card.Color.Any)
            {
                // A colored ForEachChampion reuses the boost prefab as a multiplier: the sign
                // becomes icon_x, the stat text is hidden and the effect icon is IconList[0], the
                // small champion icon of that color. With Colored equal to Any, it falls through
                // to the last branch instead.
                newEffect = Instantiate(BoostPrefab, panel.transform);
                newEffect.GetComponent<HorizontalLayoutGroup>().spacing = 0.45f;
                newEffect.transform.Find("Sign Icon").GetComponent<SpriteRenderer>().sprite = IconAtlas.GetSprite("icon_x");
                newEffect.transform.Find("Stat Icon").gameObject.SetActive(false);
                newEffect.transform.Find("Effect Icon").GetComponent<SpriteRenderer>().sprite = effectList[i].IconList[0];
                LayoutRebuilder.ForceRebuildLayoutImmediate(newEffect.GetComponent<RectTransform>());
            } else if (effectList[i].ToString() == "ForEachTrick")
            {
                // Same multiplier layout as the colored champion case, using the small trick icon
                // from IconList[0].
                newEffect = Instantiate(BoostPrefab, panel.transform);
                newEffect.GetComponent<HorizontalLayoutGroup>().spacing = 0.45f;
                newEffect.transform.Find("Sign Icon").GetComponent<SpriteRenderer>().sprite = IconAtlas.GetSprite("icon_x");
                newEffect.transform.Find("Stat Icon").gameObject.SetActive(false);
                newEffect.transform.Find("Effect Icon").GetComponent<SpriteRenderer>().sprite = effectList[i].IconList[0];
                LayoutRebuilder.ForceRebuildLayoutImmediate(newEffect.GetComponent<RectTransform>());
            }
            else if (effectList[i].ToString() == "DumpChampion" || effectList[i].ToString() == "AddChampion")
            {
                // Widens the panel's spacing, not the child's, and uses IconList[0] whichever
                // panel this is.
                newEffect = Instantiate(IconPrefab, panel.transform);
                panel.GetComponent<HorizontalLayoutGroup>().spacing = 0.45f;
                newEffect.GetComponent<SpriteRenderer>().sprite = effectList[i].IconList[0];
                LayoutRebuilder.ForceRebuildLayoutImmediate(newEffect.GetComponent<RectTransform>());
            }
            else
            {
                // Generic icon: the large panel takes IconList[1], and the upper and lower panels
                // take IconList[0]. Panels are matched by name, so a panel matching none of them
                // keeps the prefab's default sprite.
                newEffect = Instantiate(IconPrefab, panel.transform);
                if (panel.name == LargePanel.name)
                    newEffect.GetComponent<SpriteRenderer>().sprite = effectList[i].IconList[1];
                else if (panel.name == UpperPanel.name || panel.name == LowerPanel.name)
                    newEffect.GetComponent<SpriteRenderer>().sprite = effectList[i].IconList[0];
            }
        }
        // Refreshes the canvases and then the panel itself so all new children are laid out
        // immediately.
        Canvas.ForceUpdateCanvases();
        LayoutRebuilder.ForceRebuildLayoutImmediate(panel.GetComponent<RectTransform>());
    }
    
    
}
