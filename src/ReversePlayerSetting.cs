/*
 * Swaps the selections of two dropdowns, keeping the first value before it is overwritten.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReversePlayerSetting : MonoBehaviour
{
    [SerializeField]
    private DropDownController[] dropDownController;

    public void Reverse()
    {
        int ind = dropDownController[0].dropdown.value;
        dropDownController[0].ChengeItem(dropDownController[1].dropdown.value);
        dropDownController[1].ChengeItem(ind);
    }
}
