/*
 * Shows both currency balances while enabled by polling the static Bank values every updatePeriod
 * seconds. The poll starts in OnEnable and stops in OnDisable.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MoneyPanel : MonoBehaviour
{
    [Space(6)]
    public Text simpleMoneyField;
    public Text proMoneyField;

    WaitForSeconds timer;

    public float updatePeriod = 0.5f;

    private void OnEnable()
    {
        Initialize();
        StartObserve();
    }

    void Initialize()
    {
        // The wait object is created again on each enable, so a change to updatePeriod takes
        // effect only the next time the panel is enabled.
        timer = new WaitForSeconds(updatePeriod);
    }

    void StartObserve()
    {
        StartCoroutine(ObserveAsync());
    }

    IEnumerator ObserveAsync()
    {
        while (true)
        {
            // The fields are filled before the first wait, so they are correct as soon as the
            // panel appears.
            UpdateData();
            yield return timer;
        }
    }

    void UpdateData()
    {
        simpleMoneyField.text = Bank.simpleMoney.ToString();
        proMoneyField.text = Bank.proMoney.ToString();
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }
}
