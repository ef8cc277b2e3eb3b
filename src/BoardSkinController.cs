/*
 * Shows the chosen board skin: Start rebuilds the saved choice, and SetSkin replaces the board
 * instance and saves the new choice.
 */
using UnityEngine;

public enum BoardSkinType
{
    Wood,
    Metal,
    Gold
}

public class BoardSkinController : MonoBehaviour
{
    public static BoardSkinController instance;

    public IntegerValue chosenBoard;

    GameObject board;

    void Awake()
    {
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    void Start()
    {
        // The saved integer is cast unchecked, so it must hold a BoardSkinType value.
        SetSkin((BoardSkinType)chosenBoard.value);
    }

    public void SetSkin(BoardSkinType skinType)
    {
        if (board != null)
            Destroy(board);

        board = Instantiate(ShopBase.instance.GetBoardSkinOfType(skinType), transform);
        chosenBoard.Set((int)skinType);
    }
}
