/*
 * Turns round scores into money; each game start resets the multiplier to 1, and
 * SetDoubleMultiplicator doubles every later conversion in that round.
 */
using UnityEngine;

public class ScoresToMoneyConverter : MonoBehaviour
{
    public static ScoresToMoneyConverter instance;

    const int DOUBLE_MULTIPLICATOR = 2;

    public float scoresToMoney = 1;

    int multiplicator = 1;

    void Awake()
    {
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    void OnEnable()
    {
        GameManager.OnGameStart += ResetMultiplicator;
    }

    void OnDisable()
    {
        GameManager.OnGameStart -= ResetMultiplicator;
    }

    void ResetMultiplicator()
    {
        multiplicator = 1;
    }

    public int ConvertScoresToMoney(int scores)
    {
        // Truncation comes before doubling: 7 scores at 0.5 give 3, doubled to 6, not 7.
        return (int)(scores * scoresToMoney) * multiplicator;
    }

    public void SetDoubleMultiplicator()
    {
        multiplicator = DOUBLE_MULTIPLICATOR;
    }
}
