/*
 * English and Russian words by id. Any language but Russian reads English; an unknown id is
 * returned as it is.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationDictionary
{
    /// <summary>
    /// The initializer calls Add for each pair, so a repeated id would throw when the class is
    /// first used instead of overwriting the earlier entry; keys compare case-sensitively.
    /// </summary>
    static readonly Dictionary<string, string[]> words = new Dictionary<string, string[]>
    {
        { "ID_READY", new[] { "Ready", "Внимание" } },
        { "ID_GO", new[] { "Go!", "Марш!" } },
        { "ID_DAY", new[] { "Day", "День" } },
        { "ID_ENGLISH", new[] { "English", "Английский" } },
        { "ID_RUSSIAN", new[] { "Russian", "Русский" } },

        { "ID_SKIN_DEFAULT", new[] { "Classic", "Классика" } },
        { "ID_SKIN_DEFAULT_DESC", new[] { "The everyday outfit", "Повседневный наряд" } },
        { "ID_SKIN_COWBOY", new[] { "Cowboy", "Ковбой" } },
        { "ID_SKIN_COWBOY_DESC", new[] { "Hat and boots", "Шляпа и сапоги" } },
        { "ID_SKIN_PIRATE", new[] { "Pirate", "Пират" } },
        { "ID_SKIN_PIRATE_DESC", new[] { "Eye patch and sabre", "Повязка и сабля" } },
        { "ID_SKIN_ROBOT", new[] { "Robot", "Робот" } },
        { "ID_SKIN_ROBOT_DESC", new[] { "Made of steel", "Сделан из стали" } },

        { "ID_BOARD_WOOD", new[] { "Wooden board", "Деревянная доска" } },
        { "ID_BOARD_WOOD_DESC", new[] { "Simple and light", "Простая и лёгкая" } },
        { "ID_BOARD_METAL", new[] { "Metal board", "Железная доска" } },
        { "ID_BOARD_METAL_DESC", new[] { "Cold and shiny", "Холодная и блестящая" } },
        { "ID_BOARD_GOLD", new[] { "Golden board", "Золотая доска" } },
        { "ID_BOARD_GOLD_DESC", new[] { "For the rich", "Для богачей" } },

        { "ID_BANK_COINS_SMALL", new[] { "Handful of coins", "Горсть монет" } },
        { "ID_BANK_COINS_SMALL_DESC", new[] { "A few coins for the shop", "Немного монет для магазина" } },
        { "ID_BANK_COINS_BIG", new[] { "Bag of coins", "Мешок монет" } },
        { "ID_BANK_COINS_BIG_DESC", new[] { "Plenty of coins", "Много монет" } },
        { "ID_BANK_GEMS", new[] { "Gems", "Кристаллы" } },
        { "ID_BANK_GEMS_DESC", new[] { "A pile of gems", "Горка кристаллов" } },
        { "ID_BANK_ADBLOCK", new[] { "No ads", "Без рекламы" } },
        { "ID_BANK_ADBLOCK_DESC", new[] { "Removes ads and gives 30 gems", "Убирает рекламу и дарит 30 кристаллов" } },
        { "ID_BANK_COINS_FOR_GEMS", new[] { "Coins for gems", "Монеты за кристаллы" } },
        { "ID_BANK_COINS_FOR_GEMS_DESC", new[] { "Trade gems for coins", "Обмен кристаллов на монеты" } },

        { "ID_QUEST_BALANCE", new[] { "Play rounds", "Сыграй раунды" } },
        { "ID_QUEST_KICK_SESSION", new[] { "Kick birds in one round", "Прогони птиц за один раунд" } },
        { "ID_QUEST_KICK_TOTAL", new[] { "Kick birds", "Прогони птиц" } },
        { "ID_QUEST_HOLD_SESSION", new[] { "Hold birds in one round", "Удержи птиц за один раунд" } },
        { "ID_QUEST_HOLD_TOTAL", new[] { "Hold birds", "Удержи птиц" } },
    };

    /// <summary>
    /// Quest.GetTitle passes its titleCode here, and the returned text is shown as is.
    /// </summary>
    public static string GetWords(string id)
    {
        // A null id makes ContainsKey throw ArgumentNullException instead of being returned; any
        // other missing id comes back unchanged, so GetWords("ID_NONE") gives "ID_NONE".
        if (!words.ContainsKey(id))
            return id;

        // Index 0 of each pair is English and index 1 Russian, so every entry needs two strings or
        // Russian lookups throw. Before LocalizationProperties.Start sets the language, the static
        // property still holds the enum's default.
        int languageIndex = LocalizationProperties.currentLanguage == SystemLanguage.Russian ? 1 : 0;
        // For example, "ID_GO" gives "Марш!" in Russian and "Go!" in any other language.
        return words[id][languageIndex];
    }
}
