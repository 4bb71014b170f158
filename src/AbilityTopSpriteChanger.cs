/*
 * SetSprite looks up a sprite by name in PanelAtlas rather than by a Resources path, using names
 * like those in panelPaths. It puts the result on this object's SpriteRenderer. PanelAtlas must be
 * assigned, and a name the atlas lacks gives a null sprite.
 */
using UnityEngine;
using UnityEngine.U2D;

//A script for assigning a sprite based on a value selected in Dropdown menu
public class AbilityTopSpriteChanger : MonoBehaviour
{
    //created array for assigning sprites from atlas based on path.
    string[] panelPaths = new string[]
    {
        //empty panel top
        "empty_panel_top",
        //active panel top
        "active_panel_top",
        //passive panel top
        "passive_panel_top",
        //multi panel top
        "multi_panel_top",
        //modifier panel top
        "modifier_panel_top",
        // single panel top
        "single_panel_top",
        // condition panel top
      "condition_panel_top",
    };

    //ref. sprite atlas for panels
    public SpriteAtlas PanelAtlas;





    void Awake()
    {

    }

    //sets sprite received from Dropdown menu
    public void SetSprite(string panel)
    {
        //changes the current background panel
        gameObject.GetComponent<SpriteRenderer>().sprite = PanelAtlas.GetSprite(panel);

    }









}
