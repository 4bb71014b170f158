/*
 * On a button click, writes the selected index of both dropdowns into the text field.
 */
using UnityEngine;

public class DropdownSample : MonoBehaviour
{
    [SerializeField] private TMPro.TextMeshProUGUI text = null;

    [SerializeField] private TMPro.TMP_Dropdown dropdownWithoutPlaceholder = null;
    [SerializeField] private TMPro.TMP_Dropdown dropdownWithPlaceholder = null;

    public void OnButtonClick()
    {
        // A negative value on the placeholder dropdown shows the error message instead; the other
        // dropdown's value is not checked.
        text.text = dropdownWithPlaceholder.value > -1 ? "Selected values:\n" + dropdownWithoutPlaceholder.value + " - " + dropdownWithPlaceholder.value : "Error: Please make a selection";
    }
}
