/*
 * Fills in a bank item's amount text and icon from its asset. The amount text is empty when the
 * item grants neither currency.
 */
using UnityEngine;
using UnityEngine.UI;

public class BankItemProductBase : MonoBehaviour
{
    public Text productCountField;
    public Image productIcon;

    public void Setup(ScrOb_BankItem bankItem)
    {
        productCountField.text = bankItem.GetCountString();
        productIcon.sprite = bankItem.icon;
    }
}
