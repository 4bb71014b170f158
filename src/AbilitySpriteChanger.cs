/*
 * SetSprite takes a path relative to a Resources folder, with no extension, such as the entries in
 * panelPaths. It loads that sprite into this object's SpriteRenderer. An unknown path makes
 * Resources.Load return null, which leaves the renderer without a sprite.
 */
using UnityEngine;

//A script for assigning a sprite based on a value selected in Dropdown menu
public class AbilitySpriteChanger : MonoBehaviour
{
    //created array for assigning sprites based on path.
    string[] panelPaths = new string[]
    {
        "Graphics/Atlas/Ability Panels/empty_panel",
        "Graphics/Atlas/Ability Panels/active_panel",
        "Graphics/Atlas/Ability Panels/passive_panel",
        "Graphics/Atlas/Ability Panels/multi_panel",
        "Graphics/Atlas/Ability Panels/modifier_panel",
        "Graphics/Atlas/Ability Panels/single_panel"
    };

    void Awake()
    {
        



    }

    //sets sprite received from Dropdown menu
    public void SetSprite(string panel)
    {

        //changes the current background panel
        gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load <Sprite> (panel);
    }
}
